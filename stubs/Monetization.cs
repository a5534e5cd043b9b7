// Stand-in for the engine's video-ads service (UnityEngine.Monetization): no network and no ads;
// showing one writes a line to the console.
using System;

namespace UnityEngine.Monetization
{
    public static class Monetization
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static PlacementContent GetPlacementContent(string placementId) => new ShowAdPlacementContent();
    }

    public class PlacementContent { }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show() => Console.WriteLine("Video ad shown.");
    }
}
