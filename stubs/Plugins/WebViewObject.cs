// Stand-in for the unity-webview plug-in's WebViewObject. Plain: there is no web view here, so it
// loads and shows nothing.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public void Init(Action<string> cb)
	{
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
	}

	public void LoadURL(string url)
	{
	}

	public void SetVisibility(bool v)
	{
	}
}
