/*
 * Shows the player's dogs in a three-column grid inside a popup for choosing a dog for a search.
 * The list component is initialized on the first open, and the grid is rebuilt from DataManager on
 * every open. Unlike the main search popup, it adds no extra slot, has no end marker and does not
 * sort first.
 */
using System.Collections;
using UnityEngine;

public class UIEHPopupSearchingChooseDog : UIEventHandler
{
	public UIEHPopupSearchingChooseDog() : base()
	{
	}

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
	}

	public override void Open()
	{
		base.StartCoroutine(this.LoadUI());
	}

	/// <summary>
	/// The one-time list initialization is guarded by m_LoadUI. SetDogList still runs on every
	/// open, so the grid reflects current inventory.
	/// </summary>
	private IEnumerator LoadUI()
	{
		if (!base.m_LoadUI)
		{
			yield return new WaitForSeconds(0.1f);
			this.DogList.GetComponent<UISearchDogList>().Initialize();
			base.m_LoadUI = true;
		}
		this.SetDogList();
		yield break;
	}

	public override void Close()
	{
	}

	public override void SetOpenDepth(int CurrentDepth)
	{
		base.gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		this.DogList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.ClosePopup();
	}

	public void ClosePopup()
	{
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
	}

	public void On_Yes()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		this.m_PopupManger.ClosePopup(base.gameObject, true, false);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Uses the larger of inventory size and dog count as the slot total. Dog cells hold DogIndex
	/// and empty cells hold -1. Unused columns of a short last row keep -100. For example, with 4
	/// slots and 4 dogs there are 2 rows: (a, b, c) and (d, -100, -100). Dogs appear in the list's
	/// current order.
	/// </summary>
	private void SetDogList()
	{
		int slotCount = 0;
		int maxInvenCount = DataManager.Instance().m_MyDogList.GetMaxInvenCount();
		int myDogCount = DataManager.Instance().m_MyDogList.GetMyDogCount();
		if (maxInvenCount < myDogCount)
		{
			slotCount = myDogCount;
		}
		else
		{
			slotCount = maxInvenCount;
		}
		int partialRow = 0;
		if (slotCount % 3 > 0)
		{
			partialRow = 1;
		}
		this.DogList.GetComponent<UISearchDogList>().Init(slotCount / 3 + partialRow, 1);
		int columnIndex = 0;
		int myDogIdx = -100;
		int myDogIdx2 = -100;
		int myDogIdx3 = -100;
		for (int i = 0; i < slotCount; i++)
		{
			MyDogList.MYDogInfo myDogInfo = DataManager.Instance().m_MyDogList.GetMyDogInfo(i);
			if (myDogInfo != null)
			{
				if (columnIndex == 0)
				{
					myDogIdx = myDogInfo.DogIndex;
					columnIndex++;
				}
				else if (columnIndex == 1)
				{
					myDogIdx2 = myDogInfo.DogIndex;
					columnIndex++;
				}
				else if (columnIndex == 2)
				{
					myDogIdx3 = myDogInfo.DogIndex;
					columnIndex++;
				}
			}
			else if (columnIndex == 0)
			{
				myDogIdx = -1;
				columnIndex++;
			}
			else if (columnIndex == 1)
			{
				myDogIdx2 = -1;
				columnIndex++;
			}
			else if (columnIndex == 2)
			{
				myDogIdx3 = -1;
				columnIndex++;
			}
			// Flushing on the last index emits a partial final row. With zero slots the loop never
			// runs, and no rows are added.
			if (columnIndex == 3 || i == slotCount - 1)
			{
				this.DogList.GetComponent<UISearchDogList>().SetItem(myDogIdx, myDogIdx2, myDogIdx3);
				myDogIdx = -100;
				myDogIdx2 = -100;
				myDogIdx3 = -100;
				columnIndex = 0;
			}
		}
		this.DogList.GetComponent<UISearchDogList>().End();
	}

	public GameObject DogList;
}
