// Part of the Unity engine stand-in: Animator (Mecanim). No controller runs here, so its current
// state is empty: no length, no loop.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public float length;
		public bool loop;
	}

	public class Animator : Behaviour
	{
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}
	}
}
