/*
 * Character ability identifiers, numbered from zero with E_None as 0.
 */
using UnityEngine;

public enum ECharacterAbility
{
    E_None = 0
    , E_BonusGold
    , E_Avoid
    , E_Grenade
    , E_ShadowBlade
    ,E_SadowAutoDefence

}
