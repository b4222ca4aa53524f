// Stand-in for Unity's objects and components (Unity is not on these machines): the members the
// scripts call; art, sound and skins are plain named placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go && Engine.objects.Remove(go)) Engine.Print(go.name + " destroyed");
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent(typeof(Transform));
		}

		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform => GetComponent<Transform>();

		public void SetActive(bool value)
		{
			if (active != value) Engine.Print(name + (value ? " shown" : " hidden"));
			active = value;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.type) == null) AddComponent(need.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);

		public Coroutine StartCoroutine(string methodName) =>
			Engine.Start(this, (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null), methodName);

		public void StopCoroutine(string methodName) => Engine.Stop(this, methodName);
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal double until;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) => this.type = type;
	}

	public class Transform : Component
	{
		internal Vector3 place;
		public Transform parent;

		public Vector3 position
		{
			get => place;
			set
			{
				if (value != place && !Engine.building) Engine.Print($"{gameObject.name} at {value}");
				place = value;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		Sprite shown;
		public Sprite sprite
		{
			get => shown;
			set => shown = Engine.Show(this, shown, value);
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public static Camera main => Engine.Live<Camera>().FirstOrDefault();

		/// <summary>An orthographic view of 10 world units over the screen's height, centred on the origin.</summary>
		static float units => Screen.height / 10f;

		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - Screen.width / 2f) / units, (p.y - Screen.height / 2f) / units, p.z);
		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(Screen.width / 2f + p.x * units, Screen.height / 2f + p.y * units, p.z);
	}

	public class Animator : Behaviour
	{
		public void SetTrigger(string name) => Engine.Print($"{gameObject.name} trigger {name}");
		public void SetBool(string name, bool value) => Engine.Print($"{gameObject.name} {name} = {value}");
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() => Engine.Print("sound " + clip?.name);
		public void PlayOneShot(AudioClip clip, float volumeScale) => Engine.Print("sound " + clip?.name);
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 target;
		bool moving;

		public Vector3 destination
		{
			get => target;
			set
			{
				target = value;
				moving = true;
				Engine.Print($"{gameObject.name} heads for {value}");
			}
		}

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		internal void Move()
		{
			if (!moving) return;
			transform.place = Vector3.MoveTowards(transform.place, target, speed * Time.deltaTime);
			if (transform.place == target)
			{
				moving = false;
				Engine.Print($"{gameObject.name} arrived at {target}");
			}
		}
	}

	public class GUIText : Behaviour
	{
		public int fontSize;
		public Material material = new Material();
		bool seen;

		/// <summary>Prints the text shown or hidden when its material's alpha crossed 0 since the last frame.</summary>
		internal void Look()
		{
			if (material.color.a > 0 == seen) return;
			seen = !seen;
			Engine.Print(gameObject.name + (seen ? " shown" : " hidden"));
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			var asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}
}
