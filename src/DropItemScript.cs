/// <summary>
/// Object ids of the kill drops (DropItem.m_ObjectID of each prefab): the water bottles, whose
/// name gives the water range each stands for (1-2, 3-4 and 5-8), and the paper box.
/// </summary>
public class DropItemScript
{
	public enum DropItemType
	{
		eDropItem_WaterBottle_12 = 2040,
		eDropItem_WaterBottle_34 = 2041,
		eDropItem_WaterBottle_58 = 2042,
		eDropItem_PaperBox = 2043,
	}
}
