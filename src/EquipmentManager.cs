/*
 * Cycles through the carried equipment and techniques of the left, right and ability areas, and
 * uses the selected technique. Two arrays indexed by the area's enum value hold, per area, which
 * item is drawn and which of its techniques is selected. The technique list of an area is rebuilt
 * on each call from the shared Techniques list, filtered by slot and drawn weapon. Drawing another
 * item hides the old one, shows the new one, writes its stance to the animator and resets the
 * technique selection. That reset keeps the selection within the new item's list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SiegeSong
{
    /// <summary>
    /// Draws a character's equipment in three areas and selects and uses the drawn one's techniques.
    /// </summary>
    public class EquipmentManager : MonoBehaviour
    {
        /// <summary>
        /// Receives the stance integers; within this class only nextEquip writes them, so no stance
        /// is set until an area is cycled.
        /// </summary>
        public Animator Animator;

        /// <summary>
        /// What is carried in each area; the first one is drawn at start.
        /// </summary>
        public List<Weapon> LeftEquipment;
        public List<Weapon> RightEquipment;
        public List<Weapon> AbilityEquipment;

        /// <summary>
        /// Every technique of the equipment; an area's techniques are those of its slot that
        /// belong to its drawn equipment.
        /// </summary>
        public List<Technique> Techniques;

        private string leftStanceAnimatorField = "LeftStance";
        private string abilityStanceAnimatorField = "AbilityStance";
        private string rightStanceAnimatorField = "RightStance";

        /// <summary>
        /// Indexed by (int)EquipableArea, so Left is 0, Ability 1 and Right 2; both start at 0,
        /// meaning the first item and its first technique.
        /// </summary>
        int[] drawnEquipment = new int[3];
        int[] selectedTechnique = new int[3];

        public void NextLeftEquip()
        {
            nextEquip(EquipableArea.Left);
        }

        public void NextRightEquip()
        {
            nextEquip(EquipableArea.Right);
        }

        public void NextAbilityEquip()
        {
            nextEquip(EquipableArea.Ability);
        }

        public void NextLeftTechnique()
        {
            nextTechnique(EquipableArea.Left);
        }

        public void NextRightTechnique()
        {
            nextTechnique(EquipableArea.Right);
        }

        public void NextAbilityTechnique()
        {
            nextTechnique(EquipableArea.Ability);
        }

        public void UseLeft()
        {
            use(EquipableArea.Left);
        }

        public void UseRight()
        {
            use(EquipableArea.Right);
        }

        public void UseAbility()
        {
            use(EquipableArea.Ability);
        }

        public void UpdateStance(EquipableArea area, int stanceID)
        {
            // Any area other than Left or Ability writes RightStance.
            Animator.SetInteger(area switch
            {
                EquipableArea.Left => leftStanceAnimatorField,
                EquipableArea.Ability => abilityStanceAnimatorField,
                _ => rightStanceAnimatorField,
            }, stanceID);
        }

        public void ResetTechnique(EquipableArea area)
        {
            selectedTechnique[(int)area] = 0;
        }

        List<Weapon> carried(EquipableArea area)
        {
            return area switch
            {
                EquipableArea.Left => LeftEquipment,
                EquipableArea.Ability => AbilityEquipment,
                _ => RightEquipment,
            };
        }

        List<Technique> techniques(EquipableArea area)
        {
            List<Weapon> equipment = carried(area);
            if (equipment.Count == 0)
                return new List<Technique>();
            // Assumes the stored index is still within the carried list; nextEquip keeps it in
            // range by taking it modulo the count.
            Weapon drawn = equipment[drawnEquipment[(int)area]];
            // Results keep the order of Techniques, so in Scene the sword gives Slash then Thrust.
            return Techniques.FindAll(t => t.EquipSlots == area && t.Weapon == drawn);
        }

        void nextEquip(EquipableArea area)
        {
            List<Weapon> equipment = carried(area);
            if (equipment.Count == 0)
                return;
            // Hides the current item before advancing; with a single item it is hidden and then
            // shown again, and its stance is rewritten.
            equipment[drawnEquipment[(int)area]].gameObject.SetActive(false);
            // Wraps around: with the sword and axe, the index goes 0, 1, 0.
            drawnEquipment[(int)area] = (drawnEquipment[(int)area] + 1) % equipment.Count;
            Weapon drawn = equipment[drawnEquipment[(int)area]];
            drawn.gameObject.SetActive(true);
            UpdateStance(area, drawn.StanceID);
            // Without this reset, an index of 1 left over from Thrust could overrun an item that
            // has only one technique.
            ResetTechnique(area);
        }

        void nextTechnique(EquipableArea area)
        {
            int count = techniques(area).Count;
            // An empty list leaves the index as it was, avoiding a modulo by zero; with two
            // techniques it goes 0, 1, 0.
            if (count > 0)
                selectedTechnique[(int)area] = (selectedTechnique[(int)area] + 1) % count;
        }

        void use(EquipableArea area)
        {
            List<Technique> available = techniques(area);
            if (available.Count > 0)
                available[selectedTechnique[(int)area]].Use();
        }
    }
}
