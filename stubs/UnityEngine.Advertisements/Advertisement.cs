// Stand-in for Unity Ads (UnityEngine.Advertisements). Every placement is ready, and a shown ad is
// printed and watched to its end.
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
        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("Unity ad shown: " + placementId);
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
