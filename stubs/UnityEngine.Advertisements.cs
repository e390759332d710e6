// Stand-in for Unity Ads (UnityEngine.Advertisements): not the ad service. There is no ad network here,
// so every Show answers Failed, unless a test's own call has set the result of the next one.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static ShowResult next = ShowResult.Failed;

        // Host, for tests only: the result that the next Show gives.
        public static void SetNextResult(ShowResult result)
        {
            next = result;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = next;
            next = ShowResult.Failed;
            options.resultCallback?.Invoke(result);
        }
    }
}
