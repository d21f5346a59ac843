/*
 * Runs a step-by-step tutorial panel. Initialize hides every child page and calls Hide with true
 * for weapon list indices 0 to 3. Begin shows the panel and starts at step 0. Each On_Next call
 * swaps which numbered page (and the GunWork or GunTranscend picture) is visible. At step 7 the
 * tutorial is marked done in local data and saved. End then destroys the panel after a short delay
 * and calls Hide with false for the same four indices.
 */
using UnityEngine;
using System.Collections;

public class UIEHTranscendTutorial : UIEventHandler {
	/// <summary>
	/// Index of the tutorial page on screen; Begin sets it to -1 so that the first increment in
	/// On_Next lands on page 0.
	/// </summary>
	private int m_CurrentStep;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void Initialize()
	{
		base.Initialize();

		// Every child starts hidden, so only On_Next decides what appears; Find returns null for a
		// missing child name, and reading gameObject from it throws.
		transform.Find("01").gameObject.SetActive(false);
		transform.Find("02").gameObject.SetActive(false);
		transform.Find("03").gameObject.SetActive(false);
		transform.Find("04").gameObject.SetActive(false);
		transform.Find("05").gameObject.SetActive(false);
		transform.Find("06").gameObject.SetActive(false);
		transform.Find("07").gameObject.SetActive(false);
		transform.Find("Base").gameObject.SetActive(false);
		transform.Find("GunTranscend").gameObject.SetActive(false);
		transform.Find("GunWork").gameObject.SetActive(false);
		transform.Find("Popup_base").gameObject.SetActive(false);
		
		// The same four indices are passed with false in End, so the two groups of calls must stay
		// matched.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(0, true);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(1, true);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(2, true);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(3, true);

		m_CurrentStep = 0;
	}
	
	public override void Open()
	{
	}
	
	public override void Close()
	{
	}

	public void Begin()
	{
		gameObject.SetActive(true);
		// This is -1 rather than 0 because On_Next increments before it tests the value.
		m_CurrentStep = -1;
		On_Next();
	}

	private void On_Next()
	{
		// Each call moves exactly one step: Begin's call gives 0, and two more calls reach 2,
		// where GunWork is swapped for GunTranscend; values above 7 match no branch and do
		// nothing.
		m_CurrentStep += 1;
		if(m_CurrentStep == 0)
		{
			// Base and Popup_base stay on through every later step; no branch turns them off, and
			// they go only when End destroys the whole panel.
			transform.Find("Base").gameObject.SetActive(true);
			transform.Find("Popup_base").gameObject.SetActive(true);
			transform.Find("01").gameObject.SetActive(true);
		}
		else if(m_CurrentStep == 1)
		{
			transform.Find("01").gameObject.SetActive(false);
			transform.Find("02").gameObject.SetActive(true);
			transform.Find("GunWork").gameObject.SetActive(true);
		}
		else if(m_CurrentStep == 2)
		{
			transform.Find("02").gameObject.SetActive(false);
			transform.Find("GunWork").gameObject.SetActive(false);
			transform.Find("03").gameObject.SetActive(true);
			transform.Find("GunTranscend").gameObject.SetActive(true);
		}
		else if(m_CurrentStep == 3)
		{
			transform.Find("03").gameObject.SetActive(false);
			transform.Find("04").gameObject.SetActive(true);
		}
		else if(m_CurrentStep == 4)
		{
			transform.Find("04").gameObject.SetActive(false);
			transform.Find("05").gameObject.SetActive(true);
		}
		else if(m_CurrentStep == 5)
		{
			transform.Find("05").gameObject.SetActive(false);
			transform.Find("06").gameObject.SetActive(true);
		}
		else if(m_CurrentStep == 6)
		{
			transform.Find("06").gameObject.SetActive(false);
			transform.Find("07").gameObject.SetActive(true);
		}
		else if(m_CurrentStep == 7)
		{
			// The coroutine waits 0.1 seconds before doing anything, so the flag is set and
			// written to disk before the panel disappears.
			StartCoroutine(End());
			DataManager.Instance().m_MyLocalData.m_Data.TutorialTranscend = 1;
			DataManager.Instance().m_MyLocalData.Write();
		}
	}
	private IEnumerator End()
	{
		yield return new WaitForSeconds(0.1f);
		gameObject.SetActive(false);
		// Destroy is deferred to the end of the frame, so the lines below still run in this same
		// step.
		Destroy(gameObject);
		
		Resources.UnloadUnusedAssets();
		
		// Calls Hide with false for the four indices hidden in Initialize, letting the weapon list
		// return to normal once the tutorial is gone.
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(0, false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(1, false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(2, false);
		ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Weapon_Select.GetComponent<UIEHMainWeaponSelect>().UI_WeaponList.GetComponent<WeaponSelect_ItemList>().Hide(3, false);
	}
}
