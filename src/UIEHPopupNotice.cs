/*
 * Pages through server notices, either right after the game starts (type 0) or from the lobby
 * (type 1). At startup, notices the player marked to skip today are read from a local file and
 * skipped. Closing a page then advances to the next unskipped one, and after the last page the
 * skip list is saved with today's date. In the lobby, the left and right buttons wrap around all
 * pages. Every close releases notice images and opens at most one follow-up popup or request,
 * checked in a fixed order. Picture notices use a cached texture or download one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class UIEHPopupNotice : UIEventHandler
{
	private int m_CurrentPage;
	private int m_TotalPage;
	private string m_URLLink = string.Empty;

	private int m_Type;

	private int m_CurrentNoticeType;

	/// <summary>
	/// Holds the ImgIndex values of the notices to skip, not page numbers.
	/// </summary>
	private List<int> m_SkipIndex = new List<int>();

	private BRARIVELFileStream m_FS;
	/// <summary>
	/// Saved format: the first line is a short date string, followed by one integer ImgIndex per
	/// line.
	/// </summary>
	private string m_FileName = "notice.txt";
	private string m_ReadTime;

	public UIEHPopupNotice()
	{
	}

	protected override void Awake()
	{
		base.Awake();

		m_FS = new BRARIVELFileStream();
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


	public void SetType(int Type)
	{
		m_Type = Type;
	}

	public override void Open()
	{
		m_TotalPage = DataManager.Instance().m_ServiceInfo.GetNoticeCount();
		// With no notices the popup closes at once, which still runs the follow-up chain in
		// ClosePopup.
		if(m_TotalPage == 0)
		{
			ClosePopup();	//	출력할 노티스가 없다면 닫아주기
			return;
		}

		m_CurrentPage = 0;

		if(m_Type == 0)	//	게임 실행 직후 출력
		{
			GetSkipInfo();

			this.transform.FindChild("Base/Button").gameObject.SetActive(false);
			this.transform.FindChild("Base/Check_Box").gameObject.SetActive(true);
			this.transform.FindChild("Base/Check_Box/Check_Box/Check").gameObject.SetActive(false);

			// Moves to the first page that is not skipped. If every page is skipped, the result
			// reaches the total, and the popup closes without showing anything.
			m_CurrentPage = CheckCurrentPage(m_CurrentPage);

			if(m_CurrentPage >= m_TotalPage)
			{
				ClosePopup();
				return;
			}

			SetNotice(m_CurrentPage);
		}
		else if(m_Type == 1)	//	로비에서 출력
		{
			SetNotice(m_CurrentPage);

			this.transform.FindChild("Base/Button").gameObject.SetActive(true);
			this.transform.FindChild("Base/Check_Box").gameObject.SetActive(false);
		}
	}

	public override void Close()
	{
	}


	//	특정 페이지 출력
	public void SetNotice(int Page)
	{
		// Stops any image download still running for an earlier page, so a late texture cannot
		// appear on the page about to be shown.
		StopAllCoroutines();

		GameServiceInfo.NoticeInfo noticeData = DataManager.Instance().m_ServiceInfo.GetNoticeByIndex(Page);

		if(noticeData != null)
		{
			// Type 0 is a text notice and hides the picture. Any type of 1 or more is a picture
			// notice whose Contents is passed on as the download address. A negative type changes
			// neither the content nor the link.
			if(noticeData.Type == 0)
			{
				//	글
				this.transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = noticeData.Contents;
				this.transform.FindChild("Base/Picture").gameObject.SetActive(false);

				m_URLLink = string.Empty;
			}
			else if(noticeData.Type >= 1)
			{
				//	그림 추가
				this.transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = string.Empty;

				LoadNotice(noticeData.ImgIndex, noticeData.Contents);

				m_URLLink = noticeData.Link;
			}

			m_CurrentNoticeType = noticeData.Type;
		}

		// The page label is one-based; for example, page 0 of 3 shows "1/3".
		this.transform.FindChild("Base/Button/Label_Number").GetComponent<UILabel>().text = (Page+1).ToString() + "/" + m_TotalPage.ToString();
	}

	public void SetIcon(int Type)
	{
	}

	public void On_Close()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		if(m_Type == 0)
		{
			// At startup, closing advances to the next unskipped page. The checkbox is cleared for
			// each page and the scale tween replays before the new notice is shown.
			m_CurrentPage++;

			m_CurrentPage = CheckCurrentPage(m_CurrentPage);

			if(m_CurrentPage < m_TotalPage)
			{
				this.transform.FindChild("Base/Check_Box/Check_Box/Check").gameObject.SetActive(false);
				this.gameObject.GetComponent<TweenScale>().duration = 0.3f;
				this.gameObject.GetComponent<TweenScale>().ResetToBeginning();
				this.gameObject.GetComponent<TweenScale>().PlayForward();

				SetNotice(m_CurrentPage);
			}
			else
			{
				ClosePopup();
				// The skip list is written only after the last page is passed. Closing from the
				// lobby never saves.
				SaveSkip();
			}
		}
		else if(m_Type == 1)
		{
			ClosePopup();
		}
	}

	public void On_Yes()
	{
		On_Close();
	}

	private void ClosePopup()
	{
		this.gameObject.SetActive(false);
		m_PopupManger.ClosePopup(this.gameObject, true, true);

		GameObject.Find("ImageManager").GetComponent<ImageManager>().ReleaseNoticeImg();

		// Only the first matching condition runs, so at most one follow-up is opened per close.
		if(DataManager.Instance().m_MySurvivalRecord.IsWeekReward())
		{
			//	주간 순위 보상
			CSDataProcessor.Instance().RequestGetWeekRankReward();
		}
		else if(DataManager.Instance().m_MyRewardInfo.IsDayLoginBonus())
		{
			//	출석 체크 이벤트
			m_PopupManger.Open_LoginBonus();
		}
		else if(DataManager.Instance().m_ServiceInfo.IsComebackUserEventApply() > 0)
		{
			//	돌아온 유저 확인 이벤트
			m_PopupManger.Open_ComebackUserEvent();
		}
		else if(DataManager.Instance().m_ServiceInfo.GetVIPFreeApply() > 0)
		{
			//	VIP 패스 획득 이벤트
			m_PopupManger.Open_PopVIPInfo(0, DataManager.Instance().m_ServiceInfo.GetVIPBoostType());
		}
		else if(DataManager.Instance().m_ServiceInfo.GetVIPRewardCount() > 0)
		{
			//	VIP 패스 획득 상품
			m_PopupManger.Open_PopVIPReward(0);
		}
		else if(DataManager.Instance().m_MySurvivalRecord.GetRoundUnlockNotice() > 0)
		{
			//	라운드 해금 공지
			m_PopupManger.Open_PopMissionToSurvival(1, 0, null);
		}
	}

	public void On_Left()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		// Left from page 0 wraps to the last page; right from the last page wraps to page 0.
		m_CurrentPage--;

		if(m_CurrentPage < 0)
		{
			m_CurrentPage = m_TotalPage-1;
		}

		SetNotice(m_CurrentPage);
	}

	public void On_Right()
	{
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);

		m_CurrentPage++;

		if(m_CurrentPage >= m_TotalPage)
		{
			m_CurrentPage = 0;
		}

		SetNotice(m_CurrentPage);
	}

	/// <summary>
	/// Ticking adds the current notice's ImgIndex to the skip list, and unticking removes one
	/// occurrence of it.
	/// </summary>
	private void On_SkipToday()
	{
		if(!this.transform.FindChild("Base/Check_Box/Check_Box/Check").gameObject.activeSelf)
		{
			this.transform.FindChild("Base/Check_Box/Check_Box/Check").gameObject.SetActive(true);

			GameServiceInfo.NoticeInfo noticeData = DataManager.Instance().m_ServiceInfo.GetNoticeByIndex(m_CurrentPage);
			if(noticeData != null)
			{
				m_SkipIndex.Add(noticeData.ImgIndex);
			}
		}
		else if(this.transform.FindChild("Base/Check_Box/Check_Box/Check").gameObject.activeSelf)
		{
			this.transform.FindChild("Base/Check_Box/Check_Box/Check").gameObject.SetActive(false);

			GameServiceInfo.NoticeInfo noticeData = DataManager.Instance().m_ServiceInfo.GetNoticeByIndex(m_CurrentPage);
			if(noticeData != null)
			{
				m_SkipIndex.Remove(noticeData.ImgIndex);
			}
		}
	}

	//	이미지 다운 여부 체크
	private void LoadNotice(int NoticeIndex, string URL)
	{
		// A cached texture is shown at once at depth 50. Otherwise the image is downloaded, and
		// the picture stays hidden until the download finishes.
		Texture2D NoticeTexture = GameObject.Find("ImageManager").GetComponent<ImageManager>().GetNoticeImage(NoticeIndex);

		if(NoticeTexture != null)
		{
			this.transform.FindChild("Base/Picture").gameObject.SetActive(true);
			this.transform.FindChild("Base/Picture").GetComponent<UITexture>().mainTexture = NoticeTexture;
			this.transform.FindChild("Base/Picture").GetComponent<UITexture>().depth = 50;
		}
		else
		{
			//	웹서버에서 다운로드
			StartCoroutine(getWebImgDelay(URL));
		}
	}

	private IEnumerator getWebImgDelay(string URL)
	{
		WWW www = new WWW(URL);
		yield return www;

		// On a download error the coroutine ends and the picture is left unchanged.
		if(www.error != null)
		{
			yield break;
		}

		this.transform.FindChild("Base/Picture").gameObject.SetActive(true);
		this.transform.FindChild("Base/Picture").GetComponent<UITexture>().mainTexture = www.texture;
		this.transform.FindChild("Base/Picture").GetComponent<UITexture>().depth = 50;
	}


	public override void Process_Packet(RecvPacket packet)
	{
	}

	private void GetSkipInfo()
	{
		m_SkipIndex.Clear();

		// If the file cannot be opened, the skip list stays empty and every notice is shown.
		if(m_FS.Open(m_FileName, FileAccess.Read))
		{
			m_ReadTime = m_FS.ReadLine();
			if(m_ReadTime != null && m_ReadTime.Length > 0)
			{
				//	당일 체크였는지 확인
				System.DateTime pTime = System.DateTime.Now;
				string ShortTime = pTime.ToShortDateString();
				// Saved skips count only when the stored date string equals today's short date.
				// Integers are then read until a line fails to parse, which includes the end of
				// the file.
				if(m_ReadTime == ShortTime)
				{
					int tempInt = 0;
					while(int.TryParse(m_FS.ReadLine(), out tempInt))
					{
						m_SkipIndex.Add(tempInt);
					}
				}
			}

			m_FS.Close();
		}
	}

	/// <summary>
	/// Returns the first page at or after Page whose ImgIndex is not in the skip list, or a value
	/// at least the total if all the rest are skipped. For example, with 3 pages and pages 0 and 1
	/// skipped, CheckCurrentPage(0) returns 2. A missing notice stops the search at that page.
	/// </summary>
	private int CheckCurrentPage(int Page)
	{
		if(Page >= m_TotalPage)
		{
			return Page;
		}

		GameServiceInfo.NoticeInfo noticeData = DataManager.Instance().m_ServiceInfo.GetNoticeByIndex(Page);
		if(noticeData != null)
		{
			for(int i = 0; i < m_SkipIndex.Count; i++)
			{
				if(m_SkipIndex[i] == noticeData.ImgIndex)
				{
					return CheckCurrentPage(Page+1);
				}
			}
		}
		return Page;
	}

	public void SaveSkip()
	{
		// The file is rewritten with today's date, so these skips apply only until the date
		// changes.
		if(m_FS.Open(m_FileName, FileAccess.Write))
		{
			System.DateTime pTime = System.DateTime.Now;
			m_FS.WriteLine(pTime.ToShortDateString());

			for(int i = 0; i < m_SkipIndex.Count; i++)
			{
				m_FS.WriteLine(m_SkipIndex[i].ToString());
			}

			m_FS.Close();
		}
	}
}
