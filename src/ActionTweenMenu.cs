/*
 * Holds the UI pieces of a menu with a central selector and four action slots (top, right, bottom,
 * left). Each slot has a text and an icon. It also holds fade and scale tuning values and an
 * opening flag, all set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SiegeSong
{
    public class ActionTweenMenu : MonoBehaviour
    {
        public Image SelectorIcon;
        public Text SelectorTextDisplay;

        public Text TopActionText;
        public Image TopActionIcon;
        public Text RightActionText;
        public Image RightActionIcon;
        public Text BottomActionText;
        public Image BottomActionIcon;
        public Text LeftActionText;
        public Image LeftActionIcon;

        public float FadeStep = 1;
        public float FadeMin = 1;
        public float FadeCurrent = 1;

        public float ScaleStep = 1;
        public float ScaleMax = 1;

        public bool IsOpening = false;

        void Start()
        {

        }

        void Update()
        {

        }
    }

}
