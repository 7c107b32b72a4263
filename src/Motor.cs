/*
 * Drives one character. Each frame it syncs the Animator with the actor's alive state, plays a
 * pending stagger, charges stamina for sprinting, and applies the Drive flags through Run, Strafe
 * and Rotate. Run and Strafe set Moving, which Update reads at the end of the frame and then
 * clears. While UsingStation is set, movement and turning are ignored. StartUsingStation must come
 * before StopUsingStation, which reads the station the first one stored. Equipment calls are
 * passed on to EquipmentManager.
 */
using UnityEngine;

namespace SiegeSong
{
    public class Motor : MonoBehaviour
    {
        public float BaseSpeed = 1f;
        public float NonAnimatedSpeedMult = 0.1f;
        public bool Animated = true;
        public bool Sprinting = false;
        public bool Moving = false;

        public Animator Animator;
        public EquipmentManager EquipmentManager;
        public StatisticsManager Actor;
        public CameraManager CameraManager;

        public bool Swimming = false;

        public bool UsingStation;
        public Station TargetStation;

        public bool DriveForward;
        public bool DriveBackward;
        public bool DriveLeft;
        public bool DriveRight;
        public bool DriveRotateLeft;
        public bool DriveRotateRight;

        /// <summary>
        /// These strings must match parameter names in the Animator controller.
        /// </summary>
        private string AnimationStaggerField = "Stagger";
        private string AnimationVerticalField = "InputVertical";
        private string AnimationHorizontalField = "InputHorizontal";
        private string AnimationMagnitudeField = "InputMagnitude";

        private string MountingAnimationIdVariableName = "MountType";
        private string MountingStartVariableName = "MountingStart";
        private string MountingEndVariableName = "MountingEnd";
        private string MountingActiveVariableName = "Mounted";

        /// <summary>
        /// Animator magnitude while sprinting, written over the BaseSpeed magnitude that Run and
        /// Strafe set.
        /// </summary>
        float sprintMagnitude = 1.5f;

        private float currentMoveSpeed;

        void Start()
        {

        }

        void Update()
        {
            // A dead actor gets no animation and, through Animated, no animator writes from Run,
            // Strafe or RotateToDirection, though it can still be moved.
            Animator.enabled = Actor.Stats.Alive;
            Animated = Actor.Stats.Alive;
            if (Actor.Stats.Alive)
            {
                if (Actor.Stats.Staggered)
                {
                    Animator.SetTrigger(AnimationStaggerField);
                    // Cleared after firing the trigger, so one stagger plays once until
                    // ReceiveStagger sets it again.
                    Actor.Stats.Staggered = false;
                }
                if (Sprinting)
                {
                    Animator.SetFloat(AnimationMagnitudeField, sprintMagnitude);
                    // Adding StaminaRecoveryRate offsets the per-frame regeneration in
                    // StatisticsManager.Update when stamina is below its maximum. The net drain is
                    // then SprintCost per frame: 0.2 + 2 taken, 0.2 given back.
                    if (Actor.Stats.Stamina <= 0)
                        Sprinting = false;
                    else
                        Actor.ExpendStamina(Actor.Stats.StaminaRecoveryRate + Actor.Stats.SprintCost);
                }
            }

            // BaseSpeed is applied twice, here and inside Run or Strafe. With BaseSpeed 2, forward
            // passes 1 and moves 1 × 2 = 2 units per second, while backward passes -2 and moves 4
            // units per second the other way.
            if (DriveForward) Run(BaseSpeed / 2);
            if (DriveBackward) Run(-BaseSpeed);
            if (DriveLeft) Strafe(-BaseSpeed);
            if (DriveRight) Strafe(BaseSpeed);
            // Rotate turns by BaseSpeed degrees per call, not scaled by frame time.
            if (DriveRotateLeft) Rotate(-BaseSpeed);
            if (DriveRotateRight) Rotate(BaseSpeed);
            // Any Drive flag set Moving earlier this frame. A frame without movement resets speed
            // and magnitude, and a moving sprint writes its magnitude over the one Run and Strafe
            // wrote.
            if (!Moving)
            {
                currentMoveSpeed = 0f;
                Animator.SetFloat(AnimationMagnitudeField, 0);
            }
            else if (Sprinting)
                Animator.SetFloat(AnimationMagnitudeField, sprintMagnitude);
            // Reset for the next frame, so Run or Strafe must be called again before the next
            // Update to count as moving.
            Moving = false;
        }

