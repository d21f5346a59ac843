/*
 * Fixed sell prices for three ability tiers, in ascending order.
 */
using UnityEngine;

public enum EAbilitySellPrice
{
    E_AbilityRare = 500
    ,E_AbilityUnique = 1000
    ,E_AbilityLegend = 2000
}
