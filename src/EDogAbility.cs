/*
 * Dog ability identifiers, with the chapter entries placed in their own value range.
 */
using UnityEngine;

public enum EDogAbility
{
    /// <summary>
    /// Values run 0 to 9 through E_IncreaseGold, then jump to 21 to 25 for the chapters, so MAXSIZE
    /// equals 26 and is not a count of members.
    /// </summary>
    E_None = 0
    ,E_GoldSearch
    ,E_WeaponSearch
    ,E_EquipSearch
    ,E_IncreaseGoldSearch
    ,E_IncreaseWeaponSearch
    ,E_IncreaseEquipSearch
    ,E_ReduceTimeMin
    ,E_ReduceTimeRatio
    ,E_IncreaseGold
    , E_IncreaseChaptor01 = 21
    , E_IncreaseChaptor02
    , E_IncreaseChaptor03
    , E_IncreaseChaptor04
    , E_IncreaseChaptor05
    , MAXSIZE
}
