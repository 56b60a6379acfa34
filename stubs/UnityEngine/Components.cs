// Stand-in for the Unity engine: the built-in components the scripts call. No renderer and no real
// physics engine: colliders are spheres and upright capsules on a ground plane at y = 0.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float aspect = 1.6f;
		public Rect pixelRect;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.tag == "MainCamera" && go.activeInHierarchy ? go.GetComponent<Camera>() : null;
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>A ray from the camera through a viewport point (0..1 on each side).</summary>
		public Ray ViewportPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
			Vector3 view = new Vector3((position.x - 0.5f) * 2 * tan * aspect, (position.y - 0.5f) * 2 * tan, 1);
			return new Ray(transform.position, transform.rotation * view);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public float spotAngle = 30f;
		public float range = 10f;
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		public string playing;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool Play(string animation) { playing = animation; return true; }
		public void Stop(string name) { if (playing == name) playing = null; }
	}

	/// <summary>The host makes silent placeholders of a length.</summary>
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public static class AudioListener
	{
		/// <summary>While set, sounds hold where they are.</summary>
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		/// <summary>Where Play starts the clip, in seconds.</summary>
		public float time;
		float clipEnd, shotEnd;

		/// <summary>Until the clip, or the last one-shot, has played its length.</summary>
		public bool isPlaying { get { return Engine.audioTime < Math.Max(clipEnd, shotEnd); } }

		public void Play()
		{
			if (clip == null) return;
			clipEnd = Engine.audioTime + clip.length - time;
			Engine.heard.Add(clip.name);
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip == null) return;
			shotEnd = Math.Max(shotEnd, Engine.audioTime + clip.length);
			Engine.heard.Add(clip.name);
		}

		public void Stop() { clipEnd = shotEnd = time = 0; }
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }

	/// <summary>An upright segment of half length Half, swept by a radius.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual float Radius { get { return 0; } }
		internal virtual float Half { get { return 0; } }

		/// <summary>How far a point lies outside; below zero inside.</summary>
		internal float Distance(Vector3 point)
		{
			Vector3 c = transform.position;
			c.y = Mathf.Clamp(point.y, c.y - Half, c.y + Half);
			return (point - c).magnitude - Radius;
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			float flat = (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.z - b.z) * (a.z - b.z));
			float gap = Math.Max(0, Math.Abs(a.y - b.y) - Half - other.Half);
			return flat * flat + gap * gap < (Radius + other.Radius) * (Radius + other.Radius);
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Radius { get { return radius; } }
	}

	/// <summary>A capsule of its height and radius around the object's position.</summary>
	public class CharacterController : Collider
	{
		public float height = 2f;
		public float radius = 0.5f;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }
		internal override float Radius { get { return radius; } }
		internal override float Half { get { return Math.Max(0, height / 2 - radius); } }

		/// <summary>Moves by motion and stops on the ground plane y = 0.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position, end = start + motion;
			CollisionFlags flags = CollisionFlags.None;
			if (end.y <= height / 2)
			{
				end.y = height / 2;
				flags = CollisionFlags.CollidedBelow;
			}
			transform.position = end;
			isGrounded = flags != CollisionFlags.None;
			velocity = Time.deltaTime > 0 ? (end - start) / Time.deltaTime : Vector3.zero;
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;

		/// <summary>A force over one physics step of 0.02 s.</summary>
		public void AddForce(Vector3 force) { velocity += force * (0.02f / mass); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

		/// <summary>Falls under gravity and stops on the ground.</summary>
		internal void Step(float dt)
		{
			velocity.y -= 9.81f * dt;
			Vector3 p = transform.position + velocity * dt;
			if (p.y <= 0)
			{
				p.y = 0;
				velocity = Vector3.zero;
			}
			transform.position = p;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance, DefaultRaycastLayers);
		}

		/// <summary>The nearest collider within distance, skipping those that hold the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			direction = direction.normalized;
			foreach (Collider c in Engine.Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.Distance(origin) <= 0) continue;
				float t = 0;
				for (int i = 0; i < 100 && t <= distance && t < hitInfo.distance; i++)
				{
					float d = c.Distance(origin + direction * t);
					if (d < 0.001f)
					{
						hitInfo = new RaycastHit { collider = c, distance = t };
						break;
					}
					t += d;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
