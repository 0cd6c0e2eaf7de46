// A stand-in for the Unity engine, not the engine: its components, plain, keeping only the state
// the scripts set. No rendering, sound or physics simulation runs here.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The camera on the object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = transform.position };
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit { }

    public static class Physics
    {
        /// <summary>No physics here, so a ray hits nothing.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            return false;
        }
    }

    public class Rigidbody : Component { }

    public class Collider : Component { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;

        /// <summary>The state last played.</summary>
        public string state;

        public void Play(string stateName) => state = stateName;

        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>The clip last played.</summary>
        public AudioClip played;

        public void PlayOneShot(AudioClip clip) => played = clip;
    }

    public class GUIText : Behaviour { }

    public class GUITexture : Behaviour { }

    public class ParticleEmitter : Component { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
