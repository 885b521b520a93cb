// Stand-in for the Unity engine (not rebuilt): positions and rotations in a parent-child hierarchy;
// a child moves with its parent.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            // No scale is applied, unlike Unity, where a parent's scale also stretches its child's
            // local position into world space.
            get { return this.parent == null ? this.localPosition : this.parent.position + this.parent.rotation * this.localPosition; }
            set { this.localPosition = this.parent == null ? value : Quaternion.Inverse(this.parent.rotation) * (value - this.parent.position); }
        }

        public Quaternion rotation
        {
            get { return this.parent == null ? this.localRotation : this.parent.rotation * this.localRotation; }
            set { this.localRotation = this.parent == null ? value : Quaternion.Inverse(this.parent.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return this.rotation * new Vector3(0f, 0f, 1f); }
        }

        internal Transform Root()
        {
            return this.parent == null ? this : this.parent.Root();
        }

        public Transform Find(string name)
        {
            foreach (Transform child in this.children)
            {
                if (child.gameObject.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps the world position and rotation, as the engine does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = this.position;
            Quaternion worldRotation = this.rotation;
            if (this.parent != null)
            {
                this.parent.children.Remove(this);
            }
            this.parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            this.position = worldPosition;
            this.rotation = worldRotation;
        }
    }
}
