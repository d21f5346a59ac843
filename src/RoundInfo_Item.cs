/*
 * One row of the survival start round list. RoundInfo_ItemList fills it through SetItemList and
 * then SetItemInfo. A tap marks it selected and passes its round and whether it can be started to
 * the list, which hands them to the popup that owns the list; SelectCancelRound clears the mark.
 */
using UnityEngine;

/// <summary>
/// One survival start round row. Rounds up to the player's highest drop round can be started.
/// </summary>
public class RoundInfo_Item : UIScrollItem
{
	private RoundInfo_ItemList	m_ItemList;
	private int					m_Index;
	private int					m_Round;
	private bool				m_StartEnable;

	void Start()
	{
	}

	void Update()
	{
		base.Update();
	}

	public void SetItemList(RoundInfo_ItemList ItemList, int Index)
	{
		m_ItemList = ItemList;
		m_Index = Index;
	}

	public void SetItemInfo(int Round)
	{
		m_Round = Round;
		// Rounds are zero-based and can be started up to and including the highest drop round:
		// with a highest drop round of 4, rounds 0 to 4 are open and 5 is locked.
		m_StartEnable = (Round <= DataManager.Instance().m_MySurvivalRecord.GetMaxDropRound());

		// Shown one-based, so round 0 reads "1".
		transform.FindChild("Label_Round").GetComponent<UILabel>().text = (Round + 1).ToString();
		transform.FindChild("Lock").gameObject.SetActive(!m_StartEnable);
		transform.FindChild("Select").gameObject.SetActive(false);
	}

	public void On_Click()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		transform.FindChild("Select").gameObject.SetActive(true);
		// A locked row still reports its tap, with StartEnable false.
		m_ItemList.SelectRound(gameObject, m_Round, m_StartEnable);
	}

	public void SelectCancelRound()
	{
		transform.FindChild("Select").gameObject.SetActive(false);
	}
}
