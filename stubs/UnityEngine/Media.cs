// Stand-in for Unity's animation, audio and effect components: an Animator whose triggers name the
// state and send a bound clip's events, PlayOneShot writing `sfx <clip>`, and renderers and
// particle systems whose settings are only stored.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		internal List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) => events.Add(e);
	}

	public struct AnimatorStateInfo
	{
		public int fullPathHash;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		int state = StringToHash("Base Layer.Idle");
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		List<(AnimationEvent e, float left)> pending = new List<(AnimationEvent, float)>();

		// The clip the trigger plays: its events reach this GameObject after their time.
		public void Bind(string trigger, AnimationClip clip) => clips[trigger] = clip;

		// Trigger "isWalk" leads to state "Base Layer.Walk".
		public void SetTrigger(string name)
		{
			state = StringToHash("Base Layer." + (name.StartsWith("is") ? name.Substring(2) : name));
			pending.Clear();
			if (clips.TryGetValue(name, out AnimationClip clip))
				foreach (AnimationEvent e in clip.events) pending.Add((e, e.time));
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { fullPathHash = state };

		public static int StringToHash(string name)
		{
			int hash = unchecked((int)2166136261);
			foreach (char c in name) hash = unchecked((hash ^ c) * 16777619);
			return hash;
		}

		internal void Advance()
		{
			for (int i = 0; i < pending.Count; i++)
				pending[i] = (pending[i].e, pending[i].left - Time.deltaTime * speed);
			foreach (var (e, left) in pending.ToArray())
				if (left <= 0)
				{
					pending.Remove((e, left));
					gameObject.SendMessage(e.functionName);
				}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Engine.Out.WriteLine("sfx " + clip.name);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class LineRenderer : Renderer
	{
		public void SetPosition(int index, Vector3 position) { }
	}

	public class TrailRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public bool enableEmission;
		public EmissionModule emission;

		public struct EmissionModule
		{
			public bool enabled;
		}
	}
}
