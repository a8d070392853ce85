/*
 * Stand-in for the Unity engine's built-in components and assets (Camera, renderers, Light,
 * Rigidbody2D, BoxCollider2D, Animator, AudioSource, ParticleSystem, textures, sprites): there is
 * no drawing, sound or physics; each keeps the values set on it. Textures hold RGBA pixels that
 * really encode to and decode from PNG (through StbImageWriteSharp and StbImageSharp); a render
 * target's pixels stay blank.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        /// <summary>The active, enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return GameObject.Live().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + position;
        }
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class ParticleSystem : Component
    {
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    /// <summary>No physics: a force changes the velocity by one physics step (0.02 s) for a body of
    /// mass 1, and nothing moves the body.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddRelativeForce(Vector2 force)
        {
            velocity += force * 0.02f;
        }
    }

    /// <summary>Keeps the state last played and the parameters set; nothing is animated.</summary>
    public class Animator : Behaviour
    {
        public string state { get; private set; }
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly HashSet<string> triggers = new HashSet<string>();

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;

        public void Play()
        {
        }
    }

    public enum TextureFormat
    {
        ARGB32
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture GetTemporary(int width, int height)
        {
            return new RenderTexture { width = width, height = height };
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
        }
    }

    public class Texture2D : Texture
    {
        byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format = TextureFormat.ARGB32, bool mipChain = true)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        /// <summary>Reads the render target's pixels; with no renderer they stay blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public byte[] EncodeToPNG()
        {
            var stream = new MemoryStream();
            new ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }

        public bool LoadImage(byte[] data)
        {
            try
            {
                ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                width = image.Width;
                height = image.Height;
                pixels = image.Data;
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
        {
            return new Sprite { texture = texture, name = texture.name };
        }

        internal static Sprite FromFile(string path)
        {
            var texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(path) };
            texture.LoadImage(File.ReadAllBytes(path));
            return Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
    }
}
