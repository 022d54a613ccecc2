using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's part for a test, as a scene would: a fresh engine, fresh game state and the
/// game's log lines captured.
/// </summary>
public abstract class SceneTest
{
    readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Engine.Reset();
        Constants.isLevelCompleted = Constants.isLevelFailed = Constants.isLevelPaused = false;
        Constants.isPoliceCar = Constants.isTutorailShowing = false;
        Constants.LevelNumber = Constants.VehicleNumber = Constants.parkingsCount = 0;
        Console.SetOut(log);
    }

    protected string Log
    {
        get { return log.ToString(); }
    }

    protected int Count(string line)
    {
        return Regex.Matches(Log, "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
    }

    /// <summary>
    /// Steps frames of 0.05 s until the given game time has gone by at the current time scale,
    /// doing what the host does before each frame, if anything.
    /// </summary>
    protected static void Run(float seconds, Action beforeEachFrame = null)
    {
        for (int i = 0; i < Math.Round(seconds / 0.05f); i++)
        {
            beforeEachFrame?.Invoke();
            Engine.Step(0.05f);
        }
    }

    protected static GameObject Hidden(string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }

    protected static Collider Player()
    {
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        return player.AddComponent<Collider>();
    }

    protected static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// A level's UI as the scene holds it: UIHelper with its pop-ups, sounds and listener, the
    /// in-game ads and the Player, started.
    /// </summary>
    protected static UIHelper Level()
    {
        new GameObject("Ads").AddComponent<InGamePlayAds>();
        UIHelper ui = new GameObject("UI").AddComponent<UIHelper>();
        ui.audioSource = ui.gameObject.AddComponent<AudioSource>();
        ui.gamePlay = new GameObject("Music").AddComponent<AudioSource>();
        ui.siren = new GameObject("Siren").AddComponent<AudioSource>();
        ui.btnClick = Clip("click");
        ui.popUp = Clip("popUp");
        ui.fail = Clip("fail");
        ui.success = Clip("success");
        ui.successPopUp = Hidden("Success");
        ui.failPopUp = Hidden("Fail");
        ui.revivePopUp = Hidden("Revive");
        ui.pausePopup = Hidden("Pause");
        ui.objectiveCompletePopUp = Hidden("ObjectiveComplete");
        ui.audioListener = new GameObject("Camera");
        ui.audioListener.AddComponent<AudioListener>();
        Player();
        Engine.Step(0.05f);
        return ui;
    }
}
