// Stand-in for the share-sheet plug-in: there is no share sheet here; what would be shared is printed.
using UnityEngine;

public class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Debug.Log("Share: " + title + " " + url);
	}
}
