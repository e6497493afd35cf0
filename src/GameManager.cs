/*
 * Reports level progress to GameAnalytics and toggles the level's UI panels. Start sends a start
 * event named "Level" plus the build index, and skips scene index 0. CompleteLevel and EndGame
 * send complete and fail events under the same name and show their panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

    public bool gameHasEnded = false;

    public float restartDelay = 1f;

    public GameObject completeLevelUI;
    public GameObject playerDeadMenu;
    public GameObject gamePlayMenu;

    void Start() {
        if (SceneManager.GetActiveScene().buildIndex != 0) {
            GameAnalyticsSDK.GameAnalytics.Initialize();
            GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "Level" + SceneManager.GetActiveScene().buildIndex);
        }
        
    }

    public void CompleteLevel ()
    {
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Level" + SceneManager.GetActiveScene().buildIndex);
        completeLevelUI.SetActive(true);
    }
    public void EndGame ()
    {
        // The gameHasEnded flag makes repeated calls record one fail event and switch the menus
        // once; nothing shown here clears it.
        if (gameHasEnded == false)
        {
            GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Level" + SceneManager.GetActiveScene().buildIndex);
            gameHasEnded = true;
            Debug.Log("GAME OVER");
            playerDeadMenu.SetActive(true);
            gamePlayMenu.SetActive(false);
        }
        
    }
}
