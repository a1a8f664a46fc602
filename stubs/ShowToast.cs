// Stand-in for the Android toast plug-in: the toast is printed.
using UnityEngine;

public class ShowToast
{
	public static void showToastMessage(string text)
	{
		Debug.Log("Toast: " + text);
	}
}
