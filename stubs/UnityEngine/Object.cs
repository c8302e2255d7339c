// Stands in for the game engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and RectTransform, with only the members that src/ calls plus what the player needs to
// build a scene. Not the engine: no rendering, no physics beyond what Rigidbody.cs says.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags { DontSave = 52 }

    public class Object
    {
        public string name { get; set; }
        public HideFlags hideFlags { get; set; }
        internal bool destroyed;

        // A destroyed object compares equal to null and is false, as in the engine.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => PlayerLoop.Destroy(obj);

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject go) return PlayerLoop.Clone(go, null) as T;
            throw new NotSupportedException("Instantiate takes a GameObject here");
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Instantiate(original);
            var t = (clone as GameObject).transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;
        public Transform transform { get; internal set; }
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy =>
            !destroyed && !asset && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value) PlayerLoop.StopInactiveRoutines();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            if (c is Transform t)
            {
                // A RectTransform takes the place of the plain Transform, keeping its place in the tree.
                t.CopyFrom(transform);
                components[0] = t;
                transform = t;
            }
            else
                components.Add(c);
            c.gameObject = this;
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T found) return found;
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (var child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        public void SendMessage(string methodName)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour b) PlayerLoop.Call(b, methodName);
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (var go in PlayerLoop.objects)
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            PlayerLoop.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();

        public IEnumerable<Component> Components => components;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }

        public override string ToString() => GetType().Name;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public override string ToString() => GetType().Name + (enabled ? "" : " disabled");
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartRoutine(this, routine);

        public void StopAllCoroutines() => PlayerLoop.StopRoutines(this);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int startFrame;
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        public Transform parent { get; private set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        // Position and rotation are kept relative to the parent, so children move with it.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value + parent.position * -1);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.Inverse() * value;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        // The world position and rotation stay as they were.
        public void SetParent(Transform newParent)
        {
            var (p, r) = (position, rotation);
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            (position, rotation) = (p, r);
        }

        internal void AttachKeepingLocal(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
            rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);

        internal void CopyFrom(Transform other)
        {
            var oldParent = other.parent;
            other.SetParent(null);
            SetParent(oldParent);
            (position, rotation, localScale) = (other.position, other.rotation, other.localScale);
            foreach (var child in other.children.ToArray()) child.SetParent(this);
        }

        internal override Component CloneFor(GameObject owner)
        {
            var t = (Transform)MemberwiseClone();
            t.children = new List<Transform>();
            t.parent = null;
            t.gameObject = owner;
            return t;
        }

        public override string ToString() =>
            $"{GetType().Name} position {position} rotation {rotation.eulerAngles}";
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public override string ToString() => $"RectTransform sizeDelta {sizeDelta}";
    }
}
