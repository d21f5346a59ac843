using UnityEngine;

/// <summary>
/// Equipment ability table, filled in the GunAbilityList prefab beside GunAbilityList: for each
/// ability its display name, the unit shown after its value, and the value one level-up adds.
/// </summary>
public class EquipmentAbilityList : BaseBehaviour
{
	[System.Serializable]
	public class EquipmentAbilityData
	{
		public EEquipmentAbility Ability;
		public string Name;
		public string Unit;
		public float LvupValue;
	}

	public EquipmentAbilityData[] EquipmentAbilityDataList;

	EquipmentAbilityData GetEquipmentAbilityData(EEquipmentAbility Ability)
	{
		for (int i = 0; i < EquipmentAbilityDataList.Length; i++)
		{
			if (EquipmentAbilityDataList[i].Ability == Ability)
			{
				return EquipmentAbilityDataList[i];
			}
		}

		EquipmentAbilityData InvalidData = new EquipmentAbilityData();
		InvalidData.Ability = EEquipmentAbility.E_None;
		InvalidData.Name = string.Empty;
		InvalidData.Unit = string.Empty;
		return InvalidData;
	}

	public string GetEquipmentAbilityName(EEquipmentAbility Ability)
	{
		return GetEquipmentAbilityData(Ability).Name;
	}

	// "##0.#" keeps at most one decimal, e.g. 12.5 with unit "%" gives "+12.5%".
	public string GetEquipmentAbilityValue(EEquipmentAbility Ability, float Value)
	{
		return "+" + string.Format("{0:##0.#}", Value) + GetEquipmentAbilityData(Ability).Unit;
	}

	public float GetEquipmentAbilityLvupValue(EEquipmentAbility Ability)
	{
		return GetEquipmentAbilityData(Ability).LvupValue;
	}
}
