/*
 * Drives a tutorial overlay that steps through numbered child objects for one of four guide types.
 * Begin shows only the root for the chosen type, hides its step children, sets m_CurrentStep to -1
 * and calls On_Next. On_Next increments the step and swaps which child is visible, and at some
 * steps it also operates other popups through m_PopupManger. The two search guides finish at their
 * last step by saving a flag to local data and starting End2, which removes the overlay. The
 * upgrade and equip guides are removed only through End.
 */
using System;
using System.Collections;
using UnityEngine;

public class UIEHPopupWeaponGuide : UIEventHandler
{
	/// <summary>
	/// Guide type chosen by the last Begin call. On_Next branches on it.
	/// </summary>
	private UIEHMainWeaponGuide.EGuideType m_Type;

	/// <summary>
	/// Index of the step currently shown, or -1 just before the first On_Next. Steps past a type's
	/// last step match no branch and change nothing on screen.
	/// </summary>
	private int m_CurrentStep;

	public UIEHPopupWeaponGuide()
	{
	}

	protected override void Awake()
	{
		base.Awake();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Resets the step and hides all four guide roots, so nothing is visible until Begin.
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
		this.m_CurrentStep = 0;
		base.transform.Find("Upgrade").gameObject.SetActive(false);
		base.transform.Find("Equip").gameObject.SetActive(false);
		base.transform.Find("Search").gameObject.SetActive(false);
		base.transform.Find("Search2").gameObject.SetActive(false);
	}

	public override void Open()
	{
	}

	public override void Close()
	{
	}

	public void Begin(UIEHMainWeaponGuide.EGuideType Type)
	{
		// Hides all roots first, so calling Begin again with another type never leaves two guides
		// showing.
		base.gameObject.SetActive(true);
		base.transform.Find("Upgrade").gameObject.SetActive(false);
		base.transform.Find("Equip").gameObject.SetActive(false);
		base.transform.Find("Search").gameObject.SetActive(false);
		base.transform.Find("Search2").gameObject.SetActive(false);
		this.m_Type = Type;
		if (Type == UIEHMainWeaponGuide.EGuideType.EGuideTypeUpgrade)
		{
			base.transform.Find("Upgrade").gameObject.SetActive(true);
			base.transform.Find("Upgrade/04").gameObject.SetActive(false);
			base.transform.Find("Upgrade/05").gameObject.SetActive(false);
			base.transform.Find("Upgrade/06").gameObject.SetActive(false);
			this.BeginUpgrade();
		}
		else if (Type == UIEHMainWeaponGuide.EGuideType.EGuideTypeEquip)
		{
			base.transform.Find("Equip").gameObject.SetActive(true);
			base.transform.Find("Equip/10").gameObject.SetActive(false);
			this.BeginEquip();
		}
		else if (Type == UIEHMainWeaponGuide.EGuideType.EGuideTypeSearch01)
		{
			base.transform.Find("Search").gameObject.SetActive(true);
			base.transform.Find("Search/01").gameObject.SetActive(false);
			base.transform.Find("Search/02").gameObject.SetActive(false);
			base.transform.Find("Search/03").gameObject.SetActive(false);
			base.transform.Find("Search/04").gameObject.SetActive(false);
			this.BeginSearch();
		}
		else if (Type == UIEHMainWeaponGuide.EGuideType.EGuideTypeSearch02)
		{
			base.transform.Find("Search2").gameObject.SetActive(true);
			base.transform.Find("Search2/01").gameObject.SetActive(false);
			base.transform.Find("Search2/02").gameObject.SetActive(false);
			base.transform.Find("Search2/03").gameObject.SetActive(false);
			this.BeginSearch2();
		}
	}

	/// <summary>
	/// Each Begin helper sets the step to -1, so the On_Next call that follows lands on step 0, the
	/// guide's first child.
	/// </summary>
	public void BeginUpgrade()
	{
		this.m_CurrentStep = -1;
		this.On_Next();
	}

	public void BeginEquip()
	{
		this.m_CurrentStep = -1;
		this.On_Next();
	}

	private void BeginSearch()
	{
		this.m_CurrentStep = -1;
		this.On_Next();
	}

	private void BeginSearch2()
	{
		this.m_CurrentStep = -1;
		this.On_Next();
	}

