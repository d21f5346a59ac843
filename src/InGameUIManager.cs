/*
 * Holds the in-game UI root and a popup container, and tracks which popup layer is on top.
 * Open_BackGround and Close_BackGround move that layer up and down, and SetPopupPosition reads it
 * to place a popup on z.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGameUIManager : MonoBehaviour 
{
	public enum PopupLayer
	{
		LayerNone,
		Layer0,
		Layer1,
		Layer2,
		Layer3,
	}
	PopupLayer						m_CurrentLayer = PopupLayer.LayerNone;

	public GameObject				InGameUI = null;
	public GameObject				InGamePopup = null;
	List<GameObject>				m_AllPopupList = new List<GameObject>();

	UIAtlas							m_InGameAtlas;
	void Awake()
	{
		InGamePopup = new GameObject();
		InGamePopup.transform.parent = this.gameObject.transform;
		// Scaling by 1/240 means a popup laid out 240 units wide spans one world unit.
		Vector3 scale = new Vector3(1.0f / 240.0f, 1.0f / 240.0f, 1.0f / 240.0f);

		InGamePopup.transform.localScale = scale;
		InGamePopup.transform.localPosition = Vector3.zero;
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void Initialize()
	{
		// Must run before GameStart or GameEnd, which both use InGameUI.
		InGameUI = transform.Find("InGameNew").gameObject;
	}

	public void GameStart()
	{
		InGameUI.SetActive(true);
	}

	public void GameEnd()
	{
		InGameUI.SetActive(false);
	}
	
	public void Open_BackGround(bool Auto = true, PopupLayer layer = PopupLayer.Layer0)
	{
		if(Auto == true)
		{
			// With Auto, the layer rises one step from its current value, for example from
			// LayerNone to Layer0; otherwise the given layer is used as is.
			m_CurrentLayer++;
			layer = m_CurrentLayer;
		}

		m_CurrentLayer = layer;
	}

	public void Close_BackGround()
	{
		--m_CurrentLayer;
	}

	public void SetPopupPosition(GameObject popup)
	{
		Vector3 newPos = popup.transform.localPosition;

		// Each layer sits one unit further toward negative z, from -0.6 for Layer0 to -3.6 for
		// Layer3. LayerNone leaves z unchanged.
		if(m_CurrentLayer == PopupLayer.Layer0)
		{
			newPos.z = -0.6f;
		}
		else if(m_CurrentLayer == PopupLayer.Layer1)
		{
			newPos.z = -1.6f;
		}
		else if(m_CurrentLayer == PopupLayer.Layer2)
		{
			newPos.z = -2.6f;
		}
		else if(m_CurrentLayer == PopupLayer.Layer3)
		{
			newPos.z = -3.6f;
		}
		popup.transform.localPosition = newPos;
	}

	public virtual void Process_Packet(RecvPacket packet){}
}
