/*
 * Checks each room's drag script: where a dropped item lands, which items go to a fixed spot,
 * which stay pinned in a zone, how far items may be dragged and the sorting order they take. Item
 * builds furniture with a given height and points its PositionForArrow at itself. Ground and
 * Scene.Surface provide the named surfaces and floors that the scripts look up. Each test loads
 * its level, adds surfaces and items, runs one frame, and then drives drops and checks the end
 * positions.
 */
using UnityEngine;
using Xunit;

public class RoomTests
{
    // A piece of furniture with the room's drag script; its ray starts at its own centre.
    static GameObject Item<T>(string name, float x, float y, float height = 1) where T : Component =>
        Scene.Build<T>(name, x, y, item =>
        {
            item.GetComponent<SpriteRenderer>().size = new Vector2(1, height);
            // The field is set by reflection, so every T used here must have a public instance
            // field named PositionForArrow; otherwise GetField returns null and the call throws.
            typeof(T).GetField("PositionForArrow").SetValue(item, item.transform);
        }).gameObject;

    // The floor: a box whose first child marks the floor's height.
    static void Ground(string name, float floor)
    {
        // The box is 14 wide and 1 tall and centred half a unit below the floor, so its top edge
        // lies exactly at the floor. For a floor of -4 the centre is at -4.5 and the top at -4.
        var ground = Scene.Surface(name, 0, floor - 0.5f, 14, 1);
        var level = new GameObject("floor");
        level.transform.position = new Vector3(0, floor);
        level.transform.SetParent(ground.transform);
    }

    static void Order(int expected, GameObject item) => Assert.Equal(expected, item.GetComponent<SpriteRenderer>().sortingOrder);

    [Fact]
    public void KitchenSendsTheTvToItsSpotAndSnapsOntoTheSofaEdgeOrBackFromTheRoughArea()
    {
        Scene.Load("Kitchen");
        Scene.Surface("sofa", -5, -1, 3, 0.5f);
        Scene.Surface("roughArea", 2, -1, 2, 0.5f);
        var tv = Item<kitchenDrag>("tv", -3, 2);
        var cup = Item<kitchenDrag>("cup", 0, 2.5f);
        Player.Frame();

        // The tv goes to (-2.38, -0.55) wherever it is dropped, and takes order 8.
        Scene.Drop(tv, new Vector3(3, 3));
        Scene.Near(-2.38f, -0.55f, tv.transform.position);
        Order(8, tv);
        // A cup dropped above the sofa lands on it at y -0.9 with order 52. When dropped in the
        // rough area it returns to that sofa spot instead of staying.
        Scene.Drop(cup, new Vector3(-5, 1));
        Scene.Near(-5, -0.9f, cup.transform.position);
        Order(52, cup);
        Scene.Drop(cup, new Vector3(2, 1));
        Scene.Near(-5, -0.9f, cup.transform.position);
    }

    [Fact]
    public void ToyRoomSendsTheTrolyToItsSpotLiftsOntoTheBathtubAndClampsThePoster()
    {
        Scene.Load("Toyroom");
        Scene.Surface("layer2", 0, -2, 6, 0.5f);
        Scene.Surface("bathtubleft", 4, -1, 2, 0.5f);
        var troly = Item<toyroomDrag>("troly", 0, 1);
        var duck = Item<toyroomDrag>("duck", 4, 2);
        var poster = Item<toyroomDrag>("poster", 5, 1);
        Player.Frame();

        // The troly goes to (-1.33, -1.66). The duck dropped above the bathtub comes to rest at y
        // -0.5, half its height of 1 above the tub's centre at -1, and takes order 49.
        Scene.Drop(troly, new Vector3(0, 0));
        Scene.Near(-1.33f, -1.66f, troly.transform.position);
        Scene.Drop(duck, new Vector3(4, 1));
        Scene.Near(4, -0.5f, duck.transform.position);
        Order(49, duck);
        // The poster is clamped to (4.29, 0.43) even though it is dropped far from there.
        Scene.Drop(poster, new Vector3(0, 0));
        Scene.Near(4.29f, 0.43f, poster.transform.position);
    }

