// Stand-in for Unity's engine: the state-only components and assets (Camera, renderers, TextMesh, audio,
// particles, animation), Resources and WWW. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);

        // The first enabled camera tagged "MainCamera" in the scene.
        public static Camera main =>
            Player.LiveSceneObjects().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                  .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // Orthographic: the screen's height spans 2 * orthographicSize world units around the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unitsPerPixel = 2f * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z + p.z);
        }
    }

    public class Renderer : Component { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Sprite : Object { }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public void Play() { if (isActiveAndEnabled) isPlaying = true; }
        public void Stop() => isPlaying = false;
        // Enabling a source with playOnAwake starts its clip; disabling stops it.
        internal override void OnEnabledChanged() { isPlaying = enabled && playOnAwake && clip != null && isActiveAndEnabled; }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
    }

    public class Animator : Behaviour { }

    public class AnimationClip : Object
    {
        // Unity derives it from the curves; here the creator sets it.
        public float length { get; set; } = 1f;
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> loaded = new Dictionary<(Type, string), Object>();

        // Missing art: a blank placeholder of that name, the same one on every load.
        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.TryGetValue((typeof(T), path), out var o))
            {
                o = (Object)Activator.CreateInstance(typeof(T), true);
                o.name = path;
                loaded[(typeof(T), path)] = o;
            }
            return (T)o;
        }
    }

    // Loads at once. "jar:file://ARCHIVE!/ENTRY" reads ENTRY inside ARCHIVE, which is a folder here.
    public class WWW
    {
        public byte[] bytes { get; }
        public bool isDone => true;

        public WWW(string url)
        {
            string path = null;
            if (url.StartsWith("jar:file://"))
            {
                string rest = url.Substring("jar:file://".Length);
                int bang = rest.IndexOf("!/", StringComparison.Ordinal);
                path = bang < 0 ? rest : Path.Combine(rest.Substring(0, bang), rest.Substring(bang + 2));
            }
            if (path != null && File.Exists(path)) bytes = File.ReadAllBytes(path);
            else bytes = new byte[0];
        }
    }
}
