// Stand-in for the Unity engine's built-in components and assets that the scripts use. No rendering, no
// real physics, no real audio: playing a sound or an animation is logged.
namespace UnityEngine
{
    /// <summary>A sphere of radius around its object, for triggers.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Light : Behaviour
    {
        public Color color;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            Debug.Log("Playing " + clip.name + (loop ? " (loop)" : ""));
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log("Playing " + oneShot.name);
        }
    }

    public class Animation : Behaviour
    {
        string playing;

        public bool Play(string animation)
        {
            playing = animation;
            Debug.Log(gameObject.name + " plays " + animation);
            return true;
        }

        public bool IsPlaying(string animation)
        {
            return playing == animation;
        }
    }

    public class Animator : Behaviour
    {
    }
}
