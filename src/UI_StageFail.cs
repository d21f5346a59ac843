using UnityEngine;
using System.Collections;

/// <summary>
/// Stage failed banner: fades in and stays until the result takes over or it is cancelled.
/// </summary>
public class UI_StageFail : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
	}

	public void StartAnimation(bool IsSurvival)
	{
		gameObject.SetActive(true);

		transform.FindChild("TextSet/Survival").gameObject.SetActive(IsSurvival);
		transform.FindChild("TextSet/Stage").gameObject.SetActive(!IsSurvival);

		StopCoroutine("StartAnimation_Cont");
		StartCoroutine("StartAnimation_Cont");
	}

	IEnumerator StartAnimation_Cont()
	{
		float AlphaValue = 0.0f;
		while (AlphaValue < 1.0f)
		{
			AlphaValue += Time.deltaTime / 0.3f;
			gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(Mathf.Min(AlphaValue, 1.0f));
			yield return null;
		}
	}

	/// <summary>
	/// Stops the fade (the player continues); the caller hides the banner.
	/// </summary>
	public void AnimationCancel()
	{
		StopCoroutine("StartAnimation_Cont");
		gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(0);
	}
}
