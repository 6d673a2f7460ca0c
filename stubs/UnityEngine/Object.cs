// Substituto do Unity: objetos da cena, componentes e comportamentos
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Components passed in are ignored here; Unity's Destroy also removes a single component.
		/// </summary>
		public static void Destroy (Object obj) { //sai da cena no fim do quadro
			if (obj is GameObject g) GameObject.destroyed.Add (g);
		}

		/// <summary>
		/// Rotation is ignored and only GameObjects can be copied; Unity also clones components and
		/// applies rotation.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return ((GameObject)original).copy (position);
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<GameObject> destroyed = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T t) return t;
			return default (T);
		}

		/// <summary>
		/// Inactive objects leave the scene list here, so frames and physics skip them; Unity keeps
		/// them in the scene and only stops updating them.
		/// </summary>
		public void SetActive (bool value) { //inativo: fora da cena (prefabs)
			scene.Remove (this);
			if (value) scene.Add (this);
		}

		public static GameObject Find (string name) {
			return scene.Find (g => g.name == name);
		}

		internal GameObject copy (Vector3 position) {
			GameObject g = new GameObject (name + "(Clone)");
			g.components.Clear ();
			foreach (Component c in components) g.components.Add (c.copy (g));
			g.transform = g.GetComponent<Transform> ();
			g.transform.position = position;
			return g;
		}

		internal void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour m) m.call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component copy (GameObject g) {
			Component c = (Component)MemberwiseClone ();
			c.gameObject = g;
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localPosition { get { return position; } set { position = value; } } //sem pais: local = mundo
		public Vector3 right { get { return new Vector3 (1, 0); } }
		public Vector3 up { get { return new Vector3 (0, 1); } }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal List<IEnumerator> routines = new List<IEnumerator> ();

		public void StartCoroutine (IEnumerator routine) {
			routines.Add (routine);
			resume (routine);
		}

		internal void resume (IEnumerator routine) { //segue até o próximo yield, se a espera acabou
			if (!(routine.Current is WaitForSeconds w && Time.time < w.until) && !routine.MoveNext ())
				routines.Remove (routine);
		}

		internal void call (string methodName, object value) {
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null);
		}

		internal override Component copy (GameObject g) {
			MonoBehaviour m = (MonoBehaviour)base.copy (g);
			m.started = false;
			m.routines = new List<IEnumerator> ();
			return m;
		}
	}

	public class WaitForSeconds {
		internal float until;
		public WaitForSeconds (float seconds) { until = Time.time + seconds; }
	}
}
