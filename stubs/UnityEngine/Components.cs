// Plain stand-in for the Unity engine, written from what the game's scripts call: the built-in
// components and assets. No physics, rendering or sound: what the scripts set is kept to be read.

namespace UnityEngine
{
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        /// <summary>The drawn size, which the host gives.</summary>
        public Vector2 size;

        public Bounds bounds => new Bounds(transform.position, new Vector3(size.x, size.y));
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public bool playOnAwake = true;
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points;
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Color color;

        public Material(Shader shader) { }
    }

    public class LineRenderer : Component
    {
        public int numPositions;
        public float startWidth, endWidth;
        public Color startColor, endColor;
        public Material material;
        Vector3[] mPositions = new Vector3[0];

        public void SetPositions(Vector3[] positions) => mPositions = (Vector3[])positions.Clone();
        public Vector3 GetPosition(int index) => mPositions[index];
    }

    /// <summary>An orthographic camera.</summary>
    public class Camera : Component
    {
        public float orthographicSize;
        public float aspect;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1f;
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }
}
