// Plain stand-in for the Unity engine, which can't be had here: positions carried through parents.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>Setting the parent keeps the world position, as the engine does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 local = localPosition;
            parent = p;
            if (!worldPositionStays) localPosition = local;
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        /// <summary>World position: localPosition carried through each parent's position and scale.</summary>
        public Vector3 position
        {
            // No rotation enters the world position here, unlike Unity, which also applies each
            // parent's rotation.
            get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 s = parentTransform.lossyScale, d = value - parentTransform.position;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        /// <summary>
        /// Only a direct child with that exact name matches here; Unity's Find also follows a
        /// slash-separated path.
        /// </summary>
        public Transform Find(string n) { return children.Find(c => c.gameObject.name == n); }
    }
}
