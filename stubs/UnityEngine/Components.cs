// Stands in for the Unity engine: physics, animation, sound, rendering and cameras, as blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {}

	public class Collision {
		public GameObject gameObject { get; private set; }

		public Collision (GameObject other) { gameObject = other; }
	}

	public class AnimationState {
		public float speed = 1, time, length = 1;
	}

	// Clips hold no data; playing one prints the object, the clip and the speed.
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this[string clip] {
			get {
				if (!states.ContainsKey (clip))
					states[clip] = new AnimationState ();
				return states[clip];
			}
		}

		public void Play (string clip) { Host.Print ("animation: " + name + " " + clip + " " + this[clip].speed); }
	}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		public bool mute;

		/// <summary>
		/// Plays nothing here, unlike Unity, which plays the clip once on this source.
		/// </summary>
		public void PlayOneShot (AudioClip clip) {}
	}

	public class Material : Object {
		public Material (string name) { this.name = name; }
	}

	public class MeshRenderer : Component {
		public Material material;
	}

	// A 60 degree view on an 800 by 600 screen.
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject o = GameObject.FindWithTag ("MainCamera");
				return o ? o.GetComponent<Camera> () : null;
			}
		}

		public Ray ScreenPointToRay (Vector3 p) { return new Ray (transform.position, transform.rotation * new Vector3 ((p.x - 400) / 520, (p.y - 300) / 520, 1)); }

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 l = transform.rotation.inverse * (p - transform.position);
			return new Vector3 (400 + l.x / l.z * 520, 300 + l.y / l.z * 520, l.z);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		/// <summary>
		/// Unity's Ray scales its direction to length 1; this one keeps it as given, so Enter's
		/// distances are in units of that length.
		/// </summary>
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// Each active collider is a box of side 1 around its object; the nearest hit wins.
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit ();
			float best = float.MaxValue;
			foreach (GameObject o in Host.objects) {
				Collider c = o.GetComponent<Collider> ();
				float t = c && o.activeInHierarchy ? Enter (ray, o.transform.position) : float.MaxValue;
				if (t < best) {
					best = t;
					hit.collider = c;
				}
			}
			return hit.collider;
		}

		static float Enter (Ray r, Vector3 c) {
			float near = 0, far = float.MaxValue;
			float[] o = { r.origin.x - c.x, r.origin.y - c.y, r.origin.z - c.z }, d = { r.direction.x, r.direction.y, r.direction.z };
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0) {
					if (Math.Abs (o[i]) > 0.5f)
						return float.MaxValue;
					continue;
				}
				float a = (-0.5f - o[i]) / d[i], b = (0.5f - o[i]) / d[i];
				near = Math.Max (near, Math.Min (a, b));
				far = Math.Min (far, Math.Max (a, b));
			}
			return near <= far ? near : float.MaxValue;
		}
	}
}
