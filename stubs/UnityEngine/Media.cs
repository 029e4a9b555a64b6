// Stand-in for the Unity engine, which cannot run here: sound, particles, cameras and renderers,
// kept as plain state with no output.
using System.Collections.Generic;

namespace UnityEngine
{
    // Plays for one second after Play, or until Stop; the host lists what was played.
    public class AudioSource : Behaviour
    {
        float playedAt = float.MinValue;

        public bool isPlaying
        {
            get { return Time.time - playedAt < 1f; }
        }

        public void Play()
        {
            playedAt = Time.time;
            Host.sounds.Add(name);
        }

        public void Stop()
        {
            playedAt = float.MinValue;
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Camera : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        public bool loop;
        public bool playOnAwake;
        public float duration = 1f;
        float startedAt = float.MinValue;
        bool playing;

        public bool isPlaying
        {
            get { return playing && (loop || Time.time - startedAt < duration); }
        }

        public void Play(bool withChildren = true)
        {
            playing = true;
            startedAt = Time.time;
        }

        public void Stop(bool withChildren = true)
        {
            playing = false;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(string name)
        {
            this.name = name;
        }

        public void SetColor(string propertyName, Color color)
        {
            properties[propertyName] = color;
        }

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            properties[propertyName] = offset;
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;

        /// <summary>
        /// Returns the shared material itself, unlike Unity, which copies it on first access so
        /// that changes reach this renderer only.
        /// </summary>
        public Material material
        {
            get { return sharedMaterial; }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }

    public class Sprite : Object
    {
    }
}

namespace UnityEngine.UI
{
    // CrossFadeAlpha keeps the target alpha at once; there is no drawing.
    public class Graphic : Behaviour
    {
        internal float alpha = 1f;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            this.alpha = alpha;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }
}
