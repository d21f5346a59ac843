/*
 * Shows a yes/no popup with localized texts, records which button was taken and hides itself;
 * callers read the result through GetSelectState and can pass a Google ID through the Set and Get
 * pair.
 */
using UnityEngine;

public class Pop_InitGoogleLogin : BaseBehaviour
{
    string GoogleID;
    /// <summary>
    /// Stays -1 until a choice is made, then becomes 1 for yes or 0 for no; nothing here resets it.
    /// </summary>
    int m_IsSelect = -1;
	// Use this for initialization
	void Start () 
	{
        transform.FindChild("Base/Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(1002, 0);
        transform.FindChild("Base/Label_Content").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25275, 1);
        transform.FindChild("Button02/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25296, 0);
        transform.FindChild("Button01/Font").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(2231, 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    void OnEnable()
    {
    }

    void On_Yes()
    {
        m_IsSelect = 1;
        gameObject.SetActive(false);
    }

    void On_No()
    {
        m_IsSelect = 0;
        gameObject.SetActive(false);
    }

    public int GetSelectState()
    {
        return m_IsSelect;
    }

    public void SetGoogleID(string ID)
    {
        GoogleID = ID;
    }

    public string GetGoogleID()
    {
        return GoogleID;
    }
}
