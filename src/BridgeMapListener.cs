using UnityEngine;

public class BridgeMapListener
{
    public static int currentLevelNumber;

    // The highest unlocked map level; level 1 is open at first.
    public static void CheckUnlockedLevel()
    {
        currentLevelNumber = PlayerPrefs.GetInt("UnlockedLevel", 1);
    }
}
