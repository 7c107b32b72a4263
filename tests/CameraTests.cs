/*
 * Checks the camera of a freshly built scene, which starts in first person: SwitchCamera cycles
 * over six mounts, look input is clamped in first person but orbits elsewhere, and the mounting
 * bracket follows the player.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static SiegeSong.Tests.Play;

namespace SiegeSong.Tests
{
    public class CameraTests
    {
        [Fact]
        public void SwitchCycleWalksEveryMountAndWrapsToFirstPerson()
        {
            var camera = Scene().CameraManager;
            var mounts = new List<string>();
            // Only the sixth switch (i == 5) comes back to first person.
            for (int i = 0; i < 6; i++)
            {
                camera.SwitchCamera();
                mounts.Add(camera.ActiveMount.gameObject.name);
                Assert.Equal(i == 5, camera.FirstPersonActive);
            }
            Assert.Equal(new[] { "Right Mount", "Center Mount", "Left Mount", "Auto Mount", "Station Mount", "First Person Mount" }, mounts);
        }

        [Fact]
        public void LookStopsAtTheFirstPersonLimitsAndOrbitsOtherwise()
        {
            var camera = Scene().CameraManager;
            // Fourteen unit steps give 93.33, about 6.67 each, and the fifteenth sets the 89
            // limit.
            for (int i = 0; i < 14; i++)
                camera.RotateHorizontal(1);
            Assert.Equal(93.33f, camera.CameraX, 2);
            camera.RotateHorizontal(1);
            Assert.Equal(89f, camera.CameraX);
            camera.RotateVertical(1);
            Assert.Equal(-3.33f, camera.CameraY, 2);

            // On the Right Mount the same input moves orbitX and orbitY instead, and CameraX stays
            // at 89.
            camera.SwitchCamera();
            camera.RotateHorizontal(1);
            camera.RotateVertical(1);
            Assert.Equal(6.67f, camera.orbitX, 2);
            Assert.Equal(-3.33f, camera.orbitY, 2);
            Assert.Equal(89f, camera.CameraX);
        }

        [Fact]
        public void FollowHoldsInsideTheRadiusEasesBeyondItAndSnapsFarAway()
        {
            var scene = Scene();
            var bracket = scene.CameraManager.CameraMountingBracket.transform;
            var player = scene.Motor.transform;

            // Half a unit away is inside the follow radius, so the bracket stays at 0.
            player.position = new Vector3(0, 0, 0.5f);
            Frames(1);
            Assert.Equal(0f, bracket.position.z);

            // With the mount turned 90 degrees and the player four units out, one frame eases the
            // bracket and camera to z = 1, and the camera ends at yaw 270.
            scene.CameraManager.ActiveMount.rotation = Quaternion.Euler(0, 90, 0);
            player.position = new Vector3(0, 0, 4);
            Frames(1);
            Assert.Equal(1f, bracket.position.z, 3);
            Assert.Equal(1f, scene.CameraManager.ActiveCamera.transform.position.z, 3);
            Assert.Equal(270f, scene.CameraManager.ActiveCamera.transform.eulerAngles.y, 2);

            // Thirty units out, the bracket snaps to the first person mount instead of easing.
            player.position = new Vector3(0, 0, 30);
            Frames(1);
            Assert.Equal(scene.CameraManager.FirstPersonMount.position, bracket.position);
            Assert.Equal(bracket.position, scene.CameraManager.ActiveCamera.transform.position);
        }
    }
}
