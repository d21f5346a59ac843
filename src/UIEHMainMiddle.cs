/*
 * Passes the middle screen's lifecycle, packet and position-reset calls on to the handler on
 * UI_Info. Initialize and Open go through the base UIEventHandler type, while packets and
 * ResetPosition need the concrete UIEHMainMiddleInfo.
 */
using UnityEngine;

public class UIEHMainMiddle : UIEventHandler
{
    public GameObject UI_Info;

    protected override void Awake()
    {
        base.Awake();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Initialize()
    {
        base.Initialize();
        UI_Info.GetComponent<UIEventHandler>().Initialize();
    }

    public override void Open()
    {
        UI_Info.GetComponent<UIEventHandler>().Open();
    }

    public override void Close()
    {
    }

    public override void Process_Packet(RecvPacket packet)
    {
        UI_Info.GetComponent<UIEHMainMiddleInfo>().Process_Packet(packet);
    }

    public void ResetPosition()
    {
        UI_Info.GetComponent<UIEHMainMiddleInfo>().ResetPosition();
    }
}
