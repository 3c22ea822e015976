// A stand-in for the Unity engine, not the engine itself: objects, components and transforms with
// the members the scripts call, and Instantiate and Destroy as the engine does them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones every component with its public field values; references into the original
        // point into the clone. The clone is live from the next frame.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            var map = new Dictionary<Object, Object> { [original] = clone, [original.transform] = clone.transform };
            foreach (var component in original.components.Skip(1))
            {
                map[component] = clone.AddComponent(component.GetType());
            }
            foreach (var pair in map.Where(p => p.Key is Component))
            {
                foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    var value = field.GetValue(pair.Key);
                    field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var inside) ? inside : value);
                }
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        // The object goes at the end of the frame, or after t seconds of game time.
        public static void Destroy(Object obj, float t = 0)
        {
            Engine.doomed.Add(((GameObject)obj, Time.time + t));
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method of that name on every script of the object, as a button does.
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(script, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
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
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        private Quaternion turn = Quaternion.identity;

        // Kept normalised, as the engine does.
        public Quaternion rotation
        {
            get => turn;
            set
            {
                float n = MathF.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
                turn = new Quaternion(value.x / n, value.y / n, value.z / n, value.w / n);
            }
        }

        // Moves in local space: the rotation turns the translation first.
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }
    }
}
