// Stand-in for the Unity engine (UnityEngine): GUI textures and texts, renderers, colliders and
// animations. Clips are blank placeholders that last the length the scene gives them, else 1 s.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Renderer : Component
	{
	}

	public class Collider : Component
	{
	}

	public class AnimationState
	{
		public float time;
		public float weight;
		public float length;
		public bool enabled;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>
		/// Clip lengths in seconds that the scene gives; other clips last 1 s.
		/// </summary>
		public Dictionary<string, float> lengths = new Dictionary<string, float>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state))
				{
					float length;
					state = new AnimationState();
					state.length = lengths.TryGetValue(name, out length) ? length : 1;
					states[name] = state;
				}
				return state;
			}
		}

		/// <summary>
		/// Stops the other clips and plays this one from the start.
		/// </summary>
		public void Play(string animation)
		{
			foreach (AnimationState state in states.Values)
			{
				state.enabled = false;
			}
			AnimationState s = this[animation];
			s.time = 0;
			s.weight = 1;
			s.enabled = true;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState state in states.Values)
				{
					if (state.enabled)
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			return states.ContainsKey(name) && states[name].enabled;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in states.Values)
			{
				if (state.enabled)
				{
					state.time += deltaTime;
					if (state.time >= state.length)
					{
						state.time = state.length;
						state.enabled = false;
					}
				}
			}
		}
	}
}
