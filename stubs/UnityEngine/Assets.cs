// Stand-in for UnityEngine: assets and media components (Sprite, Texture2D, AudioClip, AudioSource, ParticleSystem) as plain holders of their state (an AudioSource logs what it plays and stops, a ParticleSystem that it plays), and Resources.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying) Debug.Log("AudioSource plays " + clip.name);
        }

        public void Stop()
        {
            if (isPlaying) Debug.Log("AudioSource stops " + clip.name);
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("ParticleSystem " + name + " plays");
        }
    }

    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            var result = new List<T>();
            foreach (var root in EngineLoop.Roots)
            {
                result.AddRange(root.GetComponentsInChildren<T>(true));
            }
            return result.ToArray();
        }

        // The assets of a Resources folder: the children of a root object named "Resources".
        public static T Load<T>(string path) where T : Object
        {
            foreach (var root in EngineLoop.Roots)
            {
                if (root.name != "Resources") continue;
                foreach (var child in root.transform.Children)
                {
                    if (child.gameObject.name == path) return child.gameObject as T;
                }
            }
            return null;
        }
    }
}
