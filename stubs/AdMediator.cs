// Stand-in for the ad service's AdMediator: shows no ad and reports the call.
public static class AdMediator
{
	public static void showInterstitial() { UnityEngine.Engine.Report("AdMediator.showInterstitial"); }
}
