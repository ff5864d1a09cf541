// Stand-in for the Unity engine: objects, components, the transform hierarchy and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Dead => destroyed;

		// Unity's null rules: a destroyed object equals null and converts to false.
		static bool IsNull(Object o) => (object)o == null || o.Dead;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();

		// Takes effect at the end of the frame.
		public static void Destroy(Object o) => Engine.doomed.Add(o);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here: any other original throws
			// InvalidCastException, while Unity's Instantiate also copies a lone component
			// together with its object.
			GameObject copy = Clone((GameObject)original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The copy is always made active here, even when the original is inactive, as the
			// scenes' prefabs are; Unity keeps the original's active state, so an inactive
			// original gives an inactive copy.
			copy.SetActiveRecursively(true);
			return copy;
		}

		static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components)
				if (!(component is Transform))
				{
					// This is a shallow copy, so fields that point at objects inside the
					// original's hierarchy still point at the original's objects here. Unity
					// redirects such references to the matching parts of the copy.
					Component clone = (Component)component.MemberwiseClone();
					clone.gameObject = copy;
					if (clone is MonoBehaviour behaviour)
						behaviour.started = false;
					copy.components.Add(clone);
				}
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, copy.transform);
			foreach (Component component in copy.components)
				Engine.Call(component, "Awake");
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();

		// Finds an active object by name, or by a path of names such as "/Root/Child" ("/" first: a root).
		public static GameObject Find(string path)
		{
			string[] names = path.TrimStart('/').Split('/');
			foreach (GameObject go in Engine.objects)
				if (go.active && go.name == names[0] && (path[0] != '/' || go.transform.parent == null))
				{
					Transform found = go.transform;
					for (int i = 1; i < names.Length && found != null; i++)
						found = found.Find(names[i]);
					if (found != null)
						return found.gameObject;
				}
			return null;
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		// Adds what the type's RequireComponent names first; a behaviour gets Awake at once.
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null)
					AddComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Send(this, methodName, value))
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool Dead => destroyed || gameObject.destroyed;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the routine up to its first yield now; the rest runs in the frames to come.
		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine, owner = this, frame = Engine.frame };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// A new parent keeps the world position and rotation, as in Unity.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;
		internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 local = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), scale = parentTransform.lossyScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value);
		}

		public Vector3 forward
		{
			get => rotation * Vector3.forward;
			set => rotation = Quaternion.LookRotation(value);
		}

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
		public Transform Find(string name) => children.Find(child => child.gameObject.name == name);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A running coroutine; yielding it makes another coroutine wait until this one ends.
	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal int frame;
		internal bool done;
		float until;

		internal void Step()
		{
			// Only destruction ends a coroutine here. Unity also stops an object's coroutines when
			// that object is deactivated, so here they keep running on an inactive object.
			if (owner.Dead)
				done = true;
			if (done || routine.Current is Coroutine other && !other.done || Time.time < until)
				return;
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + " in a coroutine of " + owner.GetType().Name + ": " + e.Message);
				done = true;
			}
			if (routine.Current is WaitForSeconds wait)
				until = Time.time + wait.seconds - 0.0001f;
		}
	}
}
