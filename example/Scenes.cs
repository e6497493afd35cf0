// The scene layouts that Unity's scene files would hold, made in code: the Menu (build index 0)
// and World1..World50 (1..50), with every field that a script reads wired.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The Menu goes in first and World1..World50 after it, so a world's build index equals its
    /// number.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        for (int level = 1; level <= 50; level++)
        {
            // A copy per pass: the lambda runs only when the scene loads, and capturing the loop
            // variable itself would give every world the value it has after the loop, 51.
            int number = level;
            Engine.AddScene("World" + number, () => World(number));
        }
    }

    static void Menu()
    {
        GameObject music = Make("MusicGameObject");
        AudioSource musicSource = music.AddComponent<AudioSource>();
        musicSource.loop = true;
        // The music is playing from the moment the Menu is built.
        musicSource.Play();
        music.AddComponent<dontDestroyOnLoad>();

        MenuCameraMovement menuCamera = Make("MenuCamera").AddComponent<MenuCameraMovement>();
        menuCamera.gameObject.AddComponent<Camera>();
        menuCamera.camSpeed = 20f;
        menuCamera.Wall1 = Make("MenuWall1");
        // The two menu walls start one wall length, 630.08, apart.
        menuCamera.Wall2 = Make("MenuWall2", new Vector3(0f, 0f, 630.08f));

        GameObject menuObject = Make("Menu");
        MenuScript menu = menuObject.AddComponent<MenuScript>();
        menu.musicAudiouSource = musicSource;
        menu.buttonSFX = Add<AudioSource>("ButtonSound", menuObject);
        menu.musicButtonn = MakeButton("MusicButton", menuObject, "Sprites/music-on");
        menu.soundButtonn = MakeButton("SoundButton", menuObject, "Sprites/sound-on");
        menu.diamonds = Add<Text>("DiamondsText", menuObject);
        menu.mainMenuButtons = Make("MainMenuButtons", menuObject);
        menu.gameTitle = Make("GameTitle", menuObject);
        menu.infoText = Make("InfoText", menuObject);
        // The back button and the sub-menus start inactive, while the main buttons, title and info
        // text start active.
        menu.backButton = Make("BackButton", menuObject, false);
        menu.colorWorldMenu = Make("ColorWorldMenu", menuObject, false);
        menu.charChangeMenu = Make("CharChangeMenu", menuObject, false);
        menu.charNameText = Add<Text>("CharNameText", menu.charChangeMenu);
        menu.priceText = Add<Text>("PriceText", menu.charChangeMenu);
        // The character buttons get no sprite.
        menu.nextCharButton = MakeButton("NextCharButton", menu.charChangeMenu, null);
        menu.previousCharButton = MakeButton("PreviousCharButton", menu.charChangeMenu, null);
        menu.buyButton = MakeButton("BuyButton", menu.charChangeMenu, null);
        menu.equipButton = MakeButton("EquipButton", menu.charChangeMenu, null);
        menu.levelsMenu = Make("LevelsMenu", menuObject, false);
        menu.levelsContent = Make("LevelsContent", menu.levelsMenu);
        // Fifty level buttons named 1 to 50, children of LevelsContent in that order, all without
        // a sprite.
        for (int level = 1; level <= 50; level++)
        {
            MakeButton(level.ToString(), menu.levelsContent, null);
        }
        menu.privacyPolicyMenu = Make("PrivacyPolicyMenu", menuObject, false);
        // The menu's player is a root object with an Animator and a cube child.
        menu.Player = Make("Player");
        menu.Player.AddComponent<Animator>();
        MakeCube("PlayerCube", menu.Player);

        // Program's select command sets the selection through EventSystem.current.
        Make("EventSystem").AddComponent<EventSystem>();
    }

    /// <summary>
    /// The level number changes only the tutorial; every world is otherwise laid out the same.
    /// </summary>
    static void World(int level)
    {
        // Centered at z 800 and 1700 long, the ground runs from z -50 to 1650 with its top at y 0;
        // its tag replaces the Obstacle tag Solid gives.
        Solid("Ground", null, new Vector3(0f, -0.5f, 800f), new Vector3(10f, 1f, 1700f)).tag = "Ground";

        // Starts half a unit above the ground's top.
        GameObject player = Make("Player", new Vector3(0f, 0.5f, 0f));
        player.tag = "Player";
        Rigidbody body = player.AddComponent<Rigidbody>();
        body.drag = 1f;
        player.AddComponent<Collider>();
        AudioSource playerAudio = player.AddComponent<AudioSource>();
        MakeCube("PlayerCube", player);
        ParticleSystem jumpParticles = Particles("JumpParticles", player);
        ParticleSystem deathParticles = Particles("DeathParticles", player);
        // The ducking particles start inactive; the end-of-level particles are a root object at z
        // 1500, also inactive.
        GameObject downParticles = Particles("PlayerDownParticles", player).gameObject;
        downParticles.SetActive(false);
        GameObject endParticles = Particles("EndLevelParticles", null).gameObject;
        endParticles.transform.position = new Vector3(0f, 1f, 1500f);
        endParticles.SetActive(false);

        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.rb = body;
        movement.Player = player;
        movement.playerAudioSource = playerAudio;
        movement.jumpSFX = new AudioClip { name = "jump" };
        movement.swipeDownSFX = new AudioClip { name = "swipeDown" };
        movement.swipeRightLeftSFX = new AudioClip { name = "swipe" };
        movement.jumpParticles = jumpParticles;
        // One particle system fills both jump fields.
        movement.playerJumpParticles = jumpParticles;
        movement.playerDeathParticles = deathParticles;
        movement.playerDownParticles = downParticles;
        movement.endLevelParticles = endParticles;
        // Level 1 starts the tutorial at 0 and gets the tutorial objects; every other level gets 5
        // and leaves handAnim, the arrow fields and the hold text null.
        movement.tutorialStatus = level == 1 ? 0 : 5;
        if (level == 1)
        {
            GameObject tutorial = Make("Tutorial");
            movement.handAnim = Add<Animator>("HandTutorial", tutorial);
            movement.rightArrowAnim = Add<Animator>("RightArrowTutorial", tutorial);
            // The left arrow and the hold text start inactive, the hand and right arrow active.
            movement.leftArrowTutorial = Make("LeftArrowTutorial", tutorial, false);
            movement.leftArrowAnim = movement.leftArrowTutorial.AddComponent<Animator>();
            movement.touchAndHoldTutorialText = Make("TouchAndHoldTutorialText", tutorial, false);
        }

        PlayerCollision collision = player.AddComponent<PlayerCollision>();
        collision.movement = movement;
        collision.playerAudio = playerAudio;
        collision.playerDeathSFX = new AudioClip { name = "death" };
        collision.playerDeathParticles = deathParticles;
        collision.diamondCollectAudioSource = Add<AudioSource>("DiamondSound", null);
        player.AddComponent<initializeChar>().Player = player;

        GameObject managerObject = Make("GameManager");
        GameManager manager = managerObject.AddComponent<GameManager>();
        manager.gamePlayMenu = Make("gameplayMenu", managerObject);
        Score score = manager.gamePlayMenu.AddComponent<Score>();
        score.player = player.transform;
        score.scoreText = Add<Text>("ScoreText", manager.gamePlayMenu);
        score.LevelProgressBar = Add<Slider>("LevelProgressBar", manager.gamePlayMenu);
        score.currentLvlText = Add<Text>("CurrentLevelText", manager.gamePlayMenu);
        score.nextLvlText = Add<Text>("NextLevelText", manager.gamePlayMenu);
        // The diamond count text sits in the gameplay menu but is written through
        // PlayerCollision's field.
        collision.diamondsText = Add<Text>("DiamondsText", manager.gamePlayMenu);
        // The dead menu and the level complete menu start inactive.
        manager.playerDeadMenu = Make("DeadMenu", managerObject, false);
        manager.playerDeadMenu.AddComponent<endGameMenu>().anotherGameButton = MakeButton("AnotherGameButton", manager.playerDeadMenu, null);
        manager.completeLevelUI = Make("LevelCompleteMenu", managerObject, false);
        manager.completeLevelUI.AddComponent<LevelComplete>();

        // The finish at z 1527 lies past every obstacle and inside the ground's far end at 1650.
        GameObject end = Trigger("End", null, new Vector3(0f, 1f, 1527f), "Untagged");
        end.AddComponent<EndTrigger>().gameManager = manager;

        // Each wall is 630.08 long; Wall2 starts behind the player and is moved ahead of Wall1 by
        // WallTrigger1, and Wall1 ahead of Wall2 by WallTrigger2.
        collision.Wall1 = Make("Wall1");
        // Wall2 starts one wall length behind Wall1.
        collision.Wall2 = Make("Wall2", new Vector3(0f, 0f, -630.08f));
        // Each trigger is a child of its wall at local z 300, so it travels with the wall: at the
        // start WallTrigger1 is at world z 300 and WallTrigger2 at -330.08.
        Trigger("WallTrigger1", collision.Wall1, new Vector3(0f, 1f, 300f), "WallTrigger1");
        Trigger("WallTrigger2", collision.Wall2, new Vector3(0f, 1f, 300f), "WallTrigger2");

        GameObject obstacles = Make("Obstacles");
        // Squeeze spans x -2 to 2 and y 0 to 3 at z 1460.
        Solid("Squeeze", obstacles, new Vector3(0f, 1.5f, 1460f), new Vector3(4f, 3f, 1f)).AddComponent<moveBoxup>();
        // Pulse spans x -3.5 to -1.5 and y -0.5 to 0.5 at z 1490.
        Solid("Pulse", obstacles, new Vector3(-2.5f, 0f, 1490f), new Vector3(2f, 1f, 1f)).AddComponent<test1>();

        // Prefabs: active children of an inactive holder. jumpObst (top at y = 1) is cleared by a
        // jump, holdObst (bottom at y = 0.8) by ducking; both span the three lanes.
        GameObject prefabs = Make("Prefabs", null, false);
        worldCreatorScript creator = Make("WorldCreator").AddComponent<worldCreatorScript>();
        creator.obstacles = obstacles;
        creator.jumpObst = Solid("jumpObst", prefabs, new Vector3(), new Vector3(9f, 3f, 1f));
        creator.holdObst = Solid("holdObst", prefabs, new Vector3(), new Vector3(9f, 6f, 1f));
        // Prefab positions stay at the origin; only their sizes are set here.
        creator.Box = Solid("Box", prefabs, new Vector3(), new Vector3(3.5f, 3f, 2f));
        creator.moveableBox = Solid("moveableBox", prefabs, new Vector3(), new Vector3(2f, 3f, 2f));
        creator.moveableBox.AddComponent<moveBox>();
        creator.Diamond = Trigger("Diamond", prefabs, new Vector3(), "Diamond");
        // Trigger's 10 by 6 by 1 size is put back to one unit for the diamond.
        creator.Diamond.transform.localScale = new Vector3(1f, 1f, 1f);
        creator.Diamond.AddComponent<MeshRenderer>();

        ColorPickerScript colorPicker = Make("ColorPicker").AddComponent<ColorPickerScript>();
        colorPicker.WallType1L = WallLayout("WallType1L", -5f);
        colorPicker.WallType1R = WallLayout("WallType1R", 5f);
        colorPicker.WallType2L = WallLayout("WallType2L", -5.5f);
        colorPicker.WallType2R = WallLayout("WallType2R", 5.5f);
        colorPicker.Obstacles = obstacles;
        // The wall materials are made here, not loaded from Resources, so none is null and each
        // shows its own name.
        colorPicker.redWalls = new Material { name = "redWalls" };
        colorPicker.greenWalls = new Material { name = "greenWalls" };
        colorPicker.blueWalls = new Material { name = "blueWalls" };
        colorPicker.purpleWalls = new Material { name = "purpleWalls" };
        colorPicker.orangeWalls = new Material { name = "orangeWalls" };
        colorPicker.whiteWalls = new Material { name = "whiteWalls" };

        // The camera starts where the follow offset puts it: the player's (0, 0.5, 0) plus (0,
        // 2.5, -6) is (0, 3, -6).
        GameObject mainCamera = Make("MainCamera", new Vector3(0f, 3f, -6f));
        colorPicker.mainCam = mainCamera.AddComponent<Camera>();
        FollowPlayer follow = mainCamera.AddComponent<FollowPlayer>();
        follow.player = player.transform;
        follow.offset = new Vector3(0f, 2.5f, -6f);
        // The shadow sits 0.01 above the ground's top, the trail below it 0.1 above.
        Make("Shadow", new Vector3(0f, 0.01f, 0f)).AddComponent<followPlayerNoJump>().Player = player;
        GameObject trail = Make("Trail", new Vector3(0f, 0.1f, 0f));
        trail.AddComponent<TrailRenderer>();
        trail.AddComponent<trailMovement>().Player = player;

        // The ads object is wired to the player, its two scripts, the dead and gameplay menus and
        // the obstacles' parent.
        rewardedVideo ads = Make("Ads").AddComponent<rewardedVideo>();
        ads.Player = player;
        ads.movement = movement;
        ads.collision = collision;
        ads.endGameMenu = manager.playerDeadMenu;
        ads.Obstacles = obstacles;
        ads.gamePlayMenu = manager.gamePlayMenu;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // A null parent leaves the object at the root.
        gameObject.transform.SetParent(parent?.transform);
        // An inactive object keeps its children inactive in the hierarchy while their own flags
        // stay on.
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// This overload always makes an active root object.
    /// </summary>
    static GameObject Make(string name, Vector3 position)
    {
        GameObject gameObject = Make(name);
        gameObject.transform.position = position;
        return gameObject;
    }

    /// <summary>
    /// A new active child of parent with the given name, carrying one component of type T.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static Button MakeButton(string name, GameObject parent, string sprite)
    {
        GameObject button = Make(name, parent);
        // A null sprite path leaves the image empty; Resources.Load also gives null when the file
        // is missing.
        button.AddComponent<Image>().sprite = sprite == null ? null : Resources.Load<Sprite>(sprite);
        return button.AddComponent<Button>();
    }

    static void MakeCube(string name, GameObject parent)
    {
        GameObject cube = Make(name, parent);
        // A zero local position puts the cube on its parent.
        cube.transform.localPosition = new Vector3();
        // Material and mesh come from Resources and are null when their files are missing.
        cube.AddComponent<MeshRenderer>().material = Resources.Load<Material>("Mesh/character/Materials/Box01");
        cube.AddComponent<MeshFilter>().mesh = Resources.Load<Mesh>("Mesh/character/cube_dice");
    }

    static ParticleSystem Particles(string name, GameObject parent)
    {
        GameObject particles = Make(name, parent);
        particles.AddComponent<ParticleSystemRenderer>();
        return particles.AddComponent<ParticleSystem>();
    }

    /// <summary>
    /// Position and scale are world values set after parenting; the caller may replace the Obstacle
    /// tag, as the ground does.
    /// </summary>
    static GameObject Solid(string name, GameObject parent, Vector3 position, Vector3 scale)
    {
        GameObject solid = Make(name, parent);
        solid.tag = "Obstacle";
        solid.transform.position = position;
        solid.transform.localScale = scale;
        solid.AddComponent<Collider>();
        solid.AddComponent<MeshRenderer>();
        return solid;
    }

    static GameObject Trigger(string name, GameObject parent, Vector3 localPosition, string tag)
    {
        GameObject trigger = Make(name, parent);
        trigger.tag = tag;
        // Unlike Solid, the position is local to the parent, and every trigger is 10 wide and 6
        // high, the ground's full width.
        trigger.transform.localPosition = localPosition;
        trigger.transform.localScale = new Vector3(10f, 6f, 1f);
        trigger.AddComponent<Collider>().isTrigger = true;
        return trigger;
    }

    static GameObject WallLayout(string name, float x)
    {
        // Each layout is an inactive root holding three pieces at y 2, at z 0, 500 and 1000, on
        // the side given by x.
        GameObject layout = Make(name, null, false);
        for (int piece = 0; piece < 3; piece++)
        {
            GameObject wall = Make(name + "Piece" + piece, layout);
            wall.transform.localPosition = new Vector3(x, 2f, piece * 500f);
            wall.AddComponent<MeshRenderer>();
        }
        return layout;
    }
}
