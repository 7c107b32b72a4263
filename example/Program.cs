/*
 * Runs a text-driven session against the scene that Scene.Build assembles. It reads standard input
 * a line at a time and turns each line into either a one-off call or a movement flag held for a
 * number of frames. It then advances the frame loop, releases every held flag and prints one
 * status line covering the player, animator, camera, inventory and HUD. A blank, unknown or
 * malformed line prints the usage text and runs no frame. A recognised line runs at least one
 * frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SiegeSong;
using UnityEngine;

// Plays the engine's part: builds the scene, passes on the player's commands and runs the frames.
const float frame = 1f / 30;
const string usage = @"commands:
  forward|back|left|right|turn-left|turn-right N    wait N
  sprint    mount    dismount    camera    look H V    skills
  next|technique|use left|right|ability    weapon on|off
  hit unprotected|partial|full BASE MOMENTUM    stagger
  spend stamina|magic AMOUNT [increment]    clear stamina|magic|health
  pickup    open    lever";

// Scene.Build clears the engine's object list first, so only this scene's objects take part in the
// frames.
var scene = Scene.Build();
var motor = scene.Motor;
var actor = scene.Actor;
// This is captured once as the first right-hand equipment, the sword, so "weapon on/off" and the
// OnHit passed by "hit" still target the sword after "next right" draws another one.
var weapon = scene.Equipment.RightEquipment[0];
// Each entry sets a held flag on the motor; the loop sets it true before running the frames and
// false after them.
var drives = new Dictionary<string, Action<bool>>
{
    ["forward"] = held => motor.DriveForward = held,
    ["back"] = held => motor.DriveBackward = held,
    ["left"] = held => motor.DriveLeft = held,
    ["right"] = held => motor.DriveRight = held,
    ["turn-left"] = held => motor.DriveRotateLeft = held,
    ["turn-right"] = held => motor.DriveRotateRight = held,
};
// Keys are whole lines with single spaces; the split below drops repeated spaces, so "use   left"
// still matches.
var calls = new Dictionary<string, Action>
{
    ["sprint"] = motor.StartSprint,
    ["mount"] = () => motor.StartUsingStation(scene.Station),
    ["dismount"] = () => motor.StopUsingStation(scene.Station),
    ["next left"] = motor.NextLeftEquip,
    ["next right"] = motor.NextRightEquip,
    ["next ability"] = motor.NextAbilityEquip,
    ["technique left"] = motor.NextLeftTechnique,
    ["technique right"] = motor.NextRightTechnique,
    ["technique ability"] = motor.NextAbilityTechnique,
    ["use left"] = motor.UseLeft,
    ["use right"] = motor.UseRight,
    ["use ability"] = motor.UseAbility,
    ["weapon on"] = () => weapon.ToggleEnabled(true),
    ["weapon off"] = () => weapon.ToggleEnabled(false),
    ["stagger"] = () => actor.ReceiveStagger(),
    ["clear stamina"] = actor.ClearStaminaIncrements,
    ["clear magic"] = actor.ClearMagicIncrements,
    ["clear health"] = actor.ClearHealthIncrements,
    ["pickup"] = () => scene.Item.Activate(scene.Inventory),
    ["open"] = () => scene.Chest.Activate(scene.Inventory),
    ["lever"] = () => scene.Lever.Activate(null),
    ["camera"] = scene.CameraManager.SwitchCamera,
    ["skills"] = () =>
    {
        foreach (var category in actor.Stats.SkillValueCategories)
            Console.WriteLine($"skills {category.Key}: {string.Join(" ", category.Value.Values)}");
        Console.WriteLine($"attributes: {string.Join(" ", actor.Stats.Attributes.Values)}");
    },
};

// The scene's first frame, in which the scripts start.
Engine.RunFrame(frame);
string line;
while ((line = Console.ReadLine()) != null)
{
    // An empty line gives no words; it then misses every whole-line key and throws
    // IndexOutOfRangeException on words[0], which prints the usage text.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int frames = 1;
    try
    {
        // Whole-line commands are tried first, so two-word keys such as "next left" never reach
        // the first-word checks below.
        if (calls.TryGetValue(string.Join(" ", words), out var call))
            call();
        else if (drives.TryGetValue(words[0], out var drive) || words[0] == "wait")
        {
            // A count below one still runs one frame, so "left 0" and "left -5" both move for a
            // single frame; "wait" finds no drive, which leaves drive null and only advances time.
            frames = Math.Max(1, int.Parse(words[1]));
            drive?.Invoke(true);
        }
        else if (words[0] == "hit")
        {
            // Case is ignored, so "hit FULL 10 2" works; an unknown level throws
            // ArgumentException, which shows the usage text.
            var protection = Enum.Parse<ProtectionLevel>(words[1], true);
            actor.ReceiveHit(int.Parse(words[2]), float.Parse(words[3]), 0, protection, default, default, weapon.OnHit, null);
        }
        else if (words[0] == "spend" && words[1] is "stamina" or "magic")
        {
            // The fourth word is optional; anything other than "increment" there is treated as its
            // absence.
            bool increment = words.Length > 3 && words[3] == "increment";
            // Stamina amounts parse as float but magic amounts as int, so "spend magic 2.5" fails
            // with FormatException and prints the usage text.
            if (words[1] == "stamina")
                actor.ExpendStamina(float.Parse(words[2]), increment);
            else
                actor.ExpendMagic(int.Parse(words[2]), increment);
        }
        else if (words[0] == "look")
        {
            scene.CameraManager.RotateHorizontal(float.Parse(words[1]));
            scene.CameraManager.RotateVertical(float.Parse(words[2]));
        }
        else
        {
            // Skipping here means no frame runs and no status line is printed for an unrecognised
            // command.
            Console.WriteLine(usage);
            continue;
        }
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
    {
        Console.WriteLine(usage);
        continue;
    }
    for (int i = 0; i < frames; i++)
        Engine.RunFrame(frame);
    // Releasing every drive after the frames makes a held direction last exactly its N frames and
    // never carry into the next command.
    foreach (var drive in drives.Values)
        drive(false);

    var stats = actor.Stats;
    var camera = scene.CameraManager;
    // Inventory IDs and quantities are paired by index, and "stat bars" reports the first HUD
    // group, the only one that Scene creates.
    Console.WriteLine(
        $"position {motor.transform.position} yaw {motor.transform.eulerAngles.y:0.#} " +
        $"health {stats.Health:0.#} stamina {stats.Stamina:0.#} magic {stats.Magic:0.#} " +
        $"alive {stats.Alive} staggered {stats.Staggered} offbalance {stats.OffBalance} fallen {stats.Fallen} | " +
        $"animator {string.Join(" ", scene.Animator.parameters.Select(p => $"{p.Key}={p.Value:0.##}"))} | " +
        $"camera {camera.ActiveMount.gameObject.name} x {camera.CameraX:0.#} y {camera.CameraY:0.#} | " +
        $"inventory [{string.Join(" ", stats.InventoryItemIDs.Select((id, i) => $"{id}x{stats.InventoryItemQuantities[i]}"))}] " +
        $"increments stamina [{string.Join(" ", stats.StaminaTemporarilyRemovedIncrements)}] magic [{string.Join(" ", stats.MagicTemporarilyRemovedIncrements)}] | " +
        $"transfer menu {(scene.TransferMenu.activeSelf ? "open" : "closed")} | stat bars {(scene.HUD.UIGroups[0].activeSelf ? "shown" : "hidden")}");
}
