using UnityEngine;
using System.Collections;

/// <summary>
/// Stage clear banner: shows the chapter and level (or the survival title), or with
/// StartAnimation2 the host hunt success, then fades out.
/// </summary>
public class UI_StageClear : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
	}

	public void StartAnimation(int Chapter, int LevelNum, bool IsSurvival)
	{
		gameObject.SetActive(true);

		transform.FindChild("TextSet/Survival").gameObject.SetActive(IsSurvival);
		transform.FindChild("TextSet/Stage").gameObject.SetActive(!IsSurvival);
		transform.FindChild("TextSet/Stage/Label_Chapter").GetComponent<UILabel>().text = Chapter.ToString();
		transform.FindChild("TextSet/Stage/Label_Level").GetComponent<UILabel>().text = LevelNum.ToString();

		StopCoroutine("StartAnimation_Cont");
		StartCoroutine("StartAnimation_Cont");
	}

	/// <summary>
	/// Host hunt success: the banner has no stage text.
	/// </summary>
	public void StartAnimation2()
	{
		gameObject.SetActive(true);

		StopCoroutine("StartAnimation_Cont");
		StartCoroutine("StartAnimation_Cont");
	}

	IEnumerator StartAnimation_Cont()
	{
		// 0.2 s in, 2 s shown, 0.3 s out.
		float AlphaValue = 0.0f;
		while (AlphaValue < 1.0f)
		{
			AlphaValue += Time.deltaTime / 0.2f;
			gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(Mathf.Min(AlphaValue, 1.0f));
			yield return null;
		}

		yield return new WaitForSeconds(2.0f);

		while (AlphaValue > 0.0f)
		{
			AlphaValue -= Time.deltaTime / 0.3f;
			gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(Mathf.Max(AlphaValue, 0.0f));
			yield return null;
		}

		gameObject.SetActive(false);
	}
}
