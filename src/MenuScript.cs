/*
 * Drives the main menu. On start it initializes mobile ads and loads a bottom banner, writes
 * default saved settings and shows a privacy prompt on first launch, then restores the music and
 * sound buttons, the equipped cube, the diamond count and the level lock icons from PlayerPrefs.
 * Button handlers switch panels (main buttons, cube shop, color world, levels) by toggling
 * GameObjects; the play paths destroy the banner and load a "World" plus level-number scene.
 * PlayerPrefs is the shared state: "music" and "sound" flags, "currentChar", "cube" plus id
 * ownership, "diamonds", "maxLevel" and "currentLevel". In the shop, charID is the browsed cube,
 * and canClick blocks browsing until the delayed changeChar finishes each swap.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MenuScript : MonoBehaviour {

	[Header("Sounds")]
	public AudioSource musicAudiouSource;
	public AudioSource buttonSFX;
	public Button musicButtonn;
	public Button soundButtonn;

	[Header("Menu")]
	public Text charNameText;
	public Button nextCharButton;
	public Button previousCharButton;
	public Button buyButton;
	public Button equipButton;
    public Text diamonds;
    public Text priceText;
    public GameObject mainMenuButtons;
    public GameObject charChangeMenu;
    public GameObject colorWorldMenu;
    public GameObject backButton;
    public GameObject gameTitle;
    public GameObject infoText;
    public GameObject levelsMenu;
    public GameObject levelsContent;

    public GameObject Player;

    public GameObject privacyPolicyMenu;

    /// <summary>
    /// Starts false and is set true by changeChar; nextChar and previousChar clear it and re-enable
    /// it through changeChar invoked 0.5 s later, so browse clicks during that half second are
    /// ignored.
    /// </summary>
    private bool canClick;
	
	/// <summary>
	/// Id of the cube shown in the shop, kept from 1 to 10; it can differ from the equipped
	/// "currentChar" until equipSelectedChar stores it.
	/// </summary>
	private int charID;
	/// <summary>
	/// Cost of the shown cube, set by charChange, nextChar and previousChar and read by buyChar.
	/// </summary>
	private int price;

    private BannerView bannerView;

    string privacyPolicyLink = "https://privacy.example/privacy-policy.html";

    string gameID = "market://details?id=com.example.cuberoad";


    // Use this for initialization
    void Start () {
        string appId = "ca-app-pub-0000000000~00000000";
        // The SDK is initialized before RequestBanner creates and loads the banner.
        MobileAds.Initialize(appId);

        RequestBanner();

        // GetInt returns 0 for a missing key, so this branch runs on a fresh install and on every
        // launch until acceptPrivacyPolicyButton stores 1.
        if (PlayerPrefs.GetInt("firstTimeAppOpenedd") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("maxLevel", 1);
            PlayerPrefs.SetInt("currentChar", 1);
            // Ownership flag for cube 1, so the default cube can be equipped without buying.
            PlayerPrefs.SetInt("cube1", 1);
            PlayerPrefs.SetString("currentlySelectedColor", "none");
            PlayerPrefs.SetInt("timesPlayedWithoutAd", 3);
            privacyPolicyMenu.SetActive(true);
        }

		// The music source is stopped here only when the saved flag is 0, and the button gets the
		// off sprite to match.
		if (PlayerPrefs.GetInt ("music") == 0) {
			musicAudiouSource.Stop ();
            //chanching music button sprite
			musicButtonn.gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Sprites/music-off");
		}

		if (PlayerPrefs.GetInt ("sound") == 0) {
            //chanching sound button sprite
            soundButtonn.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/sound-off");
		}
		
		// Shows the equipped cube; changeChar also sets canClick true, which enables browsing in
		// the shop.
		charID = PlayerPrefs.GetInt ("currentChar");
		changeChar ();
        diamonds.text = PlayerPrefs.GetInt ("diamonds").ToString ();
        // Each child must be named by its level number, because the name is parsed as an int and
        // also used as the sprite path; e.g. with maxLevel 3, children "1" to "3" get their own
        // sprites and "4" onward get the lock.
        foreach (Transform item in levelsContent.transform)
        {
            if (int.Parse(item.name) <= PlayerPrefs.GetInt("maxLevel"))
            {
                item.gameObject.GetComponent<Button>().image.sprite = Resources.Load<Sprite>("Sprites/" + item.name);
            }
            else
            {
                item.gameObject.GetComponent<Button>().image.sprite = Resources.Load<Sprite>("Sprites/lock");
            }
        }
	}

    /// <summary>
    /// Called once from Start, so bannerView stays null if Start has not run, and Play,
    /// colorWorldButton and playLevel dereference it.
    /// </summary>
    private void RequestBanner()
    {
        // Replace the test ad unit ID with your own ad unit ID.
        string adUnitId = "ca-app-pub-000000000000000/000000000000000";

        // Create a smart banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder()
            .Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    #region StartButtons

    // go to current world
    public void Play () {
        playButtonSound ();
        //if player has never played chage his level to 1
		if( PlayerPrefs.GetInt ("currentLevel") == 0 ){
			PlayerPrefs.SetInt ("currentLevel", 1);
		}

        bannerView.Destroy ();
		//load current world
		SceneManager.LoadScene ("World" + PlayerPrefs.GetInt("currentLevel"));
	}

	// turn music on or of and chage button image
	public void musicButton () {
        // The click sound plays before the toggle and depends only on the sound flag, not on
        // music.
        playButtonSound ();
		if (PlayerPrefs.GetInt ("music") == 0) {
			PlayerPrefs.SetInt ("music", 1);
			musicAudiouSource.Play ();
            musicButtonn.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/music-on"); 
        } else {
			PlayerPrefs.SetInt ("music", 0);
            musicAudiouSource.Stop ();
            musicButtonn.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/music-off"); 
        }
	}

	// turn sound on or of and chage button image
	public void soundButton () {
		if (PlayerPrefs.GetInt ("sound") == 0) {
			PlayerPrefs.SetInt ("sound", 1);
            soundButtonn.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/sound-on"); 
        } else {
			PlayerPrefs.SetInt ("sound", 0);
            soundButtonn.gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/sound-off"); 
        }
        // Played after the toggle, so switching sound on is heard and switching it off is silent.
        playButtonSound ();
	}

	// sound played when a button is pressed
	public void playButtonSound () {
		// Only the value 1 counts as on; Start and soundButton write the flag as 0 or 1.
		if (PlayerPrefs.GetInt ("sound") == 1) 
			buttonSFX.Play ();
	}

	#endregion StartButtons

	#region ChangeCharMenu

	public void charChange () {
        playButtonSound ();
        // The preview cube is shown again because levels hides it.
        Player.SetActive (true);
		// Browsing always restarts from the equipped cube.
		charID = PlayerPrefs.GetInt ("currentChar");
		changeChar ();
		checkCharButtons ();
        levelsMenu.SetActive(false);
		charChangeMenu.SetActive (true);
        mainMenuButtons.SetActive(false);
        backButton.SetActive(true);
        // Price rule: 25 diamonds per id, with cube 1 free; e.g. id 4 costs 100.
        price = charID * 25;
		if (charID == 1) 
			price = 0;
		priceText.text = price.ToString ();
		// An unowned cube can be bought but not equipped, and an owned one the reverse.
		if (PlayerPrefs.GetInt ("cube" + charID) == 0) {
			equipButton.interactable = false;
			buyButton.interactable = true;
		} else {
			equipButton.interactable = true;
			buyButton.interactable = false;
		}
    }

    public void showPrivacyPolicy()
    {
        Application.OpenURL(privacyPolicyLink);
    }

    public void cancelPrivacyPolicyButton()
    {
        // Quitting without accepting leaves the first-run flag at 0, so the defaults and the
        // prompt come back on the next launch.
        Application.Quit();
    }

    public void acceptPrivacyPolicyButton()
    {
        // Marks the first run as done so that Start skips the defaults and the prompt from now on.
        PlayerPrefs.SetInt("firstTimeAppOpenedd", 1);
        Destroy(privacyPolicyMenu);
    }
    

    // change to next cube
    public void nextChar () {
		if (canClick == true) {
			// The swap animation starts now, while the mesh and name change only when changeChar
			// runs 0.5 s later.
			Player.GetComponent<Animator> ().SetTrigger ("change");
			// Caps the id at 10, the last case in changeChar; checkCharButtons also disables the
			// next button at 10.
			if (charID <= 9) { 
				charID ++;
			}
			// The price and the buy and equip states update at once, before the model swap.
			price = charID * 25;
			if (charID == 1) 
				price = 0;
			priceText.text = price.ToString ();
			if (PlayerPrefs.GetInt ("cube" + charID) == 0) {
				equipButton.interactable = false;
				buyButton.interactable = true;
			} else {
				equipButton.interactable = true;
				buyButton.interactable = false;
			}
			checkCharButtons ();
			// Blocks further clicks until the delayed changeChar sets canClick back to true.
			canClick = false;
			Invoke ("changeChar", 0.5f);			
		}  			
	}

	// change to previous cube
	public void previousChar () {
		if (canClick == true) {	
			Player.GetComponent<Animator> ().SetTrigger ("change");
			// Stops at 1; checkCharButtons disables the previous button there.
			if (charID > 1) { 
				charID --;
			}
			price = charID * 25;
			if (charID == 1) 
				price = 0;
			priceText.text = price.ToString ();
			if (PlayerPrefs.GetInt ("cube" + charID) == 0) {
				equipButton.interactable = false;
				buyButton.interactable = true;
			} else {
				equipButton.interactable = true;
				buyButton.interactable = false;
			}
			checkCharButtons ();
			canClick = false;
            Invoke("changeChar", 0.5f);
        }
    }

	// buy if player have enough diamonds
	public void buyChar () {
		// E.g. with 120 diamonds, buying cube 4 (price 100) leaves 20; with 90, nothing changes
		// and the buttons stay as they were.
		if (PlayerPrefs.GetInt ("diamonds") >= price) {
			// Buying marks ownership but does not equip; only equipSelectedChar changes
			// "currentChar".
			PlayerPrefs.SetInt ("cube" + charID, 1);
			PlayerPrefs.SetInt ("diamonds", PlayerPrefs.GetInt ("diamonds") - price);
			equipButton.interactable = true;
			buyButton.interactable = false;
			diamonds.text = PlayerPrefs.GetInt ("diamonds").ToString ();
		} 
	}

	// checking witch cube is currently selected for button properties
	public void checkCharButtons () {
		// Next is disabled at the top id 10 and previous at the bottom id 1, matching the limits
		// in nextChar and previousChar.
		if (charID == 10) {
			nextCharButton.interactable = false;
		} else {
			nextCharButton.interactable = true;
		}
		if (charID == 1) {
			previousCharButton.interactable = false;
		} else {
			previousCharButton.interactable = true;
		}
	} 

	// fucntion for changing cube in menu
	void changeChar () {
		// Each case loads a material and a mesh from Resources by path and sets the display name;
		// an id outside 1 to 10 changes nothing but the trigger and canClick.
		Player.GetComponent<Animator> ().SetTrigger ("changeBig");
		switch (charID) {
		case 1:
			Player.GetComponentInChildren<Renderer> ().material = Resources.Load<Material> ("Mesh/character/Materials/Box01");
			Player.GetComponentInChildren<MeshFilter> ().mesh = Resources.Load<Mesh> ("Mesh/character/cube_dice");
			charNameText.text = "Default";
			break;
		case 2:
			Player.GetComponentInChildren<Renderer> ().material = Resources.Load<Material> ("Mesh/character/Materials/Box02");
			Player.GetComponentInChildren<MeshFilter> ().mesh = Resources.Load<Mesh> ("Mesh/character/cube_dice");
			charNameText.text = "Pink";
			break;		
		case 3:
			Player.GetComponentInChildren<Renderer> ().material = Resources.Load<Material> ("Mesh/character/Materials/cube_brick_text");
			Player.GetComponentInChildren<MeshFilter> ().mesh = Resources.Load<Mesh> ("Mesh/character/cube_brick");
			charNameText.text = "Brick";
			break;
		case 4:
			Player.GetComponentInChildren<Renderer> ().material = Resources.Load<Material> ("Mesh/character/Materials/cube_box_text");
			Player.GetComponentInChildren<MeshFilter> ().mesh = Resources.Load<Mesh> ("Mesh/character/cube_box");
			charNameText.text = "Box";
			break;
		case 5:
			Player.GetComponentInChildren<Renderer> ().material = Resources.Load<Material> ("Mesh/character/Materials/cube_cake_text");
			Player.GetComponentInChildren<MeshFilter> ().mesh = Resources.Load<Mesh> ("Mesh/character/cube_cake");
			charNameText.text = "Cake";
			break;
		case 6:
			Player.GetComponentInChildren<Renderer> ().material = Resources.Load<Material> ("Mesh/character/Materials/cube_cheese_text");
			Player.GetComponentInChildren<MeshFilter> ().mesh = Resources.Load<Mesh> ("Mesh/character/cube_cheese");
			charNameText.text = "Cheese";
			break;
		case 7:
			Player.GetComponentInChildren<Renderer> ().material = Resources.Load<Material> ("Mesh/character/Materials/cube_dice_text");
			Player.GetComponentInChildren<MeshFilter> ().mesh = Resources.Load<Mesh> ("Mesh/character/cube_dice");
			charNameText.text = "Dice";
			break;
		case 8:
			Player.GetComponentInChildren<Renderer> ().material = Resources.Load<Material> ("Mesh/character/Materials/cube_safe_text");
			Player.GetComponentInChildren<MeshFilter> ().mesh = Resources.Load<Mesh> ("Mesh/character/cube_safe");
			charNameText.text = "Safe";
			break;
		case 9:
			Player.GetComponentInChildren<Renderer> ().material = Resources.Load<Material> ("Mesh/character/Materials/cube_toster_text");
			Player.GetComponentInChildren<MeshFilter> ().mesh = Resources.Load<Mesh> ("Mesh/character/cube_toster");
			charNameText.text = "Toaster";
			break;
		case 10:
			Player.GetComponentInChildren<Renderer> ().material = Resources.Load<Material> ("Mesh/character/Materials/cube_icecube_text");
			Player.GetComponentInChildren<MeshFilter> ().mesh = Resources.Load<Mesh> ("Mesh/character/cube_ice");
			charNameText.text = "Ice Cube";
			break;
		}
		// Re-enables browsing; this runs both directly and as the delayed Invoke target.
		canClick = true;
	}

	// when player want to play with curently showing cube
	public void equipSelectedChar () {
		// Only stores the id, because the preview already shows this cube.
		PlayerPrefs.SetInt ("currentChar", charID);
	}

    // back to main menu
    public void back()
    {
        playButtonSound();
        mainMenuButtons.SetActive(true);
        charChangeMenu.SetActive(false);
        gameTitle.SetActive(true);
        Player.SetActive(true);
        // Reverts the preview to the equipped cube, dropping any unequipped cube that was being
        // browsed.
        charID = PlayerPrefs.GetInt("currentChar");
        changeChar();
        colorWorldMenu.SetActive(false);
        levelsMenu.SetActive(false);
        backButton.SetActive(false);
    }

    public void colorWorld()
    {
        playButtonSound();
        colorWorldMenu.SetActive(true);
        mainMenuButtons.SetActive(false);
        gameTitle.SetActive(false);
        backButton.SetActive(true);
    }

	public void colorWorldButton(string color)
	{
		// The chosen color is stored under the key that Start sets to "none" on first run, and
		// then the current level loads as in Play.
		PlayerPrefs.SetString ("currentlySelectedColor", color);
		//if player has never played chage his level to 1
		if( PlayerPrefs.GetInt ("currentLevel") == 0 ){
			PlayerPrefs.SetInt ("currentLevel", 1);
		}
		bannerView.Destroy ();
		SceneManager.LoadScene("World" + PlayerPrefs.GetInt("currentLevel"));
	}

    public void RateApp()
    {
        playButtonSound();
         Application.OpenURL(gameID);
    }

    // show levels menu
    public void levels()
    {
        playButtonSound();
        levelsMenu.SetActive(true);
        gameTitle.SetActive(false);
        // The preview cube is hidden behind the level grid; back and charChange show it again.
        Player.SetActive(false);
        mainMenuButtons.SetActive(false);
    }

    // func for playing curently selected world
    public void playLevel()
    {
        // The pressed button is read from the EventSystem's selected object, whose name must be
        // its level number; levels above maxLevel are ignored, e.g. with maxLevel 2, pressing "5"
        // does nothing.
        if (int.Parse(EventSystem.current.currentSelectedGameObject.name) <= PlayerPrefs.GetInt("maxLevel"))
        {
            playButtonSound();
            PlayerPrefs.SetInt("currentLevel", int.Parse(EventSystem.current.currentSelectedGameObject.name));
            bannerView.Destroy();
            SceneManager.LoadScene("World" + int.Parse(EventSystem.current.currentSelectedGameObject.name));
        }
    }

    #endregion ChangeCharMenu

}
