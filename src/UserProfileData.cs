/*
 * Runs the player profile screen: the player picks a character button, sees whether it is
 * unlocked, buys it with coins or through an ad, and confirms the choice. The selected button
 * number is kept in buttonNumber and mapped to a stored player index and unlock key by adding 13,
 * while prices are read from GameConstants.itemPrice at buttonNumber minus 1. Purchases and
 * confirmation refresh the header through its Header tag or its static Share. Confirming closes
 * the screen by loading the main menu and destroying this object's root.
 */
using UnityEngine;
using UnityEngine.UI;
using MalbersAnimations.Selector;

public class UserProfileData : MonoBehaviour
{
    public SelectorManager m_Manager;
    public Text nameLabel, ageLabel, status, itemCost;
    public GameObject okButton, buyButton, PlayerPostion,Player;

    private string itemName;
    /// <summary>
    /// Zero means no character button has been pressed; nonzero values come from a button's name.
    /// </summary>
    public int buttonNumber;

    public Material bg, ground;

    public GameObject[] locks;

    private string playerName;
    private int age;

    public GameObject Set1GameObject;
    public GameObject Set2GameObject;
    public GameObject Set3GameObject;



    public Button amatuarButton;
    public Button professionalButton;
    public Button legendButton;

    public static customPlayerMenuState customMenuState;

    public GameObject closeBtn;


    string[] arrayOfTeamLogo;
    int indexOfTeam1 = 1;
    Transform mainCamera;
    /// <summary>
    /// Camera positions: the starting one cached in Start plus three fixed presets.
    /// </summary>
    Vector3 camInit, camFace, camShirt, camLegs;

    public static UserProfileData Share;
    private void Awake()
    {
        Share = this;
        // Falls back to a SelectorManager on this object or its parents when none is assigned in
        // the inspector.
        if(!m_Manager)
        {
            m_Manager = GetComponentInParent<SelectorManager>();
        }
    }
    void Start () {
        HeaderMenuListener.Share.ChangeAvatar();
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        camInit = mainCamera.transform.position;
        camFace = new Vector3(-1.5f, 8f, -15f);
        camShirt = new Vector3(-1.5f, 7f, -15f);
        camLegs = new Vector3(-1.5f, 4f, -15f);
        nameLabel.text = UFE.config.characters[GameConstants.getCurrentPlayer()].characterName;

        

        status.text = "";
        buyButton.SetActive(false);
        okButton.SetActive(true);

        GameConstants.unlockLimitedItems();
        
    }
	
	// Update is called once per frame
	void Update () {

    }

    public void backButtonClicked()
    {
        Instantiate(Resources.Load("Menus/MainMenu"));

        // Destroying the root removes the whole profile menu, including this component.
        Destroy(transform.root.gameObject);
    }

    public void okBtnClicked()
    {
      
        playerName = nameLabel.text;

        // An empty name leaves the previously saved playerName preference unchanged.
        if (nameLabel.text != string.Empty)
        {
            PlayerPrefs.SetString("playerName", playerName);

        }
        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }

       
 

        
        // Both branches close the screen after a one-second delay; only a chosen button changes
        // the saved player.
        if (buttonNumber != 0)
        {
            Debug.Log("///////////////////// " + buttonNumber);

            // Stores the player index, e.g. button 2 saves 15, before the avatar is refreshed,
            // because ChangeAvatar reads the saved index.
            GameConstants.saveCurrentPlayer(buttonNumber + 13);

            HeaderMenuListener.Share.ChangeAvatar();
            Invoke("backButtonClicked",1f);

        }else if(buttonNumber ==0)
        {
            Invoke("backButtonClicked", 1f);
        }
    }

    public void ItemButtonClicked(GameObject buttonClicked)
    {
        // The button's object name must be a whole number, or int.Parse throws a FormatException.
        buttonNumber = int.Parse(buttonClicked.name);

        if (GameConstants.isItemUnlocked("Player"+(buttonNumber+13))) 
        {
            buyButton.SetActive(false);
            okButton.SetActive(true);
        }
        else
        {
            okButton.SetActive(false);
            buyButton.SetActive(true);
            // Prices are indexed from button 1, so button 3 shows itemPrice[2].
            itemCost.text = "" + GameConstants.itemPrice[buttonNumber-1];
        }
    }

    private void InstantiatePlayer()
    {
        GameObject Player = Instantiate(Resources.Load("Menus/PlayerMenu")) as GameObject;
        Player.transform.parent = transform.root.gameObject.transform;
        Player.transform.position = new Vector3(-268.6f, -161.28f, -65.28f);
        Player.transform.localScale = new Vector3(300, 300, 300);
    }
    

    public void unlockItem()
    {
        // Example: with 500 coins and a price of 300 the balance becomes 200 and the character is
        // unlocked; with 200 coins nothing is charged and only the message shows.
        if (GameConstants.getCoins() >= GameConstants.itemPrice[buttonNumber-1])
        {
            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.itemPrice[buttonNumber-1]);

            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			GameConstants.unlockItem("Player"+(buttonNumber+13));

            buyButton.SetActive(false);
            okButton.SetActive(true);

            SelectorUI.Share.Purchase();

            status.text = "bought successfully";

        }
        else
        {
            status.text = "not enough Coins";
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
        // The status message, success or failure, is cleared half a second later.
        Invoke("hideCoinStatusLabel", 0.5f);
    }

    void hideCoinStatusLabel()
    {
        status.text = "";
    }

    public void selectPlayer()
    {
    }
    public void unlockItemThroughAdd ()
    {
        Debug.Log(".............PPP");
        // Unlocks without charging coins, then sets the buttons from the stored unlock state.
        GameConstants.unlockItem("Player" + (buttonNumber + 13));


        if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 13)))
        {
            buyButton.SetActive(false);
            okButton.SetActive(true);
        }
        else
        {
            okButton.SetActive(false);
            buyButton.SetActive(true);
            itemCost.text = "" + GameConstants.itemPrice[buttonNumber-1];
        }
    }

    public void WatchAddAlertDialog()
    {
        Instantiate(Resources.Load("SubMenus/UnlockCharacterDialog"));
    }

    public void activeSet1()
    {
        // Each set method turns on only its own button's animator; all three set objects are made
        // active in every case.
        amatuarButton.animator.enabled = true;
        professionalButton.animator.enabled = false;
        legendButton.animator.enabled = false;
        Set1GameObject.SetActive(true);
        Set2GameObject.SetActive(true);
        Set3GameObject.SetActive(true);
    }
    public void activeSet2()
    {
        amatuarButton.animator.enabled = false;
        professionalButton.animator.enabled = true;
        legendButton.animator.enabled = false;
        Set1GameObject.SetActive(true);
        Set2GameObject.SetActive(true);
        Set3GameObject.SetActive(true);
    }
    public void activeSet3()
    {
        amatuarButton.animator.enabled = false;
        professionalButton.animator.enabled = false;
        legendButton.animator.enabled = true;
        Set1GameObject.SetActive(true);
        Set2GameObject.SetActive(true);
        Set3GameObject.SetActive(true);
    }


    public enum customPlayerMenuState {

        NONE, SKIN_MENU, SHIRT_MENU, BAND_MENU, TROUSER_MENU, BELT_MENU, HAIR_MENU
    }



}
