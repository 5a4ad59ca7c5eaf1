// AdmobController: plain stand-in for the game's ad service, on the object tagged "ads". It shows no ad
// and grants nothing: each call prints one line.
using UnityEngine;

public class AdmobController : MonoBehaviour
{
	public void ShowInterstitial()
	{
		Debug.Log("ad ShowInterstitial");
	}

	public void ShowUnityAd()
	{
		Debug.Log("ad ShowUnityAd");
	}

	public void RequestBanner()
	{
		Debug.Log("ad RequestBanner");
	}

	public void HideBanner()
	{
		Debug.Log("ad HideBanner");
	}
}
