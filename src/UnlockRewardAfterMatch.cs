/*
 * Shows reward progress for GameConstants.MapLevelNo in blocks of five levels: the slider shows
 * the position in the current block and the text shows how many levels remain. It also loads an
 * opponent avatar for the level's band and unlocks a player item at each block end.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockRewardAfterMatch : MonoBehaviour {
	public Slider TotalAdds;
	public Text NumberOfAdds;
	public Image CharacterImage;

	public int NextPLayerNumber;
	public float  LevelNumber;
	public float Division;
	public float Mode;
	public static UnlockRewardAfterMatch Share;

	void Awake(){
		Share = this;
	}


	void Start () {
	UpdateStatus();
	}
	
	void Update () {
	}

	public void UpdateStatus(){
		LevelNumber = GameConstants.MapLevelNo;
		// Level 7 gives 2, so the slider reads 2 and the text reads 3. Level 10 gives 0, which
		// becomes 5, so the slider is full and the text reads 0.
		Mode = LevelNumber % 5;
		if (Mode == 0) {
			 Mode = 5;	
		}
		TotalAdds.value = Mode;
		Mode = 5 - Mode;
		NumberOfAdds.text = Mode.ToString();
		Debug.Log("levl issssss......... " + LevelNumber + "mode iss..." + Mode);

		// Each band of five levels from 1 to 50 picks avatar 2 up to 11. Levels outside that range
		// keep the current sprite.
		if (LevelNumber > 0 && LevelNumber <= 5) {
			CharacterImage.sprite = Resources.Load<Sprite> ("CharacterAvatar/NextOpponent/" + 2);
		}

		if (LevelNumber > 5 && LevelNumber <= 10) {
			CharacterImage.sprite = Resources.Load<Sprite> ("CharacterAvatar/NextOpponent/" + 3);
		}

		if (LevelNumber > 10 && LevelNumber <= 15) {
			CharacterImage.sprite = Resources.Load<Sprite> ("CharacterAvatar/NextOpponent/" + 4);
		}

		if (LevelNumber > 15 && LevelNumber <= 20) {
			CharacterImage.sprite = Resources.Load<Sprite> ("CharacterAvatar/NextOpponent/" + 5);
		}

		if (LevelNumber > 20 && LevelNumber <= 25) {
			CharacterImage.sprite = Resources.Load<Sprite> ("CharacterAvatar/NextOpponent/" + 6);
		}
		if (LevelNumber > 25 && LevelNumber <= 30) {
			CharacterImage.sprite = Resources.Load<Sprite> ("CharacterAvatar/NextOpponent/" + 7);
		}
		if (LevelNumber > 30 && LevelNumber <= 35) {
			CharacterImage.sprite = Resources.Load<Sprite> ("CharacterAvatar/NextOpponent/" + 8);
		}
		if (LevelNumber > 35 && LevelNumber <= 40) {
			CharacterImage.sprite = Resources.Load<Sprite> ("CharacterAvatar/NextOpponent/" + 9);
		}

		if (LevelNumber > 40 && LevelNumber <= 45) {
			CharacterImage.sprite = Resources.Load<Sprite> ("CharacterAvatar/NextOpponent/" + 10);
		}

		if (LevelNumber > 45 && LevelNumber <= 50) {
			CharacterImage.sprite = Resources.Load<Sprite> ("CharacterAvatar/NextOpponent/" + 11);
		}


		if (LevelNumber % 5 == 0) {
			// Level 10 gives 10 / 5 + 1 = 3, which unlocks "Player16".
			Division = LevelNumber / 5;
			Division = Division + 1;
            GameConstants.unlockItem( "Player" +( Division + 13));
		}


	}

	public void Closed(){
		// Destroys the whole root hierarchy, not only this object.
		Destroy(this.transform.root.gameObject);
	}

}
