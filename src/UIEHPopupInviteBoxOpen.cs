/*
 * Runs a box-opening popup that reveals received items one at a time from a list, picking only
 * items of the kind selected by a type code. SetItemInfo must run before Open. It stores the item
 * list and the type code (0 matches WEAPON items, 1 EQUIPMENT, 2 DOG, 3 shows a treasure chest),
 * and every later branch switches on that code. Open sets the texts, finds the first matching
 * item, prepares the 3D box view and attaches a render-texture clone once per instance. On_Open
 * then starts OpenWeapon, which plays the opening, shows the item's sprite and opens its info
 * popup. If another matching item follows, OpenWeapon waits for that popup to close and rearms the
 * box for the next tap.
 */
using UnityEngine;
using System.Collections;

public class UIEHPopupInviteBoxOpen : UIEventHandler 
{
	/// <summary>
	/// Item list from SetItemInfo, read by index in Open and OpenWeapon; it is dereferenced without
	/// a null check, so SetItemInfo has to be called first.
	/// </summary>
	ItemDataParsor 			m_ItemInfo;
	/// <summary>
	/// Index of the item the next opening reveals. Open resets it to 0 and moves it to the first
	/// matching item; OpenWeapon steps it past the item just shown. For type 0 and item kinds
	/// [EQUIPMENT, WEAPON] it becomes 1; with no WEAPON item at all it stays 0.
	/// </summary>
	int						m_CurrentIndex = 0;
	
	/// <summary>
	/// Set once a render-texture clone sits under Base/RTWeapon, so later Open calls on this
	/// instance skip loading; the prefab is therefore picked by the type used at the first Open.
	/// </summary>
	bool m_RTCreate = false;
	/// <summary>
	/// Guards OpenWeapon from starting twice. On_Open sets it, Open clears it, and OpenWeapon
	/// clears it only when another item is queued.
	/// </summary>
	bool m_Open = false;
	
	int	m_Type = 0;
	
