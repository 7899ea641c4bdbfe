// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour
// and MonoBehaviour. Own code, written from the game's calls; the lifecycle itself is run by Engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName = "";

		public virtual string name { get => objectName; set => objectName = value ?? ""; }

		/// <summary>A destroyed object tests false, as in the engine.</summary>
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The original is cast to GameObject, so passing a component throws
			// InvalidCastException in this stub, unlike Unity, which clones the component's
			// GameObject and returns the copied component.
			GameObject copy = Engine.Clone((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Activate(copy);
			return copy;
		}

		public static void Destroy(Object obj) => Engine.Destroy(obj);

		public static void DontDestroyOnLoad(Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).transform.root.gameObject.persistent = true;
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool activeSelfFlag = true, template, persistent;
		[NonSerialized] public readonly Transform transform;
		public string tag = "Untagged";

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = Engine.Construct<Transform>(this);
			components.Add(transform);
			Engine.Register(this);
		}

		public bool activeInHierarchy => activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>A prefab (template) and everything under it is in no scene.</summary>
		internal bool isTemplate => transform.root.gameObject.template;
		public AudioSource audio => GetComponent<AudioSource>();

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			// Deactivating only clears the flag in this stub, so OnDisable is never called, unlike
			// Unity, which calls it on the object's enabled scripts.
			if (value) Engine.Activate(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = Engine.Construct(type, this);
			components.Add(c);
			Engine.Activate(this);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// A tag that matches no object gives null here even when the tag was never defined, unlike
		/// Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.SceneObjects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);

		/// <summary>Calls the named method on every MonoBehaviour of this object; an inactive object gets no message.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy)
			{
				Debug.Log($"Error: SendMessage {methodName}: {name} is inactive and gets no message");
				return;
			}
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Call(mb, methodName, value, true);
			if (!received) Debug.Log($"Error: SendMessage {methodName} has no receiver on {name}!");
		}
	}

	public class Component : Object
	{
		[NonSerialized] readonly GameObject owner;

		protected Component() { owner = Engine.constructingFor; }

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public Camera camera => GetComponent<Camera>();

		public T GetComponent<T>() => owner.GetComponent<T>();
		public T[] GetComponents<T>() => owner.GetComponents<T>();
		public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
		public void SendMessage(string methodName, object value = null) => owner.SendMessage(methodName, value);
	}

	public sealed class Transform : Component
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>World position: the parent's position plus the local one (no rotation or scale).</summary>
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Setting the parent keeps the world position, as the engine does.</summary>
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
				Engine.Activate(gameObject);
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;

		public bool enabled
		{
			get => enabledFlag;
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				// Disabling calls nothing in this stub, unlike Unity, which calls OnDisable on a
				// script of an active object.
				if (value && this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) Engine.Call(mb, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Engine.AddTimer(this, methodName, time, -1f);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddTimer(this, methodName, time, repeatRate);
		public void CancelInvoke(string methodName) => Engine.CancelTimers(this, methodName);
	}
}
