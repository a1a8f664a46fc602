// Stand-in for the Unity Ads package: the scripts only import its namespaces, so each holds one
// empty class and nothing else.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
	}
}

namespace UnityEngine.Advertisements.Android
{
	public static class AndroidAdvertisement
	{
	}
}
