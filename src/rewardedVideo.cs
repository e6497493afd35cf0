/*
 * Revives the player after a rewarded video. watchVideo picks Unity Ads or a Google Mobile Ads
 * rewarded ad at random. A finished or rewarded view re-enables the player and its movement,
 * clears the game-ended flag, hides the end menu and turns obstacle colliders off for a short
 * grace period. Start initializes Google Mobile Ads, requests the first ad and subscribes to the
 * shared ad instance. Closing that ad requests the next one, and OnDestroy unsubscribes.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using System;
public class rewardedVideo : MonoBehaviour
{
    private RewardBasedVideoAd rewardBasedVideo;
    public GameObject Player;
    public PlayerMovement movement;
    public PlayerCollision collision;
    public GameObject endGameMenu;
    public GameObject Obstacles;
    public GameObject gamePlayMenu;
    // Start is called before the first frame update
    void Start()
    {
        
        // The gameplay menu is looked up by name, replacing any value set in the inspector;
        // GameObject.Find returns only active objects, so the menu must be active at Start.
        gamePlayMenu = GameObject.Find("gameplayMenu");
        string appId = "ca-app-pub-0000000000~00000000";
        MobileAds.Initialize(appId);
        // RewardBasedVideoAd.Instance is one shared object, so the handlers added below are
        // removed again in OnDestroy.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        RequestRewardBasedVideo();

        rewardBasedVideo.OnAdRewarded += HandleOnAdRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

    }
    int videoAdType;
    public void ShowUnityRewardedAd()
    {

        // If no Unity ad is ready, nothing is shown and no result callback runs.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        // Only Finished revives the player; Skipped and Failed just log.
        switch (result)
        {
            case ShowResult.Finished:
                {
                   
                        collision.playerAlive = true;
                        resetGame();
                        gamePlayMenu.SetActive(true);
                        Player.gameObject.GetComponentInChildren<MeshRenderer>().enabled = true;
                        movement.enabled = true;
                        endGameMenu.SetActive(false);

                        // Invoke is called once per obstacle child, so activateObstacles runs that
                        // many times after 3 s, and each run re-enables every collider.
                        foreach (Transform child in Obstacles.transform)
                        {
                            child.gameObject.GetComponent<Collider>().enabled = false;
                            Invoke("activateObstacles", 3f);
                        }

                        break;
                    }
                
               
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    public void OnDestroy()
    {
        rewardBasedVideo.OnAdRewarded -= HandleOnAdRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
    }
    private void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-000000000000000/000000000000000";

        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        Player.gameObject.GetComponentInChildren<MeshRenderer>().enabled = true;
        movement.enabled = true;
        endGameMenu.SetActive(false);
        foreach (Transform child in Obstacles.transform)
        {
            child.gameObject.GetComponent<Collider>().enabled = false;
            Invoke("activateObstacles", 3f);
        }
    }
    public void activateObstacles()
    {
        foreach (Transform child in Obstacles.transform)
        {
            child.gameObject.GetComponent<Collider>().enabled = true;
        }
    }
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "Rewarded video ad failed to load: " + args.Message);
    }
    /// <summary>
    /// Same revival as a finished Unity ad, but the colliders come back after 2 s instead of 3.
    /// </summary>
    public void HandleOnAdRewarded(object sender, Reward args)
    {
        Player.gameObject.GetComponentInChildren<MeshRenderer>().enabled = true;
        movement.enabled = true;
        gamePlayMenu.SetActive(true);
        endGameMenu.SetActive(false);
        collision.playerAlive = true;
        resetGame();
        foreach (Transform child in Obstacles.transform)
        {
            child.gameObject.GetComponent<Collider>().enabled = false;
            Invoke("activateObstacles", 2f);
        }


    }

    /// <summary>
    /// Requests the next ad so that a later Google Mobile Ads pick in watchVideo can find one
    /// loaded.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        gamePlayMenu.SetActive(true);
        RequestRewardBasedVideo();
    }

    public void resetGame()
    {
        FindObjectOfType<GameManager>().gameHasEnded = false;
    }
    public void watchVideo()
    {
        
        // videoAdType is a random int, either 1 or 2
        videoAdType = UnityEngine.Random.Range(1, 3);

        // Switch statement based on video adverstisement type which ad to choose
        switch (videoAdType)
        {
            case 1:
                ShowUnityRewardedAd();
                break;
               
            case 2:
                // Without a loaded ad this branch shows nothing and does not fall back to Unity
                // Ads.
                if (rewardBasedVideo.IsLoaded())
                {
                    rewardBasedVideo.Show();
                }
                break;
               
        }
    }
}
