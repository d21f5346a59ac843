/*
 * Switches the left side of the main screen between a rank panel and a mission panel, using a
 * transform tween on each panel's parent. Awake records both parents' starting positions.
 * ToggleMissionRank tweens the current panel out, returns the other to its stored position and
 * tweens it in. EndTweenRank and EndTweenMission move the inactive panel's parent far away along z
 * once the other panel is current.
 */
using UnityEngine;
using System.Xml.Serialization;

public class UIEHMainLeft : UIEventHandler {
    public GameObject UI_Rank;
    public GameObject UI_Mission;

    public GameObject EffectStart;
    public GameObject EffectEnd;

    /// <summary>
    /// The panel shown now, either UI_Rank or UI_Mission; ToggleMissionRank does nothing when it
    /// holds anything else.
    /// </summary>
    public GameObject UI_Current;

    Vector3 m_RankPos;
    Vector3 m_MissionPos;
    /// <summary>
    /// Awake sets only z, to 100000, so a parked panel is moved far off along z.
    /// </summary>
    Vector3 far;
    bool open = false;

    int check = 0;
    public UIEHMainLeft()
    {
    }

    protected override void Awake()
    {
        base.Awake();

        m_RankPos = UI_Rank.transform.parent.gameObject.transform.localPosition;
        m_MissionPos = UI_Mission.transform.parent.gameObject.transform.localPosition;

		far.z=100000;
    }

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public override void Initialize()
    {
        base.Initialize();

        UI_Rank.GetComponent<UIEventHandler>().Initialize();
        UI_Mission.GetComponent<UIEventHandler>().Initialize();
    }

    /// <summary>
    /// Opens both panels, marks Mission as current and then toggles, so after Open the rank panel
    /// is the one tweened in.
    /// </summary>
    public override void Open()
    {
        open = true;
        UI_Mission.GetComponent<UIEventHandler>().Open();
        UI_Rank.GetComponent<UIEventHandler>().Open();
        UI_Current = UI_Mission;
        ToggleMissionRank(false);
    }

    public override void Close()
    {
    }

    public override void Process_Packet(RecvPacket packet)
    {
    }



    /// <summary>
    /// The Open argument sets whether the incoming panel's Open is called. The outgoing parent
    /// tweens from EffectStart to EffectEnd, and the incoming one from EffectEnd to EffectStart.
    /// Each parent's localScale is saved before Play and restored right after it.
    /// </summary>
    public void ToggleMissionRank(bool Open)
    {
        if(UI_Current == UI_Rank)
        {
            Vector3 before = UI_Current.transform.parent.gameObject.transform.localScale;

            UI_Current.transform.parent.gameObject.GetComponent<TweenTransform>().from = EffectStart.transform;
            UI_Current.transform.parent.gameObject.GetComponent<TweenTransform>().to = EffectEnd.transform;
            UI_Current.transform.parent.gameObject.GetComponent<TweenTransform>().Play(true);

            UI_Current.transform.parent.gameObject.transform.localScale = before;

            UI_Current = UI_Mission;
            if(Open)
                UI_Current.GetComponent<UIEventHandler>().Open();

            // Returns the incoming panel to its stored position, since EndTweenMission or
            // EndTweenRank may have moved it far away.
            UI_Current.transform.parent.gameObject.transform.localPosition = m_MissionPos;

            before = UI_Current.transform.parent.gameObject.transform.localScale;
            UI_Current.transform.parent.gameObject.GetComponent<TweenTransform>().from = EffectEnd.transform;
            UI_Current.transform.parent.gameObject.GetComponent<TweenTransform>().to = EffectStart.transform;
            UI_Current.transform.parent.gameObject.GetComponent<TweenTransform>().Play(true);

            UI_Current.transform.parent.gameObject.transform.localScale = before;
        }
        else if(UI_Current == UI_Mission)
		{
			Vector3 before = UI_Current.transform.parent.gameObject.transform.localScale;
			
			UI_Current.transform.parent.gameObject.GetComponent<TweenTransform>().from = EffectStart.transform;
			UI_Current.transform.parent.gameObject.GetComponent<TweenTransform>().to = EffectEnd.transform;
			UI_Current.transform.parent.gameObject.GetComponent<TweenTransform>().Play(true);
			
			UI_Current.transform.parent.gameObject.transform.localScale = before;

			UI_Current = UI_Rank;
			if(Open)
				UI_Current.GetComponent<UIEventHandler>().Open();

			UI_Current.transform.parent.gameObject.transform.localPosition = m_RankPos;

			before = UI_Current.transform.parent.gameObject.transform.localScale;
			UI_Current.transform.parent.gameObject.GetComponent<TweenTransform>().from = EffectEnd.transform;
			UI_Current.transform.parent.gameObject.GetComponent<TweenTransform>().to = EffectStart.transform;
			UI_Current.transform.parent.gameObject.GetComponent<TweenTransform>().Play(true);
			UI_Current.transform.parent.gameObject.transform.localScale = before;
		}
    }
	public void EndTweenRank(){
		if(UI_Current == UI_Mission)
		{
			UI_Rank.transform.parent.gameObject.transform.localPosition = far;
		}
		
	}
	public void EndTweenMission(){
		if(UI_Current == UI_Rank)
		{
			UI_Mission.transform.parent.gameObject.transform.localPosition = far;
		}
	}
}
