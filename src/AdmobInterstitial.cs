/*
 * Creates a native Android ad object on Awake and asks it to load an interstitial for
 * InterUnit_Id. It then polls the object every frame and shows the ad once it reports loaded.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour
{
	[System.NonSerialized]
	private static AdmobInterstitial s_Controller;
	[System.NonSerialized]
	private static AndroidJavaObject jo ;
	[System.NonSerialized]
	public static string InterUnit_Id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID" ;
	[System.NonSerialized]
	private static int iTime;
	
	public bool bol_ = true;
	
	void Awake ()
	{
		s_Controller        = this;
        jo                  = new AndroidJavaObject("com.example.googleplayplugin.playads");
		jo.Call("playintads",InterUnit_Id);
	}
		
	void Update ()
	{
		if(jo.Call<bool>("isInterstitialLoaded") && bol_)
		{
			// Cleared before displaying so later frames never show it again.
			bol_ = false;
			jo.Call("displayInterstitial");
		}
	}
	
}
