/*
 * Shared team number and a call that loads the MainMenu scene.
 */
using UnityEngine.SceneManagement;

public class ControllerScript
{
    public static int team1;

    public static void LoadMainMenuScene()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
