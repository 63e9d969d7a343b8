// Stand-in for the Unity engine, not the engine: its vectors, turns, camera, sprites, sound sources
// and Inspector attributes, with only the members that the scripts in src/ use.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta || distance == 0 ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        // A critically damped spring step over this frame's deltaTime that reaches the target in
        // about smoothTime.
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float omega = 2 / Math.Max(0.0001f, smoothTime), x = omega * Time.deltaTime;
            float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
            Vector3 change = current - target, step = (currentVelocity + change * omega) * Time.deltaTime;
            currentVelocity = (currentVelocity - step * omega) * decay;
            return target + (change + step) * decay;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    // Holds the turn as its angles around x, y and z, in degrees from 0 to 360.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => default;

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { eulerAngles = new Vector3(Degrees(x), Degrees(y), Degrees(z)) };

        static float Degrees(float a) => (a % 360 + 360) % 360;
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    // Missing art: a blank sprite of a given size.
    public class Sprite : Object
    {
        public Bounds bounds;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9;
        public static Camera main => Array.Find(FindObjectsOfType<Camera>(), c => c.CompareTag("MainCamera"));
    }

    public class Animator : Behaviour { }

    public class AudioClip : Object { }

    // No device: Play says what it would play.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;

        public void Play() => Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "AudioSource plays {0} at volume {1}", clip?.name, volume));
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.Audio
{
    // Only here so that the scripts' `using UnityEngine.Audio;` finds its namespace.
    public class AudioMixer : Object { }
}
