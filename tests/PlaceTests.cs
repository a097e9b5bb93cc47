/*
 * Checks the scene controller that lets a kid be dragged out of a button and set down at a fixed
 * spot, after which the final buttons are shown and the game moves on. Place loads a level and,
 * before Awake, assigns the controller's spot at (3, -1), the drager template, the buttons and a
 * hidden info image. PlaceKid runs the press, drag and release that both tests share.
 */
using UnityEngine;
using Xunit;

public class PlaceTests
{
    static sceneController Place(string level)
    {
        Scene.Load(level);
        return Scene.Build<sceneController>("sceneController", 0, 0, scene =>
        {
            scene.humanPosition = new GameObject("humanPosition").transform;
            scene.humanPosition.position = new Vector3(3, -1);
            scene.drager = Scene.Build<BoxCollider2D>("drager", -6, 3).gameObject;
            scene.kidButton = new GameObject("kidButton");
            scene.finalButtons = new GameObject("finalButtons");
            scene.finalButtons.AddComponent<Animator>().enabled = false;
            scene.infoImage = new GameObject("infoImage");
            scene.infoImage.SetActive(false);
            scene.nextSceneNumber = 5;
        });
    }

    // The kid button goes down under the pointer, the kid is moved there and let go.
    static GameObject PlaceKid(sceneController scene, int kid)
    {
        Scene.Hold(new Vector3(0, 0));
        scene.OnButtonDown(kid);
        // The press clones the drager template. The clone's sprite name is the pressed kid's
        // number, and it sits at the pointer at z -0.01. The position is compared as text, so only
        // ToString's rounding counts.
        var copy = GameObject.Find("drager(Clone)");
        Assert.False(scene.kidButton.activeSelf);
        Assert.Equal(kid.ToString(), copy.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new Vector3(0, 0, -0.01f).ToString(), copy.transform.position.ToString());
        Scene.Hold(new Vector3(2, 1));
        Scene.Near(2, 1, copy.transform.position);
        Scene.Release();
        // Once released, the kid snaps from (2, 1) to the human spot at (3, -1).
        Scene.Near(3, -1, copy.transform.position);
        return copy;
    }

    [Fact]
    public void TheKidIsPlacedInTheGarageWithItsAdAndFinalButtons()
    {
        var scene = Place("Garage");
        // The info image shows on the first frame and is gone 95 frames later.
        Player.Frame();
        Assert.True(scene.infoImage.activeSelf);
        Player.Frame(95);
        Assert.False(scene.infoImage.activeSelf);

        var kid = PlaceKid(scene, 1);
        // In the Garage, placing the kid starts the final buttons' animation and logs the
        // Chartboost request, unlike in the Bedroom test below. One frame later the placed kid has
        // lost its collider.
        Assert.True(scene.finalButtons.GetComponent<Animator>().enabled);
        Assert.Contains("TsAdsManager: ShowChartboost", Scene.Log);
        Assert.True(GameObject.Find("Firework_Trails_Gravity").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Scene.Sounds[0].isPlaying && Scene.Sounds[8].isPlaying);
        Player.Frame();
        Assert.Null(kid.GetComponent<BoxCollider2D>());

        // nextScene(1) loads level 5, the number assigned in Place.
        scene.nextScene(1);
        Player.Frame();
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void OkHidesTheInfoAtOnceAndOtherLevelsShowNoAd()
    {
        var scene = Place("Bedroom");
        Player.Frame();
        // Time is frozen first so that the test shows OkInfo restoring a time scale of 1 as well
        // as hiding the info.
        Time.timeScale = 0;
        scene.OkInfo();
        Assert.Equal(1, Time.timeScale);
        Assert.False(scene.infoImage.activeSelf);

        PlaceKid(scene, 2);
        Assert.False(scene.finalButtons.GetComponent<Animator>().enabled);
        Assert.DoesNotContain("TsAdsManager: ShowChartboost", Scene.Log);

        // nextScene(2) sets sortNumber back from 80 to 50 and loads level 3.
        StaticVariables.sortNumber = 80;
        scene.nextScene(2);
        Assert.Equal(50, StaticVariables.sortNumber);
        Player.Frame();
        Assert.Equal(3, Application.loadedLevel);
    }
}
