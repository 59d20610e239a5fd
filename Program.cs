// The example: plays the Unity editor's part, building a race scene and running its frame loop.
using System.Reflection;
using RGSK;
using UnityEngine;
using UnityStandardAssets.Utility;

public static class Program
{
    public static void Main()
    {
        // Set before Scene(), because components get Awake and OnEnable as soon as they are added,
        // and PlayerPrefs.GetInt gives 0 for an unset key.
        PlayerPrefs.SetInt(GameConstant.selectedEpisode, 1);
        Scene();
        var car = Object.FindObjectOfType<PlayerControl>();
        var cards = Object.FindObjectOfType<CardsAnimation>();
        // 500 frames of 0.02 s each make 10 simulated seconds.
        for (int frame = 1; frame <= 500; frame++)
        {
            // At frame 150, or 3 s, the car turns 90° about y, so the chase camera has a new
            // heading to swing behind.
            if (frame == 150) car.transform.rotation = Quaternion.Euler(0, 90, 0);
            // Pressed at 2 s and again at 6 s; the tests expect the first press to give "Touch"
            // and the second "Tilt".
            if (frame == 100 || frame == 300) Object.FindObjectOfType<ChangeControl>().ChangeConrolts();
            Engine.Frame(0.02f);
            // Runs once per simulated second. FindIndex gives -1 while no opponent card is shown.
            if (frame % 50 == 0)
                System.Console.WriteLine($"{Time.time:F0}s menu {At<CameraMoveWithField>()} intro {At<ReadySetGoCamera>()} map {At<FollowTarget>()}" +
                    $" chase {At<SmoothFollow>()} card {System.Array.FindIndex(cards.OpponentCards, c => c.activeSelf)} loading {cards.loadingImage.activeSelf}" +
                    $" reward {cards.raceRewardStuff.activeSelf} price {cards.rewardPrice.activeSelf} play {cards.playButton.activeSelf} control {car.controlType}");
        }
    }

    /// <summary>
    /// FindObjectOfType searches only enabled behaviours on active objects, so T must be one of
    /// those.
    /// </summary>
    static Vector3 At<T>() where T : Component => Object.FindObjectOfType<T>().transform.position;

    /// <summary>
    /// Wires the scene by hand, one object per component. It is public so each test can rebuild the
    /// same scene.
    /// </summary>
    public static void Scene()
    {
        var sound = Add<SoundManager_Script>();
        sound.buttonClickAudio = sound.gameObject.AddComponent<AudioSource>();

        var car = Add<PlayerControl>().gameObject;
        car.transform.position = new Vector3(10, 0, 50);
        var race = Add<RaceManager>();
        race.playerCar = car;
        // The spawn point is the car's own transform, so it moves whenever the car moves.
        race.playerSapwnedAt = car.transform;
        var level = Add<LevelViewModel_Handler>();
        level._player = car;
        level.readySetGoCameraPosition = new[] { Point(0, 20, 0), Point(30, 10, 20), Point(0, 0, 0) };

        var intro = Add<ReadySetGoCamera>();
        intro.delay = 1;
        // Two episode entries, each with three empty slots; the tests expect entry 1 to end up
        // holding the level's three points.
        intro.cameraPostions = new[] { Episode(), Episode() };
        var menu = Add<CameraMoveWithField>();
        menu.points = new[] { Point(0, 10, 0), Point(20, 10, 0), Point(20, 10, 20) };
        menu.speed = 20;
        menu.objectToMove = menu.gameObject;
        Add<FollowTarget>();
        var chase = Add<SmoothFollow>();
        chase.findTraget = true;
        // These damping fields are private, so reflection sets both to 3.
        foreach (var damping in new[] { "rotationDamping", "heightDamping" })
            typeof(SmoothFollow).GetField(damping, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(chase, 3f);

        // The panel stays inactive while it is filled, so CardsAnimation gets no Awake or OnEnable
        // until SetActive(true) below, after all its fields are set.
        var panel = new GameObject("Opponents");
        panel.SetActive(false);
        // Five hidden cards become the panel's children; the tests expect exactly one of them to
        // show.
        for (int i = 0; i < 5; i++)
        {
            var card = new GameObject("Card" + i);
            card.SetActive(false);
            card.transform.SetParent(panel.transform);
        }
        var cards = panel.AddComponent<CardsAnimation>();
        cards.loadingImage = Add<AutoMoveAndRotate>().gameObject;
        cards.raceRewardStuff = new GameObject("RaceReward");
        cards.rewardPrice = new GameObject("RewardPrice");
        cards.playButton = new GameObject("PlayButton");
        cards.betStuffAnimation = cards.raceRewardStuff.AddComponent<Animation>();
        // With a length of 0.5 s, the tests expect the price to appear about 0.5 s after the
        // reward.
        cards.betAnimationClip = new AnimationClip { name = "Bet", length = 0.5f };
        panel.SetActive(true);
        Add<ChangeControl>();
    }

    /// <summary>
    /// Each component gets its own new GameObject, named after the type.
    /// </summary>
    static T Add<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    static ReadySetGoCamera.CameraPostions Episode() => new ReadySetGoCamera.CameraPostions { cameraPoints = new Transform[3] };

    static Transform Point(float x, float y, float z)
    {
        var point = new GameObject("Point").transform;
        point.position = new Vector3(x, y, z);
        return point;
    }
}
