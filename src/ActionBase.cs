/*
 * Base class for actions. On construction it finds the scene object named "Game", its Game2
 * component and that component's object manager, and the second constructor also keeps an owning
 * GameObject. Subclasses override the empty Start, Update, Enter and Exit hooks.
 */
using UnityEngine;

public class ActionBase
{
	protected GameObject m_gameObject;

    protected GameObject Game;
    protected Game2 GameScript;
    protected ObjectManager ObjectManagerScript;
	
	public ActionBase()
	{
        // Game is an instance field that starts null on every new object, so both constructors
        // always run the scene lookups.
        if (Game == null)
        {
            Game = GameObject.Find("Game");
            GameScript = GameObject.Find("Game").GetComponent<Game2>();
            ObjectManagerScript = GameScript.GetObjectManager();
        }
	}
	
	public ActionBase(GameObject gameObject)
	{
        if (Game == null)
        {
            Game = GameObject.Find("Game");
            GameScript = GameObject.Find("Game").GetComponent<Game2>();
            ObjectManagerScript = GameScript.GetObjectManager();

            m_gameObject = gameObject;
        }
	}

	public virtual void Start()
	{
		
	}

	public virtual void Update()
	{

	}

	public virtual void Enter()
	{
		
	}


	public virtual void Exit()
	{	
		
	}

	
}
