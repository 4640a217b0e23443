// Engine stand-in: plays the part of Unity's Transform and RectTransform (2D: children follow
// their parent's position, rotation about z and scale). Not Unity's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        Vector3 localPos, localEuler, scale = Vector3.one;

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return scale; } set { scale = value; } }
        public Vector3 localEulerAngles { get { return Wrap(localEuler); } set { localEuler = value; } }

        Vector3 lossyScale { get { return parentT == null ? scale : Vector3.Scale(parentT.lossyScale, scale); } }
        float worldZ { get { return parentT == null ? localEuler.z : parentT.worldZ + localEuler.z; } }

        public Vector3 position
        {
            get
            {
                if (parentT == null) return localPos;
                Vector3 p = Turn(Vector3.Scale(parentT.lossyScale, localPos), parentT.worldZ);
                return parentT.position + p;
            }
            set
            {
                if (parentT == null) { localPos = value; return; }
                Vector3 p = Turn(value - parentT.position, -parentT.worldZ), s = parentT.lossyScale;
                localPos = new Vector3(s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
            }
        }

        public Vector3 eulerAngles
        {
            get { return parentT == null ? Wrap(localEuler) : Wrap(parentT.eulerAngles + localEuler); }
            set { localEuler = parentT == null ? value : value - parentT.eulerAngles; }
        }

        public Quaternion rotation { get { return new Quaternion(eulerAngles); } set { eulerAngles = value.eulerAngles; } }

        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position, e = eulerAngles, s = lossyScale;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                position = p;
                eulerAngles = e;
                Vector3 ps = value == null ? Vector3.one : value.lossyScale;
                scale = new Vector3(ps.x == 0 ? 0 : s.x / ps.x, ps.y == 0 ? 0 : s.y / ps.y, ps.z == 0 ? 0 : s.z / ps.z);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Vector3 up { get { return Turn(Vector3.up, worldZ); } }
        public Vector3 right { get { return Turn(Vector3.right, worldZ); } }

        public void Rotate(Vector3 eulers) { localEuler += eulers; }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        /// <summary>
        /// The angle is multiplied by the axis's length and added as Euler angles, so a non-unit
        /// axis scales the turn. Unity rotates about the normalized axis and does not.
        /// </summary>
        public void Rotate(Vector3 axis, float angle) { Rotate(axis * angle); }
        public void Translate(float x, float y, float z, Space relativeTo)
        {
            Vector3 d = new Vector3(x, y, z);
            position += relativeTo == Space.World ? d : Turn(d, worldZ);
        }

        internal static Vector3 Turn(Vector3 v, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad, c = Mathf.Cos(r), s = Mathf.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
        static float Wrap(float a) { a %= 360f; if (a < 0) a += 360f; return a >= 360f ? 0f : a; }
        static Vector3 Wrap(Vector3 v) { return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z)); }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Unity measures anchoredPosition from the anchors and pivot. Here it is just the x and y
        /// of localPosition.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
    }
}
