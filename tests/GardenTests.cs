/*
 * Drives the gardening level from start to finish through the pointer helpers and checks the
 * garden controller's visible state after each step. Garden builds the level with the named scene
 * objects the controller looks up, then wires the parts into the controller's fields before its
 * Awake. The first test then digs clay into both pots, seeds them and waters them, in that order,
 * and expects the arrow to point at each next target. The second test checks decorations that
 * carry the Drag script: their sorting order on drop, clamping while held, and where a released
 * decoration settles.
 */
using UnityEngine;
using Xunit;

public class GardenTests
{
    /// <summary>
    /// Every part carries a SpriteRenderer so that size and sorting checks can read it. Scale is
    /// uniform, and parts built inactive here, such as the seed bag animation, are ones the test
    /// later expects to be shown.
    /// </summary>
    static GameObject Part(string name, float scale = 1, bool active = true)
    {
        var part = Scene.Build<SpriteRenderer>(name, 0, 0).gameObject;
        part.transform.localScale = new Vector3(scale, scale, scale);
        part.SetActive(active);
        return part;
    }

    // A garden tool: its drag and collider are ready only when the level says so.
    static GameObject Tool(string name, float x, float y, bool ready) => Scene.Build<gardenCollisionController>(name, x, y, tool =>
    {
        // Only the tool is built ready, so the seed bag and water pot start with their drag script
        // and collider off. The play-through expects the controller to make each one usable once
        // the step before it is done.
        tool.gameObject.AddComponent<dragPlanting>().enabled = ready;
        tool.GetComponent<BoxCollider2D>().enabled = ready;
        // The collider is a trigger, like the surfaces from Scene.Surface, so tools overlap the
        // pots and the trolly instead of colliding with them.
        tool.GetComponent<BoxCollider2D>().isTrigger = true;
    }).gameObject;

    static gardenController Garden()
    {
        // The level is loaded first because loading replaces the scene, so anything built before
        // it would not survive into the level.
        Scene.Load("Gardening");
        // The controller is expected to find the water particle system and the arrow by these
        // names; the water is asserted playing once a pot is watered.
        new GameObject("watr").AddComponent<ParticleSystem>();
        Part("Arrow");
        // These give the trolly and both pots 1 by 1 trigger boxes at the same x positions the
        // arrow is later checked against.
        Scene.Surface("trolly", -1.68f, -3.5f, 1, 1);
        Scene.Surface("plant-pot-1", 2.98f, -2.5f, 1, 1);
        Scene.Surface("plant-pot-2", 4.05f, -2.5f, 1, 1);
        return Scene.Build<gardenController>("gardenController", 0, 0, garden =>
        {
            garden.tool = Tool("tool", -4.7f, -3.5f, true);
            garden.seedBagStatic = Tool("seed-bag", -5.72f, -2.96f, false);
            garden.waterPot = Tool("water-pot", 0.28f, -3.3f, false);
            garden.seedBagAnimated = Part("seedBagAnimated", active: false);
            garden.singleSeed = Part("singleSeed");
            garden.singleSeed.AddComponent<Animator>();
            garden.toolMudAnimated = Part("toolMudAnimated");
            garden.toolMudAnimated.AddComponent<Animator>();
            garden.toolmudStatic = Part("toolmudStatic");
            // The clay pots start hidden at half scale; dropping mud on a pot is expected to bring
            // it to scale 1.
            garden.clayPot1 = Part("clayPot1", 0.5f, false);
            garden.clayPot2 = Part("clayPot2", 0.5f, false);
            garden.plantPot1 = Part("plantPot1");
            garden.plantPot2 = Part("plantPot2");
            // Both plant pots start 0.8 wide and 0 tall, so watering shows as growth in height.
            // After 210 frames the first pot reads about 0.8 while the second still reads 0.
            garden.plantPot1.GetComponent<SpriteRenderer>().size = garden.plantPot2.GetComponent<SpriteRenderer>().size = new Vector2(0.8f, 0);
            garden.flowerPot1 = Part("flowerPot1", 0.5f);
            garden.flowerPot2 = Part("flowerPot2", 0.5f);
            garden.trollyClay = Part("trollyClay");
            garden.nextbutton = Part("nextbutton");
            garden.GardenElements = new[] { Part("bird"), Part("tree") };
        });
    }