        public void Run(float value)
        {
            if (!UsingStation)
            {
                Rigidbody rb = gameObject.GetComponent<Rigidbody>();

                Moving = true;
                // A positive value moves toward negative Z. With a Rigidbody the offset is applied
                // in world axes through MovePosition; without one, Translate applies it in the
                // object's own axes.
                if (rb != null)
                    rb.MovePosition(rb.transform.position + Vector3.forward * -value * BaseSpeed * Time.deltaTime);
                else
                    transform.Translate(Vector3.forward * -value * BaseSpeed * Time.deltaTime);
                if (Animated)
                {
                    Animator.SetFloat(AnimationVerticalField, value);
                    Animator.SetFloat(AnimationMagnitudeField, BaseSpeed);
                }
                // Flags the camera to realign; Strafe does not.
                CameraManager.shouldRealign = true;
            }
        }

        public void StartSprint()
        {
            // Sprinting starts only with stamina left, and Update ends it once stamina reaches 0.
            if (Actor.Stats.Stamina > 0)
            {
                Sprinting = true;
            }
        }

        public void Strafe(float value)
        {
            if (!UsingStation)
            {
                Rigidbody rb = gameObject.GetComponent<Rigidbody>();

                Moving = true;
                // A positive value moves toward negative X, with the same world-versus-local split
                // as Run.
                if (rb != null)
                    rb.MovePosition(rb.transform.position + Vector3.left * value * BaseSpeed * Time.deltaTime);
                else
                    transform.Translate(Vector3.left * value * BaseSpeed * Time.deltaTime);
                if (Animated)
                {
                    Animator.SetFloat(AnimationHorizontalField, value);
                    Animator.SetFloat(AnimationMagnitudeField, BaseSpeed);
                }
            }
        }

        public void Jump()
        {

        }

        public void Crouch()
        {

        }

        public void Rotate(float value)
        {
            // Adds value to the current yaw and keeps pitch and roll.
            RotateToDirection(new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + value, transform.eulerAngles.z));
        }

        public void RotateToDirection(Vector3 direction, bool onlyHead = true)
        {
            if (!UsingStation)
            {
                // Only direction.y is used for the rotation; the sign of direction.x chooses +1 or
                // -1 for the horizontal animation value.
                transform.rotation = Quaternion.Euler(new Vector3(transform.eulerAngles.x, direction.y, transform.eulerAngles.z));
                if (Animated)
                {
                    Animator.SetFloat(AnimationHorizontalField, direction.x > 0 ? 1 : -1);
                    Animator.SetFloat(AnimationMagnitudeField, BaseSpeed);
                }
            }
        }

        public void StartUsingStation(Station target)
        {
            TargetStation = target;
            UsingStation = true;
            // The actor is snapped to the station's anchor pose before the mount animation starts.
            transform.position = target.MountingAnchor.position;
            transform.rotation = target.MountingAnchor.rotation;
            Animator.SetInteger(MountingAnimationIdVariableName, target.MountingAnimationID);
            Animator.SetTrigger(MountingStartVariableName);
            Animator.SetBool(MountingActiveVariableName, true);
            if (target.StartMounting != null)
                target.StartMounting.Invoke();
        }

        public void StopUsingStation(Station target)
        {
            UsingStation = false;
            Animator.SetInteger(MountingAnimationIdVariableName, 0);
            Animator.SetTrigger(MountingEndVariableName);
            Animator.SetBool(MountingActiveVariableName, false);
            // Rotation is reset to world-aligned, not to the pose held before mounting.
            transform.eulerAngles = new Vector3(0, 0, 0);
            // Reads the stored TargetStation, not the argument, so StartUsingStation must have run
            // first.
            if (TargetStation.EndMounting != null)
                TargetStation.EndMounting.Invoke();
            TargetStation = null;
        }

        public void NextLeftEquip()
        {
            // These forwards add no checks of their own, so they act even while UsingStation is
            // set.
            EquipmentManager.NextLeftEquip();
        }

        public void NextLeftTechnique()
        {
            EquipmentManager.NextLeftTechnique();
        }

        public void NextRightEquip()
        {
            EquipmentManager.NextRightEquip();
        }

        public void NextRightTechnique()
        {
            EquipmentManager.NextRightTechnique();
        }

        public void NextAbilityEquip()
        {
            EquipmentManager.NextAbilityEquip();
        }

        public void NextAbilityTechnique()
        {
            EquipmentManager.NextAbilityTechnique();
        }

        public void UseLeft()
        {
            EquipmentManager.UseLeft();
        }

        public void UseAbility()
        {
            EquipmentManager.UseAbility();
        }

        public void UseRight()
        {
            EquipmentManager.UseRight();
        }
    }
}
