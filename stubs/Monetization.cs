// Stand-in for the Unity ads service (not Unity's code): no video is played; an ad ends with the viewer's
// outcome, which only the host sets (Monetization.outcome, Finished unless set).
using System;

namespace UnityEngine.Monetization
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class PlacementContent { }

    public class ShowAdCallbacks
    {
        public Action<ShowResult> finishCallback;
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show(ShowAdCallbacks options) => options.finishCallback?.Invoke(Monetization.outcome);
    }

    public static class Monetization
    {
        static bool initialized;
        public static ShowResult outcome = ShowResult.Finished;
        public static bool isSupported => true;
        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady(string placementId) => initialized;
        public static PlacementContent GetPlacementContent(string placementId) => new ShowAdPlacementContent();

        internal static void Reset()
        {
            initialized = false;
            outcome = ShowResult.Finished;
        }
    }
}
