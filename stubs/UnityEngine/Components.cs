// Stand-in for the Unity engine, written for this project from what the scripts call: physics
// bodies, box colliders, renderers, sound and the camera. Not the engine.
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Rigidbody2D, this body has no mass, drag, constraints or body type: Engine
    /// only adds gravity to its velocity and moves the transform.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
    }

    /// <summary>Every collider acts as a trigger.</summary>
    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Color color = Color.white;
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    /// <summary>Orthographic, on a 1920 x 1080 screen.</summary>
    public class Camera : Behaviour
    {
        public const float ScreenWidth = 1920f;
        public const float ScreenHeight = 1080f;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;

        public static Camera main => Engine.Objects.Where(o => o.CompareTag("MainCamera"))
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float HalfWidth => orthographicSize * ScreenWidth / ScreenHeight;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x / ScreenWidth * 2f - 1f) * HalfWidth,
                centre.y + (position.y / ScreenHeight * 2f - 1f) * orthographicSize, centre.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(((position.x - centre.x) / HalfWidth + 1f) / 2f * ScreenWidth,
                ((position.y - centre.y) / orthographicSize + 1f) / 2f * ScreenHeight, position.z - centre.z);
        }
    }
}
