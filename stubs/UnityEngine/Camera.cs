// Stand-in for the Unity engine: an orthographic camera mapping screen pixels to world units and back.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>Half the screen height in world units.</summary>
        public float orthographicSize = 5f;

        /// <summary>The enabled camera tagged MainCamera, else the first enabled camera.</summary>
        public static Camera main
        {
            get
            {
                Camera[] all = Object.FindObjectsOfType<Camera>();
                return all.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? all.FirstOrDefault();
            }
        }

        float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * UnitsPerPixel, c.y + (position.y - Screen.height / 2f) * UnitsPerPixel, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) / UnitsPerPixel + Screen.width / 2f, (position.y - c.y) / UnitsPerPixel + Screen.height / 2f, position.z - c.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>Draws nothing; holds its sprite and colour.</summary>
    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    /// <summary>Emits nothing.</summary>
    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Play(bool withChildren) { }
        public void Stop() { }
    }
}
