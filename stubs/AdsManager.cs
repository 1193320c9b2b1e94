// Stand-in for the game's ad services (banners, interstitials, rewarded videos), which are not
// rebuilt here: each call prints one line, "ads: <method>".
using System;

public class AdsManager
{
	static AdsManager instance;

	public static AdsManager Instance => instance ??= new AdsManager();

	static void Say(string method) => Console.WriteLine("ads: " + method);

	public void showHeyzapUnity() => Say(nameof(showHeyzapUnity));

	public void showUnityHeyzap() => Say(nameof(showUnityHeyzap));

	public void HideAdmobInterstitial() => Say(nameof(HideAdmobInterstitial));

	public void hideBanner() => Say(nameof(hideBanner));

	public void showBanner() => Say(nameof(showBanner));

	public void ShowInterstitail() => Say(nameof(ShowInterstitail));
}
