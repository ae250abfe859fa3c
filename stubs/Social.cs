// Stand-ins for the Facebook and Twitter plug-ins: an account that accepts. Logins answer on a
// later frame through the managers' events, as the plug-ins' messages do; posts are printed.
using System;
using UnityEngine;

/// <summary>
/// Every call here succeeds: logins and Twitter posts answer through these events on a later frame,
/// while the Facebook post calls its handler directly.
/// </summary>
public static class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<string> loginFailedEvent;
	public static event Action reauthorizationSucceededEvent;
	public static event Action<string> reauthorizationFailedEvent;
	public static event Action<bool> facebookComposerCompletedEvent;
	public static event Action<string> dialogCompletedWithUrlEvent;

	public static void sessionOpened() => sessionOpenedEvent?.Invoke();
	public static void loginFailed(string error) => loginFailedEvent?.Invoke(error);
	public static void reauthorizationSucceeded() => reauthorizationSucceededEvent?.Invoke();
	public static void reauthorizationFailed(string error) => reauthorizationFailedEvent?.Invoke(error);
	public static void facebookComposerCompleted(bool didSucceed) => facebookComposerCompletedEvent?.Invoke(didSucceed);
	public static void dialogCompletedWithUrl(string url) => dialogCompletedWithUrlEvent?.Invoke(url);
}

public static class FacebookAndroid
{
	public static void faceLogin() => Engine.Later(FacebookManager.sessionOpened);

	public static void reLogin() => Engine.Later(FacebookManager.reauthorizationSucceeded);
}

public class Facebook
{
	public static Facebook instance = new Facebook();

	public void postMessageWithLinkAndLinkToImage(string message, string link, string linkName, string linkToImage, string caption, Action<string, object> completionHandler)
	{
		Debug.Log("facebook post: " + message + " " + link);
		// The handler runs before this call returns, with null error and result, whereas the
		// plug-in answers after its request to Facebook ends.
		completionHandler(null, null);
	}
}

public static class TwitterAndroidManager
{
	public static event Action<string> loginDidSucceedEvent;
	public static event Action<string> loginDidFailEvent;
	public static event Action<object> requestSucceededEvent;
	public static event Action<string> requestFailedEvent;
	public static event Action twitterInitializedEvent;

	public static void loginDidSucceed(string username) => loginDidSucceedEvent?.Invoke(username);
	public static void loginDidFail(string error) => loginDidFailEvent?.Invoke(error);
	public static void requestSucceeded(object response) => requestSucceededEvent?.Invoke(response);
	public static void requestFailed(string error) => requestFailedEvent?.Invoke(error);
	public static void twitterInitialized() => twitterInitializedEvent?.Invoke();
}

public static class TwitterAndroid
{
	internal static bool loggedIn;

	public static bool isLoggedIn() => loggedIn;

	public static void showLoginDialog() => Engine.Later(() =>
	{
		loggedIn = true;
		TwitterAndroidManager.loginDidSucceed("player");
	});

	public static void postUpdate(string status)
	{
		Debug.Log("twitter post: " + status);
		Engine.Later(() => TwitterAndroidManager.requestSucceeded(status));
	}
}
