/*
 * Checks the main menu controller and the final controller through their public handlers: loading
 * the garden behind a progress slider, the escape exit box, rating, and the reset that main menu
 * and restart perform. Menu loads a fresh MainMenu level, assigns the controller's exit box,
 * loading screen and slider before Awake, and runs a frame so that both panels start hidden.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static mainController Menu()
    {
        Scene.Load("MainMenu");
        var menu = Scene.Build<mainController>("mainController", 0, 0, m =>
        {
            m.exitBox = new GameObject("ExitBox");
            m.loadingScreen = new GameObject("LoadingScreen");
            m.loadingSilder = new GameObject("Slider").AddComponent<Slider>();
        });
        Player.Frame();
        return menu;
    }

    [Fact]
    public void PlayShowsTheLoadingScreenAndLoadsTheGarden()
    {
        var menu = Menu();
        Assert.False(menu.exitBox.activeSelf);
        Assert.False(menu.loadingScreen.activeSelf);

        menu.Play();
        Player.Frame();
        Assert.True(Scene.Sounds[0].isPlaying);
        Assert.True(menu.loadingScreen.activeSelf);
        Assert.Equal(0.05f, menu.loadingSilder.value, 4);

        // The level swap is expected late: the level is still MainMenu 191 frames after Play, and
        // it is Gardening 10 frames later with the interstitial request logged.
        Player.Frame(190);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Player.Frame(10);
        Assert.Contains("TsAdsManager: InitializeAdmobInterstitial", Scene.Log);
        Assert.Equal("Gardening", Application.loadedLevelName);
    }

    [Fact]
    public void EscapeShowsTheExitBoxUnlessLoadingAndYesQuits()
    {
        var menu = Menu();
        // Releasing escape opens the exit box only while nothing is loading. After Play it stays
        // shut, yet ShowExitBox still opens it directly.
        Player.KeyUp(KeyCode.Escape);
        Player.Frame();
        Assert.True(menu.exitBox.activeSelf);

        menu.NoQuit();
        Assert.False(menu.exitBox.activeSelf);

        menu.Play();
        Player.KeyUp(KeyCode.Escape);
        Player.Frame();
        Assert.False(menu.exitBox.activeSelf);

        menu.ShowExitBox();
        Assert.True(menu.exitBox.activeSelf);
        menu.YesQuit();
        // YesQuit is expected to stop the application.
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void RateReachesTheStoreFromBothControllers()
    {
        var menu = Menu();
        var final = Scene.Build<finalController>("finalController", 0, 0);
        menu.Rate();
        final.Rate();
        // The two Rate calls together must log the store request exactly twice.
        Assert.Equal(2, Scene.Log.Count(line => line == "TsAdsManager: RateUs"));
        Assert.True(Scene.Sounds[0].isPlaying);
    }

    [Fact]
    public void MainMenuAndRestartResetEveryValueAndLoadTheirLevel()
    {
        // Every public static field of StaticVariables is set to 7 if it is an int and to true
        // otherwise, which assumes each non-int field is a bool. Each call must then reset
        // sortNumber to 50 and the rest to 0 or false.
        var fields = typeof(StaticVariables).GetFields(BindingFlags.Public | BindingFlags.Static);
        var calls = new (System.Action<MonoBehaviour> call, string level)[]
        {
            (c => ((mainController)c).mainMenu(), "MainMenu"), (c => ((mainController)c).Restart(), "Gardening"),
            (c => ((finalController)c).mainMenu(), "MainMenu"), (c => ((finalController)c).Restart(), "Gardening")
        };
        for (int i = 0; i < calls.Length; i++)
        {
            // Menu runs at the start of each round so that every call begins from a fresh MainMenu
            // level; the last two rounds build a final controller and call through it.
            MonoBehaviour controller = Menu();
            if (i >= 2) controller = Scene.Build<finalController>("finalController", 0, 0);
            foreach (var field in fields) field.SetValue(null, field.FieldType == typeof(int) ? (object)7 : true);
            calls[i].call(controller);
            Assert.True(Scene.Sounds[0].isPlaying);
            foreach (var field in fields)
                Assert.Equal(field.Name == "sortNumber" ? 50 : field.FieldType == typeof(int) ? (object)0 : false, field.GetValue(null));
            Player.Frame();
            // After the next frame the Audio object is gone and the call's level is loaded.
            Assert.Null(GameObject.Find("Audio"));
            Assert.Equal(calls[i].level, Application.loadedLevelName);
        }
    }
}
