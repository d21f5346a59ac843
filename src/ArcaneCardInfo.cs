/*
 * Tracks whether an arcane card can be chosen and, on click, passes its card type to the arcane
 * panel's UIEHMainArcane unless that panel's GetArcaneGrantPage returns true.
 */
using UnityEngine;

public class ArcaneCardInfo : BaseBehaviour
{
    private bool m_IsComplteCard;
    public int m_CardType = 0;

    void Start()
    {
        // Only type 0 becomes clickable here; other types stay unclickable until
        // SetComplteCard(true) is called.
        if (m_CardType == 0)
            m_IsComplteCard = true;
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void SetComplteCard(bool b)
    {
        m_IsComplteCard = b;
    }

    void On_Click()
    {
        if (m_IsComplteCard)
        {
            if (!ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Arcane.GetComponent<UIEHMainArcane>().GetArcaneGrantPage())
                ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Arcane.GetComponent<UIEHMainArcane>().CurrentSelectArcaneType(m_CardType);
        }
    }
}
