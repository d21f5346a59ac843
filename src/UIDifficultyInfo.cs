using UnityEngine;

public class UIDifficultyInfo : BaseBehaviour
{
	public int m_DifficultyNum;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
	
	}

	//set Act info
	public void SetActInfo(bool IsOpen)
	{
	}

	/// <summary>
	/// Any difficulty button starts the match; m_DifficultyNum is not passed on here.
	/// </summary>
	private void On_SelectDifficulty()		
	{
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().GameStart();
	}
}
