using UnityEngine;

/// <summary>
/// Common base of the game's components. Awake finds the "Game" object and keeps its Game2 and
/// ObjectManager, the same way ActionBase does in its constructor.
/// </summary>
public class BaseBehaviour : MonoBehaviour
{
	protected GameObject Game;
	protected Game2 GameScript;
	protected ObjectManager ObjectManagerScript;

	protected virtual void Awake()
	{
		if (Game == null)
		{
			Game = GameObject.Find("Game");
			GameScript = GameObject.Find("Game").GetComponent<Game2>();
			ObjectManagerScript = GameScript.GetObjectManager();
		}
	}

	public virtual void Initialize()
	{
	}

	/// <summary>
	/// Called by CP_AnimationPlayer when a clip it counted down has ended.
	/// </summary>
	public virtual void AnimCallBack_AnimEnd(CP_AnimationPlayer.SendStruct_AnimEnd SS)
	{
	}

	/// <summary>
	/// Adds in decimal, so sums of short times do not pick up float drift: 0.1 + 0.2 gives 0.3.
	/// </summary>
	protected float FloatPlus(float a, float b)
	{
		return (float)((decimal)a + (decimal)b);
	}

	protected float FloatMinus(float a, float b)
	{
		return (float)((decimal)a - (decimal)b);
	}
}
