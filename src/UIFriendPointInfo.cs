/*
 * Shows the player's friend points on a panel, with a gift count for each full 100 points and a
 * progress bar for the rest. SetFriendPointInfo sets the gift count at once, empties the bar and
 * starts ShowFriendPoint. After a 3 second wait, that coroutine fills the bar step by step and
 * then sets the gift count again. On_FriendPoint asks the popup manager to open the friend box.
 */
using UnityEngine;
using System.Collections;

public class UIFriendPointInfo : BaseBehaviour
{
    protected void Awake()
    {
        base.Awake();
    }    // Use this for initialization
    
    void Start()
    {
            
    }

    
    // Update is called once per frame
    void Update()
    {
            
    }

    public void SetFriendPointInfo()
    {
        int BoxCount = 0;
        int _FriendPoint = DataManager.Instance().m_MyUserInfo.GetFriendPoint();

        // Integer division gives whole boxes; for example, 250 points gives 2 boxes.
        BoxCount = _FriendPoint/100;
        int RemainPoint = _FriendPoint%100;

        UISprite progressbar_Foreground = transform.FindChild("HelpPointPanel/Progress Bar/Foreground").gameObject.GetComponent<UISprite>() ;        
        
        if(BoxCount > 0)     
        {
            transform.FindChild("HelpPointPanel/GiftCount").gameObject.SetActive(true);
            transform.FindChild("HelpPointPanel/GiftCount/Label").GetComponent<UILabel>().text = BoxCount.ToString();
        }
        else
        {
            transform.FindChild("HelpPointPanel/GiftCount").gameObject.SetActive(false);
        }
        
        // The bar stays empty through the coroutine's 3 second delay.
        progressbar_Foreground.fillAmount = 0;        
        StartCoroutine(ShowFriendPoint());
    }
    
    IEnumerator ShowFriendPoint()
    { // Show FriendPoint Cycle by Cycle
        yield return new WaitForSeconds(3.0f);

        UISprite progressbar_Foreground = transform.FindChild("HelpPointPanel/Progress Bar/Foreground").gameObject.GetComponent<UISprite>() ;        

        int PrevFriendPoint = 10;
        int FriendPoint = DataManager.Instance().m_MyUserInfo.GetFriendPoint();

        float showTime = 0.5f;
        // Show FriendPoint  
        int StartNum = PrevFriendPoint;
        // The step is sized for about 30 steps (60 × 0.5); for example, 250 points starting from
        // 10 gives 240 / 30 = 8 per step.
        int AddNum = (int)((FriendPoint - PrevFriendPoint) / (60 * showTime));
        // A gap under 30 makes the step 0, which would never move StartNum, so one step jumps
        // straight to the total.
        if (AddNum == 0) { AddNum = FriendPoint; }
        float showNum = 0;
        while (true)
        {
            // Clamps overshoot so the loop stops exactly on the total.
            if (StartNum > FriendPoint) { StartNum = FriendPoint; }
            if (StartNum == FriendPoint) { break; }

            StartNum += AddNum;
            showNum = StartNum;
            // Wraps the value into 1 to 100, so the bar shows progress within the current hundred.
            while (showNum > 100) { showNum -= 100; }

            progressbar_Foreground.fillAmount = showNum / 100;
            
            yield return new WaitForSeconds(0.016667f);
        }

        int BoxCount = FriendPoint/100;
        int RemainPoint = FriendPoint%100;

        if(BoxCount > 0)     
        {
            transform.FindChild("HelpPointPanel/GiftCount").gameObject.SetActive(true);
            transform.FindChild("HelpPointPanel/GiftCount/Label").GetComponent<UILabel>().text = BoxCount.ToString();
        }
        else
        {
            transform.FindChild("HelpPointPanel/GiftCount").gameObject.SetActive(false);
        }
    }
    
    public void On_FriendPoint()
    {
        ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_FriendBox();
    }
}
