// Stand-in for the Google Mobile Ads plugin's AdSize and AdRequest, used as types only; no ad service is reached.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
