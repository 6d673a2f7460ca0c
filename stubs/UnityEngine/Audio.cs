// Substituto do Unity: animação, som e interface; tocar um som é escrever o nome do clipe
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Animator : Component {
		Dictionary<string, object> values = new Dictionary<string, object> ();
		public void SetBool (string name, bool value) { values [name] = value; }
		public void SetFloat (string name, float value) { values [name] = value; }
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		/// <summary>
		/// Play only prints the clip name here, whereas Unity plays the audio.
		/// </summary>
		public void Play () { Console.WriteLine ("som: " + clip.name); }
	}

	public static class Resources {
		public static Object[] LoadAll (string path) { //um clipe por arquivo em Resources/<path>/
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists (dir)) return new Object[0];
			return Directory.GetFiles (dir).OrderBy (f => f).Select (f => new AudioClip { name = Path.GetFileNameWithoutExtension (f) }).ToArray ();
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Component {
		public Action onClick; //o que o OnClick da cena chama
	}

	public class Text : Component {
	}
}
