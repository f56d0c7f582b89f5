/*
 * Drives the menu header: it shows the coin count, the current player's name and an avatar sprite,
 * and forwards header button presses to menus, scene loading and the ad manager. Awake publishes
 * the instance through the static Share so other menus can refresh the avatar. Start pulls the
 * saved team, coins and player from GameConstants. Coin changes go through updateCoins, which
 * replays a bounce animation before rewriting the label.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using MalbersAnimations.Events;
using Random = System.Random;

public class HeaderMenuListener : MonoBehaviour {

    public Text coinsLabel;
    public Text playerName;


    int PlayerAvatarNumber;
    public Image PlayerAvatar;
    /// <summary>
    /// Last instance to run Awake; other scripts such as the profile menu call ChangeAvatar through
    /// it, so it must be assigned before their Start runs.
    /// </summary>
    public static HeaderMenuListener Share;
    private void Awake()
    {
        Share = this;
    }
    // Use this for initialization
    void Start () {

        GameConstants.loadMySelectedTeam();
        ControllerScript.team1 = GameConstants.mySelectedTeam;

        updateCoins();
        coinsLabel.text = "" + GameConstants.getCoins();
        playerName.text = UFE.config.characters[GameConstants.getCurrentPlayer()].characterName;
        PlayerPrefs.SetString("tempPlayerName",playerName.text);
        ChangeAvatar();

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ChangeAvatar()
    {
       // Avatar sprites are numbered from the player index minus 13, e.g. current player 15 loads
       // CharacterAvatar/2; when no sprite has that name, Resources.Load returns null.
       PlayerAvatarNumber=  GameConstants.getCurrentPlayer() -13;
        Debug.Log("number issss "+PlayerAvatarNumber);
        PlayerAvatar.sprite = Resources.Load<Sprite>("CharacterAvatar/" + PlayerAvatarNumber);
        playerName.text = UFE.config.characters[GameConstants.getCurrentPlayer()].characterName;
    }

    public void updateCoins()
    {
        // Scales the label up from zero over 0.6 s, then to full size over 0.2 s after a 0.05 s
        // delay, ignoring time scale so it still plays when the game's time scale is zero.
        iTween.ScaleFrom(coinsLabel.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
        iTween.ScaleTo(coinsLabel.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.2f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.05f));
        coinsLabel.text = "" + GameConstants.getCoins();
        playerName.text = UFE.config.characters[GameConstants.getCurrentPlayer()].characterName;
    }

    public void settingsButtonClicked()
    {
        Instantiate(Resources.Load("SubMenus/SettingsMenu"));
    }

    public void addCoinsButtonClicked()
    {
        // Adds a flat 100 coins, then refreshes the label with its animation.
        GameConstants.updateCoins(GameConstants.getCoins()+100);
        updateCoins();
    }

    public void updateProfileButtonClicked()
    {
        Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
    }
    public void homeButtonClicked()
    {
        // Only leaves for the main menu scene from states other than the main menu and the
        // post-customisation menu; the state is set before the load.
        if (MenuManager.state != MenuManager.MenuState.MAIN_MENU && MenuManager.state != MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU)
        {
            MenuManager.state = MenuManager.MenuState.MAIN_MENU;
            ControllerScript.LoadMainMenuScene();
        }
    }
    public void enableHomeButton()
    {
    }
    
    public void disableHomeButton()
    {
    }

    public void enableSettingButton()
    {
    }

    public void disableSettingButton()
    {
    }

    public void moreGamesButtonClicked()
    {
        // With no object tagged UI the press does nothing; otherwise the ad manager is put into
        // its rewarded state.
        GameObject ui = GameObject.FindGameObjectWithTag("UI");
        if (ui != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }

    }

    public void WatchVideoAdsClicked()
    {
        GameObject ui = GameObject.FindGameObjectWithTag("UI");
        if (ui != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
        }
    }

}
