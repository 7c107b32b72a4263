/*
 * Describes a usable spot: Motor.StartUsingStation snaps to MountingAnchor, sends
 * MountingAnimationID to the Animator and fires StartMounting; StopUsingStation fires EndMounting.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SiegeSong
{
    public class Station : MonoBehaviour
    {
        public Transform MountingAnchor;
        public int MountingAnimationID;

        public UnityEvent StartMounting;
        public UnityEvent EndMounting;

        public int CameraX;
        public int CameraY;

        void Start()
        {

        }

        void Update()
        {

        }
    }
}
