/*
 * Fills a compact detail popup for one owned weapon. A caller sets the weapon index with
 * SetWeaponIndex, and Open then runs SetMiniGunInfo. SetMiniGunInfo reads the owned record and the
 * static weapon data and writes the name, sprite, level, damage, grade stars, category icon,
 * transcend level and three ability slots into child widgets found by path. Closing goes through
 * the popup manager and deactivates the object, while the Close override does nothing.
 */
using System;
using UnityEngine;

public class UIEHPopupGunInfoMini : UIEventHandler
{
	/// <summary>
	/// Read only by SetMiniGunInfo, so it must be set before Open. It keys the owned weapon list,
	/// not the static weapon table.
	/// </summary>
	private int m_WeaponIndex;
	
	protected override void Awake()
	{
		base.Awake();		
	}
	
	
	private void Start()
    {
	}
	
	public override void Initialize()
	{
		base.Initialize();
	}
	
	public void SetWeaponIndex(int WeaponIndex)
	{
		m_WeaponIndex = WeaponIndex;	
	}
	/// <summary>
	/// Rebuilds every widget from current data on each open, so a reopened popup shows any level or
	/// ability changes.
	/// </summary>
	public override void Open()
	{		
		SetMiniGunInfo();		
	}
	
	public override void Close()
	{
	}

	public void On_Close()
    {
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		ClosePopup();
	}
	
