/*
 * Fills the PVP loading screen with the top three rankers of the selected stage and a stage title.
 * SetInfo maps the three image slots to ranker indexes 0 to 2 and calls SetRankerInfo once per
 * slot. SetRankerInfo reads ranker data from DataManager and sets the portrait sprite, the
 * nickname and a formatted record, or placeholders when no ranker is returned. Open and Close do
 * nothing here.
 */
using UnityEngine;

public class UIEHLoadingPVP : UIEventHandler
{
	protected override void Awake()
	{
		base.Awake();
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Open()
	{	
	}

	public override void Close()
	{
	}

	public void SetInfo()
	{
		// Slots Image01 to Image03 correspond to ranker indexes 0, 1 and 2 of m_PVPSelectStageNo.
		SetRankerInfo(transform.FindChild("Loading_4001/Image01").gameObject, 0);
		SetRankerInfo(transform.FindChild("Loading_4001/Image02").gameObject, 1);
		SetRankerInfo(transform.FindChild("Loading_4001/Image03").gameObject, 2);
		// The selected stage number is passed along with text id 25052 to build the title.
		transform.FindChild("Loading_4001/Info/Label_Title").gameObject.GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25052, m_DataManager.m_MyGameInfo.m_PVPSelectStageNo);
	}

	private void SetRankerInfo(GameObject obj, int Index)
	{
		MyPVPGameInfo.PVPRankerInfo rankerInfo = DataManager.Instance().m_MyPVPGameInfo.GetPVPRankerInfo(DataManager.Instance().m_MyGameInfo.m_PVPSelectStageNo, Index);
		// A null ranker takes the else branch, which hides the portrait and shows "-" for both the
		// name and the record.
		if(rankerInfo != null)
		{
			obj.transform.FindChild("Character/Image").gameObject.SetActive(true);
			// A character type not listed here still gets its image activated but keeps whatever
			// sprite it already had.
			if(rankerInfo.CharacterType == (int)DataManager.DEF_CHARACTER.RAYMOND)
			{
				obj.transform.FindChild("Character/Image").GetComponent<UISprite>().spriteName = "button_raymond";
			}
			else if(rankerInfo.CharacterType == (int)DataManager.DEF_CHARACTER.KALI)
			{
				obj.transform.FindChild("Character/Image").GetComponent<UISprite>().spriteName = "button_kali";
			}
			else if(rankerInfo.CharacterType == (int)DataManager.DEF_CHARACTER.JOHNNY)
			{
				obj.transform.FindChild("Character/Image").GetComponent<UISprite>().spriteName = "button_psychojohnny";
			}
			else if(rankerInfo.CharacterType == (int)DataManager.DEF_CHARACTER.DOHEE)
			{
				obj.transform.FindChild("Character/Image").GetComponent<UISprite>().spriteName = "buttone_dohee";
			}
			else if(rankerInfo.CharacterType == (int)DataManager.DEF_CHARACTER.SHADOW)
			{
				obj.transform.FindChild("Character/Image").GetComponent<UISprite>().spriteName = "button_shadow";
			}

			obj.transform.FindChild("Label_ME/Label_UserName").gameObject.GetComponent<UILabel>().text = rankerInfo.UserNick;
			// Record is split in hundredths: 12345 gives secPart 123 and subSecPart 45, then
			// minute 2 and second 3, shown as "2:3:45" with no zero padding.
			int secPart = rankerInfo.Record/100;
			int subSecPart = rankerInfo.Record%100;
			int minute = secPart/60;
			int second = secPart%60;
			obj.transform.FindChild("Label_ME/Label_Record").gameObject.GetComponent<UILabel>().text = minute + ":" + second + ":" + subSecPart;
			ObjectManagerScript.ImageManagerScript.GetDefaultImage(obj.transform.FindChild("KAKAO/Picture").gameObject, 50, 51, 51);
			
		}
		else
		{
			obj.transform.FindChild("Character/Image").gameObject.SetActive(false);
			obj.transform.FindChild("Label_ME/Label_UserName").gameObject.GetComponent<UILabel>().text = "-";
			obj.transform.FindChild("Label_ME/Label_Record").gameObject.GetComponent<UILabel>().text = "-";
		}
	}
}
