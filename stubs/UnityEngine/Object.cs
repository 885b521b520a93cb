// Stand-in for the Unity engine (not rebuilt): the base of engine objects, with the engine's
// null test for destroyed objects, Instantiate, Destroy and DontDestroyOnLoad.
using System;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = string.Empty;
        internal bool destroyed;

        public virtual string name
        {
            get { return this.objectName; }
            set { this.objectName = value; }
        }

        public override string ToString()
        {
            return this.name + " (" + this.GetType().FullName + ")";
        }

        internal static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b))
            {
                return !Alive(a) && !Alive(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Copies a GameObject with its children and components into the scene, then wakes the copies.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here; a Component throws, while Unity clones its
            // object and returns the copied component.
            GameObject source = original as GameObject;
            if (!Alive(source))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject copy = source.Copy();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.WakeAll();
            return copy as T;
        }

        public static void Destroy(Object obj)
        {
            // Takes effect at once, unlike Unity, which destroys at the end of the frame.
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                gameObject.DestroyTree();
            }
            else if (obj is Component)
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
                obj.destroyed = true;
            }
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Schedule(t, null, delegate { Object.Destroy(obj); });
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }
}
