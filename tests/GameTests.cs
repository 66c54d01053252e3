/*
 * xUnit checks of the scene from Program.Scene, run by Engine one 1/60 s frame at a time and
 * judged by clone names, component state and captured console text. xUnit makes a new GameTests
 * for each test, so each test gets a fresh scene. The constructor first clears the static Engine
 * state that earlier tests left behind, then redirects Console.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    readonly System.IO.StringWriter console = new();
    readonly GameObject[] scene = Program.Scene();

    public GameTests()
    {
        // Unloading clears Objects and any pending delayed calls. It runs before SetOut so that
        // its own "Scene loaded: Test" line stays out of the captured text, which later asserts
        // search for "Scene".
        SceneManager.LoadScene("Test");
        Console.SetOut(console);
    }

    T Find<T>(string name) => scene.First(o => o.name == name).GetComponent<T>();

    /// <summary>
    /// Instantiate gives every copy the suffix "(Clone)", which is how spawned objects are told
    /// apart from scene objects.
    /// </summary>
    static string[] Clones() => Engine.Objects.Select(o => o.name).Where(n => n.EndsWith("(Clone)")).ToArray();

    static void Run(int frames)
    {
        while (frames-- > 0)
            Engine.Frame(1f / 60);
    }

    [Fact]
    public void HoleSpawnsAfterWholeSecondsAgainAndAgain()
    {
        var hole = Find<Hole>("Hole");
        hole.intervalMin = 1;
        hole.intervalMax = 2;
        Engine.Load(scene);
        // 58 frames come to about 0.97 s, just short of one second; 58 + 66 = 124 frames reach
        // about 2.07 s.
        Run(58);
        Assert.Empty(Clones());
        Run(66);
        Assert.Equal(2, Clones().Length);
    }

    [Fact]
    public void LeftOpensTheAttackWindowAndIgnoresPressesWhileItIsOpen()
    {
        var trigger = Find<Collider2D>("AttackTrigger");
        var audio = Find<AudioSource>("Player");
        var animator = Find<Animator>("Player");
        Engine.Load(scene);
        Assert.False(trigger.enabled);
        Engine.Pressed.Add("Left");
        Run(2);
        Assert.True(trigger.enabled && animator.GetBool("Attacking") && audio.isPlaying && !audio.playOnAwake && audio.clip != null);
        Engine.Pressed.Add("Left");
        Run(3);
        Assert.False(trigger.enabled || animator.GetBool("Attacking"));
    }

    [Theory]
    [InlineData("Mole", "FloatingTextMole(Clone)")]
    [InlineData("Human", "FloatingTextHuman(Clone)")]
    [InlineData("Untagged", null)]
    public void AHitShowsAParticleAndThatTagsFloatingTextWhichRisesAndGoes(string tag, string text)
    {
        var target = new GameObject("Target") { tag = tag };
        target.AddComponent<Collider2D>();
        // The target sits at the origin and the AttackTrigger's collider at (0, 0.5, 0), 0.5
        // apart, so they touch once that collider is enabled; Hole and Player have no collider.
        Engine.Load([.. scene, target]);
        Run(1);
        Engine.Pressed.Add("Left");
        Run(1);
        Assert.Equal(text == null ? [] : new[] { "ProbaParticle(Clone)", text }, Clones());
        Run(32);
        Assert.Equal(text == null ? [] : new[] { text }, Clones());
        Assert.All(Engine.Objects.Where(o => o.name == text), o => Assert.Equal(new Vector3(0, 2.5f, 0), o.transform.position));
        Run(30);
        Assert.Empty(Clones());
    }

    // An empty ad unit ID, set as the Inspector would, is the error path.
    [Theory]
    [InlineData("MenuButton", "menu ad")]
    [InlineData("Back", "back ad")]
    [InlineData("MenuButton", "")]
    [InlineData("Back", "")]
    public void MenuButtonAndBackKeyShowTheInterstitialThenLoadTheirScene(string name, string adUnit)
    {
        var loader = Find<MonoBehaviour>(name);
        // GetField with NonPublic finds the private field only when the loader's own class
        // declares it.
        loader.GetType().GetField("regularAD", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loader, adUnit);
        Engine.Load(loader.gameObject);
        Run(1);
        Assert.DoesNotContain("Scene", console.ToString());
        if (name == "Back")
            Engine.Pressed.Add(KeyCode.Escape);
        else
            Find<Button>(name).onClick();
        Run(1);
        // With an empty ID the stub's Show prints nothing, so the text ends with just the destroy
        // line and the scene line.
        Assert.EndsWith((adUnit == "" ? "" : "Interstitial ad " + adUnit + "\n") + "Interstitial ad destroyed\nScene loaded: Menu\n", console.ToString());
        Assert.Equal(adUnit == "", console.ToString().Contains("Interstitial failed to load: the ad unit ID is empty"));
    }

    [Fact]
    public void BannerLoadsAtTheBottomAfterAwakeInitializedMobileAds()
    {
        Engine.Load(scene[3]);
        Run(1);
        // Loading a scene sends OnDestroy to the loaded Ads object before "Scene loaded: Menu" is
        // printed.
        SceneManager.LoadScene("Menu");
        Assert.StartsWith("Mobile Ads initialized for app YOUR_ADMOB_APP_ID\nBanner ad YOUR_ADMOB_BANNER_UNIT_ID (SmartBanner, Bottom)\nBanner ad destroyed\n", console.ToString());
    }
}
