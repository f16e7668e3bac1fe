/*
 * Runs each scene through Example.Main or Example.Load, sends the messages Unity would, and then
 * checks the engine's statics, PlayerPrefs, StaticVariables and the objects that Find still sees.
 * Open builds one scene and returns its script's object. Hit stands in for one collision. The
 * statics outlive each test, so tests run one at a time, and several of them first set the values
 * they read.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's statics (the loaded scene, PlayerPrefs, Time) and StaticVariables are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the scripts, run through the example's scenes as the program joins them.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Returns null for a scene that Build doesn't know. A splash is followed through to the menu
    /// it loads.
    /// </summary>
    static GameObject Open(string scene)
    {
        Application.LoadLevel(scene);
        return Example.Load();
    }

    /// <summary>
    /// The Update follows the collision, as Example.Main sends one after each event.
    /// </summary>
    static void Hit(GameObject horse, GameObject obstacle)
    {
        horse.SendMessage("OnCollisionEnter", new Collision { gameObject = obstacle });
        horse.SendMessage("Update");
    }

    [Fact]
    public void SplashClearsTheAdFlagsAndOpensTheMainMenu()
    {
        // Set to 1 first, because GetInt already gives 0 for a key that was never set.
        string[] flags = { "SplashAd", "AlterAd", "ObjDisplay" };
        foreach (string flag in flags)
            PlayerPrefs.SetInt(flag, 1);
        // The splash's Start loads the menu, so Load builds that scene in turn and the run ends
        // there.
        Example.Main(new[] { "LoadingScene" });
        foreach (string flag in flags)
            Assert.Equal(0, PlayerPrefs.GetInt(flag));
        Assert.Equal("MainMenuScene", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("MainMenuScene", "NextButton", "ModeSelection")]
    [InlineData("MainMenuScene", "PreviousScene", "MainMenuScene")]
    [InlineData("LevelSelection", "backbtnfun", "ModeSelection")]
    [InlineData("Levels", "ObjSuccessHome", "MainMenuScene")]
    [InlineData("Levels", "ObjSuccessNext", "LevelSelection")]
    [InlineData("FreeMode", "ObjSuccessHome", "MainMenuScene")]
    [InlineData("FreeMode", "Restart", "FreeMode")]
    public void ButtonOpensItsScene(string scene, string button, string opened)
    {
        Open(scene).SendMessage(button);
        Assert.Equal(opened, Application.loadedLevelName);
        // A missing camera shows that a scene was loaded. The level name alone can't show this for
        // PreviousScene or Restart, whose scene name stays the same.
        Assert.Null(GameObject.Find("Main Camera"));
    }

    [Fact]
    public void AudioLoopsTheMusicAndPlaysAnEffectOnce()
    {
        Open("Levels");
        AudioScript audio = GameObject.Find("Main Camera").GetComponent<AudioScript>();
        // Only the two calls are captured, since Open has already run. Output is restored before
        // the check so that a failure still prints.
        TextWriter console = Console.Out;
        StringWriter played = new StringWriter();
        Console.SetOut(played);
        audio.playMusic(-1);
        audio.playMusic(15);
        Console.SetOut(console);
        // Every line ends with a newline, so the split leaves an empty last entry. Effect15 is the
        // name that Load gives Effects[15].
        Assert.Equal(new[] { "Main Camera plays Levels music in a loop", "Main Camera plays Effect15 once", "" },
            played.ToString().Split(Environment.NewLine));
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(3, 3)]
    public void LevelSelectionOpensTheUnlockedLevels(int saved, int unlocked)
    {
        // A saved 0 is expected to come back as 1, while 3 stays 3.
        PlayerPrefs.SetInt("UnlockedLevels", saved);
        Example.Main(new[] { "LevelSelection" });
        Assert.Equal(unlocked, PlayerPrefs.GetInt("UnlockedLevels"));
        for (int level = 1; level <= StaticVariables.MaxLevels; level++)
        {
            Assert.Equal(level <= unlocked, GameObject.Find("Level" + level).GetComponent<Button>().enabled);
            // Find sees only shown objects, so a lock counts as shown here.
            Assert.Equal(level > unlocked, GameObject.Find("Lock" + level) != null);
        }
    }

    [Fact]
    public void ChoosingALevelOpensItOnlyWhenUnlocked()
    {
        // Set so that any change by LevelTwo would show.
        PlayerPrefs.SetInt("UnlockedLevels", 1);
        PlayerPrefs.SetInt("SelectedLevel", 0);
        StaticVariables.LevelCounter = 0;
        GameObject selection = Open("LevelSelection");
        selection.SendMessage("LevelTwo");
        // The camera is still there, so LevelTwo loaded no scene.
        Assert.NotNull(GameObject.Find("Main Camera"));
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.Equal(0, StaticVariables.LevelCounter);

        selection.SendMessage("LevelOne");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.Equal(1, StaticVariables.LevelCounter);
        // Loading Levels cleared the selection scene's objects, so the panel is read through the
        // field and not through Find.
        Assert.True(selection.GetComponent<LevelSelection>().loadingIMG.activeSelf);
        Assert.Equal("Levels", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("Levels")]
    [InlineData("FreeMode")]
    public void TheHorseWearsTheChosenAnimal(string scene)
    {
        StaticVariables.AnimalId = 2;
        GameObject horse = Open(scene);
        // Reset right away for later tests. The check still holds because the material was fixed
        // during Load: index AnimalId - 1 = 1 is Horse2.
        StaticVariables.AnimalId = 1;
        Assert.Equal("Horse2", horse.transform.GetChild(0).GetComponent<Renderer>().material.name);
    }

    [Theory]
    [InlineData("Barrel", false)]
    [InlineData("WoodRod", false)]
    [InlineData("Trees", true)]
    public void AnObstacleCountsOnce(string tag, bool staysKinematic)
    {
        GameObject horse = Open("Levels");
        GameObject obstacle = new GameObject(tag) { tag = tag };
        Rigidbody body = obstacle.AddComponent<Rigidbody>();
        body.isKinematic = true;
        Hit(horse, obstacle);
        // The second hit on the same obstacle must not count, so health stays at 0.8 and Count at
        // 1.
        Hit(horse, obstacle);
        Assert.Equal(0.8f, horse.GetComponent<HorseDistruction>().healthbar.fillAmount, 3);
        Assert.Equal(1, StaticVariables.Count);
        Assert.Equal(staysKinematic, body.isKinematic);
    }

    [Fact]
    public void TheFifthHitFailsTheLevelAndRestartBeginsAfresh()
    {
        // Four hits pass through Send, each followed by an Update.
        Example.Main(new[] { "Levels", "Barrel", "WoodRod", "Trees", "Barrel" });
        Assert.False(StaticVariables.GameFail);
        GameObject horse = GameObject.Find("Horse");
        Hit(horse, new GameObject("Tree") { tag = "Trees" });
        Assert.True(StaticVariables.GameFail);
        Assert.Null(GameObject.Find("Controls"));

        horse.SendMessage("Restart");
        // Restart cleared the scene, so it is built again before its first Update.
        Example.Load().SendMessage("Update");
        Assert.NotNull(GameObject.Find("Controls"));
        Assert.False(StaticVariables.GameFail);
        Assert.Equal(0, StaticVariables.Count);
    }

    [Fact]
    public void ReachingTheTargetSetsTargetPoint()
    {
        // Cleared because another test may have left it true.
        StaticVariables.TargetPoint = false;
        Example.Main(new[] { "Levels", "Target" });
        Assert.True(StaticVariables.TargetPoint);
    }

    [Fact]
    public void WaterInLevelsShowsTheFailPanel()
    {
        Example.Main(new[] { "Levels", "Water00" });
        Assert.NotNull(GameObject.Find("Fail"));
    }

    [Fact]
    public void FreeRideWaterInLevelsFreezesBehindTheFailPanel()
    {
        GameObject horse = Open("FreeMode");
        // The code names no free-ride scene, so the scene is renamed to reach its Levels branch.
        Application.LoadLevel("Levels");
        Hit(horse, new GameObject("Water00"));
        FreeModeScene ride = horse.GetComponent<FreeModeScene>();
        Assert.True(ride.objfail.activeSelf);
        Assert.False(ride.Controls.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData("Levels")]
    [InlineData("FreeMode")]
    public void WaterElsewhereLoadsTheSameSceneAgain(string scene)
    {
        GameObject horse = Open(scene);
        // River gets its own index in the stub's list, so a reload by name or by loadedLevel lands
        // on River.
        Application.LoadLevel("River");
        // Made after LoadLevel, which clears the scene. Its absence afterwards shows that the hit
        // loaded the scene again.
        new GameObject("Marker");
        Hit(horse, new GameObject("Water00"));
        Assert.Equal("River", Application.loadedLevelName);
        Assert.Null(GameObject.Find("Marker"));
    }

    [Theory]
    [InlineData("Levels", true)]
    [InlineData("FreeMode", false)]
    public void PauseFreezesTheSceneUntilPlay(string scene, bool controlsWhilePaused)
    {
        // Main sends an Update after the button, so the pause has taken hold before the checks.
        Example.Main(new[] { scene, "PauseButton" });
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("Pause"));
        Assert.Equal(controlsWhilePaused, GameObject.Find("Controls") != null);

        GameObject horse = GameObject.Find("Horse");
        horse.SendMessage("Play");
        // The Update lets the scene apply Play before timeScale and the panels are read.
        horse.SendMessage("Update");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("Pause"));
        Assert.NotNull(GameObject.Find("Controls"));
    }
}
