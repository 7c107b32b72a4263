/*
 * Statistics is a serializable record of an actor's identity, pose, inventory, relationships,
 * condition and skills, and StatisticsManager owns one per actor. Start creates any collections
 * that are still null and resets skills and attributes to defaults. Each frame, Update regenerates
 * health, stamina and magic and copies the transform into the record. ReceiveHit turns a blow into
 * health loss by protection level and can kill or stagger. Changes are pushed to the HUD through
 * updateStatusUI when one is assigned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace SiegeSong
{
    [Serializable]
    public class Statistics
    {
        public string SpeciesKey = "_Human";
        public int ID;
        public string ActorInstanceID;
        public string FirstName = "Human";
        public string LastName = "Being";

        public float LocationX;
        public float LocationY;
        public float LocationZ;
        public float RotationX;
        public float RotationY;
        public float RotationZ;

        public List<int> InventoryItemIDs;
        public List<int> InventoryItemQuantities;
        public List<int> ActiveInventoryItemIDs;

        public bool Alive = true;
        public bool IsPlayer = true;
        public int NoiseBeingProduced = 2;

        /// <summary>
        /// Unity's serializer does not store Dictionary fields, so these start null and are created
        /// by InitializeStats.
        /// </summary>
        public Dictionary<int, int> RespectForActor;
        public Dictionary<int, int> AdmirationForActor;
        public Dictionary<int, int> SuspicionOfActor;

        public Dictionary<int, int> FactionRank;
        public Dictionary<int, int> RegionalBounty;
        public Dictionary<int, int> RegionalFame;

        public Dictionary<int, int> QuestStates;

        public int HairstyleID;
        public int FacialHairID;
        public int FacialDetailID;
        public int HairColorR;
        public int HairColorG;
        public int HairColorB;
        public int HairColorA;

        public bool Recoil;

        public int VisualStealthRating;

        public bool InCombat;
        public bool Staggered;
        public bool OffBalance;
        public bool Fallen;
        public bool Invincible;

        public int Hunger;
        public int Thirst;
        public int Exhaustion;
        public int Heat;

        public int CarryWeight;
        public int Gold;

        /// <summary>
        /// Recovery amounts are added once per frame in StatisticsManager.Update, not per second.
        /// </summary>
        public float StaminaRecoveryRate = .2f;
        public float MagicRecoveryRate = .2f;
        public float HealthRecoveryRate = .2f;

        public int MaxHealth = 100;
        public int MaxStamina = 100;
        public int MaxMagic = 100;

        public float Health = 100;
        public float Stamina = 100;
        public float Magic = 100;

        /// <summary>
        /// Sprint drain per frame, which Motor adds to StaminaRecoveryRate.
        /// </summary>
        public int SprintCost = 2;
        public int MaxCarryWeight = 100;
        /// <summary>
        /// Filled and emptied by the increment mode of ExpendStamina and ExpendMagic; that mode
        /// does not change the Stamina and Magic values themselves.
        /// </summary>
        public List<int> StaminaTemporarilyRemovedIncrements;
        public List<int> MagicTemporarilyRemovedIncrements;
        public List<int> HealthTemporarilyRemovedIncrements;

        public int Level = 1;
        public int Experience = 0;
        public int ExperienceToNextLevel = 1000;

        /// <summary>
        /// Keyed by category 0 to 3, each holding skills 0 to 8, all set by InitializeStats.
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> SkillValueCategories;
        public Dictionary<int, int> Attributes;

        public Dictionary<string, float> Blendshapes;

        public bool CanHealH = true;
        public bool CanHealS = true;
        public bool CanHealM = true;

        public Statistics()
        {
            // Only the inventory lists are created here; the dictionaries wait for
            // InitializeStats.
            InventoryItemIDs = new List<int>();
            ActiveInventoryItemIDs = new List<int>();
            InventoryItemQuantities = new List<int>();
        }
    }

    public class StatisticsManager : MonoBehaviour
    {
        public Statistics Stats;
        public InventoryManager InventoryManager;
        public WorldObject LootWorldObject;
        public AudioSource AudioSource;

        public ThreatAwareness Awareness;

        public FactionManager FactionManager;

        public HUDManager HUDManager;

        /// <summary>
        /// ReceiveHit factors: the off-balance multiplier for unprotected hits, the
        /// momentum-to-damage scale, and the fractions kept under partial and full protection.
        /// </summary>
        float criticalBlowMultiplier = 10;
        float momentumToDamageMultiplier = .2f;
        float partialProtectionMultiplier = .5f;
        float fullProtectionMultiplier = .25f;

        int defaultSkillValue = 5;
        int defaultAttributeValue = 10;

        public void ReceiveCriticalBlow(float damage, float momentum, AparrelSlot slot, DamageType damageType)
        {
            
        }

        public void ReceiveStagger(bool canHitUnbalance = true)
        {
            // Stagger escalates over repeated calls: the first sets Staggered, the next sets
            // OffBalance, and one more sets Fallen. OffBalance is not cleared here, so once it is
            // set any later unbalancing call sets Fallen. With canHitUnbalance false, only
            // Staggered can be set.
            if (Stats.OffBalance & canHitUnbalance)
                Stats.Fallen = true;
            if (Stats.Staggered)
            {
                if (canHitUnbalance)
                    Stats.OffBalance = true;
            }
            else
                Stats.Staggered = true;
        }

        public void ReceiveHit(int baseDamage, float momentum, int skillValue, ProtectionLevel protection, DamageType damageType, AparrelSlot slot, UnityEvent weaponHitEvent, UnityEvent gripHitEvent)
        {
            float damageTaken = 0;

            switch (protection)
            {
                case ProtectionLevel.Unprotected:
                    {
                        // Unprotected damage multiplies base damage by scaled momentum: base 20
                        // and momentum 5 give 20 × 1 = 20, or 200 when off balance. The int cast
                        // drops fractions.
                        damageTaken = (int)(baseDamage * (momentum * momentumToDamageMultiplier) * (Stats.OffBalance ? criticalBlowMultiplier : 1f));
                        if (Stats.OffBalance)
                            ReceiveCriticalBlow(damageTaken, momentum, slot, damageType);
                        // Only an unprotected hit fires weaponHitEvent.
                        if (weaponHitEvent != null)
                            weaponHitEvent.Invoke();
                        break;
                    }
                case ProtectionLevel.Partial:
                    {
                        // Protected hits add momentum instead of multiplying by it. Base 20 and
                        // momentum 5 give 0.5 × 21 = 10.5, cut to 10; under full protection 0.25 ×
                        // 21 gives 5.
                        damageTaken = (int)(partialProtectionMultiplier * (baseDamage + (momentum * momentumToDamageMultiplier)));
                        break;
                    }
                case ProtectionLevel.Full:
                    {
                        // With full protection the 0.25 factor passes less damage than partial
                        // does, and it is capped so one hit leaves at least 1 health.
                        damageTaken = (int)(fullProtectionMultiplier * (baseDamage + (momentum * momentumToDamageMultiplier)));
                        if (damageTaken >= Stats.Health)
                            damageTaken = Stats.Health - 1;
                        break;
                    }
            }
            Stats.Health -= damageTaken;
            if (Stats.Health <= 0)
                Kill();
            // Exhausted stamina adds a stagger but never OffBalance or Fallen.
            if (Stats.Stamina <= 0)
                ReceiveStagger(false);
            updateStatusUI();
        }

        void updateStatusUI()
        {
            // With no HUD assigned, all stat changes still apply but nothing is shown.
            if (HUDManager != null)
            {
                HUDManager.HealthDisplayValue = Stats.Health;
                HUDManager.StaminaDisplayValue = Stats.Stamina;
                HUDManager.MagicDisplayValue = Stats.Magic;
                HUDManager.DisplayUIGroup(HUDGroup.StatBarArea, 2);
            }
        }

        public void ExpendStamina(float amount, bool increment = false)
        {
            if (!increment)
            {
                // Direct mode takes stamina only when more than the amount remains. With 10
                // stamina, a cost of 10 is not taken at all, so a positive cost never drives
                // stamina to 0 or below here.
                if (Stats.Stamina > amount)
                {
                    Stats.Stamina -= amount;
                }
            }
            else
            {
                // Increment mode leaves Stamina alone. A positive amount is appended as an
                // increment, and a negative one removes a single matching entry, so -5 removes one
                // 5. Amounts are truncated to int, so 2.7 records 2.
                if (amount < 0)
                {
                    if (Stats.StaminaTemporarilyRemovedIncrements.Contains((int)-amount))
                        Stats.StaminaTemporarilyRemovedIncrements.Remove((int)-amount);
                }
                else
                {
                    Stats.StaminaTemporarilyRemovedIncrements.Add((int)amount);
                }
            }
            updateStatusUI();
        }

        public void ClearStaminaIncrements()
        {
            // The HUD is refreshed before the list is cleared; it shows only Health, Stamina and
            // Magic, which clearing does not change.
            updateStatusUI();
            Stats.StaminaTemporarilyRemovedIncrements.Clear();
        }
        public void ClearMagicIncrements()
        {
            updateStatusUI();
            Stats.MagicTemporarilyRemovedIncrements.Clear();
        }
        public void ClearHealthIncrements()
        {
            updateStatusUI();
            Stats.HealthTemporarilyRemovedIncrements.Clear();
        }

        /// <summary>
        /// Same rules as ExpendStamina.
        /// </summary>
        public void ExpendMagic(int amount, bool increment = false)
        {
            if (!increment)
            {
                if (Stats.Magic > amount)
                {
                    Stats.Magic -= amount;
                }
            }
            else
            {
                if (amount < 0)
                {
                    if (Stats.MagicTemporarilyRemovedIncrements.Contains(-amount))
                        Stats.MagicTemporarilyRemovedIncrements.Remove(-amount);
                }
                else
                {
                    Stats.MagicTemporarilyRemovedIncrements.Add(amount);
                }
            }
            updateStatusUI();
        }

        public void Kill()
        {
            // Setting Alive false stops health regeneration here and the Animator in Motor.
            // LootWorldObject must be assigned, as it is renamed to the actor's full name and
            // enabled.
            Stats.Alive = false;
            LootWorldObject.Name = Stats.FirstName + " " + Stats.LastName;
            LootWorldObject.enabled = true;
        }

        public void InitializeStats()
        {
            // Only null collections are created, but skills and attributes below are overwritten
            // on every call, so values set before this runs are lost.
            if (Stats == null)
                Stats = new Statistics();
            if (Stats.SkillValueCategories == null)
                Stats.SkillValueCategories = new Dictionary<int, Dictionary<int, int>>();
            if (Stats.Attributes == null)
                Stats.Attributes = new();
            if (Stats.RespectForActor == null)
                Stats.RespectForActor = new();
            if (Stats.AdmirationForActor == null)
                Stats.AdmirationForActor = new();
            if (Stats.SuspicionOfActor == null)
                Stats.SuspicionOfActor = new();
            if (Stats.FactionRank == null)
                Stats.FactionRank = new();
            if (Stats.RegionalBounty == null)
                Stats.RegionalBounty = new();
            if (Stats.RegionalFame == null)
                Stats.RegionalFame = new();
            if (Stats.QuestStates == null)
                Stats.QuestStates = new();
            if (Stats.Blendshapes == null)
                Stats.Blendshapes = new();
            // Passes 0 to 3 fill each skill category with a fresh dictionary of skills 0 to 8 at
            // defaultSkillValue (5). Pass 4 sets attributes 0 to 8 to defaultAttributeValue (10).
            for (int i = 0; i < 5; i++)
            {
                if (i != 4)
                {
                    Dictionary<int, int> skills = new Dictionary<int, int>();
                    for (int j = 0; j < 9; j++)
                    {
                        if (!skills.ContainsKey(j))
                            skills.Add(j, defaultSkillValue);
                        else
                            skills[j] = defaultSkillValue;
                    }
                    if (!Stats.SkillValueCategories.ContainsKey(i))
                        Stats.SkillValueCategories.Add(i, skills);
                    else
                        Stats.SkillValueCategories[i] = skills;
                }
                else
                {
                    for (int j = 0; j < 9; j++)
                    {
                        if (!Stats.Attributes.ContainsKey(j))
                            Stats.Attributes.Add(j, defaultAttributeValue);
                        else
                            Stats.Attributes[j] = defaultAttributeValue;
                    }
                }
            }
        }

        // Start is called before the first frame update
        void Start()
        {
            // Start runs before this object's first Update, which reads Stats.
            InitializeStats();
        }

        // Update is called once per frame
        void Update()
        {
            // Health regenerates only while alive. It is clamped to the maximum only one frame
            // after passing it, for example 99.9 + 0.2 shows 100.1 for a frame. The rate is per
            // frame, not per second.
            if (Stats.CanHealH && Stats.Alive)
            {
                if (Stats.Health < Stats.MaxHealth)
                    Stats.Health += Stats.HealthRecoveryRate;
                else
                    Stats.Health = Stats.MaxHealth;
                updateStatusUI();
            }
            // Stamina and magic regenerate only while below the maximum, and unlike health they
            // also regenerate while dead. The last step can pass the maximum: 99.9 + 0.2 leaves
            // 100.1, and the block is then skipped.
            if (Stats.CanHealS && (Stats.Stamina < Stats.MaxStamina))
            {
                if (Stats.Stamina < Stats.MaxStamina)
                    Stats.Stamina += Stats.StaminaRecoveryRate;
                else
                    Stats.Stamina = Stats.MaxStamina;
                updateStatusUI();
            }
            if (Stats.CanHealM && (Stats.Magic < Stats.MaxMagic))
            {
                if (Stats.Magic < Stats.MaxMagic)
                    Stats.Magic += Stats.MagicRecoveryRate;
                else
                    Stats.Magic = Stats.MaxMagic;
                updateStatusUI();
            }
            // Copied every frame, alive or not, so Stats holds the current position and Euler
            // rotation.
            Stats.LocationX = gameObject.transform.position.x;
            Stats.LocationY = gameObject.transform.position.y;
            Stats.LocationZ = gameObject.transform.position.z;
            Stats.RotationX = gameObject.transform.eulerAngles.x;
            Stats.RotationY = gameObject.transform.eulerAngles.y;
            Stats.RotationZ = gameObject.transform.eulerAngles.z;
        }
    }
}