	public void ClosePopup()
    {
		m_PopupManger.ClosePopup(gameObject);
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Does the same as On_Close: a click sound, then unregistering from the popup manager and
	/// deactivating.
	/// </summary>
	public void On_Yes()
    {
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
		m_PopupManger.ClosePopup(gameObject);
		gameObject.SetActive(false);
	}
	
	public void SetMiniGunInfo()
	{
		// The owned record supplies level, grade, transcend values and abilities. Its WeaponSN
		// then selects the static entry used for name, sprite, category and the grade gate.
		MyWeaponList.MYWeaponInfo WeaponInfo = DataManager.Instance().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(m_WeaponIndex);
		WeaponList.WeaponInfo data = DataManager.Instance().m_WeaponList.GetWeaponInfoByID(WeaponInfo.WeaponSN);
		//무기이름 
		transform.FindChild("Base/Label_Name").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001,(int)data.WeaponID);
		//무기의스프라이트    
		
		transform.FindChild("Base/WeaponInfo/GunImage/Sprite (HK 416)").GetComponent<UISprite>().spriteName = data.spriteName;
		// Resizes the widget to the native size of the sprite just assigned, so differently sized
		// weapon images are not stretched to the previous one.
		transform.FindChild("Base/WeaponInfo/GunImage/Sprite (HK 416)").GetComponent<UISprite>().MakePixelPerfect();
		
		//레벨
		transform.FindChild("Base/WeaponInfo/Info/Label/Level/Label_Level").GetComponent<UILabel>().text = WeaponInfo.GetWeaponLv().ToString();
		
		//데미지
		double damage = ObjectManagerScript.GunListScript.GetUIDamage(
																	WeaponInfo.WeaponSN,
																	WeaponInfo.GetWeaponLv(),
																	WeaponInfo.Category,
																	WeaponInfo.transcendLv,
																	WeaponInfo.transcendValue
																	);
		
		// Rounds halves away from zero, so 12.5 shows as 13 rather than the 12 that Math.Round
		// gives by default.
		int intDamage = (int)Math.Round(damage, MidpointRounding.AwayFromZero);
		
		// When the account grade is below the weapon's grade, the damage moves to the lock label
		// and the normal label is blanked, so exactly one of the pair carries the number. Example:
		// account grade 2 with weapon grade 3 writes it to Label_Ammo_lock.
		if(DataManager.Instance().m_MyUserInfo.GetAccountGradeValue() < data.Grade)
		{
			transform.FindChild("Base/WeaponInfo/Info/Label/Attack/Label_Ammo").GetComponent<UILabel>().text = string.Empty;
			transform.FindChild("Base/WeaponInfo/Info/Label/Attack/Label_Ammo_lock").GetComponent<UILabel>().text = intDamage.ToString();
		}
		else
		{
			transform.FindChild("Base/WeaponInfo/Info/Label/Attack/Label_Ammo").GetComponent<UILabel>().text = intDamage.ToString();
			transform.FindChild("Base/WeaponInfo/Info/Label/Attack/Label_Ammo_lock").GetComponent<UILabel>().text = string.Empty;
		}
		
		//등급
		for( int cnt = 0; cnt < 6; cnt++ )
		{
			// Lights stars from star01 up to the owned grade and hides the rest. Grade 3 turns on
			// star01 to star03 and hides star04 to star06.
			if( WeaponInfo.Grade >= cnt+1 )
			{
				transform.FindChild("Base/WeaponInfo/Info/Label/Grade/Stars/star0"+(cnt+1)).gameObject.SetActive(true);
			}
			else
			{
				transform.FindChild("Base/WeaponInfo/Info/Label/Grade/Stars/star0"+(cnt+1)).gameObject.SetActive(false);
			}
		}
		
		//무기 품질
		for( int cnt = 0; cnt < 4; cnt++ )
		{
			transform.FindChild("Base/WeaponInfo/LabelQuality0"+(cnt+1)).gameObject.SetActive(false);
		}
		
		// 카테고리 이미지 활성화 체크
		for (int k = 0; k < transform.Find("Base/Bullet_Icon").childCount; k++)
		{
			// Every category icon is hidden first so only the one chosen below stays visible. A
			// category outside 0 to 3 leaves no icon and does not change the type label.
			transform.Find("Base/Bullet_Icon").GetChild(k).gameObject.SetActive (false);
		}
		
		//라벨 및 카테고리
		if( data.Category == 0)
		{
			transform.FindChild("Base/Label_type").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2199);
			transform.Find("Base/Bullet_Icon/SMG").gameObject.SetActive (true);
		}
		else if( data.Category == 1)
		{
			transform.FindChild("Base/Label_type").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2200);
			transform.Find("Base/Bullet_Icon/AR").gameObject.SetActive (true);
		}
		else if( data.Category == 2)
		{
			transform.FindChild("Base/Label_type").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2201);
			transform.Find("Base/Bullet_Icon/SG").gameObject.SetActive (true);
		}	
		else if( data.Category == 3)
		{
			transform.FindChild("Base/Label_type").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2202);
			transform.Find("Base/Bullet_Icon/SR").gameObject.SetActive (true);
		}					
		
		// 개조수치		
		if( WeaponInfo.GetWeaponTranscendLv() > 0 )
		{
			transform.FindChild("Base/WeaponInfo/Lim_Font").gameObject.SetActive(true);
			// A transcend level of 2 displays as "+2", and zero hides the whole badge.
			transform.FindChild("Base/WeaponInfo/Lim_Font/Num").GetComponent<UILabel>().text = "+"+WeaponInfo.GetWeaponTranscendLv().ToString();
		}
		else
		{
			transform.FindChild("Base/WeaponInfo/Lim_Font").gameObject.SetActive(false);
		}
		
		//특수능 AbilityCount
        for (int i = 0; i < 3; i++)
		{
			// Positive ability values are filled slots Icon_1 to Icon_3. Zero or below goes to the
			// empty or locked handling.
			if( (int)WeaponInfo.Ability[i] > 0)
			{
				transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Stars").gameObject.SetActive(true);
				
				GunAbilityTable.AbilityDesc temp = ObjectManagerScript.GunAbilityTableScript.GetAbilityDesc((int)WeaponInfo.Ability[i]);
				
				transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Empty/Icon_Abil").gameObject.SetActive(true);
				transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Empty/Icon_Abil").GetComponent<UISprite>().spriteName = temp.spriteName;
				transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Empty/Icon_lock").gameObject.SetActive(false);
				transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Empty/Label_Empty").gameObject.SetActive(false);
				
				// Shows as many of the slot's three stars as the ability's StarCount; for example,
				// 2 lights star01 and star02.
				for( int cnt = 0; cnt < 3; cnt++ )
				{
					if( temp.StarCount >= cnt+1 )
					{
						transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Stars/star0"+(cnt+1)).gameObject.SetActive(true);
					}
					else
					{
						transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Stars/star0"+(cnt+1)).gameObject.SetActive(false);
					}
				}
			}
			else
			{
				transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Empty/Icon_Abil").gameObject.SetActive(false);
				transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Stars").gameObject.SetActive(false);
				// Icon_lock and Label_Empty are set only for E_Lock and zero. Any other
				// non-positive value leaves them as they were.
				if( WeaponInfo.Ability[i] == EWeaponAbility.E_Lock )
				{
					transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Empty/Icon_Abil").gameObject.SetActive(false);
					transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Empty/Icon_lock").gameObject.SetActive(true);
					transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Empty/Label_Empty").gameObject.SetActive(false);
				}
				else if(WeaponInfo.Ability[i] == 0)
				{
					transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Empty/Icon_Abil").gameObject.SetActive(false);
					transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Empty/Icon_lock").gameObject.SetActive(false);
					transform.FindChild("Base/Spe_Ability/Icon_"+(i+1)+"/Empty/Label_Empty").gameObject.SetActive(true);
				}
			}
		}
	}
}
