// Stand-in for the Unity engine (a host these machines lack): objects, components and the
// messages between them, written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Host.Instantiate(original, position, rotation);
		public static void Destroy(Object obj, float t = 0) => Host.Destroy(obj, t);
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(typeof(Transform));
			Host.objects.Add(this);
		}

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			var c = Attach(type);
			Host.Serialise(c);
			Host.Awake(c);
			return c;
		}
		public Component AddComponent(string className) => AddComponent(Host.TypeNamed(className));
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(c => c && type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => c && c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component[] GetComponentsInChildren(Type type)
		{
			var found = components.Where(c => c && type.IsInstanceOfType(c)).ToList();
			foreach (var child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public AudioSource audio => GetComponent<AudioSource>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

		/// <summary>Calls the method on every behaviour of the object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				if (b) Host.Call(b, methodName, value);
		}

		/// <summary>An object by name, or by a "parent/child" path, among the scene's objects.</summary>
		public static GameObject Find(string path)
		{
			var parts = path.Split('/');
			foreach (var o in Host.objects)
			{
				if (!o || o.name != parts[0]) continue;
				Transform t = o.transform;
				for (int i = 1; i < parts.Length && t; i++) t = t.FindChild(parts[i]);
				if (t) return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public AudioSource audio => gameObject.audio;
		public ParticleEmitter particleEmitter => gameObject.particleEmitter;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
		/// <summary>Called when the component wakes, for the engine's own components.</summary>
		internal virtual void Wake() { }
		/// <summary>Copies the state of another component of the same type, as Instantiate does.</summary>
		internal virtual void CopyFrom(Component source, Func<object, object> map)
		{
			for (var t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(this, map(f.GetValue(source)));
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Host.Print(message);
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Host.invokes.Add(new Host.Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float until;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// These are plain fields that do not update each other, unlike Unity, where setting
		/// rotation also changes eulerAngles and the reverse; nothing here turns a rotation into a
		/// change of position either.
		/// </summary>
		public Vector3 eulerAngles, localEulerAngles;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>The world position: a child keeps its offset from its parent (rotation and scale ignored).</summary>
		public Vector3 position
		{
			// Unity turns the local offset by the parent's rotation and scale; here the offset is
			// added unchanged, so a scaled or rotated parent moves its children only by its own
			// position.
			get => parentTransform ? parentTransform.position + local : local;
			set => local = parentTransform ? value - parentTransform.position : value;
		}
		public Vector3 localPosition { get => local; set => local = value; }

		public Transform parent
		{
			get => parentTransform;
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 lossyScale => parentTransform ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale;

		public Transform FindChild(string childName) => children.FirstOrDefault(c => c && c.gameObject.name == childName);
		public void Translate(Vector3 v) => position += v;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			var s = (Transform)source;
			local = s.local;
			localScale = s.localScale;
			eulerAngles = s.eulerAngles;
			localEulerAngles = s.localEulerAngles;
			rotation = s.rotation;
		}
	}

	public class Material
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
		/// <summary>
		/// The property name is ignored: each of these three setters always writes the main
		/// texture, offset or scale, while Unity sets whichever property is named.
		/// </summary>
		public void SetTexture(string propertyName, Texture t) => mainTexture = t;
		public void SetTextureOffset(string propertyName, Vector2 offset) => mainTextureOffset = offset;
		public void SetTextureScale(string propertyName, Vector2 scale) => mainTextureScale = scale;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			base.CopyFrom(source, map);
			var m = ((Renderer)source).material;
			material = new Material { mainTexture = m.mainTexture, color = m.color, mainTextureOffset = m.mainTextureOffset, mainTextureScale = m.mainTextureScale };
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop, playOnAwake = true;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// No sound is played, and isPlaying stays true until Stop, even for a clip that does not
		/// loop; in Unity it turns false when a non-looping clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		internal override void Wake() { if (playOnAwake && clip) Play(); }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public Vector3 localVelocity;
	}

	public class EllipsoidParticleEmitter : ParticleEmitter { }
}
