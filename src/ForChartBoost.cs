using UnityEngine;
using System.Collections;
using Chartboost;

public class ForChartBoost : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
		
	void OnEnable(){
		CBBinding.init();
			StartCoroutine (ShowChartBoost (0.2f));
	}

	/// <summary>
	/// Waits briefly, then picks an ad: Random.Range(0, 10) gives 0..9, so values 0..5 (6 in 10)
	/// show an interstitial and 6..9 show More Apps.
	/// </summary>
	IEnumerator ShowChartBoost(float waittime){
		yield return new WaitForSeconds(waittime);
		int number = Random.Range (0, 10);

			if(number < 6){
				CBBinding.cacheInterstitial ("default");
				int iTimeout = 0;
				// Polls every 0.1s and gives up after about 30 polls (roughly 3 seconds); the show
				// call below is skipped if nothing loaded.
				while (!CBBinding.hasCachedInterstitial ("default")) { // wait for the ad to load
					yield return new WaitForSeconds (0.1f);
					if (iTimeout >= 30){
						break;
					}
					iTimeout++;
				}
				if (CBBinding.hasCachedInterstitial ("default")) { // ? IS THE AD LOADED?
					CBBinding.showInterstitial ("default"); // ? PLAY AD=>USER CAN IMPRESS OR CLICK
				}
			}else{
				CBBinding.cacheMoreApps ();
				int iTimeout = 0;
				while(!CBBinding.hasCachedMoreApps()){ // wait for the ad to load
					yield return new WaitForSeconds (0.1f);
					if (iTimeout >= 30){
						break;
					}
					iTimeout++;
				}
				if(CBBinding.hasCachedMoreApps()){ // ? IS THE AD LOADED?
					CBBinding.showMoreApps  (); // ? PLAY AD=>USER CAN IMPRESS OR CLICK
				}
			}
	}
	
	public void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			
			// The ad layer gets the back key first; the app quits only when no ad consumed it.
			if (CBBinding.onBackPressed()) {
			return;
			}else {
			Application.Quit();
			}
		}
	}
}
