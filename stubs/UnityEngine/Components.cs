// Stand-in for the Unity engine (not Unity itself): the built-in components and assets the scripts
// use. Nothing is drawn and nothing is heard; the values are kept as a scene would keep them.
using System;

namespace UnityEngine
{
    public class Renderer : Behaviour
    {
        Material materialValue;
        public Material material { get { return materialValue ?? (materialValue = new Material()); } set { materialValue = value; } }
        public Material sharedMaterial { get { return material; } set { materialValue = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        // The sprite's size times the object's scale.
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.localScale, size = sprite == null ? Vector3.zero : sprite.size;
                return new Bounds(transform.position, new Vector3(size.x * s.x, size.y * s.y, 0));
            }
        }
    }

    public class LineRenderer : Renderer
    {
        public void SetPosition(int index, Vector3 position) { }
        public void SetWidth(float start, float end) { }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Material
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Shader shader) { }
    }

    public class Shader { }
    public class Texture { }
    public class Texture2D : Texture
    {
        public readonly int width, height;
        internal byte[] bytes;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        internal Vector3 size;
        // A sprite of the texture's rect; its size in world units is the rect over pixelsPerUnit.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0) };
        }
    }

    public class GUISkin { }
    public class AudioClip : Object { }
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Behaviour
    {
        public float volume = 1, panLevel = 1;
        public bool playOnAwake = true;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get { return false; } }
        public void PlayOneShot(AudioClip clip) { }
        public void Stop() { }
    }

    public class Animator : Behaviour { }

    // Holds no clips: Play does nothing and a clip looked up by name is missing (false).
    public class Animation : Behaviour
    {
        public bool Play(string animation) { return false; }
        public AnimationState this[string name] { get { return null; } }
    }

    public sealed class AnimationState
    {
        public static implicit operator bool(AnimationState state) { return state != null; }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class Collider : Behaviour
    {
        // The sprite's bounds where the object has one, else a unit box times the scale.
        internal Bounds bounds
        {
            get
            {
                SpriteRenderer sprite = GetComponent<SpriteRenderer>();
                if (sprite != null && sprite.sprite != null) return sprite.bounds;
                return new Bounds(transform.position, transform.localScale);
            }
        }
    }
    public class BoxCollider : Collider { }

    // Screen to world is a fixed mapping: the screen's centre is the world's origin, 100 pixels a unit.
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 100;
        public Ray ScreenPointToRay(Vector3 position) { return ScreenToRay(position); }
        internal static Ray ScreenToRay(Vector3 p)
        {
            return new Ray(new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, -10), new Vector3(0, 0, 1));
        }
        internal static Vector3 WorldToScreen(Vector3 p)
        {
            return new Vector3(p.x * PixelsPerUnit + Screen.width / 2f, p.y * PixelsPerUnit + Screen.height / 2f, 0);
        }
    }

    public static class Physics
    {
        // The ray hits the nearest enabled collider on an active object whose bounds hold its point.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject go in Host.objects.ToArray())
            {
                Collider c = go.collider;
                if (c == null || !c.enabled || !go.activeInHierarchy || !c.bounds.ContainsXY(ray.origin)) continue;
                float along = go.transform.position.z - ray.origin.z;
                if (along >= 0 && along <= distance && along < nearest) { nearest = along; hitInfo.collider = c; }
            }
            return hitInfo.collider != null;
        }
    }
}
