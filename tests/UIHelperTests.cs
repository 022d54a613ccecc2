/*
 * Checks UIHelper through its public buttons and the Escape key, on a level built by
 * SceneTest.Level. Pausing is read from four places at once — the pause pop-up, the music mute,
 * the time scale and isLevelPaused — which AssertPaused checks together. The tests also cover what
 * blocks Escape, how the leave buttons undo a paused chase, the revive offer and the panel
 * helpers, using counted log lines for ads and sounds.
 */
using UnityEngine;
using Xunit;

public class UIHelperTests : SceneTest
{
    /// <summary>
    /// Paused means the pop-up is shown, the music is muted, the time scale is 0 and the flag is
    /// set; unpaused means each of these is reversed.
    /// </summary>
    static void AssertPaused(UIHelper ui, bool paused)
    {
        Assert.Equal(paused, ui.pausePopup.activeSelf);
        Assert.Equal(paused, ui.gamePlay.mute);
        Assert.Equal(paused ? 0 : 1, Time.timeScale);
        Assert.Equal(paused, Constants.isLevelPaused);
    }

    [Fact]
    public void EscapeOrPausePausesAndResumeUndoesIt()
    {
        // Flags set before Level() are expected to be cleared when UIHelper starts, and its player
        // field should hold the object named Player.
        Constants.isLevelFailed = Constants.isLevelCompleted = Constants.isLevelPaused = true;
        UIHelper ui = Level();
        Assert.False(Constants.isLevelFailed || Constants.isLevelCompleted || Constants.isLevelPaused);
        Assert.Equal("Player", ui.player.name);

        Engine.PressKey(KeyCode.Escape);
        Engine.Step(0.05f);
        AssertPaused(ui, true);
        Assert.Equal(1, Count("MoPub: interstitial_GO shown"));

        // Resume adds a second interstitial_GO load, and pausing by the button shows another ad.
        ui.Resume();
        AssertPaused(ui, false);
        Assert.Equal(2, Count("MoPub: interstitial_GO loaded"));

        ui.Pause();
        AssertPaused(ui, true);
        Assert.Equal(2, Count("MoPub: interstitial_GO shown"));
    }

    [Fact]
    public void EscapeDoesNothingWhileTheLevelIsFailedCompleteOrATutorialShows()
    {
        UIHelper ui = Level();
        // Each of the failed, completed and tutorial flags blocks Escape on its own; each is
        // cleared before the next is set.
        Constants.isLevelFailed = true;
        Engine.PressKey(KeyCode.Escape);
        Engine.Step(0.05f);
        Constants.isLevelFailed = false;
        Constants.isLevelCompleted = true;
        Engine.PressKey(KeyCode.Escape);
        Engine.Step(0.05f);
        Constants.isLevelCompleted = false;
        Constants.isTutorailShowing = true;
        Engine.PressKey(KeyCode.Escape);
        Engine.Step(0.05f);
        AssertPaused(ui, false);
    }

    /// <summary>
    /// Presses a button that leaves the level during a paused chase; it restores time.
    /// </summary>
    static void Leave(UIHelper ui, System.Action button)
    {
        // Starts from a chase with the siren on and time frozen, so each button can be checked to
        // end the chase, stop the siren and set the time scale back to 1.
        Constants.isPoliceCar = true;
        ui.siren.Play();
        Time.timeScale = 0;
        button();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HomeNextAndRestartRestoreTimeAndLeaveTheLevel()
    {
        UIHelper ui = Level();
        Leave(ui, ui.Home);
        Assert.False(Constants.isPoliceCar || ui.siren.isPlaying);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1, Count("MoPub: interstitial_MM loaded"));
        Assert.Equal(1, Count("MoPub: banner shown"));

        Leave(ui, ui.Next);
        Assert.False(Constants.isPoliceCar || ui.siren.isPlaying);
        Assert.Equal("LevelSelection", Application.loadedLevelName);

        // Restart is expected to zero parkingsCount and reload the current scene by index, logged
        // once.
        Constants.parkingsCount = 4;
        Leave(ui, ui.Restart);
        Assert.False(Constants.isPoliceCar || ui.siren.isPlaying);
        Assert.Equal(0, Constants.parkingsCount);
        Assert.Equal(1, Count("Scene loaded: " + Application.loadedLevel));
    }

    [Fact]
    public void ReviveIsOfferedOnlyWhileARewardedVideoIsLoaded()
    {
        UIHelper ui = Level();
        // At first a rewarded video counts as loaded, so the revive pop-up shows and no fail is
        // logged.
        ui.CheckRevive();
        Assert.True(ui.revivePopUp.activeSelf);
        Assert.Equal(0, Count("Level Fail"));

        // Showing the video uses up the loaded unit, because MoPubManager.Show removes it from the
        // loaded set, so the next check fails the level. It logs Level Fail, shows the fail pop-up
        // and freezes time by the following step, and CloseVideo then logs the fail again.
        ui.WatchVideo();
        Assert.Equal(1, Count("MoPub: rewardedVideo shown"));
        ui.CheckRevive();
        Assert.Equal(1, Count("Level Fail"));
        Assert.True(ui.failPopUp.activeSelf);
        Engine.Step(0.05f);
        Assert.Equal(0, Time.timeScale);

        ui.CloseVideo();
        Assert.Equal(2, Count("Level Fail"));
    }

    [Fact]
    public void PanelsShowAndHideAndObjectiveCompleteKeepsPlayGoing()
    {
        UIHelper ui = Level();
        // Unlike a pause, the objective pop-up shows an ad but leaves the time scale at 1 and the
        // music on.
        ui.ObjectiveComplete(0);
        Assert.True(ui.objectiveCompletePopUp.activeSelf);
        Assert.Equal(1, Count("MoPub: interstitial_GO shown"));
        Engine.Step(0.05f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(ui.gamePlay.mute);

        GameObject tutorial = Hidden("Tutorial");
        ui.ActivateObjects(tutorial);
        Assert.True(tutorial.activeSelf);
        // DeActivateObjects is expected to clear isTutorailShowing, since Escape pauses afterwards
        // even though the flag was set just before.
        Constants.isTutorailShowing = true;
        ui.DeActivateObjects(tutorial);
        Assert.False(tutorial.activeSelf);
        Engine.PressKey(KeyCode.Escape);
        Engine.Step(0.05f);
        AssertPaused(ui, true);
    }
}
