// Stand-in for the Malbers character selector asset: the manager the character screen finds on its
// parent, and the selector UI it tells of a purchase.
using UnityEngine;

namespace MalbersAnimations.Events { }

namespace MalbersAnimations.Selector
{
    public class SelectorManager : MonoBehaviour { }

    public class SelectorUI : MonoBehaviour
    {
        public static SelectorUI Share;

        void Awake() { Share = this; }

        public void Purchase() { Debug.Log("SelectorUI: character purchased"); }
    }
}
