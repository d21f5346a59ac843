using UnityEngine;
using System.Collections;

/// <summary>
/// Stage start banner: shows the difficulty and level (or the survival title), fades in, holds and
/// fades out.
/// </summary>
public class UI_StageStart : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
	}

	public void StartAnimation(int Difficult, int LevelNum, bool IsSurvival)
	{
		gameObject.SetActive(true);

		transform.FindChild("TextSet/Survival").gameObject.SetActive(IsSurvival);
		transform.FindChild("TextSet/Stage").gameObject.SetActive(!IsSurvival);
		transform.FindChild("TextSet/Stage/Label_Level").GetComponent<UILabel>().text = LevelNum.ToString();
		transform.FindChild("TextSet/Stage/Label_Difficult").GetComponent<UILabel>().text = Difficult.ToString();

		StopCoroutine("StartAnimation_Cont");
		StartCoroutine("StartAnimation_Cont");
	}

	IEnumerator StartAnimation_Cont()
	{
		// 0.2 s in, 1.5 s shown, 0.3 s out.
		float AlphaValue = 0.0f;
		while (AlphaValue < 1.0f)
		{
			AlphaValue += Time.deltaTime / 0.2f;
			gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(Mathf.Min(AlphaValue, 1.0f));
			yield return null;
		}

		yield return new WaitForSeconds(1.5f);

		while (AlphaValue > 0.0f)
		{
			AlphaValue -= Time.deltaTime / 0.3f;
			gameObject.GetComponent<CP_UI_Alpha>().SetAlpha(Mathf.Max(AlphaValue, 0.0f));
			yield return null;
		}

		gameObject.SetActive(false);
	}
}
