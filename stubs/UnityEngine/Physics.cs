// Substituto do Unity: física 2D de caixas, sem rotação nem gravidade
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		Vector2? target;

		public void MovePosition (Vector2 position) { target = position; }
		public void AddForce (Vector2 force) { velocity += force * Time.deltaTime; } //massa 1

		internal void step () {
			transform.position = target ?? (Vector2)transform.position + velocity * Time.deltaTime;
			target = null;
		}
	}

	public class Collider2D : Component {
		public Vector2 size = new Vector2 (1, 1);
		public bool isTrigger;

		internal bool overlaps (Collider2D o) {
			Vector2 d = transform.position - o.transform.position;
			return Math.Abs (d.x) < (size.x + o.size.x) / 2 && Math.Abs (d.y) < (size.y + o.size.y) / 2;
		}

		internal float? enter (Vector2 start, Vector2 end) { //fração do segmento onde ele entra na caixa
			Vector2 c = transform.position, d = end - start;
			float t0 = 0, t1 = 1;
			for (int i = 0; i < 2; i++) {
				float lo = c [i] - size [i] / 2 - start [i], hi = c [i] + size [i] / 2 - start [i];
				if (d [i] == 0) {
					if (lo > 0 || hi < 0) return null;
				} else {
					t0 = Math.Max (t0, Math.Min (lo / d [i], hi / d [i]));
					t1 = Math.Min (t1, Math.Max (lo / d [i], hi / d [i]));
				}
			}
			return t0 <= t1 ? t0 : null;
		}
	}

	public class Collision2D {
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		/// <summary>
		/// Unity's default hits triggers too.
		/// </summary>
		public static RaycastHit2D Linecast (Vector2 start, Vector2 end) { //gatilhos não contam
			RaycastHit2D hit = new RaycastHit2D ();
			float best = 2;
			foreach (Collider2D c in colliders ())
				if (!c.isTrigger && c.enter (start, end) is float t && t < best) {
					best = t;
					hit.collider = c;
				}
			return hit;
		}

		static List<Collider2D> colliders () {
			return GameObject.scene.ConvertAll (g => g.GetComponent<Collider2D> ()).FindAll (c => c != null);
		}

		/// <summary>
		/// Bodies pass through solid colliders here and only Enter messages are sent, even for
		/// pairs with no Rigidbody2D; Unity pushes solid bodies apart, also sends Stay and Exit,
		/// and needs a Rigidbody2D in the pair.
		/// </summary>
		internal static void step () { //move os corpos e avisa os pares que começam a se tocar
			foreach (GameObject g in GameObject.scene.ToArray ())
				g.GetComponent<Rigidbody2D> ()?.step ();
			List<Collider2D> all = colliders ();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider2D a = all [i], b = all [j];
					if (!a.overlaps (b) || !now.Add ((a, b)) || touching.Contains ((a, b))) continue;
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.SendMessage ("OnTriggerEnter2D", b);
						b.gameObject.SendMessage ("OnTriggerEnter2D", a);
					} else {
						a.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D ());
						b.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D ());
					}
				}
			touching = now;
		}
	}
}
