/*
 * Requests a Leadbolt display ad for one fixed section; onModuleFailedEvent runs the same static
 * load.
 */
using UnityEngine;

[System.Serializable]
public class LeadboltAd : MonoBehaviour
{
	public void Start () {
		
	}
	
	public void Update () {
		
	}
	
	public void onModuleFailedEvent () 
	{
		loadDisplayAd();
	}
	
	public static void loadDisplayAd () 
	{
		AdController.initAdWithSectionId( "YOUR_LEADBOLT_SECTION_ID", AdController.TYPE_DISPLAY );
	    // Fills the cache before the load call.
	    AdController.loadAdToCache();
        AdController.loadAd();
	}
}
