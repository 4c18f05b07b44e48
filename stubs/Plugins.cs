// Plain stand-ins for the plug-ins that the scripts call: Facebook (sign-in and sharing), AppsFlyer
// (analytics), OneSignal (push), the in-app purchaser (billing; nothing here ever buys) and the two
// JSON libraries that files import without using. None of them reaches a server.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult { }
    public interface ILoginResult : IResult { }
    public interface IShareResult : IResult { }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
    }

    /// <summary>Sign-in and sharing without a server: a login succeeds at once; a share is recorded.</summary>
    public static class FB
    {
        class Result : ILoginResult, IShareResult { }

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;
        /// <summary>Whether the app's activation was logged after Init (stand-in record).</summary>
        public static bool AppActivated { get; private set; }
        /// <summary>The last link shared, with its title and text (stand-in record).</summary>
        public static (Uri link, string title, string description) LastShare { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => AppActivated |= IsInitialized;

        /// <summary>
        /// Ignores the permissions and always succeeds at once, unlike the real login, which can be
        /// cancelled or fail.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            AccessToken.CurrentAccessToken = new AccessToken();
            callback?.Invoke(new Result());
        }

        public static void LogOut() => AccessToken.CurrentAccessToken = null;

        /// <summary>
        /// photoURL is dropped, and the share always succeeds at once.
        /// </summary>
        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            LastShare = (contentURL, contentTitle, contentDescription);
            callback?.Invoke(new Result());
        }

        /// <summary>Forgets the session, the activation and the shares, as a fresh install would.</summary>
        public static void ResetStandIn()
        {
            IsInitialized = AppActivated = false;
            AccessToken.CurrentAccessToken = null;
            LastShare = default;
        }
    }
}

/// <summary>Analytics stand-in: keeps the settings it is given and sends nothing.</summary>
public static class AppsFlyer
{
    public static readonly Dictionary<string, string> Settings = new Dictionary<string, string>();
    public static void init(string devKey) => Settings["devKey"] = devKey;
    public static void setIsDebug(bool debug) => Settings["debug"] = debug.ToString();
    public static void setAppID(string appId) => Settings["appId"] = appId;
    public static void setGCMProjectNumber(string number) => Settings["gcmProjectNumber"] = number;
    public static void loadConversionData(string objectName, string callback, string errorCallback) =>
        Settings["conversionDataTo"] = objectName + "." + callback;
}

/// <summary>Push-notification stand-in: only the log levels that OneSignalPlatform names.</summary>
public class OneSignal
{
    public enum LOG_LEVEL { NONE, FATAL, ERROR, WARN, INFO, DEBUG, VERBOSE }
}

/// <summary>Billing stand-in: answers unpaid; nothing in it records a purchase.</summary>
public class Purchaser : UnityEngine.MonoBehaviour
{
    public static bool completedPrices;
}

namespace SimpleJSON { /// <summary>Imported by a script; none of its members is used.</summary>
    public class JSONNode { } }
namespace Boomlagoon.JSON { /// <summary>Imported by scripts; none of its members is used.</summary>
    public class JSONObject { } }
