// Stands in for the game engine's built-in components: Rigidbody, colliders, collisions, renderers,
// materials, shaders, audio, animator, canvas and text meshes. They keep their values; only Rigidbody
// moves (each fixed step, by its velocity and angular velocity). No collisions are computed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Acceleration }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float maxAngularVelocity { get; set; } = 7;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        // Torque as acceleration: v, turned by the body's rotation, times the step; capped.
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            var w = angularVelocity + rotation * torque * PlayerLoop.FrameSeconds;
            float m = w.magnitude;
            angularVelocity = m > maxAngularVelocity ? w * (maxAngularVelocity / m) : w;
        }

        internal void Step(float dt)
        {
            // No gravity is added here. In Unity, a Rigidbody with useGravity, which is on by
            // default, also falls on each physics step.
            position = position + velocity * dt;
            float m = angularVelocity.magnitude;
            if (m > 0)
            {
                var axis = angularVelocity * (1 / m);
                rotation = Quaternion.AngleAxis(m * dt * 180 / Math.PI, axis.x, axis.y, axis.z) * rotation;
            }
        }

        public override string ToString() => $"Rigidbody velocity {velocity} angularVelocity {angularVelocity}";
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public override string ToString() => GetType().Name + (enabled ? "" : " disabled");
    }

    public class MeshCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
    }

    public class Shader : Object
    {
        static readonly List<Shader> loaded = new List<Shader>();
        static readonly List<string> properties = new List<string>();

        /// <summary>A shader asset that is loaded, so Shader.Find finds it.</summary>
        public Shader(string name)
        {
            this.name = name;
            loaded.Add(this);
        }

        public static Shader Find(string name) => loaded.FirstOrDefault(s => s.name == name);

        public static int PropertyToID(string name)
        {
            if (!properties.Contains(name)) properties.Add(name);
            return properties.IndexOf(name);
        }

        internal static string PropertyName(int id) => properties[id];
    }

    public class Material : Object
    {
        readonly SortedDictionary<int, float> floats = new SortedDictionary<int, float>();
        /// <summary>
        /// The shader argument is ignored here, unlike Unity's Material, which renders with the
        /// given shader.
        /// </summary>
        public Material(Shader shader) { }
        public void SetFloat(int nameID, float value) => floats[nameID] = value;
        public override string ToString() =>
            "Material" + string.Concat(floats.Select(f => string.Format(CultureInfo.InvariantCulture, " {0}={1}", Shader.PropertyName(f.Key), f.Value + 0f)));
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material(null);
        public override string ToString() => "Renderer " + material;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public override string ToString() => base.ToString() + (isPlaying ? " playing" : " stopped");
    }

    public class Animator : Behaviour { }

    public class Canvas : Behaviour { }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public override string ToString() => $"TextMesh \"{text}\"";
    }

    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
