// Stand-in for the Unity engine (see README.md): the transform hierarchy. World position is the
// parent's position plus localPosition; the parents' rotation and scale are left out.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Vector3 eulerAngles { get; set; }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;

        internal IEnumerable<Transform> Children => children.ToArray();

        public Transform Find(string name) => children.Find(child => child.name == name);

        // Moves along the object's own axes, turned by eulerAngles (z, then x, then y, as Unity does).
        public void Translate(float x, float y, float z)
        {
            double rx = eulerAngles.x * Math.PI / 180, ry = eulerAngles.y * Math.PI / 180, rz = eulerAngles.z * Math.PI / 180;
            double x1 = x * Math.Cos(rz) - y * Math.Sin(rz), y1 = x * Math.Sin(rz) + y * Math.Cos(rz);
            double y2 = y1 * Math.Cos(rx) - z * Math.Sin(rx), z2 = y1 * Math.Sin(rx) + z * Math.Cos(rx);
            double x3 = x1 * Math.Cos(ry) + z2 * Math.Sin(ry), z3 = z2 * Math.Cos(ry) - x1 * Math.Sin(ry);
            position += new Vector3((float)x3, (float)y2, (float)z3);
        }

        // Takes the old transform's place in the hierarchy: same parent slot, children and values.
        internal void TakeOver(Transform old)
        {
            parentTransform = old.parentTransform;
            if (parentTransform != null)
            {
                parentTransform.children[parentTransform.children.IndexOf(old)] = this;
            }
            foreach (Transform child in old.children)
            {
                child.parentTransform = this;
                children.Add(child);
            }
            localPosition = old.localPosition;
            localScale = old.localScale;
            eulerAngles = old.eulerAngles;
        }
    }

    public class RectTransform : Transform
    {
    }
}