    // The arrow bobs down from the point it was set at.
    static void ArrowAt(float x, float y)
    {
        var arrow = GameObject.Find("Arrow").transform.position;
        // x must match to 3 decimal places. y may lie up to 0.31 below the set point and 0.001
        // above it, so ArrowAt(-4.7f, -2.5f) accepts y from -2.81 up to -2.499.
        Assert.Equal(x, arrow.x, 3);
        Assert.InRange(arrow.y, y - 0.31f, y + 0.001f);
    }

    /// <summary>
    /// The trolly's clay amount is read as its sprite's height: 0.83 after the first pot is filled
    /// and 0.66 after the second.
    /// </summary>
    static float TrollyClay(gardenController garden) => garden.trollyClay.GetComponent<SpriteRenderer>().size.y;

    [Fact]
    public void TheGardenPlaysThroughToTheNextLevel()
    {
        var garden = Garden();
        GameObject tool = garden.tool, seeds = garden.seedBagStatic, water = garden.waterPot;
        Vector3 trolly = GameObject.Find("trolly").transform.position;
        Vector3 pot1 = GameObject.Find("plant-pot-1").transform.position, pot2 = GameObject.Find("plant-pot-2").transform.position;
        // After one frame there is no next button and the arrow points at the tool. After 15 more
        // frames the arrow has moved down to between -2.8 and -2.6, inside the band that ArrowAt
        // allows.
        Player.Frame();
        Assert.False(garden.nextbutton.activeSelf);
        ArrowAt(-4.7f, -2.5f);
        Player.Frame(15);
        Assert.InRange(GameObject.Find("Arrow").transform.position.y, -2.8f, -2.6f);

        Scene.Hold(tool.transform.position);
        ArrowAt(-1.68f, -2.5f);

        // Holding the tool over the trolly picks up mud, shown by the static mud part, and the
        // arrow moves to the first pot. On release the tool is expected back at its start.
        Scene.Hold(trolly);
        Player.Frame();
        Assert.True(garden.toolmudStatic.activeSelf);
        ArrowAt(2.98f, -1.96f);
        Scene.Release();
        Scene.Near(-4.7f, -3.5f, tool.transform.position);
        // Dropping the tool onto the first pot plays the mud animation with the tool parked near
        // the pot. 120 frames later the clay pot is full size, the animation is hidden and the
        // trolly clay reads 0.83.
        Scene.Drop(tool, pot1);
        Assert.True(garden.toolMudAnimated.activeSelf);
        Scene.Near(2.375f, -2.066f, tool.transform.position);
        Player.Frame(120);
        Assert.Equal(1, garden.clayPot1.transform.localScale.y);
        Assert.False(garden.toolMudAnimated.activeSelf);
        Assert.Equal(0.83f, TrollyClay(garden));

        // In the second round the trolly height falls while the drop is under way and ends at 0.66
        // after the second pot. The clay count is then expected at 3, with the tool parked near
        // (-4.8, -2.81).
        Scene.Drop(tool, trolly);
        Assert.True(garden.toolmudStatic.activeSelf);
        Assert.InRange(TrollyClay(garden), 0.67f, 0.82f);
        Scene.Drop(tool, pot2);
        Player.Frame(120);
        Assert.Equal(1, garden.clayPot2.transform.localScale.y);
        Assert.Equal(0.66f, TrollyClay(garden));
        Assert.Equal(3, StaticVariables.ClayCollectedTrollyNumber);
        Scene.Near(-4.8f, -2.81f, tool.transform.position);
        ArrowAt(-5.72f, -1.96f);

        // Each pot is seeded in turn: the animated bag shows during a drop and is gone 70 frames
        // on. After both pots, the bag is back near (-5.844, -2.758) without its dragPlanting
        // script, and the arrow moves to the water pot.
        Scene.Drop(seeds, pot1);
        Assert.True(garden.seedBagAnimated.activeSelf);
        Player.Frame(70);
        Assert.False(garden.seedBagAnimated.activeSelf);
        Scene.Drop(seeds, pot2);
        Player.Frame(70);
        Scene.Near(-5.844f, -2.758f, seeds.transform.position);
        Assert.Null(seeds.GetComponent<dragPlanting>());
        ArrowAt(0.28f, -2.3f);

        // Watering is a press on the water pot and then a hold over a pot. The arrow steps to that
        // pot and the water particles play. 210 frames later that pot has grown and its flower is
        // full size, while the other pot stays flat.
        Scene.Hold(water.transform.position);
        ArrowAt(2.98f, -1.52f);
        Scene.Hold(pot1);
        Player.Frame();
        Scene.Release();
        Assert.True(GameObject.Find("watr").GetComponent<ParticleSystem>().isPlaying);
        Player.Frame(210);
        Assert.InRange(garden.plantPot1.GetComponent<SpriteRenderer>().size.y, 0.79f, 0.81f);
        Assert.Equal(1, garden.flowerPot1.transform.localScale.y);
        Assert.Equal(0, garden.plantPot2.GetComponent<SpriteRenderer>().size.y, 3);
        Scene.Hold(water.transform.position);
        ArrowAt(4.05f, -1.52f);
        Scene.Hold(pot2);
        Player.Frame();
        Scene.Release();
        Player.Frame(210);
        Assert.InRange(garden.plantPot2.GetComponent<SpriteRenderer>().size.y, 0.79f, 0.81f);
        Assert.Equal(1, garden.flowerPot2.transform.localScale.y);

        // Once both flowers are up, the next button shows, the water pot is back near its start
        // and every garden element has gained a Drag script.
        Assert.True(garden.nextbutton.activeSelf);
        Scene.Near(0.26f, -3.07f, water.transform.position);
        Assert.All(garden.GardenElements, element => Assert.NotNull(element.GetComponent<Drag>()));

        // The next button loads level 2 and sets the watering count back to 0.
        garden.nextButtonFunction();
        Player.Frame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(0, StaticVariables.wateringNumber);
    }

