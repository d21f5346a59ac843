using UnityEngine;

/// <summary>
/// Mission map panel with no behaviour of its own beyond base setup.
/// </summary>
public class UIEHMainMissionMap : UIEventHandler
{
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
}
