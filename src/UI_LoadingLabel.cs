/*
 * Animates a loading label by appending a dot to a localized text every 0.2 seconds, cycling
 * through one to eight dots and then none.
 */
using UnityEngine;

public class UI_LoadingLabel : MonoBehaviour {

    float m_LoadingTime = 0.0f;
    string m_string = string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        m_LoadingTime += Time.deltaTime;

        if (m_LoadingTime > 0.2f)
        {
            m_LoadingTime = 0.0f;
            m_string += ".";
            // The ninth dot resets the string to empty.
            if (m_string.Length > 8)
            {
                m_string = string.Empty;
            }
            GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25053, 0) + m_string;
        }
	}

    void LateUpdate()
    {

    }
}
