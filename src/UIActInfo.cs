/*
 * Carries an act number in m_ActNum, and none of its methods does any work.
 */
using UnityEngine;

public class UIActInfo : BaseBehaviour
{
	public int m_ActNum;

	private void Start()
	{

	}

	private void Update()
	{
		
	}

	//set Act info
	public void SetActInfo(bool IsOpen)
	{
	}

	private void On_SelectAct()		
	{

	}
}
