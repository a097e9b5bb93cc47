/*
 * Stand-in for the iTween animation library: MoveBy with the keys the arrow effects pass ("x", "y",
 * "time", "looptype" "pingPong"), moving the transform a step each frame, and Stop.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 amount;
    float time = 1, elapsed, done;
    bool pingPong;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.amount = new Vector3(Number(args, "x", 0), Number(args, "y", 0));
        tween.time = Number(args, "time", 1);
        tween.pingPong = "pingPong".Equals(args["looptype"]);
    }

    // Removes the tweens on that object.
    public static void Stop(GameObject target)
    {
        foreach (var tween in target.components.OfType<iTween>())
        {
            tween.enabled = false;
            Destroy(tween);
        }
    }

    static float Number(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    void Update()
    {
        elapsed += Time.deltaTime;
        float phase = elapsed / time;
        float progress = pingPong ? 1 - Math.Abs(phase % 2 - 1) : Math.Min(phase, 1);
        transform.position += amount * (progress - done);
        done = progress;
        if (!pingPong && progress >= 1) Destroy(this);
    }
}
