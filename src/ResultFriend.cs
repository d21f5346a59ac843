/*
 * Fills one entry of the result friend list with either a profile picture or one of four built-in
 * survivor icons, chosen by the user ID. ResultFriendList creates each entry and gives it its
 * index.
 */
using UnityEngine;
using System;

public class ResultFriend : UIScrollItem 
{
	int					m_Type;
	int					m_Index;
	ResultFriendList	m_ItemList;

	string				m_UserID;

	bool				m_Selected;
	// Use this for initialization
	public override void Initialize () 
	{
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Forwards to the base scroll item's per-frame update.
		base.Update();
	}

	public void SetItemList(ResultFriendList ItemList, int index)
	{
		m_ItemList = ItemList;
		m_Index = index;
	}

	public void SetItemInfo(string UserID)
	{
		m_UserID = UserID; 

		// IDs without "Survivor" show the Picture child, which the image manager fills. IDs
		// containing it hide the picture and show the icon for one of four exact IDs; any other
		// such ID shows nothing.
		if(m_UserID.IndexOf("Survivor") == -1)
		{
			transform.FindChild("Picture").gameObject.SetActive(true);
			transform.FindChild("Survivor01").gameObject.SetActive(false);
			transform.FindChild("Survivor02").gameObject.SetActive(false);
			transform.FindChild("Survivor03").gameObject.SetActive(false);
			transform.FindChild("Survivor04").gameObject.SetActive(false);

			ObjectManagerScript.ImageManagerScript.GetKakaoProfileImage(m_UserID, transform.FindChild("Picture").gameObject, 50, 51, 51);
		}
		else
		{
			transform.FindChild("Picture").gameObject.SetActive(false);
			transform.FindChild("Survivor01").gameObject.SetActive(false);
			transform.FindChild("Survivor02").gameObject.SetActive(false);
			transform.FindChild("Survivor03").gameObject.SetActive(false);
			transform.FindChild("Survivor04").gameObject.SetActive(false);
			if(m_UserID == "Survivor3001")
			{
				transform.FindChild("Survivor01").gameObject.SetActive(true);
			}
			else if(m_UserID == "Survivor3002")
			{
				transform.FindChild("Survivor02").gameObject.SetActive(true);
			}
			else if(m_UserID == "Survivor3003")
			{
				transform.FindChild("Survivor03").gameObject.SetActive(true);
			}
			else if(m_UserID == "Survivor3004")
			{
				transform.FindChild("Survivor04").gameObject.SetActive(true);
			}
		}
	}
}
