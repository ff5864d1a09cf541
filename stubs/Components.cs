// Stand-in for the Unity engine: the built-in components and assets that the game's scripts use.
// Physics is plain: the ground is y = 0 and colliders are boxes; art is a named blank.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The enabled camera of an active object tagged MainCamera.
		public static Camera main => Engine.objects.Where(go => go.active && go.tag == "MainCamera")
			.Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera != null && camera.enabled);
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	// States by clip name; Play and CrossFade set the playing clip.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] => states.GetValueOrDefault(name);
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();
		public bool IsPlaying(string name) => playing == name;

		public void Play(string animation)
		{
			if (states.ContainsKey(animation))
				playing = animation;
			else
				Console.WriteLine("The animation state " + animation + " could not be played because it couldn't be found!");
		}

		public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);
	}

	// A box: the object's position, its size times the object's scale.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		Vector3 extents => Vector3.Scale(transform.lossyScale, size) * 0.5f;

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Vector3 center = transform.position, e = extents;
			return new Vector3(Mathf.Clamp(position.x, center.x - e.x, center.x + e.x), Mathf.Clamp(position.y, center.y - e.y, center.y + e.y), Mathf.Clamp(position.z, center.z - e.z, center.z + e.z));
		}

		internal bool Touches(Collider other)
		{
			Vector3 d = transform.position - other.transform.position, e = extents + other.extents;
			return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
		}
	}

	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		CollidedBelow = 4
	}

	public class CharacterController : Collider
	{
		readonly HashSet<Collider> inside = new HashSet<Collider>();

		// Moves down to the ground at most; a trigger met or left on the way gets OnTriggerEnter or
		// OnTriggerExit, and so does this object.
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			CollisionFlags flags = p.y <= 0 ? CollisionFlags.CollidedBelow : CollisionFlags.None;
			transform.position = new Vector3(p.x, Math.Max(p.y, 0), p.z);
			foreach (GameObject go in Engine.objects.ToArray())
				foreach (Collider other in go.components.OfType<Collider>().ToArray())
				{
					bool touching = go.active && other != this && (isTrigger || other.isTrigger) && Touches(other);
					if (touching == inside.Contains(other))
						continue;
					if (touching)
						inside.Add(other);
					else
						inside.Remove(other);
					string message = touching ? "OnTriggerEnter" : "OnTriggerExit";
					Engine.Send(gameObject, message, other);
					Engine.Send(go, message, this);
				}
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 centerOfMass;
	}

	public class ConfigurableJoint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor;
	}

	public class Renderer : Component
	{
		public Material material { get; set; }
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class GUISkin : Object
	{
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}