    [Fact]
    public void WashroomClampsTheWatchAndSnapsOntoTheCupboardAndTheFloor()
    {
        Scene.Load("Washroom");
        Scene.Surface("cupboard-2", -4, -1, 2, 0.5f);
        Ground("ground", -4);
        var watch = Item<washroomDrag>("watch", 0, 2.11f);
        var soap = Item<washroomDrag>("soap", -4, 2);
        var bucket = Item<washroomDrag>("bucket", 2, 2);
        Player.Frame();

        // The watch keeps its height and is held back to x -1.74. The soap drops onto the cupboard
        // at y 0.17, and the bucket falls to -3.5, half its height above the floor at -4.
        Scene.Drop(watch, new Vector3(-5, -5));
        Scene.Near(-1.74f, 2.11f, watch.transform.position);
        Scene.Drop(soap, new Vector3(-4, 1.5f));
        Scene.Near(-4, 0.17f, soap.transform.position);
        Scene.Drop(bucket, new Vector3(2, 0));
        Scene.Near(2, -3.5f, bucket.transform.position);
    }

    [Fact]
    public void BabyRoomClampsPostersByTagSendsTheChairToItsSpotAndSnapsOntoTheBed()
    {
        Scene.Load("BabyRoom");
        Scene.Surface("layer2", 0, -2, 6, 0.5f);
        Scene.Surface("bed", 4, -1, 2, 0.5f);
        Scene.Surface("tabl-collider", 1.1f, -1.79f, 2, 2);
        // The doll starts over the table zone.
        var doll = Item<dragBabyRoom>("doll", 1.5f, -1.5f);
        var frame = Item<dragBabyRoom>("frame", -3, 1);
        frame.tag = "poster";
        var chair = Item<dragBabyRoom>("chair", 0, 1);
        var teddy = Item<dragBabyRoom>("teddy", 4, 2);
        Player.Frame();

        // The doll resting in the table zone leaves the others snapping.
        Scene.Drop(doll, new Vector3(1.5f, -1.5f));
        Scene.Near(1.1f, -1.79f, doll.transform.position);
        Scene.Drop(frame, new Vector3(0, 0));
        // The frame is clamped, by its poster tag, to (-2.37, 0.52). The chair goes to its fixed
        // spot, and the teddy rests on the bed at y -0.5.
        Scene.Near(-2.37f, 0.52f, frame.transform.position);
        Scene.Drop(chair, new Vector3(0, 0));
        Scene.Near(-1.67f, -0.01677f, chair.transform.position);
        Scene.Drop(teddy, new Vector3(4, 1));
        Scene.Near(4, -0.5f, teddy.transform.position);
    }

    [Fact]
    public void TvLoungeFollowsItsWorkedFigures()
    {
        Scene.Load("TvLounge");
        Scene.Surface("shelve", 6.5f, 1, 2, 0.2f);
        var lamp = Item<tvLoungeDrage>("lamp", 0, 0, 0.8f);
        var plant = Item<tvLoungeDrage>("plant", 3, 0);
        Player.Frame();

        // The lamp is 0.8 tall. While held at (10, 5) it is clamped to (6.5, 3.43), and when
        // released over the shelf it settles at y 1.5.
        Scene.Hold(lamp.transform.position);
        Scene.Hold(new Vector3(10, 5));
        Scene.Near(6.5f, 3.43f, lamp.transform.position);
        Scene.Release();
        Scene.Near(6.5f, 1.5f, lamp.transform.position);
        // The plant dropped at (-3, 3) goes to (0.58, -1.44) and takes order 6.
        Scene.Drop(plant, new Vector3(-3, 3));
        Scene.Near(0.58f, -1.44f, plant.transform.position);
        Order(6, plant);
    }

    [Fact]
    public void GarageLiftsTheCarWithEveryPressClampsByNameAndStopsTheCarsAnimation()
    {
        Scene.Load("Garage");
        var car = Item<garageDrag>("car", -1, -1.12f);
        car.AddComponent<Animator>();
        var welder = Item<garageDrag>("welder", 0, 2.16f);
        var box = Item<garageDrag>("box", 3, 0);
        Player.Frame();

        // Pressing the welder is expected to set the car to order 52 and the welder to 53. The
        // welder keeps its height and stops at x 3.77 when dragged toward x 10.
        Scene.Hold(welder.transform.position);
        Order(52, car);
        Order(53, welder);
        Scene.Hold(new Vector3(10, 0));
        Scene.Release();
        Scene.Near(3.77f, 2.16f, welder.transform.position);
        // The car only moves sideways: dropped at (5, 3), it stops at (1.61, -1.12). The box held
        // at (10, -10) is clamped to (5.64, -2.64).
        Scene.Drop(car, new Vector3(5, 3));
        Scene.Near(1.61f, -1.12f, car.transform.position);
        Scene.Hold(box.transform.position);
        Scene.Hold(new Vector3(10, -10));
        Scene.Near(5.64f, -2.64f, box.transform.position);
        Scene.Release();

        // destroyAnimation is called on the box, not the car, yet it removes the car's Animator by
        // the next frame.
        box.GetComponent<garageDrag>().destroyAnimation();
        Player.Frame();
        Assert.Null(car.GetComponent<Animator>());
    }

