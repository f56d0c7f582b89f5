using UnityEngine;

/// <summary>
/// The game's saved state, kept in PlayerPrefs: coins, the current character, unlocked items and
/// the selected team.
/// </summary>
public class GameConstants
{
    public static int mySelectedTeam = 1;
    public static int MapLevelNo;

    // Coin price of each character button 1..11 (players 14..24); button n at [n-1].
    public static int[] itemPrice = { 0, 500, 750, 1000, 1500, 2000, 2500, 3000, 4000, 5000, 6000 };

    public static int getCoins()
    {
        return PlayerPrefs.GetInt("coins", 0);
    }

    public static void updateCoins(int coins)
    {
        PlayerPrefs.SetInt("coins", coins);
    }

    public static int getCurrentPlayer()
    {
        return PlayerPrefs.GetInt("currentPlayer", 14);
    }

    public static void saveCurrentPlayer(int player)
    {
        PlayerPrefs.SetInt("currentPlayer", player);
    }

    public static void unlockItem(string item)
    {
        PlayerPrefs.SetInt(item, 1);
    }

    public static bool isItemUnlocked(string item)
    {
        return PlayerPrefs.GetInt(item, 0) == 1;
    }

    // The first character is free from the start.
    public static void unlockLimitedItems()
    {
        unlockItem("Player14");
    }

    public static void loadMySelectedTeam()
    {
        mySelectedTeam = PlayerPrefs.GetInt("mySelectedTeam", 1);
    }
}
