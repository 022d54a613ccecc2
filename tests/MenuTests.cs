/*
 * Checks the menu-side scripts and the small scene helpers: the splash, vehicle choice, ad hooks,
 * the ad panel, the motion and hide scripts, and the pop-ups. Each test builds its objects on a
 * fresh engine, steps frames with Run or Engine.Step, and reads the result from objects,
 * Constants, Application.loadedLevelName and counted log lines. Delays are pinned by pairs of Run
 * calls that bracket them. Because Run counts frames of 0.05 s, game time only passes while the
 * time scale is not zero.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void SplashPlaysSoundLoadsAdsThenOpensMainMenu()
    {
        GameObject splash = new GameObject("Splash");
        AudioSource sound = splash.AddComponent<AudioSource>();
        splash.AddComponent<SplashScreen>();

        // In running totals, the sound is not playing at 0.15 s but is playing by 0.25 s. The
        // banner and interstitial_MM are not loaded at 1.15 s but are by 1.35 s. No scene is
        // loaded at 4.15 s, and MainMenu is loaded by 4.45 s.
        Run(0.15f);
        Assert.False(sound.isPlaying);
        Run(0.1f);
        Assert.True(sound.isPlaying);
        Run(0.9f);
        Assert.Equal(0, Count("MoPub: interstitial_MM loaded"));
        Run(0.2f);
        Assert.Equal(1, Count("MoPub: banner created"));
        Assert.Equal(1, Count("MoPub: interstitial_MM loaded"));
        Run(2.8f);
        Assert.Null(Application.loadedLevelName);
        Run(0.3f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    /// <summary>
    /// Builds three cars with only Car0 shown and a start pose of (1, 2, 3) facing 90 degrees.
    /// VehicleNumber is set to 2 before the step, so the check after it shows Start putting the
    /// choice back to 0.
    /// </summary>
    VehicleManager Garage(AudioSource audioSource)
    {
        VehicleManager garage = new GameObject("Garage").AddComponent<VehicleManager>();
        garage.audioSource = audioSource;
        garage.BtnClick = Clip("BtnClick");
        garage.Vehicles = new[] { new GameObject("Car0"), Hidden("Car1"), Hidden("Car2") };
        garage.VehicleInitialPosition = new GameObject("Start").transform;
        garage.VehicleInitialPosition.position = new Vector3(1, 2, 3);
        garage.VehicleInitialPosition.eulerAngles = new Vector3(0, 90, 0);
        Constants.VehicleNumber = 2;
        Engine.Step(0.05f);
        return garage;
    }

    [Fact]
    public void VehicleChoiceShowsTheChosenCarAndLeavesByTheButtons()
    {
        VehicleManager garage = Garage(new GameObject("Sound").AddComponent<AudioSource>());
        Assert.Equal(0, Constants.VehicleNumber);

        // Next from 0 is expected to show only Car1 and place it on the start pose.
        garage.NextVehicle();
        Assert.Equal(1, Constants.VehicleNumber);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(garage.Vehicles, v => v.activeSelf));
        Assert.Equal(new Vector3(1, 2, 3), garage.Vehicles[1].transform.position);
        Assert.Equal(new Vector3(0, 90, 0), garage.Vehicles[1].transform.eulerAngles);
        Assert.Equal(1, Count("Sound played: BtnClick"));

        garage.SelectCar(2);
        Assert.Equal(2, Constants.VehicleNumber);
        // The final click count of 6 comes from Next, SelectCar, Select, Back, the second Select
        // and the Escape press, one click each.
        garage.Select();
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        garage.Back();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        garage.Select();
        // The Escape press counts only during the next Step, which also runs the Update that reads
        // it.
        Engine.PressKey(KeyCode.Escape);
        Engine.Step(0.05f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(6, Count("Sound played: BtnClick"));
    }

    [Fact]
    public void VehicleChoiceWrapsBothWaysAndLogsAMissingSound()
    {
        // With no AudioSource, each press logs the missing sound instead of playing it. Previous
        // from 0 wraps to 2, the last of three cars, and Next from 2 wraps to 0.
        VehicleManager garage = Garage(null);

        garage.PreviousVehicle();
        Assert.Equal(2, Constants.VehicleNumber);
        Assert.True(garage.Vehicles[2].activeSelf);
        Assert.False(garage.Vehicles[0].activeSelf);
        garage.NextVehicle();
        Assert.Equal(0, Constants.VehicleNumber);
        Assert.True(garage.Vehicles[0].activeSelf);
        Assert.Equal(2, Count("No Button Click Sound Found"));
    }

    [Fact]
    public void AdHooksSetInstanceAndLogTheirAds()
    {
        BeforeGamePlayAds before = new GameObject("Menu").AddComponent<BeforeGamePlayAds>();
        InGamePlayAds inGame = new GameObject("Level").AddComponent<InGamePlayAds>();
        // One step runs both Starts, which set the Instance fields and log the banner lines.
        Engine.Step(0.05f);
        Assert.Same(before, BeforeGamePlayAds.Instance);
        Assert.Same(inGame, InGamePlayAds.Instance);
        Assert.Equal(1, Count("Before GamePlay Banner Is Showing"));
        Assert.Equal(1, Count("In Gameplay banner is hidden"));

        before.PlayBtnAd();
        before.ExitBtnAd();
        inGame.GamePlayEndAd();
        inGame.RestartAd();
        inGame.HomeAd();
        Assert.Equal(1, Count("Play Ad Is Showing"));
        Assert.Equal(1, Count("Exit Ad Is Showing"));
        Assert.Equal(1, Count("GamePlay End Ad Is Showing"));
        Assert.Equal(1, Count("Restart Ad is Showing"));
        Assert.Equal(1, Count("Home Ad is Showing"));
    }

    [Fact]
    public void AdPanelFreezesTimeWhileEnabledAndLoadsAnAdThreeSecondsOfGameTimeLater()
    {
        GameObject panel = Hidden("AdPanel");
        panel.AddComponent<OnEnableShowAd>();

        // Enabling the panel freezes time at once. The 5 s Run is 100 frames at time scale 0, so
        // no game time passes during it. The load, due 3 s of game time after enabling, therefore
        // lands between 2.9 s and 3.1 s after the panel is disabled.
        panel.SetActive(true);
        Assert.Equal(0, Time.timeScale);
        Run(5f);
        panel.SetActive(false);
        Assert.Equal(1, Time.timeScale);
        Run(2.9f);
        Assert.Equal(0, Count("MoPub: interstitial_GO loaded"));
        Run(0.2f);
        Assert.Equal(1, Count("MoPub: interstitial_GO loaded"));
    }

    [Fact]
    public void SceneMotionTurnsScrollsAndHides()
    {
        RotateCar car = new GameObject("Car").AddComponent<RotateCar>();
        car.speed = new Vector3(0, 2, 0);
        GameObject water = new GameObject("Water");
        MeshRenderer waterRenderer = water.AddComponent<MeshRenderer>();
        water.AddComponent<WaterMovement>();
        ObjectSetActiveFalse later = new GameObject("Later").AddComponent<ObjectSetActiveFalse>();
        ObjectSetActiveFalse now = new GameObject("Now").AddComponent<ObjectSetActiveFalse>();

        Engine.Step(0.05f);
        later.DeactiveDelay();
        now.DeactiveObj();
        // The car has had 21 Updates by here, one Step and 20 Run frames, so a speed of 2 gives a
        // yaw of 42 degrees; the turn is applied per frame, not per second.
        Run(1f);
        Assert.Equal(new Vector3(0, 42, 0), car.transform.eulerAngles);
        float t = Time.time;
        // A step of zero keeps Time.time at t during Update, so the water's texture scale can be
        // checked against (cos t * 0.03 + 0.5, sin t * 0.03 + 0.5).
        Engine.Step(0f);
        Assert.Equal(new Vector2(Mathf.Cos(t) * 0.03f + 0.5f, Mathf.Sin(t) * 0.03f + 0.5f), waterRenderer.material.mainTextureScale);
        Assert.False(now.gameObject.activeSelf);
        // The delayed hide falls between 2.9 s and 3.1 s after DeactiveDelay was called.
        Run(1.9f);
        Assert.True(later.gameObject.activeSelf);
        Run(0.2f);
        Assert.False(later.gameObject.activeSelf);
    }

    [Fact]
    public void PopUpsVibrateAddACopyPlayTheirClipAndRemoveItNineSecondsLater()
    {
        PopUps popUps = new GameObject("PopUps").AddComponent<PopUps>();
        popUps.audioSource = popUps.gameObject.AddComponent<AudioSource>();
        popUps.SuccessClip = Clip("SuccessClip");
        popUps.CrashedClip = Clip("CrashedClip");
        popUps.TimesUpClip = Clip("TimesUpClip");
        popUps.Success = new GameObject("Success");
        popUps.Crashed = new GameObject("Crashed");
        popUps.TimesUp = new GameObject("TimesUp");
        popUps.PrefabInstantiationObj = new GameObject("Canvas");
        Transform canvas = popUps.PrefabInstantiationObj.transform;
        Engine.Step(0.05f);

        // Crashed and Success fire at once and TimesUp 1 s later. Each call vibrates, plays its
        // clip once, and adds a copy of its panel under the canvas in call order.
        popUps.CrashedFunction();
        popUps.SuccessFunction();
        Run(1f);
        popUps.TimesUpFunction();
        Assert.Equal(3, Count("Vibrate"));
        Assert.Equal(new[] { "Crashed(Clone)", "Success(Clone)", "TimesUp(Clone)" },
            new[] { canvas.GetChild(0).name, canvas.GetChild(1).name, canvas.GetChild(2).name });
        Assert.Equal(1, Count("Sound played: CrashedClip"));
        Assert.Equal(1, Count("Sound played: SuccessClip"));
        Assert.Equal(1, Count("Sound played: TimesUpClip"));
        // The first two copies are gone 9.1 s after they were made, while TimesUp's copy, then 8.1
        // s old, stays. It is gone 1 s later, so each copy lasts between 8.1 s and 9.1 s.
        Run(8.1f);
        Assert.Equal(1, canvas.childCount);
        Assert.Equal("TimesUp(Clone)", canvas.GetChild(0).name);
        Run(1f);
        Assert.Equal(0, canvas.childCount);
    }
}
