// A plain stand-in for Unity's engine (not Unity itself): the physics, animation and audio parts
// the game's scripts use. What would be seen or heard is printed, one line an event.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        /// <summary>
        /// The size of the box around the object's position, for the stand-in's overlap test.
        /// </summary>
        public Vector3 size;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2f
                && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2f
                && Math.Abs(a.z - b.z) < (size.z + other.size.z) / 2f;
        }
    }

    public class Rigidbody : Component
    {
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public bool GetBool(string name)
        {
            return _bools.TryGetValue(name, out var value) && value;
        }

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value)
                Console.WriteLine($"{gameObject.name} {name} {value}");
            _bools[name] = value;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine($"{gameObject.name} plays {clip.name}");
        }
    }
}
