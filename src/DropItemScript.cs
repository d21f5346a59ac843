/// <summary>
/// Object ids of the water bottle drops (DropItem.m_ObjectID of each bottle prefab). The name
/// gives the water range each bottle stands for: 1-2, 3-4 and 5-8.
/// </summary>
public class DropItemScript
{
	public enum DropItemType
	{
		eDropItem_WaterBottle_12 = 2040,
		eDropItem_WaterBottle_34 = 2041,
		eDropItem_WaterBottle_58 = 2042,
	}
}
