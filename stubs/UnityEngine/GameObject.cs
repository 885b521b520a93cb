// Stand-in for the Unity engine (not rebuilt): scene objects with their components, found by name
// and sent messages by method name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Transform transform = new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            GameObject.scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform
        {
            get { return (Transform)this.components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// The first active object with the name, in the order the objects were made.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in GameObject.scene)
            {
                // Only the object's own flag and exact name are compared, so a path such as
                // "Parent/Child" matches nothing here, while Unity's Find walks such a path
                // through the hierarchy.
                if (gameObject.activeSelf && gameObject.name == name)
                {
                    return gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Like the engine's serializer does for scene objects, null public or [SerializeField]
        /// string, array and List fields become empty before Awake runs. An inactive object wakes
        /// its components when it is activated.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            for (Type type = typeof(T); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && field.GetValue(component) == null)
                    {
                        if (field.FieldType == typeof(string))
                        {
                            field.SetValue(component, string.Empty);
                        }
                        else if (field.FieldType.IsArray)
                        {
                            field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
                        }
                        else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                        {
                            field.SetValue(component, Activator.CreateInstance(field.FieldType));
                        }
                    }
                }
            }
            this.components.Add(component);
            if (this.activeSelf)
            {
                Engine.Awake(component);
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in this.components)
            {
                if (component is T)
                {
                    return component as T;
                }
            }
            return null;
        }

        public void SetActive(bool value)
        {
            this.activeSelf = value;
            if (value)
            {
                this.WakeAll();
            }
        }

        public void SendMessage(string methodName)
        {
            this.Send(methodName, new object[0]);
        }

        public void SendMessage(string methodName, object value)
        {
            this.Send(methodName, new object[] { value });
        }

        private void Send(string methodName, object[] args)
        {
            bool received = false;
            foreach (Component component in this.components.ToArray())
            {
                received |= Engine.Call(component, methodName, args);
            }
            if (!received)
            {
                // A missing receiver only prints this line, while Unity's default SendMessage
                // reports it as an error.
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal GameObject Copy()
        {
            // The copy keeps the source's name and starts active whatever the source's state,
            // while Unity's Instantiate appends "(Clone)" to the name and keeps the active state.
            GameObject copy = new GameObject(this.name);
            copy.tag = this.tag;
            copy.layer = this.layer;
            copy.transform.localScale = this.transform.localScale;
            for (int i = 1; i < this.components.Count; i++)
            {
                copy.components.Add(this.components[i].CopyTo(copy));
            }
            foreach (Transform child in this.transform.children)
            {
                Transform childCopy = child.gameObject.Copy().transform;
                childCopy.SetParent(copy.transform);
                childCopy.localPosition = child.localPosition;
                childCopy.localRotation = child.localRotation;
            }
            return copy;
        }

        internal void WakeAll()
        {
            foreach (Component component in this.components.ToArray())
            {
                Engine.Awake(component);
            }
            foreach (Transform child in this.transform.children.ToArray())
            {
                child.gameObject.WakeAll();
            }
        }

        internal void DestroyTree()
        {
            foreach (Transform child in this.transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            this.transform.SetParent(null);
            foreach (Component component in this.components)
            {
                component.destroyed = true;
            }
            this.destroyed = true;
            GameObject.scene.Remove(this);
        }
    }
}
