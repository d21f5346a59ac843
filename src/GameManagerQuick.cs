/*
 * Runs a game session directly without the menu UI. It is the manager Game2 attaches when m_UIMode
 * is false. Init builds the UI and starts data creation, then Game2's StartLoading call runs
 * StartGamePlayQuick to enable the player and start the stage and round. Ending play opens Game2's
 * quit dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManagerQuick : GameManager
{
	void Awake()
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

	public override void Init()
	{
		InitGamePlayQuick();
		
		base.Init();
	}

	public override IEnumerator StartLoading()
	{
		yield return StartCoroutine(StartGamePlayQuick());
	}

	#region Briefing
	/// <summary>
	/// 게임시작 전 준비.
	/// </summary>
	public void InitGamePlayQuick()
	{
		ObjectManagerScript.CreateUIManager ();
		
		// Both coroutines are started without waiting, so InitGamePlayObject runs after only their
		// first step.
		StartCoroutine (ObjectManagerScript.CreateInitData (false));
		StartCoroutine (ObjectManagerScript.CreateGamePlayData (false));

		ObjectManagerScript.InitGamePlayObject ();
		
		ObjectManagerScript.UIManagerScript.ChangePage(UIManager.UIPageType.eUI_Page_InGameDirect);
	}


	#endregion

	IEnumerator StartGamePlayQuick()
    {
		// Defers the player and stage setup by one frame, so it runs after the Init-time
		// coroutines have advanced.
		yield return null;

		ObjectManagerScript.PlayerScript.m_Enable = true;
		
		ObjectManagerScript.PlayerScript.StartParachuteLanding(GameScript.m_ParachuteStart);
		
		ObjectManagerScript.StageManagerScript.InitStage ();		
		// The Berserker stage manager is optional and is initialized only when present.
		if (ObjectManagerScript.StageManagerScript_Berserker != null)
			ObjectManagerScript.StageManagerScript_Berserker.InitStage_Berserker();

		ObjectManagerScript.RoundManagerScript.StartRound ();
    }
	
	#region GamePlay
	/// <summary>
	/// StartPlay 발동.
	/// </summary>
	public override void StartPlay()
	{
	}
	/// <summary>
	/// EndPlay 발동.
	/// </summary>
	public override void EndPlay()
	{
		// Hands off to Game2's exit dialog and pause handling.
		GameScript.QuitApplication();
	}
	#endregion
}
