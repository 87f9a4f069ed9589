// Stand-in for Unity's UnityEngine, not Unity itself: objects, components and the Unity 4 shortcuts
// that src/ calls, written from those callers.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static Object Instantiate(Object original)
        {
            Transform at = ((GameObject)original).transform;
            return Instantiate(original, at.position, at.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // A clone keeps the source's name, where Unity appends "(Clone)", and the cast accepts
            // only GameObjects, where Unity can also instantiate components.
            GameObject source = (GameObject)original, clone = new GameObject(source.name);
            clone.tag = source.tag;
            clone.components.Clear();
            foreach (Component c in source.components) clone.components.Add(c.CopyTo(clone));
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.objects.Add(clone);
            return clone;
        }

        // Removed at the end of the frame, or t seconds of game time later.
        public static void Destroy(Object obj, float t = 0)
        {
            Engine.removals.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.Remove(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T) return (T)c;
            return null;
        }

        // Calls the method of that name on each behaviour of the object, with the value if it takes one.
        public void SendMessage(string methodName, object value = null)
        {
            // Unity's SendMessage logs an error by default when no behaviour has the method; this
            // stub does nothing then.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Engine.Call((MonoBehaviour)c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
        public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
        public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }

        // A copy bound to the clone, with its fields copied and its arrays copied too.
        internal virtual Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Array array = field.GetValue(copy) as Array;
                    if (array != null) field.SetValue(copy, array.Clone());
                }
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Moves along the object's own axes.
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

        public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, time = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }

        internal override Component CopyTo(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Font : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
        // The values set by name: a texture's offset and scale, a colour.
        public Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetTextureOffset(string propertyName, Vector2 offset) { values[propertyName + " offset"] = offset; }

        public void SetTextureScale(string propertyName, Vector2 scale) { values[propertyName + " scale"] = scale; }

        public void SetColor(string propertyName, Color color) { values[propertyName] = color; }

        internal Material Copy()
        {
            Material copy = (Material)MemberwiseClone();
            copy.values = new Dictionary<string, object>(values);
            return copy;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// Unity's renderer.material hands the renderer its own copy of a shared material on first
        /// access; here it is a plain field holding a material of its own.
        /// </summary>
        public Material material = new Material();

        internal override Component CopyTo(GameObject owner)
        {
            Renderer copy = (Renderer)base.CopyTo(owner);
            copy.material = material.Copy();
            return copy;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class Collision
    {
        public Collider collider;

        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Adds to the velocity, which nothing moves: there is no physics here.
        public void AddForce(Vector3 force) { velocity = velocity + force; }
    }

    public class AudioSource : Component
    {
        // Makes no sound.
        public void Play() { }
    }

    public class Camera : Component
    {
        // Screen points map to world x and y one to one.
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray { origin = new Vector3(position.x, position.y, transform.position.z), direction = Vector3.forward };
        }
    }

    public class GUIText : Component
    {
        public string text = "";
        public Font font;
        public Material material;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUITexture : Component
    {
        public Texture texture;
        public Color color;
        public Rect pixelInset;

        // The inset is placed at the position taken as a fraction of the screen.
        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 at = transform.position;
            return new Rect(at.x * Screen.width + pixelInset.x, at.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
        }
    }
}
