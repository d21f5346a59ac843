/*
 * Declares the user rank handler, adding nothing beyond UIEventHandler.
 */
using UnityEngine;

public class UIEHMainUserRank : UIEventHandler
{
    // Constructors
    public UIEHMainUserRank() {}

}
