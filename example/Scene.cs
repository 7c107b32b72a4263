/*
 * Assembles the demo scene in code. It gives the player every component the scripts need, then
 * adds the HUD, instance registry, transfer menu, station, camera rig, equipment and three world
 * objects, and assigns the cross-references between them. The order matters: the frame loop visits
 * objects and components in the order they were created. weapon() places every weapon under the
 * Motor's transform. technique() registers techniques in the equipment list, so both lists must
 * exist before those calls. Every listened event records its label in Fired and prints it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SiegeSong
{
    /// <summary>
    /// Builds in code what a scene file would hold: the player, the HUD, the camera, a station,
    /// equipment and world objects, wired as the engine hands them to the scripts.
    /// </summary>
    public class Scene
    {
        public Motor Motor;
        public StatisticsManager Actor;
        public Animator Animator;
        public InventoryManager Inventory;
        public EquipmentManager Equipment;
        /// <summary>
        /// A WorldObject on the player itself, handed to the actor as its LootWorldObject.
        /// </summary>
        public WorldObject Loot;
        public HUDManager HUD;
        public InstanceManager Instances;
        public GameObject TransferMenu;
        public CameraManager CameraManager;
        public Station Station;
        public WorldObject Item;
        public WorldObject Chest;
        public WorldObject Lever;

        /// <summary>
        /// What the scripts' UnityEvents fired, in order; each is printed too.
        /// </summary>
        public List<string> Fired = new List<string>();

        /// <summary>
        /// Clearing first ensures objects from an earlier Build are not updated alongside the new
        /// ones.
        /// </summary>
        public static Scene Build()
        {
            Engine.Clear();
            var scene = new Scene();
            scene.build();
            return scene;
        }

        void build()
        {
            // The frame loop calls the player's scripts in this component order, so the stats
            // script updates before the inventory, equipment and motor scripts within each frame.
            var player = new GameObject("Player");
            Animator = player.AddComponent<Animator>();
            player.AddComponent<Rigidbody>();
            Actor = player.AddComponent<StatisticsManager>();
            Inventory = player.AddComponent<InventoryManager>();
            Equipment = player.AddComponent<EquipmentManager>();
            Motor = player.AddComponent<Motor>();
            Loot = player.AddComponent<WorldObject>();
            // The frame loop only runs enabled behaviours, so this object never gets Start or
            // Update.
            Loot.enabled = false;
            Loot.Container = player.AddComponent<Container>();
            Loot.OnInteract = new UnityEvent();

            // Only the three increment lists are set explicitly here; everything else in
            // Statistics comes from that class itself.
            Actor.Stats = new Statistics
            {
                StaminaTemporarilyRemovedIncrements = new List<int>(),
                MagicTemporarilyRemovedIncrements = new List<int>(),
                HealthTemporarilyRemovedIncrements = new List<int>(),
            };
            Actor.AudioSource = player.AddComponent<AudioSource>();
            Actor.InventoryManager = Inventory;
            Actor.LootWorldObject = Loot;

            var statBars = new GameObject("Stat Bars");
            HUD = new GameObject("HUD").AddComponent<HUDManager>();
            // UIGroups is indexed by HUDGroup, so this single entry is StatBarArea; it starts
            // active because new objects are active.
            HUD.UIGroups = new[] { statBars };
            HUD.HealthBar = new GameObject("Health Bar").AddComponent<Slider>();
            HUD.StaminaBar = new GameObject("Stamina Bar").AddComponent<Slider>();
            HUD.MagicBar = new GameObject("Magic Bar").AddComponent<Slider>();
            Actor.HUDManager = HUD;

            Instances = new GameObject("Instances").AddComponent<InstanceManager>();
            Instances.WorldObjectInstances = new List<WorldObject>();
            Instances.WorldObjectInstanceIDs = new List<string>();
            TransferMenu = new GameObject("Transfer Menu");
            // Starts hidden; InventoryManager.OpenTransferMenu shows it, and the status line
            // reports which state it is in.
            TransferMenu.SetActive(false);
            Inventory.Actor = Actor;
            Inventory.InstanceManager = Instances;
            Inventory.TransferMenu = TransferMenu;

            Station = new GameObject("Station").AddComponent<Station>();
            // The mounting anchor is given position (2, 0, 0) after parenting to this station and
            // is turned 90 degrees about y; mounting plays animation 2.
            Station.transform.position = new Vector3(0, 0, 10);
            Station.MountingAnchor = child("Mounting Anchor", Station.transform, new Vector3(2, 0, 0));
            Station.MountingAnchor.rotation = Quaternion.Euler(0, 90, 0);
            Station.MountingAnimationID = 2;
            // listen returns the event it was given, so it can be assigned in the same expression.
            Station.StartMounting = listen(new UnityEvent(), "StartMounting");
            Station.EndMounting = listen(new UnityEvent(), "EndMounting");

            CameraManager = new GameObject("Camera Manager").AddComponent<CameraManager>();
            CameraManager.Motor = Motor;
            CameraManager.CameraTarget = player.transform;
            CameraManager.FirstPersonMount = child("First Person Mount", player.transform, new Vector3(0, 1.7f, 0));
            CameraManager.RightMount = child("Right Mount", player.transform, new Vector3(1, 2, -3));
            CameraManager.CenterMount = child("Center Mount", player.transform, new Vector3(0, 2, -3));
            CameraManager.LeftMount = child("Left Mount", player.transform, new Vector3(-1, 2, -3));
            CameraManager.MenuMount = child("Menu Mount", player.transform, new Vector3(0, 1.5f, 2));
            CameraManager.AutoMounts = new List<Transform> { child("Auto Mount", null, new Vector3(5, 5, 5)) };
            CameraManager.StationMounts = new List<Transform> { child("Station Mount", Station.transform, new Vector3(0, 3, 6)) };
            CameraManager.NonPlayerCameras = new GameObject[0];
            // The camera starts in first person; the bracket, arm and main camera are placed at
            // that mount's position, with the camera parented to it.
            CameraManager.ActiveMount = CameraManager.FirstPersonMount;
            CameraManager.FirstPersonActive = true;
            CameraManager.CameraMountingBracket = child("Camera Mounting Bracket", null, CameraManager.ActiveMount.position).gameObject;
            CameraManager.CameraExtendingArm = child("Camera Extending Arm", null, CameraManager.ActiveMount.position).gameObject;
            CameraManager.ActiveCamera = child("Main Camera", CameraManager.ActiveMount, CameraManager.ActiveMount.position).gameObject;
            CameraManager.ActiveCamera.AddComponent<Camera>();
            Motor.Animator = Animator;
            Motor.Actor = Actor;
            Motor.EquipmentManager = Equipment;
            Motor.CameraManager = CameraManager;

            Equipment.Animator = Animator;
            // These lists must exist before weapon() runs, because it reads each area's count to
            // decide visibility.
            Equipment.LeftEquipment = new List<Weapon>();
            Equipment.RightEquipment = new List<Weapon>();
            Equipment.AbilityEquipment = new List<Weapon>();
            Equipment.Techniques = new List<Technique>();
            // The sword is added first and so is drawn and visible; the axe is hidden until "next
            // right". Slash costs 10 stamina, Thrust 5 with an increment, and Fireball 20 magic.
            var sword = weapon("Sword", 1, Equipment.RightEquipment);
            // This replaces the empty sound array that technique() assigned, so only Slash has a
            // use sound.
            technique(sword, "Slash", EquipableArea.Right, 10, 0, false).UseSounds = new[] { new AudioClip() };
            technique(sword, "Thrust", EquipableArea.Right, 5, 0, true);
            technique(weapon("Axe", 2, Equipment.RightEquipment), "Chop", EquipableArea.Right, 0, 0, false);
            technique(weapon("Shield", 3, Equipment.LeftEquipment), "Bash", EquipableArea.Left, 0, 0, false);
            technique(weapon("Fire", 4, Equipment.AbilityEquipment), "Fireball", EquipableArea.Ability, 0, 20, false);

            // The apple, item 7 with amount 3, is registered in both parallel instance lists under
            // "apple-1".
            Item = worldObject("Apple", new Vector3(1, 0, 1));
            Item.InstanceID = "apple-1";
            Item.ItemID = 7;
            Item.ItemAmount = 3;
            Instances.WorldObjectInstances.Add(Item);
            Instances.WorldObjectInstanceIDs.Add(Item.InstanceID);
            // Only the chest gets a Container, and only the lever's OnInteract gets a listener;
            // the other OnInteract events start with none.
            Chest = worldObject("Chest", new Vector3(-2, 0, 3));
            Chest.Container = Chest.gameObject.AddComponent<Container>();
            Lever = worldObject("Lever", new Vector3(3, 0, 3));
            listen(Lever.OnInteract, "Lever OnInteract");
        }

        Transform child(string name, Transform parent, Vector3 position)
        {
            // The position is set after parenting; with a null parent the object stays at the root
            // of the scene.
            var transform = new GameObject(name).transform;
            transform.SetParent(parent);
            transform.position = position;
            return transform;
        }

        UnityEvent listen(UnityEvent unityEvent, string what)
        {
            // Recording and printing in the same listener keeps Fired in the same order as the
            // console output.
            unityEvent.AddListener(() =>
            {
                Fired.Add(what);
                Console.WriteLine(what + " fired");
            });
            return unityEvent;
        }

        /// <summary>
        /// Only the first equipment of an area is shown.
        /// </summary>
        Weapon weapon(string name, int stanceID, List<Weapon> area)
        {
            // All weapons hang from the player at the same offset; Motor must already be assigned
            // here.
            var weapon = child(name, Motor.transform, new Vector3(0.5f, 1, 0.5f)).gameObject.AddComponent<Weapon>();
            weapon.gameObject.SetActive(area.Count == 0);
            weapon.EquipmentManager = Equipment;
            weapon.Actor = Actor;
            weapon.StanceID = stanceID;
            weapon.OnHit = listen(new UnityEvent(), name + " OnHit");
            weapon.OnEnable = listen(new UnityEvent(), name + " OnEnable");
            weapon.OnDisable = listen(new UnityEvent(), name + " OnDisable");
            // Added after the visibility check, so the count checked does not include this weapon.
            area.Add(weapon);
            return weapon;
        }

        Technique technique(Weapon weapon, string name, EquipableArea area, int staminaCost, int magicCost, bool increment)
        {
            var technique = weapon.gameObject.AddComponent<Technique>();
            technique.FriendlyName = name;
            technique.Weapon = weapon;
            technique.EquipSlots = area;
            // Each technique gets one hit box, a child of its weapon placed at the weapon's
            // position.
            technique.HitBoxes = new[] { child(name + " Hit Box", weapon.transform, weapon.transform.position).gameObject.AddComponent<HitBox>() };
            technique.CharacterAnimator = Animator;
            technique.OnUse = listen(new UnityEvent(), name + " OnUse");
            technique.StaminaCost = staminaCost;
            technique.MagicCost = magicCost;
            technique.Increment = increment;
            technique.UseSounds = new AudioClip[0];
            // EquipmentManager finds a technique only by matching both its slot and its weapon, so
            // the area passed must be the one the weapon was added to.
            Equipment.Techniques.Add(technique);
            return technique;
        }

        WorldObject worldObject(string name, Vector3 position)
        {
            // World objects sit at the scene root, each with an empty OnInteract event that
            // callers may add listeners to.
            var worldObject = child(name, null, position).gameObject.AddComponent<WorldObject>();
            worldObject.Name = name;
            worldObject.OnInteract = new UnityEvent();
            return worldObject;
        }
    }
}
