// Part of the Unity engine stand-in: legacy Animation. Nothing is posed; each state keeps what was
// played, its speed, time and wrap mode, and its time runs with Time.time while it plays, so a
// clip that does not loop ends after its length.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public int layer;
		public WrapMode wrapMode;
		internal Animation m_Animation;
		bool m_Enabled;
		float m_Time;
		float m_Speed = 1f;
		float m_SetAt;

		public float length
		{
			get { return clip != null ? clip.length : 0f; }
		}

		public bool enabled
		{
			get
			{
				Settle();
				return m_Enabled;
			}
			set
			{
				Settle();
				m_Time = Running();
				m_Enabled = value;
				m_SetAt = Time.time;
			}
		}

		public float time
		{
			get
			{
				Settle();
				return Running();
			}
			set
			{
				m_Time = value;
				m_SetAt = Time.time;
			}
		}

		public float speed
		{
			get { return m_Speed; }
			set
			{
				m_Time = Running();
				m_SetAt = Time.time;
				m_Speed = value;
			}
		}

		// An existing state counts as true.
		public static implicit operator bool(AnimationState state)
		{
			return (object)state != null;
		}

		public void AddMixingTransform(Transform mix)
		{
		}

		float Running()
		{
			if (!m_Enabled)
			{
				return m_Time;
			}
			return m_Time + (Time.time - m_SetAt) * m_Speed;
		}

		// A state that does not loop stops and rewinds once its time has passed its length.
		void Settle()
		{
			if (m_Enabled && (wrapMode == WrapMode.Default || wrapMode == WrapMode.Once))
			{
				float t = Running();
				if (t >= length || t < 0f)
				{
					m_Enabled = false;
					m_Time = 0f;
				}
			}
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		AnimationClip m_Clip;
		WrapMode m_WrapMode;
		List<AnimationState> m_List = new List<AnimationState>();

		// A copy of the object starts with its own states, set up as the original's were.
		List<AnimationState> m_States
		{
			get
			{
				if (m_List.Count > 0 && m_List[0].m_Animation != this)
				{
					List<AnimationState> own = new List<AnimationState>();
					foreach (AnimationState source in m_List)
					{
						AnimationState state = new AnimationState();
						state.name = source.name;
						state.clip = source.clip;
						state.layer = source.layer;
						state.wrapMode = source.wrapMode;
						state.speed = source.speed;
						state.m_Animation = this;
						own.Add(state);
					}
					m_List = own;
				}
				return m_List;
			}
		}

		// The default clip, which has a state of its own name.
		public AnimationClip clip
		{
			get { return m_Clip; }
			set
			{
				m_Clip = value;
				if (value != null && this[value.name] == null)
				{
					AddClip(value, value.name);
				}
			}
		}

		public WrapMode wrapMode
		{
			get { return m_WrapMode; }
			set
			{
				m_WrapMode = value;
				for (int i = 0; i < m_States.Count; i++)
				{
					m_States[i].wrapMode = value;
				}
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				for (int i = 0; i < m_States.Count; i++)
				{
					if (m_States[i].name == name)
					{
						return m_States[i];
					}
				}
				return null;
			}
		}

		public bool isPlaying
		{
			get
			{
				for (int i = 0; i < m_States.Count; i++)
				{
					if (m_States[i].enabled)
					{
						return true;
					}
				}
				return false;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return new List<AnimationState>(m_States).GetEnumerator();
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = this[newName];
			if (state == null)
			{
				state = new AnimationState();
				state.name = newName;
				state.m_Animation = this;
				m_States.Add(state);
			}
			state.clip = clip;
			state.wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : m_WrapMode;
		}

		public void RemoveClip(string clipName)
		{
			m_States.Remove(this[clipName]);
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState state = this[name];
			return state != null ? state.clip : null;
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.enabled;
		}

		// Plays the default clip.
		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		// Stops the other states on its layer and plays this one on from its current time (a state
		// that was stopped or ran out is already rewound); false when there is no such state.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogWarning("Animation " + name + ": no state named " + animation);
				return false;
			}
			for (int i = 0; i < m_States.Count; i++)
			{
				if (!ReferenceEquals(m_States[i], state) && m_States[i].layer == state.layer)
				{
					m_States[i].enabled = false;
					m_States[i].time = 0f;
				}
			}
			state.enabled = true;
			return true;
		}

		// Without blending, a cross-fade ends where a Play does.
		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public void Stop()
		{
			for (int i = 0; i < m_States.Count; i++)
			{
				m_States[i].enabled = false;
				m_States[i].time = 0f;
			}
		}

		public void Stop(string name)
		{
			AnimationState state = this[name];
			if (state != null)
			{
				state.enabled = false;
				state.time = 0f;
			}
		}

		public void Sample()
		{
		}
	}
}
