// Stand-in for the ad service's component on the object tagged "UI". No ad network is reached here and
// no reward is given.
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public void ChangeState() { Debug.Log("AdManager: ad shown for " + AdConstants.currentState); }
}
