// Part of the Unity engine stand-in: ParticleSystem. Emits nothing; keeps its settings.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float duration = 5f;
		public float time;

		public void Play()
		{
		}

		public void Play(bool withChildren)
		{
		}

		public void Stop()
		{
		}

		public void Clear(bool withChildren)
		{
		}
	}
}
