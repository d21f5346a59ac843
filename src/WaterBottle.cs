/*
 * A drop item that stays disabled until Wake. It removes itself once it is more than 5 units
 * behind the player on z, and on pickup adds 1, 3 or 10 water to the player depending on its drop
 * type. GettableItem reports whether it can still be collected, and RotateY turns a vector about
 * the y axis.
 */
using UnityEngine;

public class WaterBottle : DropItem {

    private GameObject Bottle;
    private GameObject m_Player;
    private Vector3 m_End_Position;
    private float m_Rotate;

    // Use this for initialization
    void Awake () {
        base.Awake();
        isEnable = false;
    }

    public override void Start ()
    {
        m_Player = ObjectManagerScript.Player;
        base.Update();
    }
	
	// Update is called once per frame
	public override void Update () {
        base.Update();

        // Example: a bottle at z 10 with the player at z 16 gives 15 < 16, so the bottle is
        // removed.
        if(transform.position.z + 5.0f < ObjectManagerScript.PlayerScript.GetPosition().z)
        {
            Destroy2();
        }
    
    }
    void LateUpdate()
    {
        if(isEnable == true)
        {
        }
    }

    public override void Wake()
    {
        isEnable = true;
        m_Pickup = false;

        m_Rotate = Random.Range(-45.0f, 45.0f);
        Vector3 Temp = transform.localEulerAngles;
        Temp.y = m_Rotate;

        float z = transform.position.x;
    }

    public override void PickUp()
    {
        base.PickUp();

        ObjectManagerScript.ItemManagerScript.SetGetAmmo(m_ObjectID);
        int iRand = 0;
        // Any other drop type leaves iRand at 0, so no water is added and PickUpWater receives 0.
        if(m_ObjectID == (int)DropItemScript.DropItemType.eDropItem_WaterBottle_12)
            iRand = 1;
        else if(m_ObjectID == (int)DropItemScript.DropItemType.eDropItem_WaterBottle_34)
            iRand = 3;
        else if(m_ObjectID == (int)DropItemScript.DropItemType.eDropItem_WaterBottle_58)
            iRand = 10;

        // Water is added one unit per call.
        for(int i = 0; i < iRand; i++)
            ObjectManagerScript.PlayerScript.AddWaterItemCount();


        ObjectManagerScript.InGameRewardScript.PickUpWater(iRand);

        
        Destroy2();
    }

    public Vector3 RotateY(Vector3 v, float angle)
    {
        Vector3 result = new Vector3();

        // 0.017453292 converts degrees to radians, and the angle is negated. Example: v = (1,0,0)
        // at 90 gives sin = -1 and cos = 0, so the result is (0,0,-1).
        float sin = Mathf.Sin(0.017453292f * (-angle));
        float cos = Mathf.Cos(0.017453292f * (-angle));

        float tx = v.x;
        float tz = v.z;

        // Only x and z are set, so the result's y stays 0 whatever v.y was.
        result.x = (cos * tx) + (-sin * tz);
        result.z = (sin * tx) + (cos * tz);
        return result;
    }

    public bool GettableItem()
    {
        // True only after Wake has run and before the bottle is picked up; Wake clears m_Pickup.
        if (isEnable == true && m_Pickup == false)
            return true;
        else
            return false;
    }


}
