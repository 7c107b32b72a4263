/*
 * Performs one equipment move. Use checks and spends stamina and magic, fires the Animator trigger
 * for its slot and starts a timer. Once more than UseEffectDelay seconds have passed, Update plays
 * a random use sound, invokes OnUse and activates every hit box.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SiegeSong
{
    public class Technique : MonoBehaviour
    {
        public int ID;
        public Weapon Weapon;
        public string FriendlyName;
        public EquipableArea EquipSlots;

        public HitBox[] HitBoxes;

        public Animator CharacterAnimator;

        public UnityEvent OnUse;

        string useLeftAnimatorField = "UseLeftEquipment";
        string useAbilityAnimatorField = "UseAbilityEquipment";
        string useRightAnimatorField = "UseRightEquipment";

        public float UseEffectDelay = 0.3f;

        public int StaminaCost;
        public int MagicCost;

        public bool Increment;

        public AudioClip[] UseSounds;

        bool delayTimerActive = false;
        float useEffectDelayTimer = 0f;

        void Start()
        {

        }

        void Update()
        {
            // A second Use while the timer runs does not restart it, so the effect still fires at
            // the first call's time.
            if (delayTimerActive)
            {
                useEffectDelayTimer += Time.deltaTime;
                if (useEffectDelayTimer > UseEffectDelay)
                {
                    // Random.Range with ints excludes the upper bound, giving 0 to Length-1; with
                    // no sounds it returns 0, which the check below rejects.
                    int i = UnityEngine.Random.Range(0, UseSounds.Length);
                    if (i >= 0 && i < UseSounds.Length)
                    {
                        Weapon.Actor.AudioSource.clip = UseSounds[i];
                        Weapon.Actor.AudioSource.Play();
                    }
                    if (OnUse != null)
                        OnUse.Invoke();
                    delayTimerActive = false;
                    useEffectDelayTimer = 0f;
                    foreach(var h in HitBoxes)
                        h.Active = true;
                }
            }
        }

        public void Use()
        {
            // Each cost needs strictly more of its resource than the cost. Costs of zero always
            // pass.
            if ((StaminaCost == 0 || Weapon.Actor.Stats.Stamina > StaminaCost) && (MagicCost == 0 || Weapon.Actor.Stats.Magic > MagicCost))
            {
                // Only Left, Ability and Right have triggers; any other slot value spends the
                // costs without an animation.
                switch (EquipSlots)
                {
                    case EquipableArea.Left:
                        CharacterAnimator.SetTrigger(useLeftAnimatorField);
                        break;
                    case EquipableArea.Ability:
                        CharacterAnimator.SetTrigger(useAbilityAnimatorField);
                        break;
                    case EquipableArea.Right:
                        CharacterAnimator.SetTrigger(useRightAnimatorField);
                        break;
                }
                // With Increment set, the costs go into the increment lists instead of lowering
                // Stamina and Magic.
                Weapon.Actor.ExpendStamina(StaminaCost, Increment);
                Weapon.Actor.ExpendMagic(MagicCost, Increment);
                delayTimerActive = true;
            }
        }
    }
}
