// The game's scenes, built in code as Unity loads them from its scene files (none are written;
// the art is blank): build index 0 is the menu, 1 a Challenge match, 2 a Versus match.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The input type is read only when a match's blanket is built, so changing it affects the next
    /// match that loads.
    /// </summary>
    public static InputType sInputType = InputType.TypeB;
    /// <summary>
    /// Build sets this, and Show uses it to choose which objects to read.
    /// </summary>
    public static int sCurrent;

    // The menu's wiring, as its scene file holds it: each button's onClick on the "Menu" object,
    // and each option control's onValueChanged.
    public static readonly Dictionary<string, Action<GameObject>> sButtons = new Dictionary<string, Action<GameObject>> {
        ["Challenge"] = menu => menu.GetComponent<OpenSceneBehaviour>().LoadSceneFromIndex(1),
        ["Versus"] = menu => menu.GetComponent<OpenSceneBehaviour>().LoadSceneFromIndex(2),
        ["Exit"] = menu => menu.GetComponent<ExitGameBehaviour>().Quit(),
    };
    /// <summary>
    /// Each key is also the name of the Toggle object Menu builds, so one word in a "toggle"
    /// command finds both the control and its handler.
    /// </summary>
    public static readonly Dictionary<string, Action<OptionsBehaviour, bool>> sToggles = new Dictionary<string, Action<OptionsBehaviour, bool>> {
        ["MuteSoundToggle"] = (options, on) => options.MuteSound(on),
        ["MuteMusicToggle"] = (options, on) => options.MuteMusic(on),
        ["StaminaToggle"] = (options, on) => options.StaminaOn(on),
        ["VsObstaclesToggle"] = (options, on) => options.VsObstacleOn(on),
    };
    /// <summary>
    /// As with the toggles, each key names a Slider object built by Menu.
    /// </summary>
    public static readonly Dictionary<string, Action<OptionsBehaviour, float>> sSliders = new Dictionary<string, Action<OptionsBehaviour, float>> {
        ["MusicVolumeSlider"] = (options, volume) => options.MusicVolume(volume),
        ["SoundVolumeSlider"] = (options, volume) => options.SoundVolume(volume),
    };

    /// <summary>Loads a scene the way the game does, at the end of a frame.</summary>
    public static void Load(int index)
    {
        // LoadScene only records the index. EndFrame then destroys every object, calls BuildScene
        // and wakes the new scripts, so BuildScene must be set before then.
        Engine.BuildScene = Build;
        SceneManager.LoadScene(index);
        Engine.EndFrame();
    }

    /// <summary>
    /// Build runs inside EndFrame while AddComponent sends no Awake, and EndFrame wakes every
    /// active script once the whole scene exists. A script's Awake can therefore find objects added
    /// after it.
    /// </summary>
    static void Build(int index)
    {
        sCurrent = index;
        Camera camera = Add<Camera>("Main Camera", 0f, 0f);
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.orthographicSize = 5f;
        // A half height of 5 at 16:9 gives a half width of about 8.89, so the view spans x from
        // -8.89 to 8.89 and y from -5 to 5.
        camera.aspect = 16f / 9f;

        ScrollBackgroundBehaviour background = Add<ScrollBackgroundBehaviour>("Background", 0f, 0f);
        // Each second layer starts at x 20, the width Layer gives every sprite, so the pair lies
        // edge to edge.
        background.mForegroundFirst = Layer("ForegroundFirst", 0f);
        background.mForegroundSecond = Layer("ForegroundSecond", 20f);
        background.mMiddlegroundFirst = Layer("MiddlegroundFirst", 0f);
        background.mMiddlegroundSecond = Layer("MiddlegroundSecond", 20f);
        background.mBackgroundFirst = Layer("BackgroundFirst", 0f);
        background.mBackgroundSecond = Layer("BackgroundSecond", 20f);

        if (index == 0)
        {
            Menu();
        }
        else
        {
            // Index 1 is Challenge, and any other non-zero index builds a Versus match.
            Match(index == 1 ? ObstacleSpawnType.Challenge : ObstacleSpawnType.Versus);
        }
    }

    static void Menu()
    {
        Add<SinusMovement>("Title", 0f, 3f);
        Text prompt = Add<Text>("PromptText", 0f, 1f);
        prompt.text = "Choose a match";
        prompt.gameObject.AddComponent<BlinkingTextBehaviour>();
        Blanket().AddComponent<DemoBlanketBehaviour>();
        // The one Menu object carries both scene opening and quitting, and the sButtons entries
        // reach each of them through GetComponent.
        Add<OpenSceneBehaviour>("Menu", 0f, -1f).gameObject.AddComponent<ExitGameBehaviour>();
        // Each control gets its own OptionsBehaviour, and Program passes that object's instance to
        // the handler.
        foreach (string name in sSliders.Keys)
        {
            Add<Slider>(name, 0f, 0f).gameObject.AddComponent<OptionsBehaviour>();
        }
        foreach (string name in sToggles.Keys)
        {
            Add<Toggle>(name, 0f, 0f).gameObject.AddComponent<OptionsBehaviour>();
        }
    }

    static void Match(ObstacleSpawnType spawnType)
    {
        // The blanket is shared with the menu, but only a match gets the input controller; the
        // menu's blanket gets the demo script instead.
        Blanket().AddComponent<WaveInputControllerBehaviour>().mInputType = sInputType;

        // Instantiate copies this prefab into an active "Ball(Clone)", the name Program uses to
        // find the ball.
        GameObject ball = Prefab("Ball");
        ball.AddComponent<PlayBallBehavior>();
        ball.AddComponent<Collider2D>();
        ball.AddComponent<AudioSource>();
        ball.AddComponent<PlaySoundOnCollisionBehaviour>().sound = new AudioClip();
        Add<SpawnBallBehavior>("BallSpawner", 0f, 0f).mPrefab = ball;
        Add<LevelBoxBehaviour>("LevelBox", 0f, 0f);

        ObstacleActiveBoxBehaviour obstacleBox = Add<ObstacleActiveBoxBehaviour>("ObstacleBox", 0f, 0f);
        obstacleBox.mObstacleSpawnType = spawnType;
        // The obstacle box is 24 by 12, a little larger than the 17.78 by 10 view.
        obstacleBox.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(24f, 12f);
        GameObject wall = Prefab("Wall");
        wall.AddComponent<WallBehaviour>().mSprites = new[] { new Sprite() };
        wall.AddComponent<SpriteRenderer>();
        wall.AddComponent<Collider2D>();
        Add<SpawnWallBehaviour>("WallSpawner", 0f, 0f).mPrefab = wall;
        GameObject fakeBall = Prefab("FakeBall");
        fakeBall.AddComponent<FakeBallBehaviour>().mSprites = new[] { new Sprite() };
        fakeBall.AddComponent<SpriteRenderer>();
        fakeBall.AddComponent<Collider2D>();
        Add<SpawnFakeBallBehaviour>("FakeBallSpawner", 0f, 0f).mPrefab = fakeBall;

        PlayerVisualizerBehaviour players = Add<PlayerVisualizerBehaviour>("Players", 0f, 0f);
        players.mPlayerAAnimation = Player("PlayerA", players.transform);
        players.mPlayerBAnimation = Player("PlayerB", players.transform);
        Add<Image>("StaminaA", -4f, 4f).gameObject.AddComponent<StaminaImageBehaviour>().mStaminaOfPlayer = StaminaOfPlayer.PlayerA;
        Add<Image>("StaminaB", 4f, 4f).gameObject.AddComponent<StaminaImageBehaviour>().mStaminaOfPlayer = StaminaOfPlayer.PlayerB;
        Add<ExitGameScript>("ExitGame", 0f, 0f);

        // Only Versus gets a MatchMaker and the score and timer texts it writes to.
        if (spawnType == ObstacleSpawnType.Versus)
        {
            MatchMaker matchMaker = Add<MatchMaker>("MatchMaker", 0f, 0f);
            matchMaker.mScoreAText = Add<Text>("ScoreA", 2f, 4f);
            matchMaker.mScoreBText = Add<Text>("ScoreB", -2f, 4f);
            matchMaker.mTimerText = Add<Text>("Timer", 0f, 4f);
        }
    }

    static GameObject Blanket()
    {
        GameObject blanket = Add<WaveQueueBehaviour>("Blanket", 0f, -3f).gameObject;
        blanket.AddComponent<SpawnBlanketBehaviour>();
        return blanket;
    }

    static PlayerAnimationBehaviour Player(string name, Transform parent)
    {
        // Hand and head positions are local to the player, so with the players at the origin the
        // head sits at world y 1.5.
        PlayerAnimationBehaviour player = Add<PlayerAnimationBehaviour>(name, 0f, 0f, parent);
        player.mHand = Make(name + "Hand", 0f, 0f, player.transform);
        player.mHead = Make(name + "Head", 0f, 1.5f, player.transform);
        return player;
    }

    static GameObject Layer(string name, float x)
    {
        SpriteRenderer layer = Add<SpriteRenderer>(name, x, 0f);
        layer.sprite = new Sprite();
        layer.size = new Vector2(20f, 10f);
        return layer.gameObject;
    }

    /// <summary>A prefab: an inactive object that Instantiate copies.</summary>
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        // While inactive, the prefab is skipped by Find, FindObjectsOfType and the frame loop, and
        // AddComponent wakes none of its scripts, so only the copies take part.
        prefab.SetActive(false);
        return prefab;
    }

    static T Add<T>(string name, float x, float y, Transform parent = null) where T : Component, new() =>
        Make(name, x, y, parent).AddComponent<T>();

    static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        var gameObject = new GameObject(name);
        // The parent is set before the local position, so x and y are measured from the parent
        // rather than from the world origin.
        gameObject.transform.parent = parent;
        gameObject.transform.localPosition = new Vector3(x, y);
        return gameObject;
    }
}
