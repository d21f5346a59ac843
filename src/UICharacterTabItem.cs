/*
 * A character tab in the scroll list of the game-start popup. SetItemInfo binds the tab to a
 * character index, puts that character's sprite on all four icon variants, and shows the
 * "None_Buy" overlay when the owned-character list has no entry for it. The select and unselect
 * methods switch between the "off" and "on" children, or between "None_Buy" and "None_Buy_on" for
 * characters that are not owned. SelectCharacterTab also stores the choice and updates the popup.
 * SetItemInfo must run before any of them, because Initialize resets the index to 0.
 */
using UnityEngine;

public class UICharacterTabItem : UIScrollItem
{
	//캐릭터 아이템
	int m_Index;
	//아이템 타입
	int m_ItemType;
	//아이템 인덱스
	int m_ItemIndex;

	public UICharacterTabItem()
	{
	}

	// Use this for initialization
	public void Awake()
	{	
		base.Awake();	
	}
	// Use this for initialization
	void Start () 
	{
		//드래그 스크롤뷰 제거
		this.GetComponent<UIDragScrollView>().enabled = false;
	}
	
	public override void Initialize()
	{
		base.Initialize();
		
		// A reused item points at character 0 until SetItemInfo rebinds it.
		m_Index = 0;
	}
	
	public void SetItemInfo(int Index)
	{
		m_Index = Index;
		// A null result means the character is not owned, and it decides which set of overlays is
		// shown here and in the select methods.
		MyCharacterList.CharacterInfo TempCharacter =  DataManager.Instance().m_MyCharacterList.GetCharacterInfo(Index);
		string Sprite = DataManager.Instance().m_MyCharacterList.GetCurrentCharacterSprite(Index);
		//1.캐릭터 선택창
		transform.FindChild("off/C_icon/bg").GetComponent<UISprite>().spriteName = Sprite;
		transform.FindChild("on/C_icon/bg").GetComponent<UISprite>().spriteName = Sprite;
		//2.캐릭터 구매 창
		transform.FindChild("None_Buy/C_icon/bg").GetComponent<UISprite>().spriteName = Sprite;
		transform.FindChild("None_Buy_on/C_icon/bg").GetComponent<UISprite>().spriteName = Sprite;
		//3.구매를 했다면 구매창을 꺼준다.
		if(TempCharacter != null)
		{
			transform.FindChild("None_Buy").gameObject.SetActive(false);
		}
		else
		{
			transform.FindChild("None_Buy").gameObject.SetActive(true);
		}
	}
	
	public void SelectCharacterTab()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);		
		// The popup clears every tab first, and only then does this tab switch its own children
		// on.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.GetComponent<UIEHPopupGameStart>().UnSelectCharacterTab();
		
		transform.FindChild("off").gameObject.SetActive(false);
		transform.FindChild("on").gameObject.SetActive(true);
		
		MyCharacterList.CharacterInfo TempCharacter =  DataManager.Instance().m_MyCharacterList.GetCharacterInfo(m_Index);
		if(TempCharacter == null)
		{
			// For an unowned character, "None_Buy_on" takes the place of both "None_Buy" and the
			// plain "on" child.
			transform.FindChild("None_Buy").gameObject.SetActive(false);
			transform.FindChild("None_Buy_on").gameObject.SetActive(true);
			transform.FindChild("on").gameObject.SetActive(false);
		}

		//캐릭터 선택 된 캐릭터의 인덱스 set
		DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(m_Index);
		
		//UI 게임시작버튼 스프라이트 강제 갱신 시킨다.
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.GetComponent<UIEHPopupGameStart>().SetGameStart(m_Index);
	}
	
	//StartGame팝업이 생성 될때 처음에 1번자리는 Select한 상태로 진행한다.
	public void FristOpenCharacterTab()
	{
		//모든 탭 아이템을 UnSelect 상태로 바꿔준다.(장비창 열때마다)
		ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Pop_GameStart.GetComponent<UIEHPopupGameStart>().UnSelectCharacterTab();
		
		// These are the same visual steps as in SelectCharacterTab, with no sound, no stored
		// choice and no game-start update.
		transform.FindChild("off").gameObject.SetActive(false);
		transform.FindChild("on").gameObject.SetActive(true);
		
		MyCharacterList.CharacterInfo TempCharacter =  DataManager.Instance().m_MyCharacterList.GetCharacterInfo(m_Index);
		if(TempCharacter == null)
		{
			transform.FindChild("None_Buy").gameObject.SetActive(false);
			transform.FindChild("None_Buy_on").gameObject.SetActive(true);
			transform.FindChild("on").gameObject.SetActive(false);
		}
	}
	
	//선택된 탭 아이템을 UnSelect상태로 바꿔준다.
	public void UnSelectCharacterTab()
	{
		transform.FindChild("off").gameObject.SetActive(true);
		transform.FindChild("on").gameObject.SetActive(false);
		
		MyCharacterList.CharacterInfo TempCharacter =  DataManager.Instance().m_MyCharacterList.GetCharacterInfo(m_Index);
		if(TempCharacter == null)
		{
			// An unowned character goes back to the buy overlay instead of "off".
			transform.FindChild("None_Buy").gameObject.SetActive(true);
			transform.FindChild("None_Buy_on").gameObject.SetActive(false);
			transform.FindChild("off").gameObject.SetActive(false);
		}
	}
	
	public void BuyCharacter()
	{
		// Only the unselected buy overlay is hidden, and the on/off children keep their state.
		transform.FindChild("None_Buy").gameObject.SetActive(false);
	}
	
	void On_ClickCharacterTab()
	{

	}

}
