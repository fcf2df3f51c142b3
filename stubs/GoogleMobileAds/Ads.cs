// Stand-in of the ads plug-in's AdSize and AdRequest: types only, named by the client interfaces.
// No ad is ever shown.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
