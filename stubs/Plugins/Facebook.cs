// Stand-in for the Facebook Unity SDK (FB, FBResult and the editor SDK types that LoginManager
// uses). Plain: it initialises and reports not logged in; a login attempt ends cancelled, and a
// Graph API call or app request ends in an error result. Answers come on the next frame.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod
	{
		GET,
		POST
	}

	public class EditorFacebook : MonoBehaviour
	{
		public string AccessToken;
	}
}

public delegate void FacebookDelegate(FBResult result);
public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isUnityShown);

public class FBResult
{
	public string Text;
	public string Error;
	public Texture2D Texture;

	public FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}
}

public class EditorFacebookAccessToken : MonoBehaviour
{
}

public static class FB
{
	public static bool IsLoggedIn
	{
		get { return false; }
	}

	public static string AccessToken
	{
		get { return string.Empty; }
	}

	public static string UserId
	{
		get { return string.Empty; }
	}

	// No Facebook app is configured here.
	public static string AppId
	{
		get { return string.Empty; }
	}

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
	{
		PluginCallbacks.Post(() => onInitComplete());
	}

	// The user is not logged in, so the dialog ends as cancelled: no error, still logged out.
	public static void Login(string scope, FacebookDelegate callback)
	{
		PluginCallbacks.Post(() => callback(new FBResult("{\"cancelled\":true}", null)));
	}

	public static void Logout()
	{
	}

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback)
	{
		NotLoggedIn(callback);
	}

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData)
	{
		NotLoggedIn(callback);
	}

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, WWWForm formData)
	{
		NotLoggedIn(callback);
	}

	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
	{
		NotLoggedIn(callback);
	}

	static void NotLoggedIn(FacebookDelegate callback)
	{
		PluginCallbacks.Post(() => callback(new FBResult(string.Empty, "Not logged in to Facebook")));
	}
}
