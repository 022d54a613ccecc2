/*
 * Checks the in-level scripts by building each one's scene objects in code, stepping frames and
 * asserting on the objects, PlayerPrefs, Constants flags and logged lines they change. Each test
 * starts from the fresh engine and game state that the SceneTest constructor sets up. Helpers such
 * as Spawners, Objectives, Gym and DriveIntoFinish build the parts that several tests share. A
 * component added in a test starts on the next Engine.Step, so fields it reads in Start are set
 * before that step. Timed behaviour is pinned by pairs of Run calls, one just short of the delay
 * and one just past it.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// Builds ten spawners, where spawner i sits at (i, 0, 0) and carries i in its rotation's y, so
    /// a spawned car's position and rotation both show which index it took.
    /// </summary>
    static GameObject[] Spawners()
    {
        GameObject[] spawners = new GameObject[10];
        for (int i = 0; i < spawners.Length; i++)
        {
            spawners[i] = new GameObject("Spawner" + i);
            spawners[i].transform.position = new Vector3(i, 0, 0);
            spawners[i].transform.localRotation = new Quaternion(0, i, 0, 1);
        }
        return spawners;
    }

    /// <summary>
    /// Sets the level number and the spawner array before the single Step, because that step runs
    /// the new SpawnPosition's Start and first Update; the car's transform after it is the result.
    /// </summary>
    static Transform Spawn(GameObject[] spawners, int levelNumber)
    {
        Constants.LevelNumber = levelNumber;
        SpawnPosition spawn = new GameObject("Car").AddComponent<SpawnPosition>();
        spawn.Spawner = spawners;
        Engine.Step(0.05f);
        return spawn.transform;
    }

    [Fact]
    public void SpawnPlacesTheCarAtTheLevelsSpawner()
    {
        GameObject[] spawners = Spawners();
        // Level L is expected at spawner L - 1, so level 3, for example, lands at (2, 0, 0) with a
        // rotation y of 2.
        for (int level = 1; level <= 10; level++)
        {
            Transform car = Spawn(spawners, level);
            Assert.Equal(new Vector3(level - 1, 0, 0), car.position);
            Assert.Equal(new Quaternion(0, level - 1, 0, 1), car.localRotation);
        }
    }

    [Fact]
    public void SpawnUsesTheFirstSpawnerOutsideLevelsOneToTen()
    {
        GameObject[] spawners = Spawners();
        // Level 0 and level 11 are both expected to fall back to spawner 0.
        Assert.Equal(new Vector3(0, 0, 0), Spawn(spawners, 0).position);
        Assert.Equal(new Quaternion(0, 0, 0, 1), Spawn(spawners, 11).localRotation);
    }

    /// <summary>
    /// Builds six hidden objectives named Objective0 to Objective5 under one ObjectiveManager; the
    /// PlayerPrefs key Objective1 goes with objectives[0], so the names here run one lower than the
    /// keys.
    /// </summary>
    static GameObject[] Objectives()
    {
        GameObject[] objectives = new GameObject[6];
        for (int i = 0; i < objectives.Length; i++)
        {
            objectives[i] = Hidden("Objective" + i);
        }
        new GameObject("Objectives").AddComponent<ObjectiveManager>().Obejctives = objectives;
        return objectives;
    }

    [Fact]
    public void ObjectivesShowTheNextAndAPointStartsItsCutScene()
    {
        // With the first objective's flag at 1, the manager is expected to show the second
        // objective and hide the first. It should also write Objective6 as 0, which the default of
        // -1 in the read tells apart from a missing key.
        PlayerPrefs.SetInt(Constants.Objective1, 1);
        GameObject[] objectives = Objectives();
        Engine.Step(0.05f);
        Assert.True(objectives[1].activeSelf);
        Assert.False(objectives[0].activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.Objective6, -1));

        // The chase is on and the siren is playing, so the trigger can be seen to end both.
        Constants.isPoliceCar = true;
        ObjectivePoint point = new GameObject("Point").AddComponent<ObjectivePoint>();
        point.FadeImage = Hidden("Fade");
        point.NextObjective = Hidden("Next");
        point.ObjectsToOff = new[] { new GameObject("Off") };
        point.siren = new GameObject("Siren").AddComponent<AudioSource>();
        point.siren.Play();
        // The cut scene is hidden, so its OnCompleteCutScene only starts once the point's trigger
        // turns it on.
        GameObject cutScene = Hidden("CutScene");
        OnCompleteCutScene scene = cutScene.AddComponent<OnCompleteCutScene>();
        scene.ObjectiveCompletedPlayerPrefSet = Constants.Objective2;
        scene.ObjectsToOn = new[] { Hidden("On") };
        scene.ObjectsToOff = new[] { new GameObject("Off") };
        point.CutSceneToOn = cutScene;

        point.gameObject.SendMessage("OnTriggerEnter", Player());
        Assert.True(point.FadeImage.activeSelf && point.NextObjective.activeSelf && cutScene.activeSelf);
        Assert.False(point.ObjectsToOff[0].activeSelf);
        Assert.False(Constants.isPoliceCar);
        Assert.False(point.siren.isPlaying);

        // The completion flag is written between 16.9 s and 17.1 s of game time after the trigger,
        // at a time scale of 1, and the cut scene's objects are switched on and off at the same
        // point.
        Run(16.9f);
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.Objective2));
        Run(0.2f);
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.Objective2));
        Assert.True(scene.ObjectsToOn[0].activeSelf);
        Assert.False(scene.ObjectsToOff[0].activeSelf);
    }

    [Fact]
    public void ObjectivesShowTheFirstWhoseFlagIsZero()
    {
        GameObject[] objectives = Objectives();
        Engine.Step(0.05f);
        Assert.True(objectives[0].activeSelf);

        // Engine.Reset drops the first manager and its objectives and deletes every pref, so the
        // second case starts with only the three flags set here.
        Engine.Reset();
        PlayerPrefs.SetInt(Constants.Objective1, 1);
        PlayerPrefs.SetInt(Constants.Objective2, 1);
        PlayerPrefs.SetInt(Constants.Objective3, 0);
        objectives = Objectives();
        // Objectives 0 and 1 start shown, so the expected result proves the manager hides the
        // finished ones rather than only showing the next: flags 1, 1, 0 leave only objectives[2]
        // shown.
        objectives[0].SetActive(true);
        objectives[1].SetActive(true);
        Engine.Step(0.05f);
        Assert.Equal(new[] { false, false, true, false, false, false }, System.Array.ConvertAll(objectives, o => o.activeSelf));
    }

    /// <summary>
    /// Builds a started GymPoint whose buttons and MissionComplete panel start hidden and whose
    /// treadmill stands at (5, 0, 5), so the runner's move onto it can be checked.
    /// </summary>
    GymPoint Gym()
    {
        GymPoint gym = new GameObject("Gym").AddComponent<GymPoint>();
        gym.gameObject.AddComponent<MeshRenderer>();
        gym.GymStartButton = Hidden("Start");
        gym.GymDoneButton = Hidden("Done");
        gym.objectsToOnOff = new[] { new GameObject("Car") };
        gym.gymPointToStart = new GameObject("Treadmill");
        gym.gymPointToStart.transform.position = new Vector3(5, 0, 5);
        gym.PlayerObj = new GameObject("Runner");
        gym.PlayerObj.AddComponent<Animator>();
        gym.MiniMapItemOff = new GameObject("MapIcon");
        gym.MiniMapItemOff.AddComponent<bl_MiniMapItem>();
        gym.MissionComplete = Hidden("MissionComplete");
        Engine.Step(0.05f);
        return gym;
    }

    [Fact]
    public void GymCompletesTheLastObjectiveAndRunsAWorkout()
    {
        GymPoint gym = Gym();
        // The first player entry is expected to write Objective6 as 1, show MissionComplete, hide
        // the point's mesh and minimap icon, and offer the start button.
        gym.gameObject.SendMessage("OnTriggerEnter", Player());
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.Objective6));
        Assert.True(gym.MissionComplete.activeSelf);
        Assert.False(gym.GetComponent<MeshRenderer>().enabled);
        Assert.False(gym.MiniMapItemOff.GetComponent<bl_MiniMapItem>().enabled);
        Assert.True(gym.GymStartButton.activeSelf);

        // Starting the workout is expected to move the runner onto the treadmill, hide the car,
        // set isRunning and swap the start button for the done button; finishing it undoes each of
        // these.
        gym.GymButtonPressed();
        Assert.Equal(new Vector3(5, 0, 5), gym.PlayerObj.transform.position);
        Assert.False(gym.objectsToOnOff[0].activeSelf);
        Assert.True(gym.PlayerObj.GetComponent<Animator>().GetBool("isRunning"));
        Assert.True(gym.GymDoneButton.activeSelf);
        Assert.False(gym.GymStartButton.activeSelf);

        gym.GymDoneButtonPressed();
        Assert.True(gym.objectsToOnOff[0].activeSelf);
        Assert.False(gym.PlayerObj.GetComponent<Animator>().GetBool("isRunning"));
        Assert.False(gym.GymDoneButton.activeSelf);
        Assert.True(gym.GymStartButton.activeSelf);
    }

    [Fact]
    public void GymReactsOnlyToThePlayerAndCompletesOncePerSave()
    {
        GymPoint gym = Gym();
        // An untagged collider changes nothing, not even the Objective6 key.
        gym.gameObject.SendMessage("OnTriggerEnter", new GameObject("Ball").AddComponent<Collider>());
        Assert.False(gym.GymStartButton.activeSelf);
        Assert.False(PlayerPrefs.HasKey(Constants.Objective6));

        // With Objective6 already at 1, a player entry leaves MissionComplete hidden and the mesh
        // shown.
        PlayerPrefs.SetInt(Constants.Objective6, 1);
        Collider player = Player();
        gym.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.False(gym.MissionComplete.activeSelf);
        Assert.True(gym.GetComponent<MeshRenderer>().enabled);

        // Re-entering during a workout offers the done button, and leaving hides both buttons.
        gym.GymButtonPressed();
        gym.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.True(gym.GymDoneButton.activeSelf);
        gym.gameObject.SendMessage("OnTriggerExit", player);
        Assert.False(gym.GymStartButton.activeSelf || gym.GymDoneButton.activeSelf);
    }

    /// <summary>
    /// Sets the level and the unlocked count before the trigger; the finish gets no Step first, so
    /// the trigger reaches it before its Start runs.
    /// </summary>
    static GameObject DriveIntoFinish(UIHelper ui, int levelNumber, int levelsUnLocked)
    {
        Constants.LevelNumber = levelNumber;
        PlayerPrefs.SetInt(Constants.PlayerPrefsLevelsUnLocked, levelsUnLocked);
        GameObject finish = new GameObject("Finish");
        finish.AddComponent<LevelComplere>();
        finish.SendMessage("OnTriggerEnter", ui.player.GetComponent<Collider>());
        return finish;
    }

    [Fact]
    public void LevelCompleteShowsSuccessUnlocksTheNextLevelAndFreezes()
    {
        UIHelper ui = Level();
        // Level 3 with three levels unlocked is expected to raise the unlocked count to 4.
        DriveIntoFinish(ui, 3, 3);
        Assert.True(Constants.isLevelCompleted);
        // The success pop-up appears between 0.9 s and 1.1 s after the trigger, while the time
        // freeze and the listener switch-off come later, between 1.1 s and 2.2 s after it.
        Run(0.9f);
        Assert.False(ui.successPopUp.activeSelf);
        Run(0.2f);
        Assert.True(ui.successPopUp.activeSelf);
        Assert.True(ui.gamePlay.mute);
        Assert.Equal(1, Count("Sound played: success"));
        Assert.Equal(1, Count("MoPub: interstitial_GO shown"));
        // By then the log holds two loads of interstitial_GO against one show.
        Assert.Equal(2, Count("MoPub: interstitial_GO loaded"));
        Assert.Equal(4, PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
        Assert.Equal(1, Time.timeScale);
        Run(1.1f);
        Assert.Equal(0, Time.timeScale);
        Assert.False(ui.audioListener.GetComponent<AudioListener>().enabled);
    }

    [Fact]
    public void LevelCompleteUnlocksNothingOnAReplayAndRunsOnce()
    {
        UIHelper ui = Level();
        // Replaying level 2 with three levels unlocked keeps the count at 3, and a second entry
        // 0.5 s later logs no second completion.
        GameObject finish = DriveIntoFinish(ui, 2, 3);
        Run(0.5f);
        finish.SendMessage("OnTriggerEnter", ui.player.GetComponent<Collider>());
        Run(3f);
        Assert.Equal(1, Count("Level Complete"));
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
    }

    /// <summary>
    /// Sends OnTriggerStay before every frame for the given game time, as the physics engine does
    /// while two colliders keep touching.
    /// </summary>
    static void Stay(PoliceFunctionality police, Collider other, float seconds)
    {
        Run(seconds, () => police.gameObject.SendMessage("OnTriggerStay", other));
    }

    [Fact]
    public void PoliceChaseFollowsThePlayerAndOneCatchFailsTheLevelOnce()
    {
        UIHelper ui = Level();
        GameObject policeCar = new GameObject("PoliceCar");
        NavMeshAgent navMeshAgent = policeCar.AddComponent<NavMeshAgent>();
        Collider policeCollider = policeCar.AddComponent<Collider>();
        SampleAgentScript agent = policeCar.AddComponent<SampleAgentScript>();
        agent.target = ui.player.transform;
        PoliceFunctionality police = policeCar.AddComponent<PoliceFunctionality>();
        Constants.isPoliceCar = true;
        Engine.Step(0.05f);
        // SampleAgentScript is expected to copy its target's position into the agent's destination
        // within one step, so moving the player to (7, 0, 3) gives that destination.
        ui.player.transform.position = new Vector3(7, 0, 3);
        Engine.Step(0.05f);
        Assert.Equal(new Vector3(7, 0, 3), navMeshAgent.destination);

        // The catch fails the level between 4.9 s and 5.1 s of unbroken stay. The stays go on
        // afterwards, yet Level Fail is logged only once, and time freezes between 1.8 s and 2.1 s
        // after the fail.
        Stay(police, policeCollider, 4.9f);
        Assert.False(Constants.isLevelFailed);
        Stay(police, policeCollider, 0.2f);
        Assert.True(Constants.isLevelFailed);
        Assert.True(ui.failPopUp.activeSelf);
        Assert.True(ui.gamePlay.mute);
        Assert.Equal(1, Count("Sound played: fail"));
        Assert.Equal(1, Count("MoPub: interstitial_GO shown"));
        Stay(police, policeCollider, 1.8f);
        Assert.Equal(1, Time.timeScale);
        Stay(police, policeCollider, 0.3f);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Count("Level Fail"));
    }

    [Fact]
    public void PoliceCatchFailsNothingWhileTheChaseIsOffOrTheLevelIsComplete()
    {
        UIHelper ui = Level();
        PoliceFunctionality police = new GameObject("Police").AddComponent<PoliceFunctionality>();
        Collider player = ui.player.GetComponent<Collider>();
        // Six seconds of stay without a chase fail nothing. Neither do the stays after
        // isLevelCompleted is set, although 1 s plus 6 s would pass the five-second delay.
        Stay(police, player, 6f);
        Constants.isPoliceCar = true;
        Stay(police, player, 1f);
        Constants.isLevelCompleted = true;
        Stay(police, player, 6f);
        Assert.Equal(0, Count("Level Fail"));
        Assert.False(Constants.isLevelFailed);
    }

    [Fact]
    public void PoliceCatchIsCalledOffWhenTheChaseEndsWithinTheDelayAndALaterChaseCatchesAgain()
    {
        UIHelper ui = Level();
        PoliceFunctionality police = new GameObject("Police").AddComponent<PoliceFunctionality>();
        Collider player = ui.player.GetComponent<Collider>();
        // One second of stay, then the chase ends and 5 s of frames pass with no stay, which would
        // pass the delay; the pending catch is expected to be dropped, while a fresh 5.1 s stay
        // still fails the level.
        Constants.isPoliceCar = true;
        Stay(police, player, 1f);
        Constants.isPoliceCar = false;
        Run(5f);
        Assert.False(Constants.isLevelFailed);

        Constants.isPoliceCar = true;
        Stay(police, player, 5.1f);
        Assert.True(Constants.isLevelFailed);
    }
}
