/*
 * Runs the equipment-compose popup: a base item sits in slot 1, the player picks a second item for
 * slot 2, and both indices go out in one compose request priced in gold. Open resets the slots,
 * buttons and preview. SetBaseEquipment fills slot 1 and sets the grade, On_SelectEquipment clears
 * slot 2 and opens a picker, and SelectEquipment fills slot 2, enables OK and shows the next grade
 * and cost. On_Start checks gold, sends the request and blocks repeats until the wait popup
 * closes; StartEffect then plays the compose animation and opens the info popup for the new item.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupEquipCompose : UIEventHandler {

	/// <summary>
	/// Index of the item in slot 1; it is stored even when the lookup in SetBaseEquipment finds
	/// nothing.
	/// </summary>
	int m_BaseEquipmentIndex;
	/// <summary>
	/// Index of the item in slot 2, or -1 while nothing is chosen; Open and On_SelectEquipment
	/// reset it.
	/// </summary>
	int m_SelectEquipmentIndex;
	/// <summary>
	/// Grade of the base item; it sets both the compose cost and the previewed result grade.
	/// </summary>
	int m_Grade;
	int m_NewEquipmentIndex;
	/// <summary>
	/// True from the moment a compose request is sent until RequestComplete runs, so further taps
	/// on start send nothing.
	/// </summary>
	bool m_Request;
	/// <summary>
	/// Category of the base item, copied in SetBaseEquipment.
	/// </summary>
	public int m_Type;

	public UIEHPopupEquipCompose()
	{
	}
	
	//---------------------------------------------------------------------------------------------------
	protected override void Awake()
	{
		base.Awake();
	}
	//---------------------------------------------------------------------------------------------------
	void Start()
	{
		
	}
	//---------------------------------------------------------------------------------------------------
	void Update()
	{
	}
	//---------------------------------------------------------------------------------------------------
	public override void Initialize()
	{
		base.Initialize();
	}
	//---------------------------------------------------------------------------------------------------
	public override void Open()
	{
		// Slot 2 starts empty with OK disabled, while slot 1 shows its item slot, whose contents
		// only SetBaseEquipment fills.
		m_SelectEquipmentIndex = -1;
		m_Request = false;

		transform.Find("Base/Compose_Result/Stars").gameObject.SetActive(false);
		this.transform.FindChild("Base/Compose_Result/result_level").gameObject.GetComponent<UILabel>().text = string.Empty;
		transform.Find("Base/Slot1/Base/Empty01").gameObject.SetActive(false);
		transform.Find("Base/Slot2/Base/Empty02").gameObject.SetActive(true);
		
		transform.Find("Base/Button/OK_Off").gameObject.SetActive(true);
		transform.Find("Base/Button/OK").gameObject.SetActive(false);
		
		transform.Find("Base/Slot1/Base/EquipSlot").gameObject.SetActive(true);
		transform.Find("Base/Slot2/Base/EquipSlot").gameObject.SetActive(false);
		
		transform.Find("Base/Compose_Result/Font2").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2117) + ":";

		// Rewinds the popup's default clip to time 0 and samples that single frame so the popup
		// shows its opening pose, then disables the state so the clip does not keep running;
		// StartEffect plays it in full later.
		AnimationState t_AniState = gameObject.animation[gameObject.animation.clip.name];
		t_AniState.time = 0;
		t_AniState.enabled = true;
		gameObject.animation.Play(t_AniState.name);
		gameObject.animation.Sample();
		gameObject.animation[gameObject.animation.clip.name].enabled = false;
	}
	
	//---------------------------------------------------------------------------------------------------
	public void SetBaseEquipment(int BaseEquipmentIndex)
	{
		m_BaseEquipmentIndex = BaseEquipmentIndex;
		MyEquipmentList.MYEquipmentInfo t_EquipInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex( BaseEquipmentIndex );
		
		// During the tutorial an index of -1 has no stored item, so a grade-1 placeholder stands
		// in to give m_Grade and m_Type values.
		if(GameObject.Find ("Game").GetComponent<NewTutorialManager> ().m_Tutorial && BaseEquipmentIndex == -1)
		{
			t_EquipInfo = new MyEquipmentList.MYEquipmentInfo ();
			t_EquipInfo.Grade = 1;
		}

		// If the lookup finds nothing outside the tutorial, m_Grade, m_Type and slot 1 keep
		// whatever the previous base item set.
		if(t_EquipInfo != null)
		{
			m_Grade = t_EquipInfo.Grade;
			
			SetEquipmentInfo(this.gameObject.transform.Find("Base/Slot1/Base/EquipSlot/Button").gameObject, m_BaseEquipmentIndex);
			m_Type=t_EquipInfo.Category;
		}
	}

	//---------------------------------------------------------------------------------------------------
	public override void Close()
	{
	}

	public override void SetOpenDepth( int CurrentDepth )
	{
		this.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		// Both slot panels sit one depth above the popup panel so their contents draw over its
		// background.
		this.gameObject.transform.Find("Base/Slot1").GetComponent<UIPanel>().depth = CurrentDepth + 0x1;
		this.gameObject.transform.Find("Base/Slot2").GetComponent<UIPanel>().depth = CurrentDepth + 0x1;
	}
	
	//---------------------------------------------------------------------------------------------------
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(this.gameObject);
		this.gameObject.SetActive(false);
	}
	
	//---------------------------------------------------------------------------------------------------
	public void On_Start()
	{
		if(m_Request == true)
			return;
		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);

	    int Cost = ObjectManagerScript.EquipmentCostTableScript.GetEquipComposeCost(m_Grade);

	    // If the player cannot pay the gold cost for the base grade, nothing is sent and m_Request
	    // stays false, so the button works again.
	    if(ObjectManagerScript.UIManagerScript.UIPopupManagerScript.CheckPrice( CommonDefine.ItemPriceTypeDef.GOLD, Cost) == false)
				return;
		
		m_PopupManger.ClosePopup(m_PopupManger.Pop_EquipmenInfo);
		CSDataProcessor.Instance().RequestEquipmentCompose( m_BaseEquipmentIndex, m_SelectEquipmentIndex);
		// The flag is set right after sending; RequestComplete, passed as the wait popup's close
		// callback, is the only place that clears it.
		m_Request = true;		
		m_PopupManger.Open_WaitLoading(2, true, new UIEHPopupWaitLoading.delegatePopupClose(RequestComplete));
	}
	
	//---------------------------------------------------------------------------------------------------
	public void On_SelectEquipment()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		// Choosing again drops the current pick, so slot 2, the OK button and the result preview
		// return to their state after Open until a new item is chosen.
		m_SelectEquipmentIndex = -1;
		this.gameObject.transform.Find("Base/Slot2/Base/Empty02").gameObject.SetActive(true);
		this.gameObject.transform.Find("Base/Slot2/Base/EquipSlot").gameObject.SetActive(false);
		
		transform.Find("Base/Button/OK_Off").gameObject.SetActive(true);
	    transform.Find("Base/Button/OK").gameObject.SetActive(false);

		// 선택 대상 보유 리스트를 setting한다. 
		transform.Find("Base/Compose_Result/Stars").gameObject.SetActive(false);
		this.transform.FindChild("Base/Compose_Result/result_level").gameObject.GetComponent<UILabel>().text = string.Empty;
		// The picker opens in compose mode with the base index; SelectEquipment is what fills slot
		// 2 again.
		m_PopupManger.Open_PopEquipmenUpgrade(CommonDefine.EUpgradeMode.UI_UPGRADE_EQUIP_COMPOSE, m_BaseEquipmentIndex);
	}
	
	//---------------------------------------------------------------------------------------------------
	public void SelectEquipment( int EquipmentIndex )
	{
		// Stores the pick, shows it in slot 2, turns on OK and refreshes the grade and cost
		// preview.
		m_SelectEquipmentIndex = EquipmentIndex;
		SetEquipmentInfo(this.gameObject.transform.Find("Base/Slot2/Base/EquipSlot/Button").gameObject, m_SelectEquipmentIndex);
		this.gameObject.transform.Find("Base/Slot2/Base/Empty02").gameObject.SetActive(false);
		this.gameObject.transform.Find("Base/Slot2/Base/EquipSlot").gameObject.SetActive(true);
		transform.Find("Base/Button/OK_Off").gameObject.SetActive(false);
	    transform.Find("Base/Button/OK").gameObject.SetActive(true);

		SetResultInfo();
	}

	//---------------------------------------------------------------------------------------------------
	void SetEquipmentInfo( GameObject Item, int Index )
	{
		MyEquipmentList.MYEquipmentInfo t_MyEquipmentInfo = DataManager.Instance().m_MyEquipmentList.GetMyEquipmentInfoByIndex(Index);
		
		if(GameObject.Find ("Game").GetComponent<NewTutorialManager> ().m_Tutorial == true)
		{
			// In the tutorial both index -1 and index 1 are replaced by a built item with serial
			// 111 at level 15 plus EquipLvCheckSum, with category and grade read from the
			// equipment table.
			if(Index == -1||Index==1)
			{
				t_MyEquipmentInfo = new MyEquipmentList.MYEquipmentInfo();
				t_MyEquipmentInfo.EquipnSN = 111;
				EquipmentTable.EquipmentInfo t_ET = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID( t_MyEquipmentInfo.EquipnSN );
				t_MyEquipmentInfo.EquipLv2 = 15 + t_MyEquipmentInfo.EquipLvCheckSum;
				t_MyEquipmentInfo.Exp = 0;
				t_MyEquipmentInfo.Category = t_ET.Category;
				t_MyEquipmentInfo.Grade = t_ET.Grade;
				t_MyEquipmentInfo.IsLock=false;
			}
		}



		// When no item is found, the slot's widgets are left as they were.
		if(t_MyEquipmentInfo != null)
		{
			Item.transform.Find("LabelQuality01").gameObject.SetActive(false);
			Item.transform.Find("LabelQuality02").gameObject.SetActive(false);
			Item.transform.Find("LabelQuality03").gameObject.SetActive(false);
			Item.transform.Find("LabelQuality04").gameObject.SetActive(false);
			
			// The last decimal digit of the serial picks the quality label, e.g. serial 111 gives
			// 1 and shows LabelQuality01; the other labels were hidden first.
			int Quality = t_MyEquipmentInfo.EquipnSN % 10;
			Item.transform.Find("LabelQuality0" + Quality.ToString()).gameObject.SetActive(true);
			Item.transform.Find("LabelQuality0" + Quality.ToString() + "/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(16001, t_MyEquipmentInfo.EquipnSN);
	        Item.transform.Find("Label_Level").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014) + " " + t_MyEquipmentInfo.GetEquipLv();
			
	        Item.transform.Find("Icon/01").GetComponent<UISprite>().spriteName = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID( t_MyEquipmentInfo.EquipnSN ).spriteName;
			Item.transform.Find("Icon/01").GetComponent<UISprite>().MakePixelPerfect();

			Item.transform.Find("Star").gameObject.SetActive(true);
			Item.transform.FindChild("Star/star01").gameObject.SetActive(false);
			Item.transform.FindChild("Star/star02").gameObject.SetActive(false);
			Item.transform.FindChild("Star/star03").gameObject.SetActive(false);
			Item.transform.FindChild("Star/star04").gameObject.SetActive(false);
			Item.transform.FindChild("Star/star05").gameObject.SetActive(false);
			Item.transform.FindChild("Star/star06").gameObject.SetActive(false);

			// Grade N turns on star01 through starN after all six were hidden; a grade outside 1
			// to 6 shows no stars.
			if(t_MyEquipmentInfo.Grade == 1)
				Item.transform.FindChild("Star/star01").gameObject.SetActive(true);
			else if(t_MyEquipmentInfo.Grade == 2)
			{
				Item.transform.FindChild("Star/star01").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star02").gameObject.SetActive(true);
			}
			else if(t_MyEquipmentInfo.Grade == 3)
			{
				Item.transform.FindChild("Star/star01").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star02").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star03").gameObject.SetActive(true);
			}
			else if(t_MyEquipmentInfo.Grade == 4)
			{
				Item.transform.FindChild("Star/star01").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star02").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star03").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star04").gameObject.SetActive(true);
			}
			else if(t_MyEquipmentInfo.Grade == 5)
			{
				Item.transform.FindChild("Star/star01").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star02").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star03").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star04").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star05").gameObject.SetActive(true);
			}
			else if(t_MyEquipmentInfo.Grade == 6)
			{
				Item.transform.FindChild("Star/star01").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star02").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star03").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star04").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star05").gameObject.SetActive(true);
				Item.transform.FindChild("Star/star06").gameObject.SetActive(true);
			}
			
			Item.transform.Find("LvLock").gameObject.SetActive(true);
			Item.transform.Find("Label_Damage_down").gameObject.SetActive(true);
			Item.transform.Find("Label_Damage").gameObject.SetActive(false);

			// The tutorial placeholder shows a fixed 34; real items show GetDefenceAbility with at
			// most one decimal, e.g. 12.34 becomes 12.3 and 12.0 becomes 12.
			if(GameObject.Find ("Game").GetComponent<NewTutorialManager> ().m_Tutorial)
			{
				if(Index == -1||Index==1)
				{
					Item.transform.Find("Label_Damage_down").gameObject.GetComponent<UILabel>().text = "34";
				}
				else
				{
					Item.transform.Find("Label_Damage_down").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}",t_MyEquipmentInfo.GetDefenceAbility());
				}

			}
			else
			{
				Item.transform.Find("Label_Damage_down").gameObject.GetComponent<UILabel>().text = string.Format("{0:##0.#}",t_MyEquipmentInfo.GetDefenceAbility());
			}
		}
	}
	
	//---------------------------------------------------------------------------------------------------
	private void RequestComplete(bool Success)
	{
		// Runs as the wait-loading popup's close callback and re-enables On_Start whatever the
		// outcome.
		m_Request = false;
	}
	
	//---------------------------------------------------------------------------------------------------
	public void StartEffect( int NewEquipIndex )
	{
		// The coroutine can only start while this popup's game object is active.
		StartCoroutine(ShowEffect(NewEquipIndex));
	}
	
	IEnumerator ShowEffect(int NewEquipIndex)
	{
		// Base is hidden for the last half second of the clip, e.g. a 2 s clip keeps it visible
		// for 1.5 s and hidden for 0.5 s.
		float WaitTime = this.gameObject.animation.clip.length;
		
		this.gameObject.animation.Play();
		
		Sound_EquipmentCompose();
		
		yield return new WaitForSeconds(WaitTime - 0.5f);
		
		this.gameObject.transform.Find("Base").gameObject.SetActive(false);
		
		yield return new WaitForSeconds(0.5f);
		
		// Base is turned back on before the popup is deactivated so it is visible the next time
		// the popup opens.
		this.gameObject.transform.Find("Base").gameObject.SetActive(true);
		
		m_PopupManger.ClosePopup(this.gameObject);
		// Deactivating the object stops this coroutine at its next yield, but the info popup still
		// opens because no yield follows; adding one here would cut that call off.
		this.gameObject.SetActive(false);

    	m_PopupManger.Open_PopEquipmenInfo(0, -1, NewEquipIndex, -1, -1, -1, -1);
	}

	//---------------------------------------------------------------------------------------------------
	public void Sound_EquipmentCompose()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buy_guncompose);
	}

	//---------------------------------------------------------------------------------------------------
	void SetResultInfo()
	{
		// The preview is one grade above the base, capped at 6, e.g. grade 3 shows four stars and
		// grade 6 still shows six.
		int nextGrade = m_Grade + 1;
		
		if(nextGrade > 6)
			nextGrade = 6;
		
		transform.Find("Base/Compose_Result/Stars").gameObject.SetActive(true);
		this.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(false);
		this.transform.FindChild("Base/Compose_Result/Stars/star02").gameObject.SetActive(false);
		this.transform.FindChild("Base/Compose_Result/Stars/star03").gameObject.SetActive(false);
		this.transform.FindChild("Base/Compose_Result/Stars/star04").gameObject.SetActive(false);
		this.transform.FindChild("Base/Compose_Result/Stars/star05").gameObject.SetActive(false);
		this.transform.FindChild("Base/Compose_Result/Stars/star06").gameObject.SetActive(false);
		
		if(nextGrade == 1)
			this.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(true);
		else if(nextGrade == 2)
		{
			this.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star02").gameObject.SetActive(true);
		}
		else if(nextGrade == 3)
		{
			this.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star02").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star03").gameObject.SetActive(true);
		}
		else if(nextGrade == 4)
		{
			this.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star02").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star03").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star04").gameObject.SetActive(true);
		}
		else if(nextGrade == 5)
		{
			this.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star02").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star03").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star04").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star05").gameObject.SetActive(true);
		}
		else if(nextGrade == 6)
		{
			this.transform.FindChild("Base/Compose_Result/Stars/star01").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star02").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star03").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star04").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star05").gameObject.SetActive(true);
			this.transform.FindChild("Base/Compose_Result/Stars/star06").gameObject.SetActive(true);
		}
		
		// The cost uses the base grade, the same value On_Start checks against the player's gold,
		// and is written into the result_level label.
		int Cost =ObjectManagerScript.EquipmentCostTableScript.GetEquipComposeCost(m_Grade);
		this.transform.FindChild("Base/Compose_Result/result_level").gameObject.GetComponent<UILabel>().text = Cost.ToString();
	}
	
}
