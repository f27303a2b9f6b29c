// Stand-in for the Facebook SDK for Unity (Facebook.Unity): no sign-in and no network. Init marks the
// SDK initialised and calls back; the requests and shares print what would be sent. Only what the
// game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result);

    public interface IAppRequestResult
    {
        string RawResult { get; }
    }

    public static class FB
    {
        sealed class AppRequestResult : IAppRequestResult
        {
            public string RawResult { get; set; }
        }

        static HideUnityDelegate onHideUnity;

        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            FB.onHideUnity = onHideUnity;
            Debug.Log("FB: initialised");
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => Debug.Log("FB: app activated");

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null,
            IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
            FacebookDelegate<IAppRequestResult> callback = null)
        {
            string raw = "{\"request\":\"app\",\"message\":\"" + message + "\"}";
            Debug.Log("FB: app request " + raw);
            callback?.Invoke(new AppRequestResult { RawResult = raw });
        }

        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "")
        {
            Debug.Log("FB: share link " + contentURL);
        }

        /// <summary>
        /// What the SDK does when its own screen covers the game (false) or leaves it (true); not
        /// SDK API: for the host and the tests.
        /// </summary>
        public static void ShowGame(bool isUnityShown) => onHideUnity?.Invoke(isUnityShown);

        internal static void Reset()
        {
            IsInitialized = false;
            onHideUnity = null;
        }
    }
}
