// Stand-in for the Unity engine (UnityEngine): the objects and components that the game's scripts
// use, and what a host needs to load a scene. No physics and no renderer: whoever drives the
// scripts sets velocities, positions and wheel slip, and sends collisions and triggers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {

        public virtual string name { get; set; }

        /// <summary>Copies a GameObject with its components, named with "(Clone)" as Unity does.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(source.activeSelf);
            foreach (Component c in source.components) {
                if (!(c is Transform)) copy.Attach((Component)c.MemberwiseClone());
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Takes a GameObject out of the scene.</summary>
        public static void Destroy(Object obj) {
            GameObject.all.Remove((GameObject)obj);
        }
    }

    public sealed class GameObject : Object {

        /// <summary>The loaded scene's objects in the order they were made; a host clears it to load another.</summary>
        public static List<GameObject> all = new List<GameObject>();

        internal List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name) {
            this.name = name;
            all.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value) {
            active = value;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type) {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            // As Unity's serializer does, every public GUIStyle field starts as a style of its own,
            // named after the field.
            foreach (FieldInfo f in typeof(T).GetFields()) {
                if (f.FieldType == typeof(GUIStyle)) f.SetValue(component, new GUIStyle { name = f.Name });
            }
            Attach(component);
            return component;
        }

        internal void Attach(Component component) {
            component.gameObject = this;
            components.Add(component);
        }

        /// <summary>Calls the method of that name, public or not, on each component that has one.</summary>
        public void SendMessage(string methodName, object value = null) {
            foreach (Component c in components.ToArray()) {
                MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
        }

        /// <summary>The first active object of the scene with that name, or null.</summary>
        public static GameObject Find(string name) {
            return all.FirstOrDefault(g => g.active && g.name == name);
        }
    }

    public class Component : Object {

        public GameObject gameObject { get; internal set; }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
    }

    public class Behaviour : Component {
    }

    public class MonoBehaviour : Behaviour {
    }

    public class Transform : Component {

        public Vector3 position;
        public Quaternion rotation;
        public Quaternion localRotation;

        // Unity turns by z, then x, then y; these are the local z and x axes after that turn.
        public Vector3 forward {
            get {
                Vector3 e = rotation.eulerAngles;
                return new Vector3(Sin(e.y) * Cos(e.x), -Sin(e.x), Cos(e.y) * Cos(e.x));
            }
        }

        public Vector3 right {
            get {
                Vector3 e = rotation.eulerAngles;
                return new Vector3(Cos(e.z) * Cos(e.y) + Sin(e.z) * Sin(e.x) * Sin(e.y),
                                   Sin(e.z) * Cos(e.x),
                                   -Cos(e.z) * Sin(e.y) + Sin(e.z) * Sin(e.x) * Cos(e.y));
            }
        }

        private static float Sin(float degrees) { return (float)Math.Sin(degrees * Math.PI / 180); }
        private static float Cos(float degrees) { return (float)Math.Cos(degrees * Math.PI / 180); }
    }

    public class Rigidbody : Component {
        public Vector3 velocity;
    }

    public class Material {

        private Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string propertyName, Color color) {
            colors[propertyName] = color;
        }

        public Color GetColor(string propertyName) {
            Color color;
            colors.TryGetValue(propertyName, out color);
            return color;
        }
    }

    public class Renderer : Component {
        public Material[] materials = { new Material() };
    }

    public class Collider : Component {
    }

    public struct WheelHit {
        public float sidewaysSlip;
    }

    public class WheelCollider : Collider {

        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
        public float rpm;

        /// <summary>Set by the host as physics would: whether the wheel is on the ground and how it slips.</summary>
        public bool isGrounded = true;
        public WheelHit groundHit;

        public bool GetGroundHit(out WheelHit hit) {
            hit = groundHit;
            return isGrounded;
        }
    }

    public class Collision {
        public GameObject gameObject;
    }
}
