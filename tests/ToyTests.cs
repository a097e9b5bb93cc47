/*
 * Checks the tap toys. Each test loads its level, builds one toy with a collider through Toy, taps
 * it with a press and release, and checks the particle systems, sprite colours, animators and
 * sound slots the tap is expected to change. The last test checks that the Bathroom logs the Unity
 * ad request and the Kitchen does not.
 */
using System;
using UnityEngine;
using Xunit;

public class ToyTests
{
    // A toy that the pointer can tap.
    static T Toy<T>(string name, Action<T> set = null) where T : Component
    {
        var toy = Scene.Build<T>(name, 0, 0, set);
        toy.gameObject.AddComponent<BoxCollider2D>();
        // The toy is run through one frame before the first tap.
        Player.Frame();
        return toy;
    }

    /// <summary>
    /// The burst is found by name on every use, since Scene.Load adds a new firework burst for each
    /// level.
    /// </summary>
    static ParticleSystem Burst => GameObject.Find("Firework_Trails_Gravity").GetComponent<ParticleSystem>();

    [Fact]
    public void TheFlushBurstsAndSounds()
    {
        Scene.Load("Bathroom");
        var flush = Toy<flushtap>("flush");
        Scene.Tap(flush.gameObject);
        Assert.True(Burst.isPlaying);
        Assert.True(Scene.Sounds[5].isPlaying);
    }

    [Fact]
    public void AButtonRestartsItsParticles()
    {
        Scene.Load("Toyroom");
        var bubbles = new GameObject("bubbles").AddComponent<ParticleSystem>();
        var button = Toy<buttonTap>("button", b => b.particles = bubbles);
        Scene.Tap(button.gameObject);
        Assert.True(bubbles.isPlaying);
        // A second tap leaves the bubbles playing, so the button restarts its particles instead of
        // toggling them.
        Scene.Tap(button.gameObject);
        Assert.True(bubbles.isPlaying);
        Assert.True(Scene.Sounds[8].isPlaying && Scene.Sounds[0].isPlaying);
    }

    [Fact]
    public void TheCarKeyStartsTheCarAndHides()
    {
        Scene.Load("Garage");
        var car = new GameObject("car").AddComponent<Animator>();
        car.enabled = false;
        var key = Toy<carTap>("key");
        Scene.Tap(key.gameObject);
        Assert.True(car.enabled);
        Assert.False(key.gameObject.activeSelf);
        Assert.True(Burst.isPlaying);
        Assert.True(Scene.Sounds[0].isPlaying);
    }

    [Fact]
    public void WaterTapsToggleTheirWaterAndLoopSound()
    {
        Scene.Load("Washroom");
        // The tap and the shower each get their own water particles and loop sound slot, 14 and
        // 15. Each toy is destroyed and a frame is run before the next is built, so only one water
        // toy exists at a time.
        foreach (var (name, sound) in new[] { ("tap", 14), ("shower", 15) })
        {
            var water = new GameObject("water").AddComponent<ParticleSystem>();
            var tap = Toy<tap_tapp>(name, t => t.particles = water);
            Scene.Tap(tap.gameObject);
            Assert.True(water.isPlaying);
            Assert.True(Scene.Sounds[sound].isPlaying && Scene.Sounds[8].isPlaying);
            // A second tap stops the water and its loop sound.
            Scene.Tap(tap.gameObject);
            Assert.False(water.isPlaying);
            Assert.False(Scene.Sounds[sound].isPlaying);
            UnityEngine.Object.Destroy(tap.gameObject);
            Player.Frame();
        }
    }

    [Fact]
    public void TheRemoteTurnsTheTvOnAndOff()
    {
        Scene.Load("TvLounge");
        var display = Scene.Build<SpriteRenderer>("tvdisplay", 5, 0);
        // The display starts fully transparent, and each remote tap flips its alpha between 0 and
        // 1.
        display.color = new Color(1, 1, 1, 0);
        var remote = Toy<remotePress>("remote");
        Scene.Tap(remote.gameObject);
        Assert.Equal(1, display.color.a);
        Assert.True(Burst.isPlaying);
        Assert.True(Scene.Sounds[0].isPlaying && Scene.Sounds[8].isPlaying);
        Scene.Tap(remote.gameObject);
        Assert.Equal(0, display.color.a);
    }

    [Fact]
    public void TheBathroomAsksForTheUnityAdAndNoOtherLevelDoes()
    {
        foreach (var level in new[] { "Bathroom", "Kitchen" })
        {
            Scene.Load(level);
            Scene.Build<middleads>("ads", 0, 0);
            Player.Frame();
            // Of the two levels, only the Bathroom is expected to log the Unity ad request.
            Assert.Equal(level == "Bathroom", Scene.Log.Contains("TsAdsManager: ShowUnityAd"));
        }
    }
}
