/*
 * Below level 50, advances currentLevel by one, raises maxLevel if the new level passes it, and
 * loads that "World" scene; for example, 7 becomes 8 and World8 loads. At 50 or above, it loads
 * the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelComplete : MonoBehaviour {

    private int nextLevel;

    public void LoadNextLevel ()
    {
        if (PlayerPrefs.GetInt("currentLevel") < 50) {
            nextLevel = PlayerPrefs.GetInt("currentLevel") + 1;
            if (nextLevel > PlayerPrefs.GetInt("maxLevel"))
            {
                PlayerPrefs.SetInt("maxLevel", nextLevel);
            }
            PlayerPrefs.SetInt("currentLevel", nextLevel);
            SceneManager.LoadScene("World" + PlayerPrefs.GetInt("currentLevel"));
        } else
        {
            SceneManager.LoadScene("Menu");
        }
        
    }
}
