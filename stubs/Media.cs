// Stand-in for the Unity engine's camera, render settings, lights, materials, sprites, sound, lines
// and flares (Unity is not on these machines). Nothing is drawn or heard: each keeps the state the
// scripts set and read, and the host makes the clips, sprites and materials as blank placeholders.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float farClipPlane = 1000f;
        public Rect pixelRect = new Rect(0, 0, 1920, 1080);

        /// <summary>The enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return Array.Find(Host.Live<Camera>(), c => c.enabled && c.gameObject.tag == "MainCamera"); }
        }

        /// <summary>The point at screen pixel (x, y), z units in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float half = (float)Math.Tan(fieldOfView * Math.PI / 360) * position.z;
            Vector3 local = new Vector3(
                (2 * (position.x - pixelRect.x) / pixelRect.width - 1) * half * pixelRect.width / pixelRect.height,
                (2 * (position.y - pixelRect.y) / pixelRect.height - 1) * half,
                position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Light sun;
        public static bool fog;
        public static Color fogColor;
    }

    public class Light : Behaviour
    {
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>A clip plays for its length from the time it was started.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        AudioClip last;
        float startTime;

        public bool isPlaying { get { return !(last is null) && Time.time < startTime + last.length; } }

        /// <summary>The clip that plays now, for the host.</summary>
        public AudioClip playingClip { get { return isPlaying ? last : null; } }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip is null) { return; }
            last = clip;
            startTime = Time.time;
        }

        public void Stop() { last = null; }
    }

    public class LineRenderer : Behaviour
    {
        public bool loop;
        Vector3[] positions = new Vector3[2];

        public int positionCount
        {
            get { return positions.Length; }
            set { Array.Resize(ref positions, value); }
        }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public void SetPositions(Vector3[] points) { Array.Copy(points, positions, Math.Min(points.Length, positions.Length)); }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    public class LensFlare : Behaviour
    {
        public float brightness;
    }
}