    [Fact]
    public void DecorationsLiftClampAndDropByTheirRules()
    {
        Scene.Load("Gardening");
        // The bird and the pot are both Drag decorations; the pot carries a child flower two
        // sorting steps above it.
        var bird = Scene.Build<Drag>("bird", 0, 0).gameObject;
        var pot = Scene.Build<Drag>("plant-pot-1", -3, 0, drag =>
        {
            drag.GetComponent<SpriteRenderer>().sortingOrder = 10;
            var flower = Part("flower");
            flower.GetComponent<SpriteRenderer>().sortingOrder = 12;
            flower.transform.SetParent(drag.transform);
        }).gameObject;
        Player.Frame();

        // Dropping the pot at (-3, -3) lifts its order from 10 to 51 and the flower's from 12 to
        // 53, which keeps the gap of 2. A later drop at (0, 1) leaves the pot where it was.
        Scene.Drop(pot, new Vector3(-3, -3));
        Assert.Equal(51, pot.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(53, pot.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder);
        Scene.Near(-3, -3, pot.transform.position);
        Scene.Drop(pot, new Vector3(0, 1));
        Scene.Near(-3, -3, pot.transform.position);

        // While held at (10, 10) the bird is clamped to (6.5, 3.43). Once released it settles at
        // (5.5, 1.8) with order 59, the Hit_03 burst moves there and plays, and sounds 0 and 8
        // play.
        Scene.Hold(bird.transform.position);
        Scene.Hold(new Vector3(10, 10));
        Scene.Near(6.5f, 3.43f, bird.transform.position);
        Scene.Release();
        Scene.Near(5.5f, 1.8f, bird.transform.position);
        Assert.Equal(59, bird.GetComponent<SpriteRenderer>().sortingOrder);
        var burst = GameObject.Find("Hit_03");
        Scene.Near(5.5f, 1.8f, burst.transform.position);
        Assert.True(burst.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Scene.Sounds[0].isPlaying && Scene.Sounds[8].isPlaying);
        // A drop at (0, 1) falls to y -2.62, while a drop at (6, 0) stays where it was placed.
        Scene.Drop(bird, new Vector3(0, 1));
        Scene.Near(0, -2.62f, bird.transform.position);
        Scene.Drop(bird, new Vector3(6, 0));
        Scene.Near(6, 0, bird.transform.position);
    }
}
