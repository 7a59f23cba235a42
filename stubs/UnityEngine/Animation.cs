// Stand-in for the game engine (UnityEngine), which can't be had here: animation clips keep only their
// time and weight, which the game's scripts read; nothing is posed or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length;
	}

	public enum PlayMode { StopAll }

	public enum WrapMode { Default, Once }

	public class AnimationState
	{
		public int layer;
		public float weight;
		public float normalizedTime;
		public WrapMode wrapMode;
		public bool enabled;
		internal float length;
		internal float fadeLength;
	}

	public class Animation : Component
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states.GetValueOrDefault(name);

		public void AddClip(AnimationClip clip)
		{
			states[clip.name] = new AnimationState { length = clip.length };
		}

		public void Play(string name)
		{
			Play(name, PlayMode.StopAll);
		}

		/// <summary>
		/// Stops the other clips and plays this one at full weight at once; a clip already playing
		/// goes on from its time.
		/// </summary>
		public void Play(string name, PlayMode mode)
		{
			CrossFade(name, 0f, mode);
		}

		/// <summary>
		/// Like Play, but the weight rises to 1 over fadeLength seconds.
		/// </summary>
		public void CrossFade(string name, float fadeLength, PlayMode mode)
		{
			foreach (string other in states.Keys)
			{
				if (other != name)
				{
					Stop(other);
				}
			}
			AnimationState state = states[name];
			state.enabled = true;
			state.fadeLength = fadeLength;
			if (fadeLength <= 0f)
			{
				state.weight = 1f;
			}
		}

		/// <summary>
		/// Stops and rewinds the clip; a name without a clip does nothing.
		/// </summary>
		public void Stop(string name)
		{
			AnimationState state = this[name];
			if (state != null)
			{
				state.enabled = false;
				state.weight = 0f;
				state.normalizedTime = 0f;
			}
		}

		internal void Advance()
		{
			foreach (AnimationState state in states.Values)
			{
				if (!state.enabled)
				{
					continue;
				}
				state.normalizedTime += Time.deltaTime / state.length;
				if (state.weight < 1f)
				{
					state.weight = Math.Min(1f, state.weight + Time.deltaTime / state.fadeLength);
				}
				if (state.wrapMode == WrapMode.Once && state.normalizedTime >= 1f)
				{
					state.normalizedTime = 1f;
					state.enabled = false;
				}
			}
		}
	}
}
