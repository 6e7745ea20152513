// Stands in for the Unity engine: objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string ownName;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		/// <summary>
		/// Only a null reference is false here; in Unity a destroyed object is false as well.
		/// </summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool active { get { return activeSelf; } set { SetActive (value); } }
		public bool activeInHierarchy { get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		// An object made inactive stops the coroutines of its scripts and of its children's.
		public void SetActive (bool value) {
			// No OnEnable or OnDisable is called here, unlike Unity, which calls them on the
			// object's scripts when it turns on or off.
			activeSelf = value;
			Host.routines.RemoveAll (r => !r.owner.gameObject.activeInHierarchy);
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		/// <summary>
		/// Matches the whole name only; Unity's Find also accepts a path such as a parent's name, a
		/// slash and a child's name.
		/// </summary>
		public static GameObject Find (string name) { return Host.objects.Find (o => o.activeInHierarchy && o.name == name); }

		public static GameObject FindWithTag (string tag) { return Host.objects.Find (o => o.activeInHierarchy && o.tag == tag); }

		// Calls the method on every script of this object, with the value converted to its parameter.
		public void SendMessage (string method, object value = null) {
			bool found = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo m = b.GetType ().GetMethods (Host.flags).Where (i => i.Name == method)
					.OrderBy (i => i.GetParameters ().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault ();
				if (m == null)
					continue;
				found = true;
				ParameterInfo[] p = m.GetParameters ();
				Host.Try (b, () => m.Invoke (b, p.Length == 0 ? null : new [] { p[0].ParameterType.IsInstanceOfType (value) ? value : Convert.ChangeType (value, p[0].ParameterType, CultureInfo.InvariantCulture) }));
			}
			if (!found)
				Host.Print ("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		public void StartCoroutine (IEnumerator routine) {
			Host.Routine r = new Host.Routine { owner = this, e = routine };
			Host.routines.Add (r);
			Host.Step (r);
		}

		public void StopAllCoroutines () { Host.routines.RemoveAll (r => r.owner == this && !r.invoke); }

		public void Invoke (string method, float time) {
			Host.routines.Add (new Host.Routine { owner = this, e = Later (method), at = Time.time + time, frame = Host.frame, invoke = true });
		}

		IEnumerator Later (string method) {
			Host.Call (this, method);
			yield break;
		}
	}

	// Positions and rotations are kept in world space; the parent only groups and hides children.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }
		List<Transform> children = new List<Transform> ();

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Transform GetChild (int index) { return children[index]; }

		public void SetParent (Transform p) {
			parent = p;
			// A null parent throws here, unlike Unity, where it makes the object a root.
			p.children.Add (this);
		}

		public void Rotate (float x, float y, float z) { rotation = rotation * Quaternion.Euler (x, y, z); }

		public void Translate (float x, float y, float z) { position += rotation * new Vector3 (x, y, z); }

		public void LookAt (Transform target) { LookAt (target.position); }

		public void LookAt (Vector3 point) {
			Vector3 d = point - position;
			if (d.magnitude > 0)
				rotation = Quaternion.Euler (-MathF.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2 (d.x, d.z) * 180 / MathF.PI, 0);
		}
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {}
	}
}
