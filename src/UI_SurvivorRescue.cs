/*
 * Shows a rescue result banner at full alpha for 1.5 seconds and then hides it. A new
 * StartAnimation stops any running display first, so the timer restarts.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Survivor rescue banner: success with the score gained, or failure, shown briefly.
/// </summary>
public class UI_SurvivorRescue : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
	}

	public void StartAnimation(bool RescueSuccess, int Score)
	{
		gameObject.SetActive(true);

		transform.FindChild("Success").gameObject.SetActive(RescueSuccess);
		transform.FindChild("Fail").gameObject.SetActive(!RescueSuccess);
		// The score label is set even on failure, while its Success parent stays hidden.
		transform.FindChild("Success/Label_Score").GetComponent<UILabel>().text = Score.ToString();

		StopCoroutine("StartAnimation_Cont");
		StartCoroutine("StartAnimation_Cont");
	}

	IEnumerator StartAnimation_Cont()
	{
		gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(1);

		yield return new WaitForSeconds(1.5f);

		gameObject.SetActive(false);
	}
}
