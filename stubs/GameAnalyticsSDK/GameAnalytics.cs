// Stand-in for the GameAnalytics SDK's GameAnalytics class (GameAnalyticsSDK). Events are printed,
// not sent.
using System;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void Initialize()
        {
        }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            Console.WriteLine("GameAnalytics " + progressionStatus + " " + progression01);
        }
    }
}
