// Stand-in for the Unity engine's built-in components the scripts use: colliders, rigidbody, wheels,
// physics queries, animator, audio, renderers and camera. Plain state; no solver, mixer or renderer.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct WheelHit
    {
        public Collider collider;
    }

    public class WheelCollider : Collider
    {
        /// <summary>The collider the wheel rests on, set by the host; null when in the air.</summary>
        public Collider ground;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit { collider = ground };
            return ground;
        }
    }

    public class Rigidbody : Component
    {
        public float drag, mass = 1f;
        public Vector3 velocity;

        /// <summary>Pushes away from the centre, weaker towards the radius; the push comes from upwardsModifier below the centre.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 away = transform.position - explosionPosition;
            float distance = away.magnitude;
            if (distance > explosionRadius) return;
            Vector3 direction = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            // This stub changes velocity at once by force over mass, like ForceMode.Impulse, while
            // Unity's default ForceMode.Force applies the force over a physics step; a radius of
            // 0, which Unity treats as unlimited, here skips every body not at the centre.
            velocity = velocity + direction * (explosionForce * (1f - distance / explosionRadius) / mass);
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            // Unity tests collider shapes against the sphere, but this stub picks colliders by
            // their object's position alone, so a large collider whose centre lies outside is
            // missed.
            return EngineHost.objects.Where(g => g.activeInHierarchy && Vector3.Distance(g.transform.position, position) <= radius)
                .SelectMany(g => g.GetComponents<Collider>()).ToArray();
        }
    }

    public class Animator : Behaviour
    {
        public string state = "";
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public void Play(string stateName) { state = stateName; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void PlayOneShot(AudioClip clip, float volumeScale) { Debug.Log("[audio] " + clip.name); }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("[audio] " + clip.name + " playing");
        }

        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Renderer : Component
    {
        public Bounds bounds;
    }

    public class TrailRenderer : Renderer { }
    public class ParticleRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return EngineHost.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }
}
