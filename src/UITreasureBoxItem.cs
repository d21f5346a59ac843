/*
 * Fills one scroll row with up to two treasure-box reward slots for a given grade. SetItemInfo
 * runs the same steps twice, once per type, on the children under Item1 and Item2. Each step looks
 * up a reward by grade and type in the PVP info table. If a reward is found, the slot's icon,
 * background and label are shown and filled in. If not, all three are hidden.
 */
using UnityEngine;

public class UITreasureBoxItem : UIScrollItem
{
	public UITreasureBoxItem()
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
		base.Update();
	}

	/// <summary>
	/// 초기화.
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
	}
	
	public void SetItemInfo(int Grade,int Type1, int Type2)
	{
		PVPInfoTable.TreasureBoxReward reward = null;
		
		// A null reward means no entry for this grade and Type1. Hiding the slot in the else
		// branch keeps a row that is set again from showing what an earlier call put there.
		reward = ObjectManagerScript.PVPInfoTableScript.GetPVPTreasureBoxReward(Grade,Type1);
		if(reward != null)
		{
			transform.Find("Item1/Icon1").gameObject.SetActive(true);
			transform.Find("Item1/BG1").gameObject.SetActive(true);
			transform.Find("Item1/Label1").gameObject.SetActive(true);
			
			string IconPath = string.Empty;
			IconPath = reward.Icon;
			Vector3 Size = new Vector3(1f,1f,1f);
			
			transform.Find("Item1/Icon1").GetComponent<UISprite>().spriteName = IconPath;
			// MakePixelPerfect sizes the sprite to its new sprite name. The scale is then put back
			// to 1 so that size is what appears.
			transform.Find("Item1/Icon1").GetComponent<UISprite>().MakePixelPerfect();
			transform.Find("Item1/Icon1").localScale = Size;
			
			// The label is localization entry 25051, with Grade and Type1 passed in.
			transform.Find("Item1/Label1").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText2(25051,Grade ,Type1);
		}
		else
		{
			transform.Find("Item1/Icon1").gameObject.SetActive(false);
			transform.Find("Item1/BG1").gameObject.SetActive(false);
			transform.Find("Item1/Label1").gameObject.SetActive(false);
		}
		
		// The same local is reused for the second slot, which checks Type2 on its own, so either
		// slot can be hidden while the other shows.
		reward = ObjectManagerScript.PVPInfoTableScript.GetPVPTreasureBoxReward(Grade,Type2);
		if(reward != null)
		{
			transform.Find("Item2/Icon2").gameObject.SetActive(true);
			transform.Find("Item2/BG2").gameObject.SetActive(true);
			transform.Find("Item2/Label2").gameObject.SetActive(true);
			
			string IconPath = string.Empty;
			IconPath = reward.Icon;
			Vector3 Size = new Vector3(1f,1f,1f);
			
			transform.Find("Item2/Icon2").GetComponent<UISprite>().spriteName = IconPath;
			transform.Find("Item2/Icon2").GetComponent<UISprite>().MakePixelPerfect();
			transform.Find("Item2/Icon2").localScale = Size;
			
			transform.Find("Item2/Label2").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText2(25051,Grade ,Type2);
		}
		else
		{
			transform.Find("Item2/Icon2").gameObject.SetActive(false);
			transform.Find("Item2/BG2").gameObject.SetActive(false);
			transform.Find("Item2/Label2").gameObject.SetActive(false);
		}			
	}
}
