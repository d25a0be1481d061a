// Stand-in for the Unity engine (UnityEngine): a plain engine that runs the scripts without drawing. Not the real engine.
// This file: Animator (states, normalized time, animation events), ParticleSystem, AudioSource, AudioClip.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int nameHash { get; internal set; }
		public float normalizedTime { get; internal set; }
	}

	/// <summary>
	/// Plays named states per layer. Normalized time = seconds played * speed / length of the state (1 s unless
	/// SetLength says otherwise) and keeps growing past 1 (a looping clip). There are no transitions: a state
	/// plays until Play is called again. The scene attaches the events its clips would carry with AddEvent.
	/// State names are matched for events and lengths without any "Layer." prefix ("Base.idle" = "idle").
	/// </summary>
	public sealed class Animator : Behaviour
	{
		internal sealed class Layer
		{
			public string State;
			public int Hash;
			public float Time;
			public bool Fresh;
		}

		internal sealed class AnimEvent
		{
			public string State;
			public float Time;
			public string Method;
		}

		Dictionary<int, Layer> m_Layers = new Dictionary<int, Layer>();
		Dictionary<int, float> m_Weights = new Dictionary<int, float>();
		Dictionary<string, float> m_Lengths = new Dictionary<string, float>();
		List<AnimEvent> m_Events = new List<AnimEvent>();

		public float speed { get; set; } = 1f;

		public static int StringToHash(string name)
		{
			unchecked
			{
				uint h = 2166136261;
				foreach (char c in name)
					h = (h ^ c) * 16777619;
				return (int)h;
			}
		}

		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

		public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }

		/// <summary>
		/// Plays the state on the layer (-1 = 0) from normalizedTime; with a negative time (the default) a state
		/// already playing on that layer goes on, another starts from 0.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime)
		{
			if (layer < 0)
				layer = 0;
			if (normalizedTime < 0 && m_Layers.TryGetValue(layer, out Layer current) && current.State == stateName)
				return;
			m_Layers[layer] = new Layer
			{
				State = stateName,
				Hash = StringToHash(stateName),
				Time = normalizedTime >= 0 ? normalizedTime : 0,
				Fresh = true
			};
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (!m_Layers.TryGetValue(layerIndex, out Layer l))
				return new AnimatorStateInfo();
			return new AnimatorStateInfo { nameHash = l.Hash, normalizedTime = l.Time };
		}

		public void SetLayerWeight(int layerIndex, float weight) { m_Weights[layerIndex] = weight; }

		public float GetLayerWeight(int layerIndex) { return m_Weights.TryGetValue(layerIndex, out float w) ? w : 1f; }

		/// <summary>Scene set-up: when `state` plays past `normalizedTime` (each loop), `method` is called on the object's scripts.</summary>
		public void AddEvent(string state, float normalizedTime, string method)
		{
			m_Events.Add(new AnimEvent { State = ShortName(state), Time = normalizedTime, Method = method });
		}

		/// <summary>Scene set-up: the clip length of a state in seconds (default 1).</summary>
		public void SetLength(string state, float seconds) { m_Lengths[ShortName(state)] = seconds; }

		static string ShortName(string state) { return state.Substring(state.LastIndexOf('.') + 1); }

		internal void Advance(float dt)
		{
			foreach (KeyValuePair<int, Layer> pair in new List<KeyValuePair<int, Layer>>(m_Layers))
			{
				Layer l = pair.Value;
				string state = ShortName(l.State);
				float length = m_Lengths.TryGetValue(state, out float seconds) && seconds > 0 ? seconds : 1f;
				float from = l.Time, to = from + dt * speed / length;
				if (to <= from)
					continue;
				l.Time = to;
				bool fresh = l.Fresh;
				l.Fresh = false;
				foreach (AnimEvent e in m_Events.ToArray())
				{
					if (e.State != state)
						continue;
					// The first pass of e.Time + k (k = 0, 1, ...) at or after `from`.
					float at = e.Time + Math.Max(0, (float)Math.Ceiling(from - e.Time));
					if (!fresh && at <= from)
						at += 1;
					if (at > to)
						continue;
					Engine.Send(gameObject, e.Method);
					if (m_Destroyed || !m_Layers.TryGetValue(pair.Key, out Layer now) || now != l)
						break;
				}
				if (m_Destroyed)
					return;
			}
		}
	}

	/// <summary>Stopped until Play; a played system stops by itself after `duration` seconds (default 1).</summary>
	public sealed class ParticleSystem : Component
	{
		bool m_Playing;
		float m_Time;

		public float duration { get; set; } = 1f;
		public bool isStopped { get { return !m_Playing; } }

		public void Play()
		{
			m_Playing = true;
			m_Time = 0;
		}

		public void Stop() { m_Playing = false; }

		internal void Advance(float dt)
		{
			if (m_Playing && (m_Time += dt) >= duration)
				m_Playing = false;
		}
	}

	public sealed class AudioClip : Object { }

	/// <summary>No sound: Play/Stop keep isPlaying; a clip not looped ends after one second.</summary>
	public sealed class AudioSource : Behaviour
	{
		const float ClipSeconds = 1f;
		float m_Time;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			m_Time = 0;
		}

		public void Stop() { isPlaying = false; }

		internal void Advance(float dt)
		{
			if (isPlaying && !loop && (m_Time += dt) >= ClipSeconds)
				isPlaying = false;
		}
	}
}
