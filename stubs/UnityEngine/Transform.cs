// Stand-in for UnityEngine.Transform (the engine is not available here): the hierarchy and the local/world
// position, rotation and scale, with the engine's maths (lossyScale multiplies the scales down the chain).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform _parent;
        [NonSerialized] internal readonly List<Transform> _children = new List<Transform>();
        internal Vector3 _localPosition = Vector3.zero;
        internal Quaternion _localRotation = Quaternion.identity;
        internal Vector3 _localScale = Vector3.one;

        protected internal Transform()
        {
        }

        // Hands hierarchy and local values over to the transform that replaces this one (RectTransform).
        internal void MoveInto(Transform other)
        {
            other._localPosition = _localPosition;
            other._localRotation = _localRotation;
            other._localScale = _localScale;
            other._parent = _parent;
            if (_parent != null) _parent._children[_parent._children.IndexOf(this)] = other;
            foreach (Transform child in _children)
            {
                child._parent = other;
                other._children.Add(child);
            }
            _children.Clear();
            _parent = null;
        }

        // ---- hierarchy ----

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent) return;
            for (Transform t = p; t != null; t = t._parent)
            {
                if (t == this) return;
            }
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            if (_parent != null) _parent._children.Remove(this);
            _parent = p;
            if (p != null) p._children.Add(this);
            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                _localScale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
            }
            Engine.ActiveChanged(gameObject, wasActive);
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t._parent != null) t = t._parent;
                return t;
            }
        }

        public int childCount { get { return _children.Count; } }

        public int GetChildCount() { return _children.Count; }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= _children.Count) throw new UnityException("Transform child out of bounds");
            return _children[index];
        }

        // A child by name, or a path of names "a/b/c" below this transform (inactive children too).
        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t._children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        /// <summary>
        /// A root transform stays where it is in this stub; in Unity the call also reorders the
        /// root objects within their scene.
        /// </summary>
        public void SetAsFirstSibling()
        {
            if (_parent == null) return;
            _parent._children.Remove(this);
            _parent._children.Insert(0, this);
        }

        /// <summary>
        /// Loops over a copy of the child list taken when the loop starts, so reparenting or
        /// destroying children mid-loop does not change it; Unity's enumerator reads the live
        /// children by index at each step.
        /// </summary>
        public IEnumerator GetEnumerator() { return new List<Transform>(_children).GetEnumerator(); }

        // ---- local values ----

        public Vector3 localPosition
        {
            get { return _localPosition; }
            set { _localPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return _localRotation; }
            set { _localRotation = Quaternion.Normalize(value); }
        }

        public Vector3 localScale
        {
            get { return _localScale; }
            set { _localScale = value; }
        }

        // ---- world values ----

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = Quaternion.Normalize(_parent == null ? value : Quaternion.Inverse(_parent.rotation) * value); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(_localPosition, _localRotation, _localScale);
                return _parent == null ? local : _parent.localToWorldMatrix * local;
            }
        }

        // ---- conversions ----

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = _localRotation * Vector3.Scale(_localScale, p) + _localPosition;
            return _parent == null ? v : _parent.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = _parent == null ? p : _parent.InverseTransformPoint(p);
            v = Quaternion.Inverse(_localRotation) * (v - _localPosition);
            return new Vector3(Div(v.x, _localScale.x), Div(v.y, _localScale.y), Div(v.z, _localScale.z));
        }

        /// <summary>
        /// Unity also offers InverseTransformDirection, TransformVector and InverseTransformVector;
        /// this stub has only this direction conversion and the two point conversions.
        /// </summary>
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        // ---- movement ----

        public void Translate(Vector3 translation, Space relativeTo)
        {
            // Only the overload with an explicit Space exists here; Unity also has
            // Translate(Vector3), which moves in Space.Self, plus overloads that take three floats
            // or a relative Transform.
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }

        // Turns about the object's own axes.
        public void Rotate(Vector3 eulers)
        {
            localRotation = _localRotation * Quaternion.Euler(eulers);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = _localRotation * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude < 1E-12f) return;
            rotation = Quaternion.LookRotation(dir, Vector3.up);
        }
    }
}
