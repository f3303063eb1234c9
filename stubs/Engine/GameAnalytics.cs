// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK), an analytics service: each call writes
// one line that tells what was sent.
namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Complete }

	public static class GameAnalytics
	{
		public static void Initialize() => UnityEngine.Debug.Log("GameAnalytics Initialize");

		public static void NewProgressionEvent(GAProgressionStatus status, string progression01, int score) =>
			UnityEngine.Debug.Log("GameAnalytics " + status + " " + progression01 + " " + score);
	}
}
