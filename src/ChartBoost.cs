/*
 * Starts the Chartboost binding and shows the Default interstitial at startup, then again each
 * time Escape is released.
 */
using UnityEngine;

[System.Serializable]
public class ChartBoost : MonoBehaviour
{
	public void Start()
	{		
		Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID",
                                  "YOUR_CHARTBOOST_APP_SIGNATURE");
		Chartboost.CBBinding.showInterstitial("Default");
	}
	
	public void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape)) {
			Chartboost.CBBinding.showInterstitial("Default");
		}
	}
}