	//==============================================================================================
	// 시스템 함수
	//==============================================================================================
	protected override void Awake() 
	{
		base.Awake();
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{		
	}
	
	public override void Initialize()
	{	
		base.Initialize();
	}
	
	//==============================================================================================
	// Open Close 함수
	//==============================================================================================
	
	public void SetItemInfo(ItemDataParsor ItemInfo, int Type)
	{
		// Both fields are read by Open, so this has to run before the popup opens.
		m_ItemInfo = ItemInfo;
		m_Type = Type;
	}
	
	public override void Open()
	{
		// Clearing the guard lets the box be tapped again when the popup is reopened.
		m_Open = false;
		
		// The full-screen white overlay that OpenWeapon turns on during the opening starts hidden.
		transform.Find("Base/BGWhiteFULL").gameObject.SetActive(false);
		
		// The treasure group is hidden here and turned back on only in the type 3 branch below.
		transform.Find("Base/Treasure").gameObject.SetActive(false);		
		
		// Title and comment texts come from the localization table by type; a type outside 0–3
		// leaves both labels as they were.
		if(m_Type == 0)
		{
			transform.Find("Base/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25321);
			transform.Find("Base/Label_Comment").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25322);		
		}
		else if(m_Type == 1)
		{
			transform.Find("Base/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25323);
			transform.Find("Base/Label_Comment").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25324);	
		}
		else if(m_Type == 2)
		{
			transform.Find("Base/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25325);
			transform.Find("Base/Label_Comment").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25326);	
		}
		else if(m_Type == 3)
		{
			transform.Find("Base/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25327);
			transform.Find("Base/Label_Comment").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25328);
		}
		
		m_CurrentIndex = 0;
		
		// Forward scan for the first item of the chosen kind; type 3 has no case here, so its
		// index stays 0.
		for(int i = m_CurrentIndex; i < m_ItemInfo.GetTotalCount(); i++)
		{
			ItemDataParsor.ItemData ItemData = m_ItemInfo.GetItemInfo(i);
			
			if(m_Type == 0)
			{
				if(ItemData.Type == CommonDefine.ItemTypeDef.WEAPON)
				{
					m_CurrentIndex = i;
					break;
				}
			}
			else if(m_Type == 1)
			{
				if(ItemData.Type == CommonDefine.ItemTypeDef.EQUIPMENT)
				{
					m_CurrentIndex = i;
					break;
				}
			}
			else if(m_Type == 2)
			{
				if(ItemData.Type == CommonDefine.ItemTypeDef.DOG)
				{
					m_CurrentIndex = i;
					break;
				}
			}
		}
		
		// Types 0 and 1 share the 3D weapon box and differ only in the render-texture prefab; type
		// 2 uses the dog box.
		if(m_Type == 0)
		{			
			ObjectManagerScript.UIManagerScript.Show_3DWeaponBox(true);
			
			ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.Init();
			
			if(m_RTCreate == false)
			{
				GameObject RTObject = Resources.Load("Prefabs/UI/RenderTexture/RTWeapon00", typeof(GameObject)) as GameObject;
				
				GameObject RTClone = Instantiate(RTObject) as GameObject;
				
				// Assigning transform.parent keeps the world position, so the local position is
				// reset next to centre the clone under RTWeapon at z = -1.
				RTClone.transform.parent = transform.Find("Base/RTWeapon");
				
				Vector3 vecClonePos = RTClone.transform.localPosition;
				vecClonePos.x = 0.0f;vecClonePos.y = 0.0f;vecClonePos.z = -1.0f;
				RTClone.transform.localPosition = vecClonePos;
				
				// Reparenting also adjusts local scale to keep world scale, so the prefab asset's
				// scale is copied back.
				RTClone.transform.localScale = RTObject.transform.localScale;
				
				// A high NGUI depth draws this texture above lower-depth widgets in its panel.
				RTClone.GetComponent<UITexture>().depth = 500;
				
				m_RTCreate = true;
			}
		}	
		else if(m_Type == 1)
		{				
			ObjectManagerScript.UIManagerScript.Show_3DWeaponBox(true);
			
			ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.Init();
			
			if(m_RTCreate == false)
			{
				GameObject RTObject = Resources.Load("Prefabs/UI/RenderTexture/RTWeapon02", typeof(GameObject)) as GameObject;
				
				GameObject RTClone = Instantiate(RTObject) as GameObject;
				
				RTClone.transform.parent = transform.Find("Base/RTWeapon");
				
				Vector3 vecClonePos = RTClone.transform.localPosition;
				vecClonePos.x = 0.0f;vecClonePos.y = 0.0f;vecClonePos.z = -1.0f;
				RTClone.transform.localPosition = vecClonePos;
				
				RTClone.transform.localScale = RTObject.transform.localScale;
				
				RTClone.GetComponent<UITexture>().depth = 500;
				
				m_RTCreate = true;
			}
		}	
		else if(m_Type == 2)
		{
			ObjectManagerScript.UIManagerScript.Show_3DDogBox(true);
			
			ObjectManagerScript.UIManagerScript.UI_3DDogBoxScript.Init();
			
			if(m_RTCreate == false)
			{
				GameObject RTObject = Resources.Load("Prefabs/UI/RenderTexture/RTWeapon01", typeof(GameObject)) as GameObject;
				
				GameObject RTClone = Instantiate(RTObject) as GameObject;
				
				RTClone.transform.parent = transform.Find("Base/RTWeapon");
				
				Vector3 vecClonePos = RTClone.transform.localPosition;
				vecClonePos.x = 0.0f;vecClonePos.y = 0.0f;vecClonePos.z = -1.0f;
				RTClone.transform.localPosition = vecClonePos;
				
				RTClone.transform.localScale = RTObject.transform.localScale;
				
				RTClone.GetComponent<UITexture>().depth = 500;
				
				m_RTCreate = true;
			}
		}
		else if(m_Type == 3)
		{
			transform.Find("Base/Treasure").gameObject.SetActive(true);
			
			// Grade picks the chest sprites: 10 diamond, 7–9 gold, 4–6 silver, 1–3 bronze; grade 8
			// gives the gold pair. Any other grade leaves the sprites unchanged.
			int nGrade = DataManager.Instance().m_MyPVPGameInfo.GetRewardBoxGrade();
			
			if(nGrade == 10)
			{
				transform.Find("Base/Treasure/TreasureClose").GetComponent<UISprite>().spriteName = "icon_treasure_diamond";
				transform.Find("Base/Treasure/TreasureOpen").GetComponent<UISprite>().spriteName = "icon_treasure_diamond_open";
			}
			else if(nGrade <= 9 && nGrade >=7)
			{
				transform.Find("Base/Treasure/TreasureClose").GetComponent<UISprite>().spriteName = "icon_treasure_gold";
				transform.Find("Base/Treasure/TreasureOpen").GetComponent<UISprite>().spriteName = "icon_treasure_gold_open";
			}
			else if(nGrade <= 6 && nGrade >= 4)
			{
				transform.Find("Base/Treasure/TreasureClose").GetComponent<UISprite>().spriteName = "icon_treasure_silver";
				transform.Find("Base/Treasure/TreasureOpen").GetComponent<UISprite>().spriteName = "icon_treasure_silver_open";
			}			
			else if(nGrade <= 3 && nGrade >= 1)
			{
				transform.Find("Base/Treasure/TreasureClose").GetComponent<UISprite>().spriteName = "icon_treasure_bronze";
				transform.Find("Base/Treasure/TreasureOpen").GetComponent<UISprite>().spriteName = "icon_treasure_bronze_open";
			}
		}
	}
	
	public override void Close()
	{
		// Both 3D boxes are hidden whatever the type, so Close needs no branch.
		ObjectManagerScript.UIManagerScript.Show_3DWeaponBox(false);
		ObjectManagerScript.UIManagerScript.Show_3DDogBox(false);
	}
	
	//==============================================================================================
	// UI 버튼 함수
	//==============================================================================================	
	
	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		ClosePopup();
	}
	
	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		
		// Same as On_Close: click sound, then close.
		ClosePopup();
	}
	
	//==============================================================================================
	// Public 함수
	//==============================================================================================	
	
	public void ClosePopup()
	{
		m_PopupManger.ClosePopup(gameObject, true, true);
	}
	
		
	//==============================================================================================
	// Private 함수
	//==============================================================================================
	
	void On_Open()
	{	
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);	
		
		// Ignores taps while an opening is already running.
		if(m_Open == true)
		{
			return;
		}
		
		m_Open = true;
		
		StartCoroutine(OpenWeapon());
	}
	
	IEnumerator OpenWeapon()
	{
		// This item's Parameter02 picks the sprite shown below and its Parameter01 is handed to
		// the info popup at the end.
		ItemDataParsor.ItemData ItemData = m_ItemInfo.GetItemInfo(m_CurrentIndex);
		
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buy_gunbox, false);	
		
		transform.Find("Base/BGWhiteFULL").gameObject.SetActive(true);
		
		transform.FindChild("Base").gameObject.animation.Play("GunBox_Open_Invite");
		
		if(m_Type == 0)
		{
			ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.PlayAnim01();
			
			// Parameter02 is cast to EWeaponName for the lookup; a null result leaves all three
			// images as they were.
			WeaponList.WeaponInfo WeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID((EWeaponName)m_ItemInfo.GetItemInfo(m_CurrentIndex).Parameter02);
			
			if(WeaponInfo != null)
			{
				transform.FindChild("Base/M4A1/GunImage").GetComponent<UISprite>().spriteName = WeaponInfo.spriteName;
				transform.FindChild("Base/M4A1/GunImage").GetComponent<UISprite>().MakePixelPerfect();
				
				transform.FindChild("Base/M4A1/GunImage").gameObject.SetActive(true);
				transform.FindChild("Base/M4A1/EquipImage").gameObject.SetActive(false);
				transform.FindChild("Base/M4A1/Dog").gameObject.SetActive(false);
			}
		}
		else if(m_Type == 1)
		{
			ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.PlayAnim03();
			
			EquipmentTable.EquipmentInfo EquipInfo = ObjectManagerScript.EquipmentTableScript.GetEquipmentInfoByID(m_ItemInfo.GetItemInfo(m_CurrentIndex).Parameter02);
			
			if(EquipInfo != null)
			{
				transform.FindChild("Base/M4A1/EquipImage").GetComponent<UISprite>().spriteName = EquipInfo.spriteName;
				transform.FindChild("Base/M4A1/EquipImage").GetComponent<UISprite>().MakePixelPerfect();
				
				transform.FindChild("Base/M4A1/GunImage").gameObject.SetActive(false);
				transform.FindChild("Base/M4A1/EquipImage").gameObject.SetActive(true);
				transform.FindChild("Base/M4A1/Dog").gameObject.SetActive(false);
			}
		}
		else if(m_Type == 2)
		{
			ObjectManagerScript.UIManagerScript.UI_3DDogBoxScript.PlayAnim02();
			
			SearchDogTable.DogInfo DogInfo = ObjectManagerScript.SearchDogTableScript.GetDogInfoBySN(m_ItemInfo.GetItemInfo(m_CurrentIndex).Parameter02);
			
			if(DogInfo != null)
			{
				transform.FindChild("Base/M4A1/Dog").GetComponent<UISprite>().spriteName = DogInfo.spriteName;
				transform.FindChild("Base/M4A1/Dog").GetComponent<UISprite>().MakePixelPerfect();
				
				transform.FindChild("Base/M4A1/GunImage").gameObject.SetActive(false);
				transform.FindChild("Base/M4A1/EquipImage").gameObject.SetActive(false);
				transform.FindChild("Base/M4A1/Dog").gameObject.SetActive(true);
			}
		}
		else if(m_Type == 3)
		{			
			// Type 3 hides every item image, leaving the treasure sprites set in Open as the
			// visible content.
			transform.FindChild("Base/M4A1/GunImage").gameObject.SetActive(false);
			transform.FindChild("Base/M4A1/EquipImage").gameObject.SetActive(false);
			transform.FindChild("Base/M4A1/Dog").gameObject.SetActive(false);
		}
		
		// Timing from the start: the M4A1 group appears at 2.2 s, and Base is hidden at 3.2 s.
		yield return new WaitForSeconds(2.0f);
		
		yield return new WaitForSeconds(0.2f);
		
		transform.FindChild("Base/M4A1").gameObject.SetActive(true);

		yield return new WaitForSeconds(1.0f);
		
		// Resets the 3D weapon box before the result popup opens.
		ObjectManagerScript.UIManagerScript.UI_3DWeaponBoxScript.Init();
		
		transform.Find("Base").gameObject.SetActive(false);				
		
		// True when another matching item remains; it decides whether this popup closes now or
		// rearms afterwards.
		bool mIsNext = false;
		
		if(m_Type == 0)
		{
			// Step past the item just shown, then look ahead for the next item of the same kind.
			// The info popup below uses ItemData, which was read before m_CurrentIndex moved.
			m_CurrentIndex++;
			
			int Count = m_ItemInfo.GetTotalCount();
		
			for(int i = m_CurrentIndex; i < Count; i++)
			{
				ItemDataParsor.ItemData NextIemData = m_ItemInfo.GetItemInfo(i);
				
				if(NextIemData.Type == CommonDefine.ItemTypeDef.WEAPON)
				{
					m_CurrentIndex = i;
					mIsNext = true;
					break;
				}
			}
			
			// With nothing left, this popup closes before the info popup opens, so the info popup
			// is the last screen.
			if(mIsNext == false)
			{
				m_PopupManger.ClosePopup(gameObject, true, true);
			}
		
			m_PopupManger.Open_GunInfo(ItemData.Parameter01, 0, 0);
			
			if(mIsNext == true)
			{
				// Polls every 0.1 s until the gun info popup is deactivated, so the next box only
				// comes back after the player dismisses it.
				while(true)
				{
					if(m_PopupManger.Pop_GunInfo.activeSelf == false)
					{
						break;
					}
					
					yield return new WaitForSeconds(0.1f);
				}	
			}
		}
		else if(m_Type == 1)
		{
			// Same look-ahead and wait as type 0, but matching EQUIPMENT items and waiting on the
			// equipment info popup.
			m_CurrentIndex++;
			
			int Count = m_ItemInfo.GetTotalCount();
		
			for(int i = m_CurrentIndex; i < Count; i++)
			{
				ItemDataParsor.ItemData NextIemData = m_ItemInfo.GetItemInfo(i);
				
				if(m_Type == 0)
				{
					if(NextIemData.Type == CommonDefine.ItemTypeDef.WEAPON)
					{
						m_CurrentIndex = i;
						mIsNext = true;
						break;
					}
				}
				else if(m_Type == 1)
				{
					if(NextIemData.Type == CommonDefine.ItemTypeDef.EQUIPMENT)
					{
						m_CurrentIndex = i;
						mIsNext = true;
						break;
					}
				}				
			}
			
			if(mIsNext == false)
			{
				m_PopupManger.ClosePopup(gameObject, true, true);
			}
			
			m_PopupManger.Open_PopEquipmenInfo(0, -1, ItemData.Parameter01, -1, -1.0f, -1.0f, -1.0f);
			
			if(mIsNext == true)
			{
				while(true)
				{
					if(m_PopupManger.Pop_EquipmenInfo.activeSelf == false)
					{
						break;
					}
					
					yield return new WaitForSeconds(0.1f);
				}	
			}
		}
		else if(m_Type == 2)
		{
			// Same look-ahead and wait again, matching DOG items and waiting on the dog info
			// popup.
			m_CurrentIndex++;
			
			int Count = m_ItemInfo.GetTotalCount();
		
			for(int i = m_CurrentIndex; i < Count; i++)
			{
				ItemDataParsor.ItemData NextIemData = m_ItemInfo.GetItemInfo(i);
				
				if(m_Type == 0)
				{
					if(NextIemData.Type == CommonDefine.ItemTypeDef.WEAPON)
					{
						m_CurrentIndex = i;
						mIsNext = true;
						break;
					}
				}
				else if(m_Type == 1)
				{
					if(NextIemData.Type == CommonDefine.ItemTypeDef.EQUIPMENT)
					{
						m_CurrentIndex = i;
						mIsNext = true;
						break;
					}
				}		
				else if(m_Type == 2)
				{
					if(NextIemData.Type == CommonDefine.ItemTypeDef.DOG)
					{
						m_CurrentIndex = i;
						mIsNext = true;
						break;
					}
				}				
			}
			
			if(mIsNext == false)
			{
				m_PopupManger.ClosePopup(gameObject, true, true);
			}
			
			CommonDefine.EDogInfoMode Mode = CommonDefine.EDogInfoMode.UI_INFO;		
			m_PopupManger.Open_PopSearchingDogInfo(Mode, ItemData.Parameter01);
			
			if(mIsNext == true)
			{
				while(true)
				{
					if(m_PopupManger.Pop_DogsInfo.activeSelf == false)
					{
						break;
					}
					
					yield return new WaitForSeconds(0.1f);
				}	
			}
		}
		else if(m_Type == 3)
		{
			// Type 3 never looks ahead, so mIsNext stays false: the popup always closes and the
			// treasure-get popup receives the whole item list.
			if(mIsNext == false)
			{
				m_PopupManger.ClosePopup(gameObject, true, true);
			}
			
			m_PopupManger.Open_PVPTreasureGet(m_ItemInfo);
		}
		
		// Rearm for the next item: after 0.2 s Base is shown again, the white overlay is hidden
		// and the guard is cleared. m_CurrentIndex already points at that item.
		if(mIsNext == true)
		{
			yield return new WaitForSeconds(0.2f);
			
			transform.Find("Base").gameObject.SetActive(true);
		
			transform.Find("Base/BGWhiteFULL").gameObject.SetActive(false);
			
			m_Open = false;
		}
	}
}
