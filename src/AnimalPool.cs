/*
 * Reuses fixed arrays of wolf and sheep objects instead of creating or destroying them. An animal
 * counts as live when its Animation component is enabled, and the private toggles switch its
 * animation, collider, renderer, leg animator, gravity and behaviour script together. Awake keeps
 * one instance reachable through Instance.
 */
using UnityEngine;
using System.Collections;

public class AnimalPool : MonoBehaviour {

	public GameObject[] sheeppool;
	public GameObject[] wolvespool;
	
	
	static public AnimalPool Instance{
		get;
		private set;
	}
	
	/// <summary>
	/// Index of the wolf last returned by FindNextTarget; the next search starts just after it.
	/// </summary>
	int currentAutoAimIndex = 0;

	// Use this for initialization
	void Awake () {
		if(Instance != null && Instance != this) {            
			Destroy (this.gameObject);        
		} else {            
			Instance = this;        
		}
	}
	void Start () {
	
	}
	
	/// <summary>
	/// Only Animation.enabled is read back as the live flag, so every toggle path must set it
	/// together with the other components.
	/// </summary>
	void FakeSetActiveWolf(GameObject wolf, bool bActive){
		wolf.GetComponent<Animation>().enabled = bActive;
		wolf.GetComponent<Collider>().enabled = bActive;
		wolf.GetComponentInChildren<Renderer>().enabled = bActive;
		wolf.GetComponent<LegAnimator>().enabled = bActive;
		wolf.GetComponent<Rigidbody>().useGravity = bActive;
		wolf.GetComponent<WolfBehavior>().enabled = bActive;
	}
	
	void FakeSetActiveSheep(GameObject sheep, bool bActive){
		sheep.GetComponent<Animation>().enabled = bActive;
		sheep.GetComponent<Collider>().enabled = bActive;
		sheep.GetComponentInChildren<Renderer>().enabled = bActive;
		sheep.GetComponent<LegAnimator>().enabled = bActive;
		sheep.GetComponent<Rigidbody>().useGravity = bActive;
		sheep.GetComponent<SheepBehavior>().enabled = bActive;
	}
	
	public bool FakeIsActiveWolf(GameObject wolf){
		return wolf.GetComponent<Animation>().enabled;
	}
	
	public bool FakeIsActiveSheep(GameObject sheep){
		return sheep.GetComponent<Animation>().enabled;
	}
	
	public void HideAllWolves(){
		foreach(GameObject wolf in wolvespool){
			FakeSetActiveWolf(wolf, false);
		}
	}
	
	public void HideAllSheeps(){
		foreach(GameObject sheep in sheeppool){
			FakeSetActiveSheep(sheep, false);
		}
	}
	
	/// <summary>
	/// Hands out the first hidden wolf at the given pose; returns null when every wolf in the pool
	/// is already live.
	/// </summary>
	public GameObject FakeCreateWolf(Vector3 pos, Quaternion rotation){
		foreach (GameObject wolf in wolvespool) {
			if(!FakeIsActiveWolf(wolf)){
				wolf.transform.position = pos;
				wolf.transform.rotation = rotation;
				FakeSetActiveWolf(wolf, true);
				return wolf;
			}
		}
		return null;
	}
	
	public GameObject FakeCreateSheep(Vector3 pos, Quaternion rotation){
		foreach (GameObject sheep in sheeppool) {
			if(!FakeIsActiveSheep(sheep)){
				sheep.transform.position = pos;
				sheep.transform.rotation = rotation;
				FakeSetActiveSheep(sheep, true);
				return sheep;
			}
		}
		return null;
	}
	
	public int CheckLiveWolfNum(){
		int iCount = 0;
		foreach (GameObject wolf in wolvespool) {
			if(FakeIsActiveWolf(wolf)){
				iCount ++;
			}
		}
		return iCount;
	}

	public int CheckLiveSheepNum(){
		int iCount = 0;
		foreach (GameObject sheep in sheeppool) {
			if(FakeIsActiveSheep(sheep)){
				iCount++;
			}
		}
		return iCount;
	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so while the time scale is zero the hide is held back.
	/// Any object whose name lacks WOLF is handled as a sheep.
	/// </summary>
	IEnumerator HideObjectAfterWhile(float waittime, GameObject obj){
		yield return new WaitForSeconds(waittime);
		if(obj.name.Contains("WOLF")){
			FakeSetActiveWolf(obj, false);
		}else{
			FakeSetActiveSheep(obj, false);
		}
	}

	public void FakeDestory(GameObject obj, float waittime){
		StartCoroutine(HideObjectAfterWhile(waittime, obj));
	}
	
	/// <summary>
	/// Example: with the index at 2 and wolves 1 and 4 live, the first loop returns wolf 4; on the
	/// next call nothing is live after 4, so the search wraps and returns wolf 1. The wrap loop
	/// includes the current index, so a lone live wolf keeps being returned.
	/// </summary>
	public GameObject FindNextTarget(){
		//search from the current index onwards
		for(int i = currentAutoAimIndex + 1 ; i < wolvespool.Length ; ++i){
			if(FakeIsActiveWolf(wolvespool[i])){
				currentAutoAimIndex = i;
				return wolvespool[i];
			}
		}
		
		for(int i = 0 ; i <= currentAutoAimIndex ; ++i){
			if(FakeIsActiveWolf(wolvespool[i])){
				currentAutoAimIndex = i;
				return wolvespool[i];
			}
		}		
		
		return null;
	}
}
