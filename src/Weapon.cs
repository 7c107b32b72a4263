/*
 * Shows or hides a weapon and keeps the right-hand slot in step: hiding sets its stance to -1,
 * showing sets StanceID, and both reset the right technique.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SiegeSong
{
    public class Weapon : MonoBehaviour
    {
        public EquipmentManager EquipmentManager;

        public StatisticsManager Actor;

        public PhysicalMaterial PhysicalMaterial;

        public UnityEvent OnHit;
        public UnityEvent OnEnable;
        public UnityEvent OnDisable;

        public int StanceID;

        void Start()
        {

        }

        void Update()
        {

        }

        public void ToggleEnabled(bool enabled)
        {
            this.gameObject.SetActive(enabled);
            // activeSelf reads the value just set, so the event matching the request runs.
            if (!this.gameObject.activeSelf)
            {
                OnDisable.Invoke();
                EquipmentManager.UpdateStance(EquipableArea.Right, -1);
            }
            else
            {
                OnEnable.Invoke();
                EquipmentManager.UpdateStance(EquipableArea.Right, StanceID);
            }
            EquipmentManager.ResetTechnique(EquipableArea.Right);
        }
    }
}
