/*
 * Fills rows for two NGUI scroll lists: one of weapons lent by friends (or by a master entry), and
 * one of the player's own weapons. UIFriendGunList stores FriendGunInfo records that are appended
 * by SetItem after Init clears the list, and its SetItemInfo override gives each row its list,
 * index and record. UIFriendGun then draws the name, owner icons, time limit, stats and stars, and
 * sends taps to the friend-gun popup. UIGotWeaponList keeps a pool of rows that is built once and
 * refilled on each Init. SetItem fills one pooled UIGotWeapon row by weapon index, and End re-lays
 * the grid and shifts the panel by row count.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public class UIFriendGun : UIScrollItem
{
	/// <summary>
	/// One lent weapon as the list shows it. UserSN picks the me, friend or master visuals,
	/// remaintime in seconds decides whether the row can be chosen, and the other fields feed the
	/// damage, quality, level, transcend and ability labels.
	/// </summary>
	public struct FriendGunInfo
	{
		public string		Name;
		public int			UserSN;
		public string		UserID;
		public EWeaponName	WeaponSN;
		public int			WeaponLevel;
		public EWeaponAbility	WeaponAbility;
		public int			WeaponAbilityValue;
		public EWeaponAbility	WeaponAbility2;
		public int			WeaponAbilityValue2;
		public double		remaintime;
		public int			TranscendLv;
		public int			TranscendValue;
	}
	
	/// <summary>
	/// Copy of the record last given to SetFriendGunInfo; GetSelectWeaponFriendSN reads its UserSN.
	/// </summary>
	private	UIFriendGun.FriendGunInfo	m_FriendGunInfo;
	/// <summary>
	/// Set by SetItemList together with m_ItemList.
	/// </summary>
	private int									m_Index;
	private UIFriendGunList						m_ItemList;
	/// <summary>
	/// True only when the shown record has remaintime of at least 43200; On_Select does nothing
	/// while this is false.
	/// </summary>
	private bool								m_Selectable;
	/// <summary>
	/// Reset to false by every SetFriendGunInfo, set by Select and cleared by SelectCancel;
	/// On_Select uses it to choose between selecting and cancelling.
	/// </summary>
	private bool								m_Selected;
	private bool								m_OnRelease;
	private Vector3								m_MousePos;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Keeps the base scroll-item per-frame behaviour running.
		base.Update();
	}
	
	/// <summary>
	/// Called by UIFriendGunList.SetItemInfo just before SetFriendGunInfo.
	/// </summary>
	public void SetItemList( UIFriendGunList ItemList, int index )
	{
		m_ItemList = ItemList;
		m_Index = index;
	}
	/// <summary>
	/// Rebuilds every visual of the row from Info, so a pooled row can be reused for another record
	/// without leftovers in the parts handled here.
	/// </summary>
	public void SetFriendGunInfo( UIFriendGun.FriendGunInfo Info )
	{
		m_FriendGunInfo = Info;
		// Info.Name only decides between the localized weapon name and "NoName"; the text shown
		// comes from table 10001 keyed by WeaponSN.
		if ( Info.Name != null )
		{
			string		Name;

			Name = LocalizationTable.GetLocalizationText( 10001, (int)Info.WeaponSN );			
			// Long names are cut to 10 characters plus "..", then broken after the sixth
			// character. A 14-character name becomes 6 characters, a line break, then 4 characters
			// and "..". An 8-character name is only broken, after its sixth character.
			if ( Name.Length > 10 )
			{
				Name = Name.Substring(0, 10);
				Name += "..";
			}
			if ( Name.Length > 6 )
			{
				Name = Name.Insert(6, "\n");
			}
			transform.FindChild("Base/kakao/Label_Name").GetComponent<UILabel>().text = Name;
		}
		else
		{
			transform.FindChild("Base/kakao/Label_Name").GetComponent<UILabel>().text = "NoName";
		}

		// The row shows the "me" marker when the record belongs to the logged-in user, and the
		// "friends" marker otherwise.
		if ( Info.UserSN == DataManager.Instance().m_MyUserInfo.GetUserSN() )
		{
			transform.FindChild("Base/kakao/me").gameObject.SetActive(true);
			transform.FindChild("Base/kakao/friends").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("Base/kakao/me").gameObject.SetActive(false);
			transform.FindChild("Base/kakao/friends").gameObject.SetActive(true);
		}
		
		// A UserSN of -100 shows Icon_Master in place of the profile picture.
		if ( Info.UserSN == -100 )
		{
			transform.FindChild("Base/Icon_Master").gameObject.SetActive(true);
			transform.FindChild("Base/kakao/Picture").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("Base/Icon_Master").gameObject.SetActive(false);
			transform.FindChild("Base/kakao/Picture").gameObject.SetActive(true);
			// The picture gets depth 50 each time it is shown.
			transform.FindChild("Base/kakao/Picture").gameObject.GetComponent<UITexture>().depth = 50;
		}
		
		// All three markers are hidden first, so only the branch below decides which one appears.
		transform.FindChild("Base/Choose").gameObject.SetActive(false);
		transform.FindChild("Base/Choosed").gameObject.SetActive(false);
		transform.FindChild("Base/Time_Limit").gameObject.SetActive(false);
		m_Selected = false;


		// Under 43200 seconds left, the row is locked and shows a time label; 43200 minus
		// remaintime is shown as whole hours, whole minutes, or "1". For remaintime 30000,
		// ElapsedSecond is 13200 and the hour value is (13200+1800)/3600 = 4, shown as "04". For
		// 42000 it is 1200 seconds, shown as minutes "20". For 43170 it is 30 seconds, which shows
		// "1" with text 25040.
		if ( Info.remaintime < 43200.0 )
		{
			transform.FindChild("Base/Time_Limit").gameObject.SetActive(true);
			m_Selectable = false;
			int ElapsedSecond = 43200 - (int)Info.remaintime;
			
			if ( ElapsedSecond > 3600 )
			{
				int		ElapsedHour;
				// Adding half an hour before the integer division rounds to the nearest hour: 5399
				// seconds gives 1 and 5400 gives 2.
				ElapsedHour = (ElapsedSecond+(60*30)) / 3600;
				
				string		Text;
				Text = ElapsedHour.ToString();
				if ( ElapsedHour < 10 ) 
				{
					Text = "0" + ElapsedHour.ToString();
				}
				transform.FindChild("Base/Time_Limit/Font").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25039, 0, Text.ToString() );
			}
			else if ( ElapsedSecond < 60 )
			{
				transform.FindChild("Base/Time_Limit/Font").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25040, 0, "1" );
			}
			else
			{
				int		ElapsedMinute;
				ElapsedMinute = ElapsedSecond / 60;
				
				string		Text;
				Text = ElapsedMinute.ToString();
				if ( ElapsedMinute < 10 ) 
				{
					Text = "0" + ElapsedMinute.ToString();
				}
				
				transform.FindChild("Base/Time_Limit/Font").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25040, 0, Text.ToString() );
			}
			
		}
		else
		{
			// Rows with enough time left show the Choose marker and accept taps.
			m_Selectable = true;
			transform.FindChild("Base/Choose").gameObject.SetActive(true);
		}
		
		// Static weapon data is looked up by WeaponSN; when none is found, the else branch below
		// blanks the weapon area.
		WeaponList.WeaponInfo	TempWeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID( Info.WeaponSN );

		if ( TempWeaponInfo != null )
		{
			// The damage shown is GetUIDamage rounded half away from zero, so 12.5 shows as 13.
			int		Damage = (int)System.Math.Round( ObjectManagerScript.GunListScript.GetUIDamage(Info.WeaponSN, Info.WeaponLevel, TempWeaponInfo.Category, Info.TranscendLv, Info.TranscendValue), MidpointRounding.AwayFromZero);

			
			// All four quality labels are hidden, then the one whose name ends in the Quality
			// number is shown and given the weapon name. Only LabelQuality01 to LabelQuality04
			// exist among those hidden here.
			transform.Find( "Base/Weapon/LabelQuality01" ).gameObject.SetActive(false);
			transform.Find( "Base/Weapon/LabelQuality02" ).gameObject.SetActive(false);
			transform.Find( "Base/Weapon/LabelQuality03" ).gameObject.SetActive(false);
			transform.Find( "Base/Weapon/LabelQuality04" ).gameObject.SetActive(false);
			
			int		Quality = DataManager.Instance().m_ServiceInfo.GetQualityByAbility( Info.WeaponAbility, Info.WeaponAbility2 );
			
			transform.Find( "Base/Weapon/LabelQuality0" + Quality.ToString()).gameObject.SetActive(true);
			transform.Find( "Base/Weapon/LabelQuality0" + Quality.ToString() + "/Label_Name" ).gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)TempWeaponInfo.WeaponID) ;
			
			transform.Find( "Base/Weapon/Label_Level"   ).gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " " + Info.WeaponLevel.ToString() ;
			transform.Find( "Base/Weapon/Label_Damage"  ).gameObject.GetComponent<UILabel>().text = Damage.ToString() ;
			
			int		TranscendLv = Info.TranscendLv;
			// A transcend level above zero shows as "+ N"; zero or less clears the label.
			if ( TranscendLv > 0 )
			{
				transform.Find("Base/Weapon/Label_Limit").gameObject.GetComponent<UILabel>().text = "+ "+TranscendLv.ToString();
			}
			else
			{
				transform.Find("Base/Weapon/Label_Limit").gameObject.GetComponent<UILabel>().text = string.Empty;
			}
			
			
			// Each ability line reads "name, text 25019, value" when the enum value is above zero,
			// and is empty otherwise.
			if ( Info.WeaponAbility > 0 )
			{
				string		AbilityName = ObjectManagerScript.UIManagerScript.GetUICommon().GetWeaponAbilityName(Info.WeaponAbility);
				transform.Find( "Base/Weapon/Label_Ability" ).gameObject.GetComponent<UILabel>().text = AbilityName + " " + LocalizationTable.GetLocalizationText(25019,0) + " " + Info.WeaponAbilityValue.ToString(); 
			}
			else
			{
				transform.Find("Base/Weapon/Label_Ability" ).gameObject.GetComponent<UILabel>().text = string.Empty; 
			}
			
			if ( Info.WeaponAbility2 > 0 )
			{
				string		AbilityName = ObjectManagerScript.UIManagerScript.GetUICommon().GetWeaponAbilityName(Info.WeaponAbility2);
				transform.Find("Base/Weapon/Label_Ability2" ).gameObject.GetComponent<UILabel>().text = AbilityName + " " + LocalizationTable.GetLocalizationText(25019,0) + " " + Info.WeaponAbilityValue2.ToString();
			}
			else
			{
				transform.Find("Base/Weapon/Label_Ability2" ).gameObject.GetComponent<UILabel>().text = string.Empty;
			}
			
			// This one sprite child is reused for every weapon. It gets the weapon's sprite, and
			// MakePixelPerfect resizes it to that sprite.
			transform.Find("Base/Weapon/Weapons/Sprite (HK 416)").gameObject.SetActive(true);
			transform.Find("Base/Weapon/Weapons/Sprite (HK 416)").GetComponent<UISprite>().spriteName = TempWeaponInfo.spriteName;
			transform.Find("Base/Weapon/Weapons/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
			
			// All six stars are hidden, then stars 1 to Grade are shown. A Grade outside 1 to 6
			// leaves every star hidden.
			transform.Find("Base/Weapon/Stars/star01").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Stars/star02").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Stars/star03").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Stars/star04").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Stars/star05").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Stars/star06").gameObject.SetActive(false);

			if ( TempWeaponInfo.Grade == 1 ) 
			{
				transform.FindChild("Base/Weapon/Stars/star01").gameObject.SetActive(true);
			}
			else if ( TempWeaponInfo.Grade == 2 ) 
			{
				transform.FindChild("Base/Weapon/Stars/star01").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star02").gameObject.SetActive(true);
			}
			else if ( TempWeaponInfo.Grade == 3 ) 
			{
				transform.FindChild("Base/Weapon/Stars/star01").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star02").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star03").gameObject.SetActive(true);
			}
			else if ( TempWeaponInfo.Grade == 4 ) 
			{
				transform.FindChild("Base/Weapon/Stars/star01").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star02").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star03").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star04").gameObject.SetActive(true);
			}
			else if ( TempWeaponInfo.Grade == 5 ) 
			{
				transform.FindChild("Base/Weapon/Stars/star01").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star02").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star03").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star04").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star05").gameObject.SetActive(true);
			}
			else if ( TempWeaponInfo.Grade == 6 ) 
			{
				transform.FindChild("Base/Weapon/Stars/star01").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star02").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star03").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star04").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star05").gameObject.SetActive(true);
				transform.FindChild("Base/Weapon/Stars/star06").gameObject.SetActive(true);
			}
		}
		else
		{
			// Without weapon data the row shows level 1, no damage, no first ability, no weapon
			// sprite and no stars.
			transform.Find( "Base/Weapon/LabelQuality01" ).gameObject.SetActive(false);
			transform.Find( "Base/Weapon/LabelQuality02" ).gameObject.SetActive(false);
			transform.Find( "Base/Weapon/LabelQuality03" ).gameObject.SetActive(false);
			transform.Find( "Base/Weapon/LabelQuality04" ).gameObject.SetActive(false);
			transform.Find("Base/Weapon/Label_Level"   ).gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2014, 0) + " 1" ;
			transform.Find("Base/Weapon/Label_Damage"  ).gameObject.GetComponent<UILabel>().text = string.Empty ;
			
			transform.Find("Base/Weapon/Label_Ability" ).gameObject.GetComponent<UILabel>().text = string.Empty;					
			
			transform.Find("Base/Weapon/Weapons/Sprite (HK 416)").gameObject.SetActive(false);
			
			transform.Find("Base/Weapon/Stars/star01").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Stars/star02").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Stars/star03").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Stars/star04").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Stars/star05").gameObject.SetActive(false);
			transform.Find("Base/Weapon/Stars/star06").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Tap handler. It works only on selectable rows, plays the click sound, and asks the
	/// UIEHPopupFriendGun on Pop_FriendGun to select this row's GameObject, or to cancel it if the
	/// row is already selected.
	/// </summary>
	public void	On_Select()
	{
		if ( m_Selectable )
		{
			ObjectManagerScript.SoundManagerScript.PlayUISound( SoundManager.EUISoundType.se_ui_buttonClick, false );
	

			if ( !m_Selected )
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_FriendGun.GetComponent<UIEHPopupFriendGun>().SelectItem( gameObject );
			}
			else
			{
				ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_FriendGun.GetComponent<UIEHPopupFriendGun>().SelectCancelItem( gameObject );
			}
		}
	}
	
	/// <summary>
	/// Switches the row from the Choose marker to Choosed and records the selection; SelectCancel
	/// below does the reverse.
	/// </summary>
	public void	Select()
	{
		transform.FindChild("Base/Choose").gameObject.SetActive(false);
		transform.FindChild("Base/Choosed").gameObject.SetActive(true);
		m_Selected = true;
	}
	
	public void	SelectCancel()
	{
		transform.FindChild("Base/Choose").gameObject.SetActive(true);
		transform.FindChild("Base/Choosed").gameObject.SetActive(false);
		m_Selected = false;
	}
	
	/// <summary>
	/// Returns the UserSN of the record on this row, which is -100 for the master entry.
	/// </summary>
	public	int		GetSelectWeaponFriendSN()
	{
		return m_FriendGunInfo.UserSN;
	}
}
	
/// <summary>
/// Data side of the friend-gun scroll list. The inherited scroll list builds rows from
/// LoadItemPrefab, asks GetItemCount for the row count, and fills each row through SetItemInfo.
/// </summary>
public class UIFriendGunList : UIScrollItemList
{
	/// <summary>
	/// Created by Initialize or Load. GetItemCount and SetItemInfo read it, so one of those two
	/// must run before rows are filled.
	/// </summary>
	private List<UIFriendGun.FriendGunInfo>		m_FriendGunList;
	
	/// <summary>
	/// Stored by SetType.
	/// </summary>
	int		m_Type;
	
	void Awake()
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
		base.Update();
	}
	
	/// <summary>
	/// Synchronous setup: it runs only while the inherited m_Instantiate is false, calls the base
	/// Initialize with 10 and 0, then creates the record list.
	/// </summary>
	public void Initialize()
	{
		if ( !m_Instantiate )
		{
			Initialize(10, 0);
			
			m_FriendGunList = new List<UIFriendGun.FriendGunInfo>();
		}
	}
	
	/// <summary>
	/// Same as Initialize, but the base setup runs as the coroutine Initialize2; LoadComplete
	/// reports when the base has finished.
	/// </summary>
	public void Load()
	{
		if ( !m_Instantiate )
		{
			StartCoroutine(Initialize2(10, 0));

			m_FriendGunList = new List<UIFriendGun.FriendGunInfo> ();
		}
	}
	
	public bool LoadComplete()
	{
		return base.LoadComplete();
	}	
	
	/// <summary>
	/// Each call loads and instantiates a fresh UIFriendGun row prefab from Resources.
	/// </summary>
	protected override GameObject LoadItemPrefab()
	{
		return Instantiate( Resources.Load("Prefabs/UI/Popup/DragItem/UIFriendGun", typeof(GameObject))) as GameObject;
	}
	
	protected override int GetItemCount()
	{
		return m_FriendGunList.Count;
	}
	
	public void SetType( int Type )
	{
		m_Type = Type;
	}
	
	/// <summary>
	/// Resets the base list for Count rows and empties the stored records; SetItem calls must
	/// follow, in display order.
	/// </summary>
	public void Init( int Count )
	{
		base.Init( Count );
		
		m_FriendGunList.Clear();
	}
	
	/// <summary>
	/// Appends a record; its position in the list becomes the row index passed to SetItemInfo.
	/// </summary>
	public void SetItem( UIFriendGun.FriendGunInfo info )
	{
		m_FriendGunList.Add( info );
	}
	
	public override void End()
	{
		base.End();
	}
	
	/// <summary>
	/// Gives row index its owner and its record; index must be below GetItemCount.
	/// </summary>
	protected override void SetItemInfo( GameObject obj, int index )
	{
		obj.GetComponent<UIFriendGun>().SetItemList(this, index);
		obj.GetComponent<UIFriendGun>().SetFriendGunInfo( m_FriendGunList[index] );
	}
}


/// <summary>
/// One row in the owned-weapon list, filled from the player's weapon data by weapon index.
/// </summary>
public class UIGotWeapon : BaseBehaviour
{		
	UIGotWeaponList 			m_ItemList;
	private int					m_Index;
	private	int					m_WeaponIndex;

	public override void Initialize()
	{
	}

	public void Awake()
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
	
	public void SetItemList( UIGotWeaponList ItemList, int index )
	{
		m_ItemList = ItemList;
		m_Index = index;
	}
	/// <summary>
	/// Looks up the owned weapon by WeaponIndex and redraws the row; when no weapon is found, the
	/// row keeps its previous contents.
	/// </summary>
	public void SetItemInfo( int WeaponIndex )
	{
		m_WeaponIndex = WeaponIndex;
		MyWeaponList.MYWeaponInfo  weapon = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex( WeaponIndex );
		
		if ( weapon != null )
		{
			// Static data for the weapon supplies its name, sprite and star grade.
			WeaponList.WeaponInfo	TempWeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID( weapon.WeaponSN );
			
			// Damage uses the owned weapon's own level, category and transcend values, rounded
			// half away from zero.
			int		Damage = (int)System.Math.Round( ObjectManagerScript.GunListScript.GetUIDamage(weapon.WeaponSN, weapon.GetWeaponLv(), weapon.Category, weapon.transcendLv, weapon.transcendValue), MidpointRounding.AwayFromZero);
			
			
			transform.Find( "Base/LabelQuality01" ).gameObject.SetActive(false);
			transform.Find( "Base/LabelQuality02" ).gameObject.SetActive(false);
			transform.Find( "Base/LabelQuality03" ).gameObject.SetActive(false);
			transform.Find( "Base/LabelQuality04" ).gameObject.SetActive(false);
			
			// Quality comes from the two ability slots and selects which of the four LabelQuality
			// children is shown and named.
			int		Quality = DataManager.Instance().m_ServiceInfo.GetQualityByAbility( weapon.Ability[0], weapon.Ability[1] );
			
			transform.Find( "Base/LabelQuality0" + Quality.ToString()).gameObject.SetActive(true);
			transform.Find( "Base/LabelQuality0" + Quality.ToString() + "/Label_Name" ).gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)TempWeaponInfo.WeaponID) ;
			
			
			transform.Find("Base/Label_Level"   ).gameObject.GetComponent<UILabel>().text =  LocalizationTable.GetLocalizationText(2014, 0) + " " + weapon.GetWeaponLv().ToString() ;
			transform.Find("Base/Label_Damage"  ).gameObject.GetComponent<UILabel>().text =  Damage.ToString() ;
			
			int		TranscendLv = weapon.GetWeaponTranscendLv();
			
			if ( TranscendLv > 0 )
			{
				transform.Find("Base/Label_Limit").gameObject.GetComponent<UILabel>().text = "+ "+TranscendLv.ToString();
			}
			else
			{
				transform.Find("Base/Label_Limit").gameObject.GetComponent<UILabel>().text = string.Empty;
			}
			
			// Both skill slots, Skill_01 and Skill_02, are hidden first; a slot is shown again
			// only when its ability value is above zero.
			for ( int i = 0; i < 2; ++i )
			{
				transform.Find("Base/Weapon01_skill/Skill_0" + (i+1).ToString() ).gameObject.SetActive(false);
			}
			
			// A positive ability shows its name and level, makes the slot visible with the icon
			// from GunAbilityTable, and hides the lock. Otherwise the label and icon are cleared:
			// a value of 0 hides the lock, E_Lock shows it, and any other value leaves the lock as
			// it was.
			if ( (int)weapon.Ability[0] > 0 )
			{
				string		AbilityName = ObjectManagerScript.UIManagerScript.GetUICommon().GetWeaponAbilityName(weapon.Ability[0]);
				transform.Find("Base/Label_Support1" ).gameObject.GetComponent<UILabel>().text = AbilityName + " " + LocalizationTable.GetLocalizationText(25019,0) + " " + weapon.GetAbilityLv(0).ToString();
				transform.Find("Base/Weapon01_skill/Skill_01" ).gameObject.SetActive(true);
				GunAbilityTable.AbilityDesc ainfo = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc( (int)weapon.Ability[0] );
				transform.Find("Base/Weapon01_skill/Skill_01/skill" ).gameObject.SetActive(true);
				transform.Find("Base/Weapon01_skill/Skill_01/skill" ).gameObject.GetComponent<UISprite>().spriteName = ainfo.spriteName;
				transform.Find("Base/Weapon01_skill/Skill_01/SkillLock").gameObject.SetActive(false);
				
			}
			else
			{
				transform.Find("Base/Label_Support1" ).gameObject.GetComponent<UILabel>().text = string.Empty;
				transform.Find("Base/Weapon01_skill/Skill_01/skill").gameObject.SetActive(false);
				if ( 0 == weapon.Ability[0])
				{
					transform.Find("Base/Weapon01_skill/Skill_01/SkillLock").gameObject.SetActive(false);
				}
				else if ( EWeaponAbility.E_Lock == weapon.Ability[0] )
				{
					transform.Find("Base/Weapon01_skill/Skill_01/SkillLock").gameObject.SetActive(true);
				}
			}
			
			// Second ability slot, handled the same way as the first, with index 1.
			if ( (int)weapon.Ability[1] > 0 )
			{
				string		AbilityName = ObjectManagerScript.UIManagerScript.GetUICommon().GetWeaponAbilityName(weapon.Ability[1]);
				transform.Find("Base/Label_Support2" ).gameObject.GetComponent<UILabel>().text = AbilityName + " " + LocalizationTable.GetLocalizationText(25019,0) + " " + weapon.GetAbilityLv(1).ToString();
				
				transform.Find("Base/Weapon01_skill/Skill_02" ).gameObject.SetActive(true);
				
				GunAbilityTable.AbilityDesc ainfo = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc( (int)weapon.Ability[1] );
				transform.Find("Base/Weapon01_skill/Skill_02/skill" ).gameObject.SetActive(true);
				transform.Find("Base/Weapon01_skill/Skill_02/skill" ).gameObject.GetComponent<UISprite>().spriteName = ainfo.spriteName;
				transform.Find("Base/Weapon01_skill/Skill_02/SkillLock").gameObject.SetActive(false);
			}
			else
			{
				transform.Find("Base/Label_Support2" ).gameObject.GetComponent<UILabel>().text = string.Empty;
				transform.Find("Base/Weapon01_skill/Skill_02/skill" ).gameObject.SetActive(false);
				if ( 0 == weapon.Ability[1])
				{
					transform.Find("Base/Weapon01_skill/Skill_02/SkillLock").gameObject.SetActive(false);
				}
				else if ( EWeaponAbility.E_Lock == weapon.Ability[1] )
				{
					transform.Find("Base/Weapon01_skill/Skill_02/SkillLock").gameObject.SetActive(true);
				}
			}
			
			// The M4A1 child is reused as the sprite for any weapon and is resized to the new
			// sprite.
			transform.Find("Base/M4A1").gameObject.GetComponent<UISprite>().spriteName = TempWeaponInfo.spriteName;
			transform.Find("Base/M4A1").gameObject.GetComponent<UISprite>().MakePixelPerfect();
			// At the top level the experience gauge is empty. Below it, the gauge fills by
			// progress between the current level's threshold and the next one. With GetExp 100,
			// GetMaxExp 300 and Exp 250, fill is (250-100)/(300-100) = 0.75.
			int		MaxLevelCount = ObjectManagerScript.GunExpTableScript.GetTotalLevelCount();
			if ( MaxLevelCount == weapon.GetWeaponLv() )
			{
				transform.Find("Base/Guage02").gameObject.GetComponent<UISprite>().fillAmount = 0.0f;
			}
			else
			{
				float 	NeedExp = ObjectManagerScript.GunExpTableScript.GetMaxExp( weapon.Grade, weapon.GetWeaponLv());
				float 	AccExp = ObjectManagerScript.GunExpTableScript.GetExp( weapon.Grade, weapon.GetWeaponLv());
				transform.Find("Base/Guage02").gameObject.GetComponent<UISprite>().fillAmount = ( weapon.Exp - AccExp ) / ( NeedExp - AccExp );
			}
			
			// Stars follow the same rule as the friend row: all six are hidden, then 1 to Grade
			// are shown.
			transform.FindChild("Base/Stars/star01").gameObject.SetActive(false);
			transform.FindChild("Base/Stars/star02").gameObject.SetActive(false);
			transform.FindChild("Base/Stars/star03").gameObject.SetActive(false);
			transform.FindChild("Base/Stars/star04").gameObject.SetActive(false);
			transform.FindChild("Base/Stars/star05").gameObject.SetActive(false);
			transform.FindChild("Base/Stars/star06").gameObject.SetActive(false);
			
			if ( TempWeaponInfo.Grade == 1 ) 
			{
				transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
			}
			else if ( TempWeaponInfo.Grade == 2 ) 
			{
				transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
			}
			else if ( TempWeaponInfo.Grade == 3 ) 
			{
				transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star03").gameObject.SetActive(true);
			}
			else if ( TempWeaponInfo.Grade == 4 ) 
			{
				transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star03").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star04").gameObject.SetActive(true);
			}
			else if ( TempWeaponInfo.Grade == 5 ) 
			{
				transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star03").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star04").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star05").gameObject.SetActive(true);
			}
			else if ( TempWeaponInfo.Grade == 6 ) 
			{
				transform.FindChild("Base/Stars/star01").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star02").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star03").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star04").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star05").gameObject.SetActive(true);
				transform.FindChild("Base/Stars/star06").gameObject.SetActive(true);
			}
		}
		
	}
}

/// <summary>
/// Owns a reusable set of owned-weapon rows under its first child's UIGrid. The call order is
/// Init(Count), then SetItem for each index, then End.
/// </summary>
public class UIGotWeaponList : BaseBehaviour
{
	/// <summary>
	/// m_ItemList holds the active rows in display order. m_ItemListPool holds the inactive rows
	/// and hands them out from the front.
	/// </summary>
	private List<GameObject>			m_ItemList;
	private List<GameObject>			m_ItemListPool;
	/// <summary>
	/// Set once the first Init has built the pool, so the 10 rows are created only once.
	/// </summary>
	private bool						m_Instantiate;
	/// <summary>
	/// Records the row most recently filled by SetItem.
	/// </summary>
	private GameObject					m_CurrentSelectItem;
		
	private int							m_Type;
	/// <summary>
	/// Cleared by Init so the next Update repositions the grid exactly once.
	/// </summary>
	private bool						m_Reposition;
	
	
	/// <summary>
	/// m_InitPos and m_ClipRange are captured in Awake; End offsets both from these starting
	/// values.
	/// </summary>
	Vector3 							m_InitPos;
	Vector4								m_ClipRange;

	/// <summary>
	/// Saves the starting local position and a copy of the panel's clip range before anything moves
	/// the panel.
	/// </summary>
	void Awake()
	{
		m_InitPos = gameObject.transform.localPosition;
		m_ClipRange = Vector4.zero ;
		Vector4		Temp;
		Temp = gameObject.GetComponent<UIPanel>().clipRange;
		m_ClipRange.x = Temp.x;		
		m_ClipRange.y = Temp.y;		
		m_ClipRange.z = Temp.z;		
		m_ClipRange.w = Temp.w;		
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Repositions the grid one frame after Init, then sets the flag so this does not repeat
		// until the next Init.
		if ( !m_Reposition )
		{
			gameObject.transform.GetChild(0).GetComponent<UIGrid>().Reposition();	
			
			m_Reposition = true;
		}
	}

	/// <summary>
	/// Takes the front pooled row. When the pool is empty it instantiates a UIWeaponEle prefab,
	/// parents it under the grid with zero position and unit scale, connects its drag to the parent
	/// UIScrollView, removes its own UIPanel at once, and returns it inactive.
	/// </summary>
	GameObject GetDragItem()
	{
		if ( m_ItemListPool.Count > 0 )
		{
			GameObject item;
			
			item = m_ItemListPool[0];
			m_ItemListPool.RemoveAt(0);
			
			return item;
		}
		else
		{
			GameObject item;
			
			item = Instantiate( Resources.Load("Prefabs/UI/Popup/DragItem/UIWeaponEle", typeof(GameObject))) as GameObject;

			item.transform.parent = gameObject.transform.GetChild(0);
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = Vector3.one ;
			item.GetComponent<UIDragScrollView>().scrollView = transform.parent.gameObject.GetComponent<UIScrollView>();
			
			DestroyImmediate(item.GetComponent<UIPanel>());
			item.SetActive(false);
			
			return item;
		}
	}
		
	/// <summary>
	/// Makes exactly Count rows active. It clears the reposition flag, builds 10 pooled UIGotWeapon
	/// rows on the first call only, returns the current rows to the pool, then activates Count rows
	/// from the pool's front. If Count is above the pool size, GetDragItem creates the extra rows.
	/// </summary>
	public void Init( int Count )
	{
		m_Reposition = false;
		
		if ( !m_Instantiate )
		{
			m_ItemList = new List<GameObject>();
			
			m_ItemListPool = new List<GameObject>();
			
			for ( int i = 0; i < 10; ++i )
			{
				GameObject item;
				
				item = Instantiate( Resources.Load("Prefabs/UI/Popup/DragItem/UIGotWeapon", typeof(GameObject))) as GameObject;

				m_ItemListPool.Add( item );	
				
				item.transform.parent = gameObject.transform.GetChild(0);
				item.transform.localPosition = Vector3.zero;
				item.transform.localScale = Vector3.one ;
				item.GetComponent<UIGotWeapon>().SetItemList(this, i);
				item.GetComponent<UIDragScrollView>().scrollView = transform.parent.gameObject.GetComponent<UIScrollView>();
				
				DestroyImmediate(item.GetComponent<UIPanel>());
				m_ItemListPool[i].SetActive(false);
			}
			
			m_Instantiate = true;
		}
		
		// Rows go back in reverse so they keep their order at the pool's front: active [A,B,C] is
		// inserted as C, then B, then A, giving [A,B,C,...], so the next Init reuses the same rows
		// in the same order.
		for ( int i = m_ItemList.Count - 1; i >= 0; --i )
		{
			m_ItemList[i].SetActive(false);
			m_ItemListPool.Insert(0, m_ItemList[i]);
		}
		
		m_ItemList.Clear();

		for ( int i = 0; i < Count; ++i )
		{
			GameObject item;
			
			item = GetDragItem();
			item.SetActive(true);			
			
			m_ItemList.Add(item);
		}
	}

	/// <summary>
	/// Fills the row at index with the weapon for WeaponIndex; index must be below the Count passed
	/// to the last Init.
	/// </summary>
	public void SetItem( int WeaponIndex, int index )
	{
		GameObject item = m_ItemList[index];
		
		item.GetComponent<UIGotWeapon>().SetItemInfo( WeaponIndex );
		m_CurrentSelectItem = item;
	}
	

	
	/// <summary>
	/// Repositions the grid at once, then moves the panel according to the row count: x becomes
	/// 275, 200 or 75 for 1, 2 or 3 rows, and any other count keeps the starting position. The clip
	/// centre's x becomes the starting x minus the new x, which replaces the x read in Awake. With
	/// a starting x of 0 and one row, the panel moves to 275 and the clip x becomes -275.
	/// </summary>
	public void End()
	{
		gameObject.transform.GetChild(0).GetComponent<UIGrid>().Reposition() ;
		
		Vector3		Position = m_InitPos;
		
		if ( 1 == m_ItemList.Count )
		{
			Position.x = 275.0f;
		}
		else if ( 2 == m_ItemList.Count )
		{
			Position.x = 200.0f;
		}
		else if ( 3 == m_ItemList.Count )
		{
			Position.x = 75.0f;
		}

		gameObject.transform.localPosition = Position;
		m_ClipRange.x = m_InitPos.x - Position.x ;
		gameObject.GetComponent<UIPanel>().clipRange = m_ClipRange;
	}
	

}
