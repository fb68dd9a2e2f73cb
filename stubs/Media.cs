// Stand-in for the Unity engine (not Unity's code): physics messages, rendering, sound and the
// Resources folder. What a person would see or hear prints one line.
using System.IO;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        internal Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public class Renderer : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Engine.Print("[screen] " + name + (value ? " drawn" : " not drawn"));
            }
        }
    }

    public class Texture : Object
    {
    }

    public class RenderTexture : Texture
    {
        public readonly int width, height, depth;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            name = "RenderTexture " + width + "x" + height + " depth " + depth;
        }
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public readonly string text;

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Engine.Print("[sound] " + name + " plays");
        }

        public void Stop()
        {
            if (!isPlaying) return;
            isPlaying = false;
            Engine.Print("[sound] " + name + " stops");
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            // volume is ignored in this stub; Unity plays the clip at that volume.
            Engine.Print("[sound] " + clip.name + " plays at " + position);
        }
    }

    /// <summary>
    /// Reads the game's Resources folder, copied beside the build: a .txt file is a TextAsset, a .wav
    /// an AudioClip.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string dir = Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
            {
                Object loaded = null;
                if (file.EndsWith(".txt")) loaded = new TextAsset(File.ReadAllText(file));
                else if (file.EndsWith(".wav")) loaded = new AudioClip();
                if (loaded == null) continue;
                loaded.name = Path.GetFileNameWithoutExtension(file);
                return loaded;
            }
            return null;
        }
    }
}