    [Fact]
    public void BedroomKeepsThePosterWhereDroppedAndSnapsOntoTheTableAndTheBackground()
    {
        Scene.Load("Bedroom");
        Scene.Surface("tableObj", -3, -1, 2, 0.5f);
        Ground("bg", -4);
        var poster = Item<dragBedroom>("poster", 2, 1);
        var lamp = Item<dragBedroom>("lamp", -3, 2);
        var ball = Item<dragBedroom>("ball", 3, 2);
        Player.Frame();

        // The poster dropped at (-5, 5) ends at (1.1, 1.84). The lamp settles on the table at
        // -0.5, half its height above the table's centre at -1, and the ball falls to the floor at
        // -3.5.
        Scene.Drop(poster, new Vector3(-5, 5));
        Scene.Near(1.1f, 1.84f, poster.transform.position);
        Scene.Drop(lamp, new Vector3(-3, 1));
        Scene.Near(-3, -0.5f, lamp.transform.position);
        Scene.Drop(ball, new Vector3(3, 0));
        Scene.Near(3, -3.5f, ball.transform.position);
    }

    [Fact]
    public void TouchingASurfaceOrTheGroundKeepsTheDropAndAZonePins()
    {
        Scene.Load("Kitchen");
        Scene.Surface("table", -3, -1, 3, 1);
        Scene.Surface("tabl-collider", 1.1f, -1.79f, 2, 2);
        Ground("ground", -3);
        var cup = Item<kitchenDrag>("cup", 0, 2);
        Player.Frame();

        // Dropped at (-3, -0.8), the cup overlaps the table, so it stays where it was dropped and
        // the Hit_03 burst plays there with sounds 0 and 8. Dropped above the table at (-3, 2), it
        // lands at -0.5 instead.
        Scene.Drop(cup, new Vector3(-3, -0.8f));
        Scene.Near(-3, -0.8f, cup.transform.position);
        var burst = GameObject.Find("Hit_03");
        Scene.Near(-3, -0.8f, burst.transform.position);
        Assert.True(burst.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Scene.Sounds[0].isPlaying && Scene.Sounds[8].isPlaying);
        Scene.Drop(cup, new Vector3(-3, 2));
        Scene.Near(-3, -0.5f, cup.transform.position);

        // At (4, -3.2) the cup overlaps the ground box, whose top is at -3, so it stays where it
        // was dropped.
        Scene.Drop(cup, new Vector3(4, -3.2f));
        Scene.Near(4, -3.2f, cup.transform.position);

        // Dropped inside the zone, the cup is pinned to the zone's centre at (1.1, -1.79).
        Scene.Drop(cup, new Vector3(1.5f, -1.5f));
        Scene.Near(1.1f, -1.79f, cup.transform.position);

        // Another item leaving the cupboard zone leaves the cup's zone pinning it.
        var plate = Item<kitchenDrag>("plate", 3.4f, 1);
        Scene.Surface("cupboard-2-Collider", 3.4f, 1, 2, 2);
        Player.Frame();
        Scene.Drop(plate, new Vector3(6, 1));
        Scene.Drop(cup, new Vector3(1.5f, -1.5f));
        Scene.Near(1.1f, -1.79f, cup.transform.position);
    }

    [Fact]
    public void APlayerDragsWithinItsBoxAndFiresItsEvents()
    {
        Scene.Load("Garage");
        var boy = Scene.Build<dragForPlayetrs>("boy", 0, 0);
        var events = "";
        boy.ActionDownEvent += () => events += "down ";
        boy.ActionMoveEvent += () => events += "move ";
        boy.ActionUpEvent += () => events += "up";
        Player.Frame();

        // While held at (10, 10) the boy is clamped to (6.5, 2.4) at z -0.01. Dragged to (-10,
        // -10) and released, it ends at (-6.5, -3.43), where the firework burst plays with sound
        // 0.
        Scene.Hold(boy.transform.position);
        Scene.Hold(new Vector3(10, 10));
        Assert.Equal(new Vector3(6.5f, 2.4f, -0.01f).ToString(), boy.transform.position.ToString());
        Scene.Hold(new Vector3(-10, -10));
        Scene.Release();
        Scene.Near(-6.5f, -3.43f, boy.transform.position);
        var burst = GameObject.Find("Firework_Trails_Gravity");
        Scene.Near(-6.5f, -3.43f, burst.transform.position);
        Assert.True(burst.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Scene.Sounds[0].isPlaying);
        // The press, the two drags and the release give one down, two move and one up event, in
        // that order.
        Assert.Equal("down move move up", events);
    }
}
