/*
 * Runs a step-by-step tutorial overlay for the weapon upgrade, equip and search flows. Begin
 * resets the section roots, shows the one for the chosen type, then calls a Begin method that sets
 * the step to -1 and calls On_Next. For upgrade and equip, each On_Next call swaps the visible
 * hint child. Step 3 opens the matching popup, starts the separate popup guide and schedules
 * teardown. Search types go straight to the popup guide and teardown. End2 waits, clears the
 * manager's reference, destroys this object and unloads unused assets.
 */
using UnityEngine;
using System.Collections;

public class UIEHMainWeaponGuide : UIEventHandler 
{
	public enum EGuideType
	{
		EGuideTypeUpgrade=0,
		EGuideTypeEquip,
		EGuideTypeSearch01,
		EGuideTypeSearch02,
	};

	/// <summary>
	/// Set by Begin and read by On_Next to choose the branch.
	/// </summary>
	private EGuideType m_Type;
	/// <summary>
	/// -1 before the first On_Next; upgrade and equip use steps 0 to 3.
	/// </summary>
	private int m_CurrentStep=0;
	private GameObject m_PopupGuide;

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

	public override void Initialize()
	{
		base.Initialize();	
		m_CurrentStep=0;
	}

	public override void Open()
	{
	}
	
	public override void Close()
	{
	}




	public void Begin(EGuideType Type, GameObject PopupGuide)
	{
		this.gameObject.SetActive(true);
		
		m_PopupGuide=PopupGuide;
		// Hidden here and started only from On_Next's final step.
		m_PopupGuide.SetActive(false);
		
		// All four roots are reset first, so a reused object shows only the section for the new
		// type.
		transform.Find("Upgrade").gameObject.SetActive(false);
		transform.Find("Equip").gameObject.SetActive(false);
		transform.Find("Search").gameObject.SetActive(false);
		transform.Find("Search2").gameObject.SetActive(false);
		m_Type=Type;
		if (Type == EGuideType.EGuideTypeUpgrade)
		{
			transform.Find("Upgrade").gameObject.SetActive(true);
			
			transform.Find("Upgrade/01").gameObject.SetActive(false);
			transform.Find("Upgrade/02").gameObject.SetActive(false);
			transform.Find("Upgrade/03").gameObject.SetActive(false);
			
			BeginUpgrade();
		}
		else if (Type == EGuideType.EGuideTypeEquip)
		{
			transform.Find("Equip").gameObject.SetActive(true);
			transform.Find("Equip/07").gameObject.SetActive(false);
			transform.Find("Equip/08").gameObject.SetActive(false);
			transform.Find("Equip/09").gameObject.SetActive(false);
			
			BeginEquip();
		}
		if (Type == EGuideType.EGuideTypeSearch01 ||
			Type == EGuideType.EGuideTypeSearch02)
		{
			BeginSearch();
		}
	}




	public void BeginUpgrade()
	{
		// Starting at -1 lets On_Next's pre-increment land on step 0, which shows Upgrade/01.
		m_CurrentStep=-1;
		On_Next();
	}

	public void BeginEquip()
	{
		m_CurrentStep=-1;
		On_Next();
	}

	private void BeginSearch()
	{
		m_CurrentStep=-1;
		On_Next();
	}

	private void On_Next()
	{
		m_CurrentStep++;
		if (m_Type == EGuideType.EGuideTypeUpgrade)
		{
			if (m_CurrentStep == 0)
			{
				transform.Find("Upgrade/01").gameObject.SetActive(true);
			}
			else if (m_CurrentStep == 1)
			{
				transform.Find("Upgrade/01").gameObject.SetActive(false);
				transform.Find("Upgrade/02").gameObject.SetActive(true);
			}
			else if (m_CurrentStep == 2)
			{
				transform.Find("Upgrade/02").gameObject.SetActive(false);
				transform.Find("Upgrade/03").gameObject.SetActive(true);
				// Step 2 also opens the weapon popup on the main screen while hint 03 is shown.
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Open_WeaponPopupOpenForGuide();
			}
			else if (m_CurrentStep == 3)
			{
				transform.Find("Upgrade/03").gameObject.SetActive(false);			
				
				// The gun info popup opens for the guide's base weapon, and the popup guide takes
				// over from this overlay.
				m_PopupManger.Open_GunInfo(DataManager.Instance().m_MyWeaponList.GetGuideBaseWeaponInfo().WeaponIndex,0,0);
				m_PopupGuide.GetComponent<UIEHPopupWeaponGuide>().Begin(m_Type);
				StartCoroutine(End2());
			}
		}
		else if (m_Type == EGuideType.EGuideTypeEquip)
		{
			if (m_CurrentStep == 0)
			{
				transform.Find("Equip/07").gameObject.SetActive(true);
			}
			else if (m_CurrentStep == 1)
			{
				transform.Find("Equip/07").gameObject.SetActive(false);
				transform.Find("Equip/08").gameObject.SetActive(true);
			}
			else if (m_CurrentStep == 2)
			{			
				transform.Find("Equip/08").gameObject.SetActive(false);
				transform.Find("Equip/09").gameObject.SetActive(true);
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Open_WeaponPopupOpenForGuide();
			}	
			else if (m_CurrentStep == 3)
			{
				transform.Find("Equip/09").gameObject.SetActive(false);
				
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopGunEquip(DataManager.Instance().m_MyWeaponList.GetGuideBaseWeaponInfo().WeaponIndex);
				m_PopupGuide.GetComponent<UIEHPopupWeaponGuide>().Begin(m_Type);
				StartCoroutine(End2());
			}
		}
		else if (m_Type == EGuideType.EGuideTypeSearch01 || m_Type == EGuideType.EGuideTypeSearch02)
		{
			m_PopupGuide.GetComponent<UIEHPopupWeaponGuide>().Begin(m_Type);
			// Search types end on the first On_Next call, with no visible steps here.
			StartCoroutine(End2());
		}

	}

	
	public void End()
	{
		StartCoroutine(End2());
	}

	private IEnumerator End2()
	{
		yield return new WaitForSeconds(0.1f);
		gameObject.SetActive(false);
	
		
		// Clearing the manager's reference before Destroy leaves it null rather than pointing at a
		// destroyed object.
		ObjectManagerScript.UIManagerScript.m_WeaponGuideMain=null;
		Destroy(this.gameObject);
		Resources.UnloadUnusedAssets();		
	}
}
