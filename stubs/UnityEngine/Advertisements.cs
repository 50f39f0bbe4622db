// A stand-in for the Unity ad service: no ad is shown and nothing is paid. No ad is ready unless the host says so,
// and a shown ad ends as the host sets it.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>Host: whether an ad is ready (false until the host says so).</summary>
		public static bool ready;
		/// <summary>Host: how a shown ad ends.</summary>
		public static ShowResult result;

		public static bool IsReady(string placementId) => ready;

		public static void Show(string placementId, ShowOptions showOptions) => showOptions.resultCallback(result);
	}
}
