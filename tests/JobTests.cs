/*
 * Each test presses buttons as typed commands through Program.Run, then checks widgets,
 * PlayerPrefs and printed lines. The scene list, PlayerPrefs, menu state and team all live in
 * statics that outlast a test, so the constructor resets them before BuildScene. Run swaps the
 * console writer so that Program.Run's returns and the scripts' Debug.Log lines land in one string
 * to search. Waits advance the shared clock, and that is how the delayed Invokes are reached, such
 * as clearing a status or leaving a screen.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job through the start's scene and its typed commands, from a fresh scene and empty PlayerPrefs.
public class JobTests
{
    static UserProfileData profile { get { return Program.profile; } }

    public JobTests()
    {
        // Copied first because Destroy removes each object from inScene during the loop.
        foreach (var g in GameObject.inScene.ToArray()) UnityEngine.Object.Destroy(g);
        PlayerPrefs.DeleteAll();
        MenuManager.state = MenuManager.MenuState.NONE;
        // Reset to 0 so that the 1 seen at start comes from the scene's Start and not from an
        // earlier test.
        ControllerScript.team1 = 0;
        Program.BuildScene();
    }

    static string Run(params string[] lines)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var line in lines) output.WriteLine(Program.Run(line));
        // Restores the real console so later output is not caught here.
        Console.SetOut(console);
        return output.ToString();
    }

    [Fact]
    public void StartShowsHeaderAndCharacterScreen()
    {
        // With empty PlayerPrefs, coins read 0 and the current player defaults to 14, which the
        // roster names Fighter14.
        Assert.Equal("0", Program.header.coinsLabel.text);
        Assert.Equal("Fighter14", Program.header.playerName.text);
        Assert.Equal("CharacterAvatar/1", Program.header.PlayerAvatar.sprite.name);
        Assert.Equal("Fighter14", PlayerPrefs.GetString("tempPlayerName"));
        Assert.Equal(1, ControllerScript.team1);
        Assert.Equal("Fighter14", profile.nameLabel.text);
        Assert.True(profile.okButton.activeSelf && !profile.buyButton.activeSelf);
        Assert.True(GameConstants.isItemUnlocked("Player14"));
    }

    [Fact]
    public void AddCoinsAddsHundredAndSaves()
    {
        // Two clicks from zero give 200, so each click adds 100.
        Run("HeaderMenuListener addCoinsButtonClicked", "HeaderMenuListener addCoinsButtonClicked");
        Assert.Equal(200, GameConstants.getCoins());
        Assert.Equal("200", Program.header.coinsLabel.text);
    }

    [Theory]
    [InlineData("HeaderMenuListener settingsButtonClicked", "SubMenus/SettingsMenu")]
    [InlineData("HeaderMenuListener updateProfileButtonClicked", "Menus/PlayerProfileMenu")]
    [InlineData("UserProfileData WatchAddAlertDialog", "SubMenus/UnlockCharacterDialog")]
    public void ButtonOpensItsMenu(string command, string menu)
    {
        Assert.Contains("opened: " + menu + "(Clone)", Run(command));
    }

    [Fact]
    public void HomeLoadsMainMenuOnlyFromAnotherScreen()
    {
        foreach (var state in new[] { MenuManager.MenuState.MAIN_MENU, MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU })
        {
            MenuManager.state = state;
            // In these states Home must load no scene.
            Assert.DoesNotContain("scene loaded", Run("HeaderMenuListener homeButtonClicked"));
        }
        MenuManager.state = MenuManager.MenuState.NONE;
        Assert.Contains("scene loaded: MainMenu", Run("HeaderMenuListener homeButtonClicked"));
        Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.state);
    }

    [Theory]
    [InlineData("moreGamesButtonClicked")]
    [InlineData("WatchVideoAdsClicked")]
    public void AdButtonReachesAdManagerOnlyWhenUiExists(string method)
    {
        Assert.Contains("AdManager: ad shown for OnRewarded", Run("HeaderMenuListener " + method));
        // Once the UI object is destroyed, FindGameObjectWithTag no longer finds it, and the test
        // expects no AdManager line.
        UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("UI"));
        Assert.DoesNotContain("AdManager", Run("HeaderMenuListener " + method));
    }

    [Fact]
    public void PointerStandsBesideNextLockedLevelAndHidesAtFifty()
    {
        // With 7 unlocked, the next level is Level8 at (24, 0, 0), so the pointer is expected at
        // (22, 4.05).
        Run("unlocked 7", "PointNextLevel pointNextLevel");
        var next = GameObject.inScene.First(g => g.name == "Level8").transform.position;
        Assert.Equal(next.x - 2, Program.pointer.transform.localPosition.x, 3);
        Assert.Equal(next.y + 4.05f, Program.pointer.transform.localPosition.y, 3);
        // At 50 no locked level is left, and the pointer is expected to be hidden.
        Run("unlocked 50", "PointNextLevel pointNextLevel");
        Assert.False(Program.pointer.gameObject.activeSelf);
    }

    [Fact]
    public void RewardShowsBlockProgressAndUnlocksOnFifthLevel()
    {
        var reward = Program.reward;
        // Level 12 expects slider 2 with 3 left and the fourth portrait; level 15 reaches 5 with 0
        // left and unlocks Player17.
        Run("level 12", "UnlockRewardAfterMatch UpdateStatus");
        Assert.Equal((2, "3"), (reward.TotalAdds.value, reward.NumberOfAdds.text));
        Assert.Equal("CharacterAvatar/NextOpponent/4", reward.CharacterImage.sprite.name);
        Assert.False(GameConstants.isItemUnlocked("Player17"));
        Run("level 15", "UnlockRewardAfterMatch UpdateStatus");
        Assert.Equal((5, "0"), (reward.TotalAdds.value, reward.NumberOfAdds.text));
        Assert.True(GameConstants.isItemUnlocked("Player17"));
        // Level 0 must still show the same portrait rather than fail.
        Run("level 0", "UnlockRewardAfterMatch UpdateStatus");
        Assert.Equal("CharacterAvatar/NextOpponent/4", reward.CharacterImage.sprite.name);
    }

    [Fact]
    public void CloseDestroysRewardPanel()
    {
        Assert.Contains("destroyed: RewardPanel", Run("UnlockRewardAfterMatch Closed"));
    }

    [Fact]
    public void PickShowsBuyWithPriceForLockedAndOkForUnlocked()
    {
        // Button 3 is locked, so Buy shows with its price from index 2, which is 750.
        Run("UserProfileData ItemButtonClicked 3");
        Assert.True(profile.buyButton.activeSelf && !profile.okButton.activeSelf);
        Assert.Equal("" + GameConstants.itemPrice[2], profile.itemCost.text);
        Run("UserProfileData ItemButtonClicked 1");
        Assert.True(profile.okButton.activeSelf && !profile.buyButton.activeSelf);
    }

    [Fact]
    public void BuyDeductsPriceAndUnlocksOnlyWithEnoughCoins()
    {
        // Coins equal to button 2's price of 500 leave exactly 0 after buying.
        GameConstants.updateCoins(GameConstants.itemPrice[1]);
        Run("UserProfileData ItemButtonClicked 2", "UserProfileData unlockItem");
        Assert.Equal(0, GameConstants.getCoins());
        Assert.True(GameConstants.isItemUnlocked("Player15") && profile.okButton.activeSelf);
        Assert.Equal("bought successfully", profile.status.text);
        // The success status is expected to clear within half a second of clock time.
        Run("wait 0.5");
        Assert.Equal("", profile.status.text);

        // One coin short of 750 must fail and leave both the coins and the lock unchanged.
        GameConstants.updateCoins(GameConstants.itemPrice[2] - 1);
        Run("UserProfileData ItemButtonClicked 3", "UserProfileData unlockItem");
        Assert.Equal("not enough Coins", profile.status.text);
        Assert.Equal(GameConstants.itemPrice[2] - 1, GameConstants.getCoins());
        Assert.False(GameConstants.isItemUnlocked("Player16"));
    }

    [Fact]
    public void UnlockThroughAdTakesNoCoins()
    {
        // Button 4 is Player17; the ad path unlocks it while coins stay at 0.
        Run("UserProfileData ItemButtonClicked 4", "UserProfileData unlockItemThroughAdd");
        Assert.True(GameConstants.isItemUnlocked("Player17") && profile.okButton.activeSelf);
        Assert.Equal(0, GameConstants.getCoins());
    }

    [Fact]
    public void OkAfterPickSavesCharacterAndGoesBackASecondLater()
    {
        // OK opens nothing at once; the screen is destroyed only after the one-second wait.
        Assert.DoesNotContain("opened", Run("UserProfileData ItemButtonClicked 2", "UserProfileData okBtnClicked"));
        Assert.Equal(15, GameConstants.getCurrentPlayer());
        Assert.Equal("Fighter14", PlayerPrefs.GetString("playerName"));
        // Player 15 goes with avatar 2, just as player 14 went with avatar 1 at start.
        Assert.Equal("CharacterAvatar/2", Program.header.PlayerAvatar.sprite.name);
        Assert.Contains("destroyed: CharacterScreen", Run("wait 1"));
    }

    [Fact]
    public void OkWithNoPickOnlyGoesBackAndEmptyNameKeepsSavedOne()
    {
        PlayerPrefs.SetString("playerName", "Kai");
        // An empty name label must leave the saved player name as it was.
        profile.nameLabel.text = "";
        Run("UserProfileData okBtnClicked");
        Assert.Equal(14, GameConstants.getCurrentPlayer());
        Assert.Equal("Kai", PlayerPrefs.GetString("playerName"));
        Assert.Contains("opened: Menus/MainMenu(Clone)", Run("wait 1"));
    }

    [Fact]
    public void BackOpensMainMenuAndDestroysScreen()
    {
        var printed = Run("UserProfileData backButtonClicked");
        Assert.Contains("opened: Menus/MainMenu(Clone)", printed);
        Assert.Contains("destroyed: CharacterScreen", printed);
    }

    [Fact]
    public void EachTierEnablesOnlyItsOwnAnimator()
    {
        var buttons = new[] { profile.amatuarButton, profile.professionalButton, profile.legendButton };
        var sets = new[] { profile.Set1GameObject, profile.Set2GameObject, profile.Set3GameObject };
        for (int tier = 0; tier < 3; tier++)
        {
            // Sets are hidden first, so the check shows that each activeSet call turns all three
            // back on.
            foreach (var set in sets) set.SetActive(false);
            Run("UserProfileData activeSet" + (tier + 1));
            // Exactly one tier animator is enabled, the one whose index matches the tier.
            Assert.Equal(new[] { tier == 0, tier == 1, tier == 2 }, buttons.Select(b => b.animator.enabled));
            Assert.All(sets, set => Assert.True(set.activeSelf));
        }
    }
}
