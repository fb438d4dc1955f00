/*
 * Checks the menu scripts: the splash delay, the interstitial ad and the scene buttons. Each test
 * starts in a freshly loaded "test" scene. The active scene's name shows where a button went. Ad
 * activity is judged from the console lines caught by Stage.Capture, so what falls inside a
 * capture decides what gets counted.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    public MenuTests() => Stage.New();

    /// <summary>
    /// Right after Stage.New this reads "test".
    /// </summary>
    static string Active => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Escaping makes the characters of line match literally, and the count is of non-overlapping
    /// matches. For example, one "Interstitial loaded: unit-7" in the output gives 1.
    /// </summary>
    static int Count(string output, string line) => Regex.Matches(output, Regex.Escape(line)).Count;

    [Fact]
    public void SplashLoadsMainThreeSecondsAfterStart()
    {
        Stage.Add<SplashSript>("Splash");
        // 2.9 s is 174 frames, which is still before the load. 0.2 s more adds 12 frames, for 186
        // frames or 3.1 s, by which time "main" is active.
        Stage.Run(2.9f);
        Assert.Equal("test", Active);
        Stage.Run(0.2f);
        Assert.Equal("main", Active);
    }

    [Fact]
    public void InterstitialLoadsAtStartAndShowsOnce()
    {
        string output = Stage.Capture(() =>
        {
            // The unit id is set before the first frame, so the load at start-up uses it.
            Stage.Add<InitAds>("Ads")._AndriodID = "unit-7";
            Stage.Frames(1);
            // Exactly one load and one show are expected across start-up, GameOver and the
            // explicit show, so neither GameOver nor the show may add another load line.
            Stage.Add<RequestInterstitialAd>("GameOver").GameOver();
            InitAds.Instance.ShowInterstitial();
        });
        Assert.Equal(1, Count(output, "Interstitial loaded: unit-7"));
        Assert.Equal(1, Count(output, "Interstitial shown: unit-7"));
    }

    [Fact]
    public void EmptyAdUnitLoadsAndShowsNothing()
    {
        string output = Stage.Capture(() =>
        {
            // With an empty unit id, a load failure is expected and nothing is loaded or shown.
            Stage.Add<InitAds>("Ads")._AndriodID = "";
            Stage.Frames(1);
            InitAds.Instance.ShowInterstitial();
        });
        Assert.Contains("Interstitial failed to load", output);
        Assert.DoesNotContain("Interstitial loaded", output);
        Assert.DoesNotContain("Interstitial shown", output);
    }

    // A new scene with a loaded interstitial, then the button's click.
    static string Press<T>(Action<T> click) where T : MonoBehaviour, new()
    {
        // Press starts its own scene because one test calls it five times. The capture wraps only
        // the click, so the start-up load stays out of the returned output.
        Stage.New();
        Stage.Add<InitAds>("Ads")._AndriodID = "unit";
        Stage.Frames(1);
        T button = Stage.Add<T>("Button");
        return Stage.Capture(() => click(button));
    }

    [Fact]
    public void SceneButtonsLoadTheirScenesWithTheAdFirst()
    {
        // play is the one button expected to change scene without showing the ad. The other four
        // each show it before their scene becomes active.
        Assert.DoesNotContain("Interstitial shown", Press<play>(b => { b.start = "main"; b.on_click(); }));
        Assert.Equal("main", Active);
        Assert.Contains("Interstitial shown", Press<home_page>(b => { b.start = "home"; b.on_click(); }));
        Assert.Equal("home", Active);
        Assert.Contains("Interstitial shown", Press<re_play>(b => { b.start = "wash"; b.on_click(); }));
        Assert.Equal("wash", Active);
        Assert.Contains("Interstitial shown", Press<Next_scene>(b => { b.next_scene = "engine"; b.On_click(); }));
        Assert.Equal("engine", Active);
        Assert.Contains("Interstitial shown", Press<next_scen>(b => { b.next_scene = "wheels"; b.On_click(); }));
        Assert.Equal("wheels", Active);
    }

    [Fact]
    public void LastSceneButtonKeepsTheCarRootThroughTheLoad()
    {
        Stage.Add<InitAds>("Ads")._AndriodID = "unit";
        Stage.Frames(1);
        GameObject canvas = Stage.Obj("Canvas");
        // Nesting carr under Body under Canvas makes canvas the root, which is what must survive
        // the load.
        GameObject car = Stage.Obj("carr", parent: Stage.Obj("Body", parent: canvas));
        Stage.Obj("Garage");
        try
        {
            last_sc button = Stage.Add<last_sc>("Button");
            button.next_scene = "final";
            Assert.Contains("Interstitial shown", Stage.Capture(button.On_click));
            Assert.Equal("final", Active);
            // After "final" loads, it is the same car object, still under the canvas root, while
            // Garage and the button itself are gone.
            Assert.Same(car, GameObject.Find("carr"));
            Assert.Same(canvas.transform, car.transform.root);
            Assert.Null(GameObject.Find("Garage"));
            Assert.Null(GameObject.Find("Button"));
        }
        finally
        {
            // The kept canvas outlives a scene load, so it is destroyed here or it would carry
            // into later tests.
            UnityEngine.Object.Destroy(canvas);
        }
    }
}
