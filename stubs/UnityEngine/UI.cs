/*
 * Stand-in for the Unity engine's UI, events, event system, scene management and video player
 * (UnityEngine.UI, .Events, .EventSystems, .SceneManagement, .Video): only the members the game's
 * scripts and the example host call. Nothing is drawn; a scene load drops the scene's objects at
 * the next frame and raises sceneLoaded, on which the host builds the scene.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; private set; }

        void OnEnable()
        {
            current = this;
        }

        /// <summary>Clicks reach scene objects directly here, never through a UI element.</summary>
        public bool IsPointerOverGameObject()
        {
            return false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static string current, pending;
        static List<string> built = new List<string>();

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            pending = sceneName;
        }

        internal static void LoadPending()
        {
            if (pending == null)
                return;
            current = pending;
            pending = null;
            BuildIndex(current);
            foreach (GameObject go in GameObject.Live())
                if (go.transform.parent == null && !go.persistent)
                    Object.Destroy(go);
            Engine.building = true;
            try
            {
                sceneLoaded?.Invoke(new Scene { name = current }, LoadSceneMode.Single);
            }
            finally
            {
                Engine.building = false;
            }
            foreach (GameObject go in GameObject.Live())
                if (go.transform.parent == null && !go.persistent)
                    Engine.Wake(go);
        }

        /// <summary>Scenes are numbered in the order they are first loaded.</summary>
        internal static int BuildIndex(string name)
        {
            if (!built.Contains(name))
                built.Add(name);
            return built.IndexOf(name);
        }

        internal static string BuildName(int index)
        {
            return built[index];
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length;
    }

    /// <summary>Plays for its clip's length in game time, then stops.</summary>
    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        float playStart = -1;

        public void Play()
        {
            playStart = Time.time;
        }

        public bool isPlaying
        {
            get { return playStart >= 0 && Time.time < playStart + clip.length; }
        }
    }
}
