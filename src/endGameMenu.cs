/*
 * Drives the end-of-game screen. On Start it picks one of three entries for anotherGameButton at
 * random, sets the button's sprite from Resources and keeps the link that otherGames opens. It
 * also initializes the Google Mobile Ads SDK and starts loading an interstitial. Restarting stays
 * locked for half a second through Invoke. After that, replay uses the PlayerPrefs counter
 * timesPlayedWithoutAd to decide when the interstitial is shown, then reloads the current level's
 * scene. The remaining public methods open external pages or go back to the menu.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class endGameMenu : MonoBehaviour {

    private string gameIDOne = "market://details?id=com.example.othergame";
    private string gameIDTwo = "market://details?id=com.example.othergame";
        private string gameIDThree = "market://details?id=com.example.othergame";
    public Button anotherGameButton;
    private int game;
    private string link = "https://www.facebook.com/example.games/";
    public GameObject Player;
    private string shareLink = "https://play.google.com/store/apps/details?id=com.example.cuberoad";

    private string currentGameString;
    private InterstitialAd interstitial;
    private bool canRestart;

    void Start () {
        // Random.Range(1, 4) yields 1, 2 or 3, one value for each case below.
        game = UnityEngine.Random.Range(1, 4);
        // Invoke finds the method by its name string, so renaming allowThePlayerToRestart also
        // requires changing this string.
        Invoke("allowThePlayerToRestart", 0.5f);
        switch (game)
        {
            case 1:
                anotherGameButton.image.sprite = Resources.Load<Sprite>("Sprites/Game 01");
                currentGameString = gameIDOne;
                break;
            case 2:
                anotherGameButton.image.sprite = Resources.Load<Sprite>("Sprites/Game 02");
                currentGameString = gameIDTwo;
                break;
            case 3:
                anotherGameButton.image.sprite = Resources.Load<Sprite>("Sprites/Game 03");
                currentGameString = gameIDThree;
                break;
        }
        string appId = "ca-app-pub-0000000000000000~0000000000";

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

        RequestInterstitial();
        }

    public void allowThePlayerToRestart()
    {
        canRestart = true;
    }

    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";

         interstitial = new InterstitialAd(adUnitId);
         AdRequest request = new AdRequest.Builder().Build();
         interstitial.LoadAd(request);
    }
    public void homeScene()
    {
        if (GameObject.Find("MusicGameObject") != null)
        {
            Destroy(GameObject.Find("MusicGameObject"));
        }
        SceneManager.LoadScene("Menu");
    }
    public void HandleOnAdClosed(object sender, EventArgs args)
    {

    }

    public void replay()
        {
        if (canRestart)
        {
            // The ad cycle runs between 3 and 2. Starting from 3, one replay stores 2 with no ad;
            // the next replay finds 2, shows the ad if it has loaded and stores 3 again. The
            // counter returns to 3 even when no ad was ready.
            if (PlayerPrefs.GetInt("timesPlayedWithoutAd") == 2)
            {
                if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                }
                PlayerPrefs.SetInt("timesPlayedWithoutAd", 3);
            }
            else
            {
                PlayerPrefs.SetInt("timesPlayedWithoutAd", PlayerPrefs.GetInt("timesPlayedWithoutAd") - 1);
            }
            
            SceneManager.LoadScene("World" + PlayerPrefs.GetInt("currentLevel"));
        }
    }
    public void likeFacebook()
    {
        Application.OpenURL(link);
    }
    public void share()
    {
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + shareLink);
    }
    public void otherGames()
    {
        print(currentGameString);
        Application.OpenURL(currentGameString);
    }
}
