// Part of the Unity engine stand-in: audio. Nothing is heard; a source keeps its settings and
// plays for its clip's length (or until stopped, when it loops).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public int priority = 128;
		bool m_Playing;
		float m_StartedAt;

		public bool isPlaying
		{
			get
			{
				if (m_Playing && !loop && (clip == null || Time.unscaledTime - m_StartedAt >= clip.length / pitch))
				{
					m_Playing = false;
				}
				return m_Playing;
			}
		}

		public void Play()
		{
			m_Playing = true;
			m_StartedAt = Time.unscaledTime;
		}

		public void Stop()
		{
			m_Playing = false;
		}
	}

	public class AudioListener : Behaviour
	{
	}
}
