/*
 * Runs a click-through intro of up to sixteen steps over four image groups, then plays a closing
 * animation, records that the intro was seen and removes itself. Begin resets every panel through
 * Init and shows step one. Each later On_Next call advances m_CurrentStep and reveals the next
 * child, and step sixteen starts the End coroutine. Init and End bracket the intro for the rest of
 * the UI: the main handler gets StartIntro and then EndIntro, and the popup UI is hidden at the
 * start and shown again at the end.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;

public class UIEHMainIntro : UIEventHandler
{
    /// <summary>
    /// Number of steps shown so far: 0 after Init and 1 to 16 during the sequence. It keeps
    /// counting on later calls, because On_Next only stops acting above 16.
    /// </summary>
    private int m_CurrentStep = 0;

    public UIEHMainIntro()
    {

    }

    protected override void Awake()
    {
        base.Awake();
    }

    // Use this for initialization
	void Start () {
	
	}

    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Open()
    {
    }

    public override void Close()
    {
    }

    /// <summary>
    /// Puts the hierarchy back to its starting state: every image group and child is hidden, both
    /// BLack tweens are disabled until End restarts them, and only Base/Label stays visible. Every
    /// path must exist, since Find returns null for a missing child and reading gameObject from it
    /// throws.
    /// </summary>
    private void Init()
    {
        transform.Find("Base/Image1").gameObject.SetActive(false);
        transform.Find("Base/Image1/01").gameObject.SetActive(false);
        transform.Find("Base/Image1/02").gameObject.SetActive(false);
        transform.Find("Base/Image1/03").gameObject.SetActive(false);

        transform.Find("Base/Image2").gameObject.SetActive(false);
        transform.Find("Base/Image2/01").gameObject.SetActive(false);
        transform.Find("Base/Image2/02").gameObject.SetActive(false);
        transform.Find("Base/Image2/03").gameObject.SetActive(false);
        transform.Find("Base/Image2/04").gameObject.SetActive(false);

        transform.Find("Base/Image3").gameObject.SetActive(false);
        transform.Find("Base/Image3/01").gameObject.SetActive(false);
        transform.Find("Base/Image3/02").gameObject.SetActive(false);
        transform.Find("Base/Image3/03").gameObject.SetActive(false);
        transform.Find("Base/Image3/04").gameObject.SetActive(false);
        transform.Find("Base/Image3/05").gameObject.SetActive(false);
        transform.Find("Base/Image3/06").gameObject.SetActive(false);
        transform.Find("Base/Image3/07").gameObject.SetActive(false);

        transform.Find("Base/Image4").gameObject.SetActive(false);
        transform.Find("Base/Image4/01").gameObject.SetActive(false);
        transform.Find("Base/Image4/02").gameObject.SetActive(false);

        transform.Find("Base/Image4/BLack01").GetComponent<TweenPosition>().enabled = false;
        transform.Find("Base/Image4/BLack02").GetComponent<TweenPosition>().enabled = false;
        transform.Find("Base/Label").gameObject.SetActive(true);

        // Tells the main screen handler, if one is set, that the intro has begun; End sends the
        // matching EndIntro.
        if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.StartIntro();
        }        

        if(ObjectManagerScript.UIManagerScript.m_PopupUI && ObjectManagerScript.UIManagerScript.m_PopupUI != null)
        {
            ObjectManagerScript.UIManagerScript.m_PopupUI.SetActive(false);
        }        

        // Reset last so that the On_Next call Begin makes next lands on step 1.
        m_CurrentStep = 0;
    }

    /// <summary>
    /// Calling Init before On_Next means the sequence always starts at step 1 from a reset screen.
    /// Because the click sound plays only above step 1, this opening step is silent.
    /// </summary>
    public void Begin()
    {
        Init();
        On_Next();
    }

    /// <summary>
    /// Advances one step and reveals that step's child. Children shown earlier stay visible, so
    /// each group builds up. Steps 1-3 show Image1/01-03; 4-7 switch to Image2 and show 01-04; 8-14
    /// switch to Image3 and show 01-07; 15 switches to Image4 and shows 01 and 02; 16 hides
    /// dialogue_01 and 01, then starts End.
    /// </summary>
    private void On_Next()
    {
        m_CurrentStep++;
        if (m_CurrentStep > 1)
        {
            // Every advance after the opening one plays the click, including calls past step 16
            // that change nothing else.
            ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick);
        }

        // Above 16, End is already running, so further calls only count up and play the sound.
        if (m_CurrentStep > 16)
            return;

        if (m_CurrentStep < 4)
        {
            transform.Find("Base/Image1").gameObject.SetActive(true);
            if (m_CurrentStep == 1)
            {
                transform.Find("Base/Image1/01").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 2)
            {
                transform.Find("Base/Image1/02").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 3)
            {
                transform.Find("Base/Image1/03").gameObject.SetActive(true);
            }
        }
        else if (m_CurrentStep < 8)
        {
            transform.Find("Base/Image1").gameObject.SetActive(false);
            transform.Find("Base/Image2").gameObject.SetActive(true);

            if (m_CurrentStep == 4)
            {
                transform.Find("Base/Image2/01").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 5)
            {
                transform.Find("Base/Image2/02").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 6)
            {
                transform.Find("Base/Image2/03").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 7)
            {
                transform.Find("Base/Image2/04").gameObject.SetActive(true);
            }
        }
        else if (m_CurrentStep < 15)
        {
            transform.Find("Base/Image2").gameObject.SetActive(false);
            transform.Find("Base/Image3").gameObject.SetActive(true);

            if (m_CurrentStep == 8)
            {
                transform.Find("Base/Image3/01").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 9)
            {
                transform.Find("Base/Image3/02").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 10)
            {
                transform.Find("Base/Image3/03").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 11)
            {
                transform.Find("Base/Image3/04").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 12)
            {
                transform.Find("Base/Image3/05").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 13)
            {
                transform.Find("Base/Image3/06").gameObject.SetActive(true);
            }
            else if (m_CurrentStep == 14)
            {
                transform.Find("Base/Image3/07").gameObject.SetActive(true);
            }
        }
        else if (m_CurrentStep < 17)
        {
            transform.Find("Base/Image3").gameObject.SetActive(false);
            transform.Find("Base/Image4").gameObject.SetActive(true);

            if (m_CurrentStep == 15)
            {
                transform.Find("Base/Image4/01").gameObject.SetActive(true);
                transform.Find("Base/Image4/02").gameObject.SetActive(true);
            }

            if (m_CurrentStep == 16)
            {
                transform.Find("Base/Image4/dialogue_01").gameObject.SetActive(false);
                transform.Find("Base/Image4/01").gameObject.SetActive(false);
            }
        }

        // Checked after the reveal so that step 16 has already hidden dialogue_01 and 01 when the
        // closing animation starts.
        if(m_CurrentStep == 16)
        {
            StartCoroutine(End());
        }
    }

    /// <summary>
    /// Closing sequence: hides the label, restarts both BLack tweens from their beginning and waits
    /// for BLack02's duration, then shows Logo for three seconds. It then hides this object, stores
    /// IntroView = 1 and writes the local data so the flag persists.
    /// </summary>
    private IEnumerator End()
    {
        transform.Find("Base/Label").gameObject.SetActive(false);
        transform.Find("Base/Image4/BLack01").GetComponent<TweenPosition>().gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        transform.Find("Base/Image4/BLack01").GetComponent<TweenPosition>().gameObject.GetComponent<TweenPosition>().PlayForward();
        transform.Find("Base/Image4/BLack02").GetComponent<TweenPosition>().gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        transform.Find("Base/Image4/BLack02").GetComponent<TweenPosition>().gameObject.GetComponent<TweenPosition>().PlayForward();
        float time = transform.Find("Base/Image4/BLack02").GetComponent<TweenPosition>().gameObject.GetComponent<TweenPosition>().duration;
        yield return new WaitForSeconds(time);

        transform.Find("Base/Image4/Logo").gameObject.SetActive(true);
        yield return new WaitForSeconds(3.0f);

        

        this.gameObject.SetActive(false);
        DataManager.Instance().m_MyLocalData.m_Data.IntroView = 1;
        DataManager.Instance().m_MyLocalData.Write();

        // Destroy takes effect at the end of the frame, so the steps below still run in this same
        // frame. UnloadUnusedAssets and the forced collection release assets and memory that are
        // no longer referenced.
        Destroy(this.gameObject);
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        // The in-game tutorial starts only while TutorialPlay is 0.
        if (DataManager.Instance().m_MyLocalData.m_Data.TutorialPlay == 0)
        {
            //튜터리얼 시작 
            Game.SendMessage("BeginInGameTutorial");
        }

        if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerMainScript.EndIntro();
        }

        // Shows the popup UI again that Init hid.
        if (ObjectManagerScript.UIManagerScript.m_PopupUI && ObjectManagerScript.UIManagerScript.m_PopupUI != null)
        {
            ObjectManagerScript.UIManagerScript.m_PopupUI.SetActive(true);
        }       
    }
}
