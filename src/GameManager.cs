using UnityEngine;
using System.Collections;

public class GameManager : BaseBehaviour
{
	protected void Awake()
	{
		base.Awake();
	}

	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	public virtual void Init()
	{
	}

	public virtual IEnumerator StartLoading()
	{
		yield break;
	}

	#region GamePlay
	/// <summary>
	/// 게임 진행중에 호출됨.
	/// </summary>
	public virtual void StartPlay()
	{

	}

	/// <summary>
	/// 게임 종료.
	/// </summary>
	public virtual void EndPlay()
	{
	}

	#endregion
}
