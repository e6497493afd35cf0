/*
 * Drives the menu scene from the fresh first launch that GameTest's constructor performs: each
 * test feeds host lines such as clicks, selections and waits, and sometimes writes PlayerPrefs
 * directly, then checks the stored preferences, button sprites and texts, the printed log lines
 * and the active scene. Host.Start is called again inside some tests to relaunch on the
 * preferences already stored, which is how values kept between launches are checked. Levels are
 * entered through the menu's own buttons or through PlayLevel, so the banner, colour and
 * level-unlock rules are seen as the player meets them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstLaunchStoresDefaultsAndShowsThePolicyUntilAccepted()
    {
        // PlayerPrefs were emptied by the GameTest constructor, so these values are the defaults
        // written during the launch that it ran.
        Assert.True(Named("PrivacyPolicyMenu").activeInHierarchy);
        Assert.Equal(1, PlayerPrefs.GetInt("maxLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("cube1"));
        Assert.Equal(3, PlayerPrefs.GetInt("timesPlayedWithoutAd"));
        Assert.Equal("none", PlayerPrefs.GetString("currentlySelectedColor"));

        // Showing the policy must print the opened link exactly once, and accepting must store the
        // first-launch flag. The null from Find means the menu is inactive or gone, because
        // GameObject.Find skips objects that are not active in the hierarchy.
        Run("click MenuScript.showPrivacyPolicy", "click MenuScript.acceptPrivacyPolicyButton");
        Assert.Equal(1, Printed("Opened https://privacy.example/privacy-policy.html"));
        Assert.Equal(1, PlayerPrefs.GetInt("firstTimeAppOpenedd"));
        Assert.Null(GameObject.Find("PrivacyPolicyMenu"));

        // After a relaunch with the flag stored, the policy menu is expected to exist but stay
        // inactive.
        Host.Start();
        Assert.False(Named("PrivacyPolicyMenu").activeInHierarchy);
    }

    [Fact]
    public void CancellingThePolicyQuits()
    {
        // Cancelling is observed through Host.Quit rather than by the test process ending.
        Run("click MenuScript.cancelPrivacyPolicyButton");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void BannerIsShownOnTheMenuAndRemovedWhenALevelLoads()
    {
        // Printed counts whole lines only, so exactly one banner line at launch and no removal
        // line are expected until a level loads.
        Assert.Equal(1, Printed("Banner ad shown at Bottom"));
        Assert.Equal(0, Printed("Banner ad removed"));
        PlayLevel(1);
        Assert.Equal(1, Printed("Banner ad removed"));
    }

    [Fact]
    public void MusicToggleStopsAndPlaysAndIsKeptForTheNextLaunch()
    {
        // The policy is accepted first so that the music button is reached; switching music off
        // must stop the source and swap the button sprite.
        Run("click MenuScript.acceptPrivacyPolicyButton", "click MenuScript.musicButton");
        Assert.False(Named("MusicGameObject").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("music-off", Named("MusicButton").GetComponent<Image>().sprite.name);

        // The relaunch must read the stored music setting: the new menu's source stays silent and
        // the sprite shows off until a second click turns both back on.
        Host.Start();
        AudioSource music = Find<MenuScript>().musicAudiouSource;
        Assert.False(music.isPlaying);
        Assert.Equal("music-off", Named("MusicButton").GetComponent<Image>().sprite.name);
        Run("click MenuScript.musicButton");
        Assert.True(music.isPlaying);
        Assert.Equal("music-on", Named("MusicButton").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void ClickSoundsOnlyWhileSoundIsOn()
    {
        // With sound off (0 stored under "sound"), the levels button must play no click. The click
        // of the sound button that turns sound back on is expected to be heard at once.
        AudioSource click = Named("ButtonSound").GetComponent<AudioSource>();
        Run("click MenuScript.soundButton");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal("sound-off", Named("SoundButton").GetComponent<Image>().sprite.name);
        Run("click MenuScript.levels");
        Assert.False(click.isPlaying);

        Run("click MenuScript.soundButton");
        Assert.Equal("sound-on", Named("SoundButton").GetComponent<Image>().sprite.name);
        Assert.True(click.isPlaying);
    }

    [Fact]
    public void ShopBrowsesBuysWithEnoughDiamondsAndEquips()
    {
        // The shop opens on the default cube, priced 0 and already owned, so it can be equipped.
        Run("click MenuScript.charChange");
        Assert.Equal("0", Named("PriceText").GetComponent<Text>().text);
        Assert.True(Named("EquipButton").GetComponent<Button>().interactable);

        // The half-second wait lets the model swap finish before the next cube's name, price and
        // material are read.
        Run("click MenuScript.nextChar", "wait 0.5");
        Assert.Equal("50", Named("PriceText").GetComponent<Text>().text);
        Assert.Equal("Pink", Named("CharNameText").GetComponent<Text>().text);
        Assert.Equal("Box02", Named("PlayerCube").GetComponent<Renderer>().material.name);
        Assert.True(Named("BuyButton").GetComponent<Button>().interactable);

        // Worked case: 60 diamonds minus the price of 50 leaves 10, which is stored and shown. The
        // cube becomes owned and equipping it stores 2 as currentChar.
        PlayerPrefs.SetInt("diamonds", 60);
        Run("click MenuScript.buyChar", "click MenuScript.equipSelectedChar");
        Assert.Equal(1, PlayerPrefs.GetInt("cube2"));
        Assert.Equal(10, PlayerPrefs.GetInt("diamonds"));
        Assert.Equal("10", Named("DiamondsText").GetComponent<Text>().text);
        Assert.Equal(2, PlayerPrefs.GetInt("currentChar"));

        // After browsing to the next cube, unowned, going back must show the equipped cube's name
        // again.
        Run("click MenuScript.nextChar", "wait 0.5", "click MenuScript.back");
        Assert.Equal("Pink", Named("CharNameText").GetComponent<Text>().text);
        Assert.True(Named("MainMenuButtons").activeInHierarchy);
    }

    [Fact]
    public void ShopPricesBoundsAndTooFewDiamonds()
    {
        Run("click MenuScript.charChange");
        // On the first cube the previous button is disabled, and clicking it anyway keeps the
        // default cube shown.
        Assert.False(Named("PreviousCharButton").GetComponent<Button>().interactable);
        Run("click MenuScript.previousChar", "wait 0.5");
        Assert.Equal("Default", Named("CharNameText").GetComponent<Text>().text);

        // Ten clicks from cube 1 reach cube 11, the last, priced 250, where the next button is
        // disabled.
        for (int cube = 2; cube <= 11; cube++)
        {
            Run("click MenuScript.nextChar", "wait 0.5");
        }
        Assert.Equal("Ice Cube", Named("CharNameText").GetComponent<Text>().text);
        Assert.Equal("250", Named("PriceText").GetComponent<Text>().text);
        Assert.False(Named("NextCharButton").GetComponent<Button>().interactable);

        // One diamond short of the price, the purchase must not happen: the count stays at 249 and
        // equipping stays disabled.
        PlayerPrefs.SetInt("diamonds", 249);
        Run("click MenuScript.buyChar");
        Assert.Equal(0, PlayerPrefs.GetInt("cube10"));
        Assert.Equal(249, PlayerPrefs.GetInt("diamonds"));
        Assert.False(Named("EquipButton").GetComponent<Button>().interactable);
    }

    [Fact]
    public void BrowsingWaitsForTheModelSwap()
    {
        // The second click arrives during the model swap and is expected to be ignored, so cube
        // 2's price of 50 is shown rather than cube 3's.
        Run("click MenuScript.charChange", "click MenuScript.nextChar", "click MenuScript.nextChar");
        Assert.Equal("50", Named("PriceText").GetComponent<Text>().text);
    }

    [Fact]
    public void ChosenColourPaintsTheLevelOnceThenTheNextLoadIsRandom()
    {
        // The chosen colour loads the current level, 1 on a first launch, and paints both walls
        // and obstacles. Resetting the choice to "none" makes it apply to one load only.
        Run("click MenuScript.acceptPrivacyPolicyButton", "click MenuScript.colorWorld", "click MenuScript.colorWorldButton red");
        Assert.Equal("World1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
        Assert.Equal("redWalls", Named("WallType1LPiece0").GetComponent<Renderer>().material.name);
        Assert.Equal("redWalls", Named("Obstacles").GetComponentInChildren<Renderer>().material.name);
        Assert.Equal("none", PlayerPrefs.GetString("currentlySelectedColor"));

        // Loading the level again directly and waiting one fixed step lets it start; each wall
        // then gets one of these six materials at random.
        string[] walls = { "redWalls", "greenWalls", "blueWalls", "purpleWalls", "orangeWalls", "whiteWalls" };
        SceneManager.LoadScene("World1");
        Run("wait 0.02");
        Assert.Contains(Named("WallType2RPiece1").GetComponent<Renderer>().material.name, walls);
        Assert.Contains(Named("Squeeze").GetComponent<Renderer>().material.name, walls);
    }

    [Fact]
    public void FirstLaunchGivesTheFirstLevelARandomColour()
    {
        // With no colour chosen, the first play still gets a random material, and the Pulse
        // obstacle shares the walls' material.
        PlayLevel(1);
        Material wall = Named("WallType1RPiece2").GetComponent<Renderer>().material;
        Assert.NotNull(wall);
        Assert.Equal(wall, Named("Pulse").GetComponent<Renderer>().material);
    }

    [Fact]
    public void UnknownColourKeepsTheLaidOutMaterials()
    {
        // An unknown colour leaves the scene's own materials, null here, in place, and the choice
        // is still reset to "none".
        PlayerPrefs.SetInt("currentLevel", 1);
        Run("click MenuScript.colorWorldButton pink");
        Assert.Null(Named("WallType1LPiece0").GetComponent<Renderer>().material);
        Assert.Equal("none", PlayerPrefs.GetString("currentlySelectedColor"));
    }

    [Fact]
    public void LevelsMenuShowsUnlockedLevelsAndLoadsOnlyThose()
    {
        // maxLevel is written after accepting, and the menu is relaunched so that the levels menu
        // is built from three unlocked levels: button 3 shows its number sprite and button 4 shows
        // the lock.
        Run("click MenuScript.acceptPrivacyPolicyButton");
        PlayerPrefs.SetInt("maxLevel", 3);
        Host.Start();
        Run("click MenuScript.levels");
        Assert.Equal("3", Named("3").GetComponent<Button>().image.sprite.name);
        Assert.Equal("lock", Named("4").GetComponent<Button>().image.sprite.name);

        // A locked level must not load, and the menu stays active. The unlocked one loads, is
        // stored as currentLevel, and removes the banner exactly once, so the refused attempt
        // removed nothing.
        Run("select 4", "click MenuScript.playLevel");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Run("select 3", "click MenuScript.playLevel");
        Assert.Equal("World3", SceneManager.GetActiveScene().name);
        Assert.Equal(3, PlayerPrefs.GetInt("currentLevel"));
        Assert.Equal(1, Printed("Banner ad removed"));
    }

    [Fact]
    public void PlayLoadsTheFirstLevelTheFirstTimeThenTheCurrentOne()
    {
        // With no level stored yet, Play starts level 1 and stores it.
        Run("click MenuScript.Play");
        Assert.Equal("World1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));

        // The stored level 7 is set directly and the menu reloaded; one fixed step later Play must
        // load the scene whose build index equals that level number.
        PlayerPrefs.SetInt("currentLevel", 7);
        SceneManager.LoadScene("Menu");
        Run("wait 0.02", "click MenuScript.Play");
        Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void RateLikeShareAndOtherGamesOpenTheirLinks()
    {
        // Each link button must print its opened link exactly once. The end-game buttons are
        // reached by ending the game directly and waiting 0.1 s for its menu.
        Run("click MenuScript.RateApp");
        Assert.Equal(1, Printed("Opened market://details?id=com.example.cuberoad"));

        PlayLevel(2);
        Find<GameManager>().EndGame();
        Run("wait 0.1", "click endGameMenu.likeFacebook", "click endGameMenu.share", "click endGameMenu.otherGames");
        Assert.Equal(1, Printed("Opened https://www.facebook.com/example.games/"));
        Assert.Equal(1, Printed("Opened https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.cuberoad"));
        Assert.Equal(1, Printed("Opened market://details?id=com.example.othergame"));
    }
}
