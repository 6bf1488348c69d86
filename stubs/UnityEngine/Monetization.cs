/*
 * Stand-in for Unity's ad service (not Unity's code): no ad is shown. The service is ready once
 * initialised, and each Show ends at once as the player chose for the next ad (finished unless
 * the example was told skipped or failed).
 */
using System;

namespace UnityEngine.Monetization
{
	public enum ShowResult { Finished, Skipped, Failed }

	public delegate void ShowAdFinishCallback(ShowResult finishState);

	public class ShowAdCallbacks
	{
		public ShowAdFinishCallback finishCallback;
	}

	public class PlacementContent
	{
		public string placementId;
	}

	public class ShowAdPlacementContent : PlacementContent
	{
		public void Show(ShowAdCallbacks showAdCallbacks)
		{
			var result = Monetization.nextResult;
			Monetization.nextResult = ShowResult.Finished;
			Console.WriteLine("ad: " + placementId + " " + result.ToString().ToLowerInvariant());
			showAdCallbacks.finishCallback?.Invoke(result);
		}
	}

	public static class Monetization
	{
		static bool initialized;

		// How the next ad ends: the player's choice, passed on by the example.
		public static ShowResult nextResult = ShowResult.Finished;

		public static bool isSupported => true;

		public static void Initialize(string gameId, bool testMode) => initialized = true;

		public static bool IsReady(string placementId) => initialized;

		public static PlacementContent GetPlacementContent(string placementId) =>
			initialized ? new ShowAdPlacementContent { placementId = placementId } : null;
	}
}
