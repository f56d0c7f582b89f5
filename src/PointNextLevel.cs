/*
 * Places this marker above the map's next level after calling
 * BridgeMapListener.CheckUnlockedLevel, or hides it once currentLevelNumber reaches 50. Awake
 * stores the instance in Share so other scripts can call pointNextLevel again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointNextLevel : MonoBehaviour {

	public GameObject Levels;
	public Transform NextLockLevel;
	public static PointNextLevel Share;

	void Awake(){
		Share = this;
	}


	void Start () {
		pointNextLevel ();
	}
	

	void Update () {
	
	}

	public void pointNextLevel(){
        BridgeMapListener.CheckUnlockedLevel();
        if (BridgeMapListener.currentLevelNumber < 50) {
            // currentLevelNumber is used as a zero-based child index, so a value of 3 selects the
            // fourth child of Levels.
            NextLockLevel = Levels.transform.GetChild(BridgeMapListener.currentLevelNumber);
            this.transform.localPosition = new Vector3(NextLockLevel.transform.position.x - 2, 
                                                     NextLockLevel.transform.position.y + 4.05f,
                                                        NextLockLevel.transform.position.z );
    
        } else {
            this.transform.gameObject.SetActive(false);          
        }

	}
}