	/// <summary>
	/// Trace for Search01: Begin reaches step 0 and shows Search/01. The next three calls swap to
	/// 02, 03 and 04, and step 2 also opens the dog info popup for entry 0 of the dog list. The
	/// call that reaches step 4 hides 04, closes that popup, saves Dog01 = 1 and starts End2.
	/// </summary>
	private void On_Next()
	{
		this.m_CurrentStep++;
		if (this.m_Type == UIEHMainWeaponGuide.EGuideType.EGuideTypeUpgrade)
		{
			if (this.m_CurrentStep == 0)
			{
				base.transform.Find("Upgrade/04").gameObject.SetActive(true);
			}
			else if (this.m_CurrentStep == 1)
			{
				base.transform.Find("Upgrade/04").gameObject.SetActive(false);
				base.transform.Find("Upgrade/05").gameObject.SetActive(true);
				// At step 1 of the upgrade guide, the overlay also triggers On_UpgradeLevel on the
				// gun info popup. At step 2 it selects the first weapon in the upgrade popup.
				this.m_PopupManger.Pop_GunInfo.GetComponent<UIEHPopupGunInfo>().On_UpgradeLevel();
			}
			else if (this.m_CurrentStep == 2)
			{
				base.transform.Find("Upgrade/05").gameObject.SetActive(false);
				base.transform.Find("Upgrade/06").gameObject.SetActive(true);
				this.m_PopupManger.Pop_WeaponUpgrade.GetComponent<UIEHPopupWeaponUpgrade>().OnSelectFirstWeapon_ForGuide();
			}
		}
		else if (this.m_Type == UIEHMainWeaponGuide.EGuideType.EGuideTypeEquip)
		{
			if (this.m_CurrentStep == 0)
			{
				base.transform.Find("Equip/10").gameObject.SetActive(true);
			}
		}
		else if (this.m_Type == UIEHMainWeaponGuide.EGuideType.EGuideTypeSearch01)
		{
			if (this.m_CurrentStep == 0)
			{
				base.transform.Find("Search/01").gameObject.SetActive(true);
			}
			else if (this.m_CurrentStep == 1)
			{
				base.transform.Find("Search/01").gameObject.SetActive(false);
				base.transform.Find("Search/02").gameObject.SetActive(true);
			}
			else if (this.m_CurrentStep == 2)
			{
				base.transform.Find("Search/02").gameObject.SetActive(false);
				base.transform.Find("Search/03").gameObject.SetActive(true);
				MyDogList.MYDogInfo mYDogInfo = DataManager.Instance().m_MyDogList.GetMyDogInfo(0);
				this.m_PopupManger.Open_PopSearchingDogInfo(CommonDefine.EDogInfoMode.UI_INFO, mYDogInfo.DogIndex);
			}
			else if (this.m_CurrentStep == 3)
			{
				base.transform.Find("Search/03").gameObject.SetActive(false);
				base.transform.Find("Search/04").gameObject.SetActive(true);
			}
			else if (this.m_CurrentStep == 4)
			{
				base.transform.Find("Search/04").gameObject.SetActive(false);
				this.m_PopupManger.Pop_DogsInfo.GetComponent<UIEHPopupSearchingDogInfo>().ClosePopup();
				// The flag is set and written out before End2 starts removing the overlay.
				DataManager.Instance().m_MyLocalData.m_Data.Dog01 = 1;
				DataManager.Instance().m_MyLocalData.Write();
				base.StartCoroutine(this.End2());
			}
		}
		else if (this.m_Type == UIEHMainWeaponGuide.EGuideType.EGuideTypeSearch02)
		{
			if (this.m_CurrentStep == 0)
			{
				base.transform.Find("Search2/01").gameObject.SetActive(true);
			}
			else if (this.m_CurrentStep == 1)
			{
				base.transform.Find("Search2/01").gameObject.SetActive(false);
				base.transform.Find("Search2/02").gameObject.SetActive(true);
			}
			else if (this.m_CurrentStep == 2)
			{
				base.transform.Find("Search2/02").gameObject.SetActive(false);
				base.transform.Find("Search2/03").gameObject.SetActive(true);
			}
			else if (this.m_CurrentStep == 3)
			{
				base.transform.Find("Search2/03").gameObject.SetActive(false);
				// Search02 ends one step earlier, at step 3, and sets Dog02 instead of Dog01.
				DataManager.Instance().m_MyLocalData.m_Data.Dog02 = 1;
				DataManager.Instance().m_MyLocalData.Write();
				base.StartCoroutine(this.End2());
			}
		}
	}

	/// <summary>
	/// Entry point for removing the overlay from outside; it uses the same delayed teardown as the
	/// search guides.
	/// </summary>
	public void End()
	{
		base.StartCoroutine(this.End2());
	}

	/// <summary>
	/// Waits 0.1 seconds of scaled game time, then deactivates the overlay. It clears the UI
	/// manager's m_WeaponGuidePopup reference so that it does not point at the destroyed object.
	/// Finally it destroys the overlay and unloads assets that are no longer referenced.
	/// </summary>
	private IEnumerator End2()
	{
		yield return new WaitForSeconds(0.1f);
		base.gameObject.SetActive(false);
		ObjectManagerScript.UIManagerScript.m_WeaponGuidePopup = null;
		UnityEngine.Object.Destroy(base.gameObject);
		Resources.UnloadUnusedAssets();
		yield break;
	}
}
