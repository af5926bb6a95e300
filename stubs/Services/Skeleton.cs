// SKELETON (to be replaced): Services
// Stand-in skeleton for third-party service SDK wrappers used by the probed scripts.
using System;
using UnityEngine;

public class FlurryAgent
{
    public static FlurryAgent Instance;
    public void onStartSession(string apiKey) { throw new System.NotImplementedException(); }
    public void onEndSession() { throw new System.NotImplementedException(); }
    public void logEvent(string eventId) { throw new System.NotImplementedException(); }
}

public class GameCenterSingleton
{
    public static GameCenterSingleton Instance;
    public bool IsUserAuthenticated() { throw new System.NotImplementedException(); }
    public bool IsAchievementComplete(string achievementId) { throw new System.NotImplementedException(); }
    public void ReportAchievementProgress(string achievementId, float progress) { throw new System.NotImplementedException(); }
    public void SyncAchievements() { throw new System.NotImplementedException(); }
}

public class FacebookManager
{
    public static FacebookManager Instance;
    public bool LoggedIn;
    public bool InitCalled;
    public void Initialize(Action onInitComplete) { throw new System.NotImplementedException(); }
    public void Login(string scope, Action onSuccess, Action<string> onFailure) { throw new System.NotImplementedException(); }
    public void Logout() { throw new System.NotImplementedException(); }
}

public class Wappier
{
    public void TrackIAA(string action) { throw new System.NotImplementedException(); }
}

public class OpenIABTest : MonoBehaviour
{
    public void purchaseCountry() { throw new System.NotImplementedException(); }
}

public static class EncryptedPlayerPrefs
{
    public static string[] keys;
    public static int GetInt(string key) { throw new System.NotImplementedException(); }
    public static void SetInt(string key, int value) { throw new System.NotImplementedException(); }
    public static void DeleteKey(string key) { throw new System.NotImplementedException(); }
}

public class VehicleCamera : MonoBehaviour
{
    public Transform target;
}

// Namespace anchor: `using Facebook;` / `using Facebook.MiniJSON;` need the namespaces to exist; in a
// separately compiled stand-in assembly a namespace exists only if it contains a type.
namespace Facebook.MiniJSON
{
    public static class Json { }
}

namespace Parse
{
    public class ParsePushNotificationEventArgs
    {
        public string StringPayload;
    }

    public static class ParsePush
    {
        public static event EventHandler<ParsePushNotificationEventArgs> ParsePushNotificationReceived;
    }
}
