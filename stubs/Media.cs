// Stand-in for Unity 4's sound, animation, particles and 3D text (UnityEngine is not here, and
// nothing is heard or drawn): each keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float pitch { get; set; } = 1;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
	}

	public class AnimationState
	{
		// Set by the host, which stands for the clip.
		public float length;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public bool isPlaying { get; private set; }

		public void Play(string animation) => isPlaying = true;
		public void Stop() => isPlaying = false;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play(bool withChildren) => isPlaying = true;
		public void Stop(bool withChildren) => isPlaying = false;
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}
}
