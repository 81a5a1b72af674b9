/*
 * Starts HeyZap without option flags and shows one interstitial at startup.
 */
using UnityEngine;

[System.Serializable]
public class HeyZap : MonoBehaviour 
{
	public void Start()
	{
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.show("");
	}
	
	public void Update()
	{
		
	}
}
