// Stand-in for the Unity engine: game objects, their components and the behaviours that scripts derive from.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object exists)
        {
            // Unity's check also gives false for an object that has been destroyed; this stub only
            // tests for null.
            return exists != null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs Awake and OnEnable inside AddComponent; here nothing runs until
            // PlayerLoop.Frame, which never calls Awake.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool TryGetComponent<T>(out T component) where T : Component
        {
            component = GetComponent<T>();
            return component != null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Repeat> repeats = new List<Repeat>();

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            repeats.Add(new Repeat { methodName = methodName, due = Time.time + time, rate = repeatRate });
        }

        // Calls the script's own method of that name, public or not, as the engine does.
        internal void Call(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        internal class Repeat
        {
            public string methodName;
            public float due;
            public float rate;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation = Quaternion.identity;

        // Turns in the object's own frame: z about z, then x about x, then y about y.
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return localRotation * direction;
        }
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    // The scene has no colliders: a move is never blocked.
    public class CharacterController : Component
    {
        public void Move(Vector3 motion)
        {
            transform.position += motion;
        }
    }
}
