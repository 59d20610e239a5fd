/*
 * Checks the scene from Program.Scene by stepping the engine's frames and reading where objects
 * end up and when they appear. Each test starts from a fresh scene built in the constructor. It
 * then advances simulated time in 0.02 s frames through Run, Until or Engine.Frame. Finally it
 * compares positions within 0.001 through Near, or timings within ranges.
 */
using System.Linq;
using System.Reflection;
using RGSK;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

// One class: the engine's scene is static, so the tests run one at a time.
public class JobTests
{
    /// <summary>
    /// Clear empties the engine's objects and coroutines and sets time back to 0. PlayerPrefs is
    /// not cleared, so the episode key is set again.
    /// </summary>
    public JobTests()
    {
        Engine.Clear();
        PlayerPrefs.SetInt(GameConstant.selectedEpisode, 1);
        Program.Scene();
    }

    static T Find<T>() => Object.FindObjectOfType<T>();
    static Transform Car => Find<PlayerControl>().transform;

    /// <summary>
    /// Steps frames until Time.time reaches the given time, so Run(10) takes about 500 frames.
    /// </summary>
    static void Run(float until)
    {
        while (Time.time < until) Engine.Frame(0.02f);
    }

    /// <summary>
    /// Returns the time when the object first becomes active. The 10 s cap stops the loop if it
    /// never does.
    /// </summary>
    static float Until(GameObject shown)
    {
        while (!shown.activeSelf && Time.time < 10) Engine.Frame(0.02f);
        return Time.time;
    }

    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f);

    [Fact]
    public void MenuCameraReachesEachPointThenStartsOver()
    {
        var menu = Find<CameraMoveWithField>();
        // One frame lets Start and Update run before the first target is checked.
        Engine.Frame(0.02f);
        // The first point is appended so the test also checks the return to the start of the path.
        foreach (var point in menu.points.Append(menu.points[0]))
        {
            Assert.Same(point, menu.target);
            while (menu.target == point && Time.time < 10) Engine.Frame(0.02f);
            Near(point.position, menu.transform.position);
        }
    }

    [Fact]
    public void IntroCameraTakesTheLevelsPointsAndEndsBehindTheSpawn()
    {
        var intro = Find<ReadySetGoCamera>();
        Run(10);
        Assert.Equal(Find<LevelViewModel_Handler>().readySetGoCameraPosition, intro.cameraPostions[1].cameraPoints);
        // With the car spawned at (10, 0, 50), the camera should end at (10, 2, 44).
        Near(RaceManager.instance.playerSapwnedAt.position + new Vector3(0, 2, -6), intro.transform.position);
    }

    [Fact]
    public void MapCameraKeepsOverTheCar()
    {
        Run(1);
        Car.position += new Vector3(3, 0, 4);
        Engine.Frame(0.02f);
        Near(Car.position + Find<FollowTarget>().offset, Find<FollowTarget>().transform.position);
    }

    [Fact]
    public void ChaseCameraEndsBehindAndAboveTheTurnedCar()
    {
        var chase = Find<SmoothFollow>();
        float Field(string name) => (float)typeof(SmoothFollow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chase);
        // A 90° turn about y maps forward to (1, 0, 0). The car at (10, 0, 50) then expects the
        // camera at (10 − distance, height, 50).
        Car.rotation = Quaternion.Euler(0, 90, 0);
        Run(10);
        Near(Car.position - Car.rotation * Vector3.forward * Field("distance") + new Vector3(0, Field("height"), 0), chase.transform.position);
    }

    [Fact]
    public void ChaseCameraWithNoTargetStaysWhereItIs()
    {
        var start = Find<SmoothFollow>().transform.position;
        Find<SmoothFollow>().findTraget = false;
        Run(1);
        Near(start, Find<SmoothFollow>().transform.position);
    }

    [Fact]
    public void CardsShowOneOpponentThenRewardPriceAndPlayButton()
    {
        var cards = Find<CardsAnimation>();
        // Reward and price times come from the same run, so their difference is the wait between
        // them.
        float reward = Until(cards.raceRewardStuff), price = Until(cards.rewardPrice);
        // The 0.05 s margin leaves room for the 0.02 s frame steps.
        Assert.InRange(price - reward, cards.betAnimationClip.length, cards.betAnimationClip.length + 0.05f);
        Assert.InRange(Until(cards.playButton) - price, 1, 1.05f);
        Assert.Single(cards.OpponentCards, card => card.activeSelf);
        Assert.False(cards.loadingImage.activeSelf || cards.loadingImage.GetComponent<AutoMoveAndRotate>().enabled);
        Assert.True(SoundManager_Script._instance.buttonClickAudio.isPlaying);
    }

    [Fact]
    public void CardsRunToTheEndWithNoSoundManager()
    {
        // With no sound manager, the cards must still reach the play button.
        SoundManager_Script._instance = null;
        Assert.True(Until(Find<CardsAnimation>().playButton) < 10);
    }

    [Fact]
    public void ControlsButtonSetsTouchThenTilt()
    {
        // Each press toggles the control type: the first gives "Touch", the second "Tilt".
        Find<ChangeControl>().ChangeConrolts();
        Assert.Equal("Touch", Find<PlayerControl>().controlType);
        Find<ChangeControl>().ChangeConrolts();
        Assert.Equal("Tilt", Find<PlayerControl>().controlType);
    }
}
