/*
 * Moves a camera rig toward whichever mount is active and steers its look angles. SwitchCamera
 * steps an index through first person, three fixed mounts, then the auto and station mount lists,
 * reparenting the camera and recording lerp state. RotateHorizontal and RotateVertical change
 * CameraX and CameraY in first person, or orbitX and orbitY otherwise. LateUpdate then places
 * bracket, arm and camera after every script's Update has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SiegeSong
{
    public class CameraManager : MonoBehaviour
    {
        public RuntimeManager RuntimeManager;
        public Motor Motor;

        public GameObject ActiveCamera;
        public bool FirstPersonActive;

        public Transform CameraTarget;
        /// <summary>
        /// LateUpdate chains bracket to arm to camera: the bracket follows the mount and the other
        /// two copy its position.
        /// </summary>
        public GameObject CameraMountingBracket;
        public GameObject CameraExtendingArm;
        /// <summary>
        /// Cycle position: 0 is first person, 1 right, 2 center, 3 left, then the auto mounts, then
        /// the station mounts.
        /// </summary>
        int activeCameraIndex = 0;
        public Transform ActiveMount;

        public Transform MenuMount;
        public Transform FirstPersonMount;

        public Transform LeftMount;
        public Transform RightMount;
        public Transform CenterMount;
        public List<Transform> AutoMounts;
        public List<Transform> StationMounts;

        public GameObject[] NonPlayerCameras;

        public float CameraZoom = 1f;
        public float CameraX = 0f;
        public float CameraY = 0f;
        public float CameraXOffset = 180f;
        public float CameraYOffset = 0f;
        public float speedX = 200f;
        public float speedY = 100f;
        public float maxX = 90;
        public float maxY = 90;
        public float firstPersonMinY = -80;
        public float firstPersonMaxY = 90;
        public float firstPersonMinX = 90;
        public float firstPersonMaxX = 90;

        /// <summary>
        /// Lerp state recorded by SwitchCamera: the start time and position, the target, and the
        /// straight-line distance between them.
        /// </summary>
        public bool lerping;
        public Vector3 lerpStartPosition;
        public Vector3 lerpTargetPosition;
        public float lerpStartTime;
        public float lerpDistance;
        public float lerpSpeed = 3.5f;
        public float lerpStopDistanceThreshold = 0.01f;

        /// <summary>
        /// Follow band for LateUpdate: within focusRadius of the mount the rig stays put, and
        /// beyond focusMaximumDistance it snaps. A radius of zero or less turns following off.
        /// </summary>
        public float focusRadius = 1f;
        public float focusCentering = 0.5f;
        public float focusMaximumDistance = 10;

        /// <summary>
        /// Third-person orbit angles, accumulated with unscaled time so they still change when
        /// Time.timeScale is 0.
        /// </summary>
        public float orbitX;
        public float orbitY;

        public bool rotating = false;
        public bool shouldRealign = false;

        void Start()
        {
            // Overrides any inspector value, so the yaw offset always starts at 180 degrees.
            CameraXOffset = 180f;
        }

        void Update()
        {

        }

        void LateUpdate()
        {
            if (focusRadius > 0f)
            {
                // Measured from the bracket, not the camera; arm and camera are put back onto the
                // bracket below, so the three stay together.
                float distance = Vector3.Distance(CameraMountingBracket.transform.position, ActiveMount.transform.position);
                if (distance > focusRadius)
                {
                    if (distance < focusMaximumDistance)
                    {
                        // A lerp factor of focusRadius / distance moves the bracket exactly
                        // focusRadius units toward the mount each frame: radius 1 and distance 4
                        // give 0.25, closing the gap to 3.
                        CameraMountingBracket.transform.position = Vector3.Lerp(CameraMountingBracket.transform.position, ActiveMount.transform.position, focusRadius / distance);
                        CameraExtendingArm.transform.position = CameraMountingBracket.transform.position;
                        ActiveCamera.transform.position = CameraExtendingArm.transform.position;
                        // The mount's Euler angles plus the look angles and the yaw offset.
                        ActiveCamera.transform.rotation = Quaternion.Euler(ActiveMount.eulerAngles.x + CameraY, ActiveMount.eulerAngles.y + CameraX + CameraXOffset, ActiveMount.eulerAngles.z);
                    }
                    else
                    {
                        // Too far to follow, so bracket, arm and camera all jump onto the mount's
                        // position and rotation.
                        CameraMountingBracket.transform.rotation = ActiveMount.transform.rotation;
                        CameraMountingBracket.transform.position = ActiveMount.transform.position;
                        CameraExtendingArm.transform.rotation = CameraMountingBracket.transform.rotation;
                        CameraExtendingArm.transform.position = CameraMountingBracket.transform.position;
                        ActiveCamera.transform.rotation = CameraExtendingArm.transform.rotation;
                        ActiveCamera.transform.position = CameraExtendingArm.transform.position;
                    }
                }
            }
        }

        public void SwitchActiveCamera(Camera targetCamera)
        {
            
        }

        public void ZoomIn()
        {
        }

        public void ZoomOut(bool request = true)
        {
        }

        public void ResetCameraPosition()
        {
        }

        public void RotateHorizontal(float amount)
        {
            if (FirstPersonActive)
            {
                // Steps apply only while CameraX is within ±firstPersonMaxX, so one step can
                // overshoot and the next call pulls it just inside: with max 90, 89.5 plus a
                // 2-degree step gives 91.5, then 89.
                if ((CameraX > 0 && CameraX <= firstPersonMaxX) ||
                   (CameraX < 0 && CameraX >= -firstPersonMaxX) ||
                   CameraX == 0)
                {
                    CameraX += amount * Time.deltaTime * speedX;
                }
                else
                {
                    CameraX = (CameraX > 0 ? 1 : -1) * (firstPersonMaxX - 1f);
                }
            }
            else
            {
                // Uses unscaled time, unlike the first-person branch, whose Time.deltaTime stops
                // under a timescale of 0.
                orbitX += amount * Time.unscaledDeltaTime * speedX;
            }
        }

        public void RotateVertical(float amount)
        {
            if (FirstPersonActive)
            {
                // Same band and pull-back as RotateHorizontal, using ±firstPersonMaxY; the
                // subtraction makes positive input lower CameraY.
                if ((CameraY > 0 && CameraY <= firstPersonMaxY) ||
                   (CameraY < 0 && CameraY >= -firstPersonMaxY) ||
                   CameraY == 0)
                {
                    CameraY -= amount * Time.deltaTime * speedY;
                }
                else
                {
                    CameraY = (CameraY > 0 ? 1 : -1) * (firstPersonMaxY - 1f);
                }
            }
            else
            {
                orbitY -= amount * Time.unscaledDeltaTime * speedY;
            }
        }

        public void SwitchCamera()
        {
            // The wrap check runs before the increment, so the last index reached is 3 plus both
            // counts. With 2 auto mounts and 1 station mount, indices run 0 to 6, and the call
            // made at 6 returns to 0.
            if ((activeCameraIndex - 3) == (AutoMounts.Count + StationMounts.Count))
                activeCameraIndex = 0;
            else
                activeCameraIndex++;

            // Records where and when the move starts, before ActiveMount changes.
            lerping = true;
            lerpStartTime = Time.time;
            lerpStartPosition = ActiveCamera.transform.position;

            // Cleared first, so every case except index 0 leaves FirstPersonActive false.
            FirstPersonActive = false;
            switch (activeCameraIndex)
            {
                case 0:
                    FirstPersonActive = true;
                    lerpTargetPosition = FirstPersonMount.position;
                    ActiveMount = FirstPersonMount;
                    break;
                case 1:
                    lerpTargetPosition = RightMount.position;
                    ActiveMount = RightMount;
                    break;
                case 2:
                    lerpTargetPosition = CenterMount.position;
                    ActiveMount = CenterMount;
                    break;
                case 3:
                    lerpTargetPosition = LeftMount.position;
                    ActiveMount = LeftMount;
                    break;
                case 4:
                default:
                    // Indices from 4 take the auto mounts, and those past 3 plus the auto count
                    // the station mounts, by also subtracting that count.
                    if ((activeCameraIndex - 3) > AutoMounts.Count)
                    {
                        lerpTargetPosition = StationMounts[(activeCameraIndex - 4) - AutoMounts.Count].position;
                        ActiveMount = StationMounts[(activeCameraIndex - 4) - AutoMounts.Count];
                    }
                    else
                    {
                        lerpTargetPosition = AutoMounts[(activeCameraIndex - 4)].position;
                        ActiveMount = AutoMounts[(activeCameraIndex - 4)];
                    }
                    break;
            }

            lerpDistance = Vector3.Distance(ActiveCamera.transform.position, lerpTargetPosition);

            // SetParent keeps the camera's world position by default, so from here it moves with
            // the new mount while LateUpdate pulls the rig toward it.
            ActiveCamera.transform.SetParent(ActiveMount);
        }
    }
}
