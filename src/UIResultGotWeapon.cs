/*
 * Drives the reward panel of the game result screen. Open resets the move counter, fills the
 * scrollable reward list from the current game result's rewards, hides the list, then shows it
 * along with the second weapon panel. Close clears the queued weapon indices and hides the panels
 * again, matching the hidden state Awake sets up. Helper methods fill the first weapon panel with
 * a weapon, a gold amount or an in-game product.
 */
using UnityEngine;
using static CommonDefine;
using System;
using System.Collections;
using System.Collections.Generic;
/**
* 게임 결과 무기획득
*/
public class UIResultGotWeapon : UIEventHandler 
{
	public GameObject UI_WeaponList;
	int m_PlayCount;
	/// <summary>
	/// Weapon indices queued through AddWeapon; emptied on Close.
	/// </summary>
	List<int> m_WeaponList = new List<int>();
	
	public UIResultGotWeapon()
	{
	}

    protected override void Awake()
    {
        base.Awake();

        transform.Find("Got_Weapon01").gameObject.SetActive(false);
        transform.Find("Got_Weapon02").gameObject.SetActive(false);
        transform.Find("Item_Box").gameObject.SetActive(false);
    }

	void Start()
	{
	}
	
	void Update()
	{
	}

    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Open()
    {
        //초기화
        m_PlayCount = 0;

        // The list is filled before it is shown: SetWeaponInfo rebuilds the rows, and only then
        // does Show make the list visible.
        SetWeaponInfo();

        UI_WeaponList.SetActive(false);

        StartShowWeapon();
    }

    public override void Close()
    {
        m_WeaponList.Clear();

        transform.Find("Got_Weapon01").gameObject.SetActive(false);
        transform.Find("Got_Weapon02").gameObject.SetActive(false);
        transform.Find("Item_Box").gameObject.SetActive(false);

		UI_WeaponList.SetActive(false);
    }
	
	public void AddWeapon(int WeaponIndex)
	{
		m_WeaponList.Add(WeaponIndex);
	}
	
	private void SetWeaponInfo()
	{
		ItemDataParsor ItemList = GameScript.GetDataManager().m_MyGameResultManager.GetGameReward();
		int TotalCount = ItemList.GetTotalCount();
		// Scrolling is stopped before Init sizes the list to TotalCount rows; with zero rewards
		// the loop is skipped but End is still called.
		UI_WeaponList.GetComponent<UIScrollView>().Stop();
	    UI_WeaponList.GetComponent<UIResultWeaponList>().Init(TotalCount);
		
		for(int i = 0; i < TotalCount; ++i)
		{
			ItemDataParsor.ItemData Item = ItemList.GetItemInfo(i);
			
			UI_WeaponList.GetComponent<UIResultWeaponList>().SetItem(Item, i);

			// For weapon rewards, Parameter01 holds the weapon index; if the player has no
			// matching weapon, no event is sent for that row.
			if(Item.Type == ItemTypeDef.WEAPON)
			{
				MyWeaponList.MYWeaponInfo MyWeapon = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(Item.Parameter01);
				
				if(MyWeapon != null)
				{
					WeaponList.WeaponInfo WeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MyWeapon.WeaponSN);
					// Sends one accumulation event per weapon reward, named by its grade: a grade
					// 3 weapon gives Get_Mission_Gun_Grade_3.
					GameObject.Find("Game").GetComponent<Game2>().SendAdBrix2(Game2.AdBrixType.Accumulation, "Get_Mission_Gun_Grade_" + WeaponInfo.Grade.ToString());
				}
			}
		}
        UI_WeaponList.GetComponent<UIResultWeaponList>().End();
	}

    private void StartShowWeapon()
    {
        StartCoroutine(Show());
    }

    /// <summary>
    /// No yield comes before the yield break, so StartCoroutine runs the whole body at once, inside
    /// Open.
    /// </summary>
    IEnumerator Show()
    {
        ItemDataParsor ItemList = GameScript.GetDataManager().m_MyGameResultManager.GetGameReward();
        int TotalCount = ItemList.GetTotalCount();

		UI_WeaponList.SetActive(true);
        transform.Find("Got_Weapon01").gameObject.SetActive(false);
		transform.Find("Got_Weapon02").gameObject.SetActive(true);

        yield break;
    }

	private void SetWeaponDetail(int WeaponIndex)
	{
		MyWeaponList.MYWeaponInfo MyWeapon = GameScript.GetDataManager().m_MyWeaponList.GetMyWeaponInfoByWeaponIndex(WeaponIndex);
		
		if(MyWeapon != null)
		{
			WeaponList.WeaponInfo WeaponInfo = GameScript.GetDataManager().m_WeaponList.GetWeaponInfoByID(MyWeapon.WeaponSN);

            // AwayFromZero turns a damage of 12.5 into 13, where default rounding would give 12.
            int WeaponDamage = (int)Math.Round(ObjectManagerScript.GunListScript.GetUIDamage(MyWeapon.WeaponSN, MyWeapon.GetWeaponLv(), MyWeapon.Category, MyWeapon.transcendLv, MyWeapon.transcendValue), MidpointRounding.AwayFromZero);
			
			transform.Find("Got_Weapon01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(10001, (int)MyWeapon.WeaponSN);
			transform.Find("Got_Weapon01/Weapon").gameObject.SetActive(true);
			transform.Find("Got_Weapon01/Gold").gameObject.SetActive(false);
			transform.Find("Got_Weapon01/Weapon/BRARIVEL01").gameObject.GetComponent<UILabel>().text = WeaponDamage.ToString();
			transform.Find("Got_Weapon01/Weapon/M4A1").GetComponent<UISprite>().spriteName = WeaponInfo.spriteName;
		    transform.Find("Got_Weapon01/Weapon/M4A1").GetComponent<UISprite>().MakePixelPerfect();
		}
	}
	
	private void SetGold(int GamePoint)
	{
		// Switches the first panel to its gold layout by hiding the weapon part, and writes the
		// amount without formatting.
		transform.Find("Got_Weapon01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2004, 0);
		transform.Find("Got_Weapon01/Weapon").gameObject.SetActive(false);
		transform.Find("Got_Weapon01/Gold").gameObject.SetActive(true);
		transform.Find("Got_Weapon01/Gold/Value").gameObject.GetComponent<UILabel>().text = GamePoint.ToString();
	}
	
	private void SetInGameItem(int InGameItem)
	{
		ProductList.ProductInfo Info = DataManager.Instance().m_ProductList.GetProductInfoByProductCode(InGameItem);
		
		// A product code missing from the product list falls back to a fixed text entry.
		if(Info != null)
		{
			transform.Find("Got_Weapon01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(Info.ProductCode, 0);
		}
		else
		{
			transform.Find("Got_Weapon01/Label_Name").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25015, 0);
		}
		
		transform.Find("Got_Weapon01/Weapon").gameObject.SetActive(false);
		transform.Find("Got_Weapon01/Gold").gameObject.SetActive(false);
		transform.Find("Got_Weapon01/Gold/Value").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25017, 0, new string[] {1.ToString()});
	}

    /**
    * 총기 이동 끝
    */
    public void WeaponMoveEnd()
    {
        // Only increments; Open resets it to zero.
        m_PlayCount++;
    }

	public override void Process_Packet(RecvPacket packet)
	{
	}	
}
