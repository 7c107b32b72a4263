/*
 * Runs the motor frame by frame at 1/30 s. It covers movement along world axes with the animator
 * inputs it writes, turning, sprint drain, stagger and death, and mounting a station, which pins
 * position and sets yaw.
 */
using Xunit;
using static SiegeSong.Tests.Play;

namespace SiegeSong.Tests
{
    public class MotorTests
    {
        [Fact]
        public void MovesAlongWorldAxesTurnsAndHoldsStillAtAStation()
        {
            var scene = Scene();
            var motor = scene.Motor;
            var animator = scene.Animator;

            // Thirty frames make one second: forward takes z from 0 to -0.5 with InputVertical
            // 0.5, and moving asks the camera to realign.
            motor.DriveForward = true;
            Frames(30);
            motor.DriveForward = false;
            Assert.Equal(-0.5f, motor.transform.position.z, 3);
            Assert.Equal(0.5f, animator.GetFloat("InputVertical"));
            Assert.Equal(1f, animator.GetFloat("InputMagnitude"));
            Assert.True(scene.CameraManager.shouldRealign);
            // One frame with no drive flags drops InputMagnitude back to 0.
            Frames(1);
            Assert.Equal(0f, animator.GetFloat("InputMagnitude"));

            // Backward covers a whole unit in the same second, from -0.5 to 0.5.
            motor.DriveBackward = true;
            Frames(30);
            motor.DriveBackward = false;
            Assert.Equal(0.5f, motor.transform.position.z, 3);
            Assert.Equal(-1f, animator.GetFloat("InputVertical"));

            // Driving right takes x to -1 in one second.
            motor.DriveRight = true;
            Frames(30);
            motor.DriveRight = false;
            Assert.Equal(-1f, motor.transform.position.x, 3);
            Assert.Equal(1f, animator.GetFloat("InputHorizontal"));

            // Ten frames of turning left take yaw from 0 to 350, one degree per frame.
            motor.DriveRotateLeft = true;
            Frames(10);
            motor.DriveRotateLeft = false;
            Assert.Equal(350f, motor.transform.eulerAngles.y, 2);
            Assert.Equal(-1f, animator.GetFloat("InputHorizontal"));

            // At a station the drive flags neither move the actor nor turn it away from the
            // station's 90 degrees.
            motor.StartUsingStation(scene.Station);
            var mounted = motor.transform.position;
            motor.DriveForward = motor.DriveLeft = motor.DriveRotateRight = true;
            Frames(5);
            Assert.Equal(mounted, motor.transform.position);
            Assert.Equal(90f, motor.transform.eulerAngles.y, 2);
        }

        [Fact]
        public void SprintingDrainsStamina()
        {
            var scene = Scene();
            // Stamina falls from 100 to 79.8 over ten frames, 20.2 in all, and sprinting writes
            // InputMagnitude 1.5.
            scene.Motor.StartSprint();
            scene.Motor.DriveForward = true;
            Frames(10);
            Assert.True(scene.Motor.Sprinting);
            Assert.Equal(79.8f, scene.Actor.Stats.Stamina, 1);
            Assert.Equal(1.5f, scene.Animator.GetFloat("InputMagnitude"));
        }

        [Fact]
        public void StaggerPlaysOnceAndDeathStopsTheAnimator()
        {
            var scene = Scene();
            // The Stagger trigger is set within one frame and Staggered is cleared again, so it
            // plays once.
            scene.Actor.ReceiveStagger();
            Frames(1);
            Assert.True(scene.Animator.GetBool("Stagger"));
            Assert.False(scene.Actor.Stats.Staggered);
            Assert.True(scene.Animator.enabled);

            // After Kill, one frame turns the animator off and the motor stops animating.
            scene.Actor.Kill();
            Frames(1);
            Assert.False(scene.Animator.enabled);
            Assert.False(scene.Motor.Animated);
        }

        [Fact]
        public void MountsAndDismountsTheStation()
        {
            var scene = Scene();
            var motor = scene.Motor;
            var animator = scene.Animator;

            // Mounting moves the actor onto the anchor at once, without waiting for a frame.
            motor.StartUsingStation(scene.Station);
            Assert.Equal(scene.Station.MountingAnchor.position, motor.transform.position);
            Assert.Equal(90f, motor.transform.eulerAngles.y, 2);
            Assert.Equal(2, animator.GetInteger("MountType"));
            Assert.True(animator.GetBool("Mounted"));
            Assert.True(animator.GetBool("MountingStart"));
            Assert.Equal(new[] { "StartMounting" }, scene.Fired);

            // A frame runs between mounting and leaving, and leaving turns yaw back to 0.
            Frames(1);
            motor.StopUsingStation(scene.Station);
            Assert.Equal(0, animator.GetInteger("MountType"));
            Assert.False(animator.GetBool("Mounted"));
            Assert.True(animator.GetBool("MountingEnd"));
            Assert.Equal(0f, motor.transform.eulerAngles.y);
            Assert.Equal(new[] { "StartMounting", "EndMounting" }, scene.Fired);
            Assert.False(motor.UsingStation);
            Assert.Null(motor.TargetStation);
        }
    }
}
