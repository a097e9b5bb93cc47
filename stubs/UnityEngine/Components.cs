/*
 * Stand-in for the Unity components the game's scripts use: sprites, 2D colliders (boxes here) and
 * ray casts, the orthographic camera, particles, audio sources, the animator and the UI slider.
 * Nothing is drawn or heard: each keeps the state the scripts read.
 */
using System;
using System.Linq;

namespace UnityEngine
{
    public sealed class Sprite : Object { }

    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public int sortingOrder { get; set; }
        // The sprite's size in world units, set by the host.
        public Vector2 size { get; set; } = new Vector2(1, 1);
        public Bounds bounds => new Bounds { center = transform.position, size = Scaled(size, transform) };

        internal static Vector3 Scaled(Vector2 size, Transform transform) =>
            new Vector3(size.x * Math.Abs(transform.localScale.x), size.y * Math.Abs(transform.localScale.y), 0);
    }

    // A box: size and offset are set by the host, or taken from the sprite when added.
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 size { get; set; } = new Vector2(1, 1);
        public Vector2 offset { get; set; }
        public Bounds bounds => new Bounds { center = transform.position + offset, size = SpriteRenderer.Scaled(size, transform) };
    }

    public sealed class BoxCollider2D : Collider2D { }

    public sealed class PolygonCollider2D : Collider2D { }

    public sealed class Rigidbody2D : Component { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // Every enabled collider the ray crosses, triggers included, nearest first.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) =>
            Player.Colliders()
                .Select(c => (collider: c, distance: Distance(c.bounds, origin, direction)))
                .Where(hit => hit.distance.HasValue)
                .OrderBy(hit => hit.distance)
                .Select(hit => new RaycastHit2D { collider = hit.collider })
                .ToArray();

        static float? Distance(Bounds box, Vector2 origin, Vector2 direction)
        {
            float near = 0, far = float.PositiveInfinity;
            float[] start = { origin.x, origin.y }, step = { direction.x, direction.y };
            float[] low = { box.center.x - box.size.x / 2, box.center.y - box.size.y / 2 };
            float[] high = { box.center.x + box.size.x / 2, box.center.y + box.size.y / 2 };
            for (int axis = 0; axis < 2; axis++)
            {
                if (step[axis] == 0)
                {
                    if (start[axis] < low[axis] || start[axis] > high[axis]) return null;
                    continue;
                }
                float t1 = (low[axis] - start[axis]) / step[axis], t2 = (high[axis] - start[axis]) / step[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : (float?)null;
        }
    }

    // Orthographic; the screen is 1080 pixels high and aspect times that wide.
    public sealed class Camera : Behaviour
    {
        const float screenHeight = 1080;

        public static Camera main =>
            Player.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Camera>()).LastOrDefault(c => c.enabled);

        public float aspect { get; set; } = 16f / 9;
        public float orthographicSize { get; set; } = 5;
        float unitsPerPixel => 2 * orthographicSize / screenHeight;

        public Vector3 ScreenToWorldPoint(Vector3 screen) => new Vector3(
            transform.position.x + (screen.x - screenHeight * aspect / 2) * unitsPerPixel,
            transform.position.y + (screen.y - screenHeight / 2) * unitsPerPixel, screen.z);

        public Vector3 WorldToScreenPoint(Vector3 world) => new Vector3(
            (world.x - transform.position.x) / unitsPerPixel + screenHeight * aspect / 2,
            (world.y - transform.position.y) / unitsPerPixel + screenHeight / 2, world.z);
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public sealed class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    public sealed class Animator : Behaviour
    {
        // The clip's length in seconds, set by the host.
        public float clipLength = 1;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { length = clipLength };
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value { get; set; }
    }
}
