// Builds a level's objects as its scene would, and plays the pointer as a user would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    public static AudioSource[] Sounds;
    public static readonly List<string> Log = new List<string>();

    static Scene() => Application.logMessageReceived += Log.Add;

    // A fresh level with the camera, the sounds and the two bursts that every level has.
    public static void Load(string level)
    {
        Player.Clear();
        StaticVariables.ResetAll();
        Application.LoadLevel(level);
        Player.Frame();
        new GameObject("Main Camera").AddComponent<Camera>();
        Sounds = Enumerable.Range(0, 16).Select(i => new GameObject("sound " + i).AddComponent<AudioSource>()).ToArray();
        Build<AudioScript>("Audio", 0, 0, audio => audio.sounds = Sounds);
        new GameObject("Hit_03").AddComponent<ParticleSystem>();
        new GameObject("Firework_Trails_Gravity").AddComponent<ParticleSystem>();
        Log.Clear();
    }

    // An object with a sprite at (x, y) and a component T, whose fields are set before its Awake.
    public static T Build<T>(string name, float x, float y, Action<T> set = null) where T : Component
    {
        var obj = new GameObject(name);
        obj.SetActive(false);
        obj.transform.position = new Vector3(x, y);
        obj.AddComponent<SpriteRenderer>();
        var component = obj.GetComponent<T>() ?? obj.AddComponent<T>();
        set?.Invoke(component);
        obj.SetActive(true);
        return component;
    }

    // A surface the room scripts find by name: a trigger box of w by h.
    public static GameObject Surface(string name, float x, float y, float w, float h)
    {
        var surface = Build<BoxCollider2D>(name, x, y);
        surface.size = new Vector2(w, h);
        surface.isTrigger = true;
        return surface.gameObject;
    }

    // Holds the pointer down at that point for a frame: the first hold presses, the next drag.
    public static void Hold(Vector3 world) => Pointer(world, true);

    public static void Release() => Pointer(Camera.main.ScreenToWorldPoint(Input.mousePosition), false);

    static void Pointer(Vector3 world, bool held)
    {
        Player.Pointer(Camera.main.WorldToScreenPoint(world), held);
        Player.Frame();
    }

    // Presses the object, drags it to the point, holds it there a frame and lets go.
    public static void Drop(GameObject obj, Vector3 world)
    {
        Hold(obj.transform.position);
        Hold(world);
        Player.Frame();
        Release();
    }

    public static void Tap(GameObject obj)
    {
        Hold(obj.transform.position);
        Release();
    }

    public static void Near(float x, float y, Vector3 actual)
    {
        Assert.Equal(x, actual.x, 3);
        Assert.Equal(y, actual.y, 3);
    }
}
