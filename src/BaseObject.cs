using UnityEngine;

/// <summary>
/// Plain-class counterpart of BaseBehaviour. Subclasses call Awake from their constructors to
/// fetch Game2 and the ObjectManager from the "Game" object.
/// </summary>
public class BaseObject
{
	protected Game2 GameScript;
	protected ObjectManager ObjectManagerScript;

	public BaseObject()
	{
	}

	protected void Awake()
	{
		GameScript = GameObject.Find("Game").GetComponent<Game2>();
		ObjectManagerScript = GameScript.GetObjectManager();
	}

	protected static void Destroy(Object obj)
	{
		Object.Destroy(obj);
	}
}
