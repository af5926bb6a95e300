// Stands in for the Facebook sign-in wrapper (FacebookManager) and the Facebook SDK namespaces that the scripts import.
// Sign-in always succeeds; the state lasts until Host.Reset.
using System;
using UnityEngine;

public class FacebookManager
{
	static FacebookManager instance;

	static FacebookManager()
	{
		Host.Resetting += () => instance = null;
	}

	public static FacebookManager Instance
	{
		get { return instance ?? (instance = new FacebookManager()); }
	}

	public bool InitCalled;
	public bool LoggedIn;

	public void Initialize(Action onInitComplete)
	{
		InitCalled = true;
		Debug.Log("FacebookManager.Initialize()");
		if (onInitComplete != null)
			onInitComplete();
	}

	public void Login(string scope, Action onSuccess, Action<string> onFailure)
	{
		LoggedIn = true;
		Debug.Log("FacebookManager.Login(" + scope + ")");
		if (onSuccess != null)
			onSuccess();
	}

	public void Logout()
	{
		LoggedIn = false;
		Debug.Log("FacebookManager.Logout()");
	}
}

// `using Facebook;` and `using Facebook.MiniJSON;` need the namespaces (Facebook exists through Facebook.MiniJSON); nothing in them is used.
namespace Facebook.MiniJSON
{
	public static class Json { }
}
