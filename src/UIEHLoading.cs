/*
 * Moves the loading panel to layer 30 and raises its depth 10000 above the loading handler's
 * m_Depth.
 */
using UnityEngine;

public class UIEHLoading : BaseBehaviour
{
	// Use this for initialization
	void Start ()
	{
		gameObject.layer = 30;
		int depth = ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.m_Depth + 10000;
		gameObject.GetComponent<UIPanel>().depth = depth;
		// The Gun panels under children 2 to 4 get depth + 2 so they draw above the main panel.
		transform.FindChild("Loading_4001/Image").GetChild(2).FindChild("Gun").GetComponent<UIPanel>().depth = depth+2;
		transform.FindChild("Loading_4001/Image").GetChild(3).FindChild("Gun").GetComponent<UIPanel>().depth = depth+2;
		transform.FindChild("Loading_4001/Image").GetChild(4).FindChild("Gun").GetComponent<UIPanel>().depth = depth+2;
	}
}
