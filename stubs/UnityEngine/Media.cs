// Stand-in for the engine's rendering, sound, resources, camera and application members (not the
// engine): nothing is drawn or heard; each keeps the state that src/ and the host read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetBool(string name, bool value) => bools[name] = value;
        /// <summary>HOST: reads back what the scripts set.</summary>
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        /// <summary>HOST: reads back what the scripts set.</summary>
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip;
        public bool loop;
        public bool isPlaying => playing && clip != null;
        /// <summary>HOST: the clip that Play or PlayOneShot last started.</summary>
        public AudioClip lastPlayed { get; private set; }

        public void Play()
        {
            playing = true;
            lastPlayed = clip;
        }

        public void Stop() => playing = false;

        public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
    }

    public static class Resources
    {
        /// <summary>The asset of that name when a file of that name is in Resources/ beside the
        /// program, else null.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            return Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Any() ? new T { name = path } : null;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>HOST: the screen's size in pixels.</summary>
        public int pixelWidth = 1920, pixelHeight = 1080;

        public static Camera main =>
            Engine.LiveObjects().Where(g => g.CompareTag("MainCamera"))
                .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToViewportPoint(Vector3 position) =>
            new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Gizmos
    {
        /// <summary>Editor only: draws nothing here.</summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public static class Application
    {
        /// <summary>HOST: true once a script asked the application to quit.</summary>
        public static bool quitAsked { get; private set; }

        public static void Quit() => quitAsked = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class Header : Attribute
    {
        public Header(string header) { }
    }
}
