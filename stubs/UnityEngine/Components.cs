// Stand-in for the Unity engine's built-in components: animator, audio, renderers, camera, canvas
// group, and the assets they hold (sprites, clips). There is no renderer or sound device: each keeps
// its state only.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object {
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object {
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class Renderer : Component {
		public bool enabled = true;
	}
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour {
		public float aspect = 16f / 9f;
		/// <summary>The active camera tagged "MainCamera".</summary>
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); } }
	}

	public class CanvasGroup : Component {
		public float alpha = 1;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop;
		double from = double.MaxValue, until;
		/// <summary>The last clip started, and the volume it was given.</summary>
		public AudioClip lastClip;
		public float lastVolume;

		public bool isPlaying { get { return World.realtime >= from && (loop || World.realtime < until); } }
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay) {
			if (clip == null) return;
			from = World.realtime + delay;
			until = from + clip.length;
			lastClip = clip; lastVolume = volume;
		}
		public void PlayOneShot(AudioClip shot) { PlayOneShot(shot, 1); }
		public void PlayOneShot(AudioClip shot, float volumeScale) {
			if (shot == null) return;
			if (!isPlaying) { from = World.realtime; until = from + shot.length; }
			lastClip = shot; lastVolume = volume * volumeScale;
		}
		public void Stop() { from = double.MaxValue; }
	}

	public struct AnimatorStateInfo {
		internal string layer, state;
		/// <summary>True for "State" or "Layer.State".</summary>
		public bool IsName(string name) { return name == state || name == layer + "." + state; }
	}

	/// <summary>The scene gives each state its length, the state that follows and the method its end
	/// event sends; Play starts a state on its layer ("layer.state"), and playing the current state
	/// again does not restart it.</summary>
	public class Animator : Behaviour {
		public const string BaseLayer = "Base Layer";
		public class State { public float length; public string next, evnt; public bool unscaled; }
		public float speed = 1;
		Dictionary<string, State> states = new Dictionary<string, State>();
		Dictionary<string, string> current = new Dictionary<string, string>();
		Dictionary<string, float> clock = new Dictionary<string, float>();
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		/// <summary>Adds a state of the controller; the first of a layer is where the layer starts.</summary>
		public Animator AddState(string name, float length = 0, string next = null, string evnt = null, bool unscaled = false) {
			states[Full(name)] = new State { length = length, next = next, evnt = evnt, unscaled = unscaled };
			string layer = Layer(name);
			if (!current.ContainsKey(layer)) { current[layer] = Short(name); clock[layer] = 0; }
			return this;
		}
		public void Play(string stateName) {
			string layer = Layer(stateName), state = Short(stateName);
			if (current.TryGetValue(layer, out string now) && now == state) return;
			current[layer] = state; clock[layer] = 0;
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo { layer = BaseLayer, state = CurrentState(BaseLayer) };
		}
		public string CurrentState(string layer = BaseLayer) { return current.TryGetValue(layer, out string s) ? s : ""; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }

		internal void Advance() {
			if (!enabled) return;
			foreach (string layer in current.Keys.ToList()) {
				if (!states.TryGetValue(layer + "." + current[layer], out State s) || s.length <= 0) continue;
				float before = clock[layer];
				clock[layer] += (s.unscaled ? Time.unscaledDeltaTime : Time.deltaTime) * speed;
				if (before >= s.length || clock[layer] < s.length) continue;
				string was = current[layer];
				if (s.evnt != null) World.Message(gameObject, s.evnt);
				if (s.next != null && current[layer] == was) { current[layer] = s.next; clock[layer] = 0; }
			}
		}
		internal override void OnCloned() {
			current = new Dictionary<string, string>(current);
			clock = new Dictionary<string, float>(clock);
			parameters = new Dictionary<string, object>(parameters);
		}
		static string Layer(string name) { int i = name.LastIndexOf('.'); return i < 0 ? BaseLayer : name.Substring(0, i); }
		static string Short(string name) { int i = name.LastIndexOf('.'); return i < 0 ? name : name.Substring(i + 1); }
		static string Full(string name) { return Layer(name) + "." + Short(name); }
	}
}
