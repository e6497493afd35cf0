using UnityEngine;
using UnityEngine.UI;
public class Score : MonoBehaviour
{
    public Transform player;
    public Text scoreText;
    public Slider LevelProgressBar;
    public Text currentLvlText;
    public Text nextLvlText;
    // Start is called before the first frame update
    void Start()
    {
        currentLvlText.text = PlayerPrefs.GetInt("currentLevel").ToString();
        nextLvlText.text = (PlayerPrefs.GetInt("currentLevel") + 1).ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // The score is the distance run along z, shown without decimals.
        scoreText.text = player.position.z.ToString("0");

        if (player.position.z <= 1527)
        {
            // This equals z / 1527, so z = 763.5 gives 0.5. At z = 0 the inner division gives
            // infinity and the bar shows 0. Past 1527 the bar keeps its last value.
            LevelProgressBar.value = 1 / (1527 / player.position.z);
        }

    }
}
