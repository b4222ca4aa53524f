// Stand-ins for the ad service and Unity's scene namespace (neither is on these machines). The ad
// service is a plain stand-in: every ad is ready and is watched to the end.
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
		public static bool IsReady(string placementId) => true;

		public static void Show(string placementId, ShowOptions options)
		{
			Engine.Print("ad " + placementId + " shown");
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The scripts only name this namespace; they load scenes through Application.</summary>
	public static class SceneManager { }
}
