// Stand-in for the Unity engine, not Unity itself: physics, animation, particles, sound and sprites,
// as plain state with no rendering or audio output.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public float mass = 1f;
        Vector3 force;

        public void AddForce(float x, float y, float z)
        {
            force = force + new Vector3(x, y, z);
        }

        /// <summary>
        /// One physics step: the step's forces change the velocity, drag slows it, and it moves the transform.
        /// </summary>
        internal void Step(float dt)
        {
            velocity = (velocity + force * (dt / mass)) * (1f - drag * dt);
            force = new Vector3();
            transform.position = transform.position + velocity * dt;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        /// <summary>
        /// Not called by the game: lets a parameter's value be read.
        /// </summary>
        public float GetFloat(string name)
        {
            return floats[name];
        }
    }

    public class ParticleSystem : Component
    {
        bool looping;

        public MainModule main { get { return new MainModule(this); } }

        /// <summary>
        /// A struct, as in Unity, whose settings write through to its system.
        /// </summary>
        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public bool loop
            {
                get { return system.looping; }
                set { system.looping = value; }
            }
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Sprite : Object
    {
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return parameters.TryGetValue(name, out value);
        }
    }
}
