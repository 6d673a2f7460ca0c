// Substituto do Unity: níveis e o quadro, na ordem do Unity
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Application {
		public static int loadedLevel;
		public static Action<int> sceneLoader; //o hospedeiro monta a cena do nível

		public static void LoadLevel (int index) {
			GameObject.scene.Clear ();
			GameObject.destroyed.Clear ();
			loadedLevel = index;
			sceneLoader (index);
		}

		public static void runFrame () {
			List<MonoBehaviour> all = behaviours ();
			foreach (MonoBehaviour m in all)
				if (!m.started) {
					m.started = true;
					m.call ("Start", null);
				}
			foreach (MonoBehaviour m in all) m.call ("FixedUpdate", null);
			Physics2D.step ();
			foreach (MonoBehaviour m in all) m.call ("Update", null);
			foreach (MonoBehaviour m in all)
				foreach (var r in m.routines.ToArray ()) m.resume (r);
			foreach (GameObject g in GameObject.destroyed) GameObject.scene.Remove (g);
			GameObject.destroyed.Clear ();
			Time.frames++;
		}

		static List<MonoBehaviour> behaviours () {
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			foreach (GameObject g in GameObject.scene)
				foreach (Component c in g.components)
					if (c is MonoBehaviour m) all.Add (m);
			return all;
		}
	}

	public static class Time {
		internal static int frames;
		/// <summary>
		/// Fixed at 0.02 here, with FixedUpdate called once per frame; in Unity deltaTime follows
		/// the real frame time and FixedUpdate may run zero or several times per frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return frames * deltaTime; } }
	}

	public enum KeyCode { W, A, S, D, Space }

	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode> (); //teclas seguradas, postas pelo hospedeiro
		public static bool GetKey (KeyCode key) { return held.Contains (key); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class Canvas : Component {
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager { //só para o namespace existir
	}
}
