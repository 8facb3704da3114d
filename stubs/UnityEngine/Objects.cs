// A plain stand-in for Unity's engine (not Unity itself): its objects, components and transforms,
// with only the members the game's scripts call and the little a host needs to drive them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies the component's GameObject with all its components into the scene, and returns
        /// the copy of the component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = ((Component)(Object)original).gameObject;
            return (T)(Object)source.Clone().components[source.components.IndexOf((Component)(Object)original)];
        }

        /// <summary>
        /// The object leaves the scene at once and gets no more messages.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Host.Objects.Remove((GameObject)obj);
            Console.WriteLine(obj.name + " destroyed");
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value)
        {
            if (value != activeSelf)
                Console.WriteLine(name + (value ? " shown" : " hidden"));
            activeSelf = value;
        }

        /// <summary>
        /// Makes the component as the engine does: a class without a constructor that takes no
        /// arguments is made without running any constructor or field initialiser.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            var constructor = typeof(T).GetConstructor(Type.EmptyTypes);
            var component = (T)(constructor != null ? constructor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(typeof(T)));
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal GameObject Clone()
        {
            var copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            copy.components.Clear();
            foreach (var component in components)
            {
                var clone = (Component)component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// The stand-in has no hierarchy, so only the object itself is searched.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        private Numerics.Quaternion _rotation = Numerics.Quaternion.Identity;

        public Vector3 position { get; set; }

        public Vector3 forward => Turn(Vector3.forward);

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position += Turn(translation);
        }

        /// <summary>
        /// Turns by Euler angles in degrees about the object's own axes.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            const float radians = MathF.PI / 180f;
            _rotation *= Numerics.Quaternion.CreateFromYawPitchRoll(eulers.y * radians, eulers.x * radians, eulers.z * radians);
        }

        private Vector3 Turn(Vector3 value)
        {
            var turned = Numerics.Vector3.Transform(new Numerics.Vector3(value.x, value.y, value.z), _rotation);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0f, 0f, 1f);

        public static Vector3 up => new Vector3(0f, 1f, 0f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }
}
