using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SiegeSong
{
    /// <summary>
    /// A group of the HUD that is shown for a while.
    /// </summary>
    public enum HUDGroup
    {
        StatBarArea,
    }

    /// <summary>
    /// Shows health, stamina and magic on their bars, and groups of the HUD for a while.
    /// </summary>
    public class HUDManager : MonoBehaviour
    {
        public float HealthDisplayValue;
        public float StaminaDisplayValue;
        public float MagicDisplayValue;

        public Slider HealthBar;
        public Slider StaminaBar;
        public Slider MagicBar;

        /// <summary>
        /// One for each HUDGroup, in its order.
        /// </summary>
        public GameObject[] UIGroups;

        Dictionary<HUDGroup, float> hideTimes = new Dictionary<HUDGroup, float>();

        public void DisplayUIGroup(HUDGroup group, float seconds)
        {
            UIGroups[(int)group].SetActive(true);
            hideTimes[group] = Time.time + seconds;
        }

        void Update()
        {
            HealthBar.value = HealthDisplayValue;
            StaminaBar.value = StaminaDisplayValue;
            MagicBar.value = MagicDisplayValue;
            foreach (var hideTime in hideTimes)
            {
                if (Time.time >= hideTime.Value)
                    UIGroups[(int)hideTime.Key].SetActive(false);
            }
        }
    }
}
