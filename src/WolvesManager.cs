/*
 * WaveSetting carries a wave's wolf total, on-screen cap, sheep count and a running spawn index.
 * WolvesManager takes waves from LevelManager's nextWave event, and its single CreateWolf loop
 * checks once a second. If live wolves are under the cap and the total isn't reached (or play is
 * endless), it spawns one wolf from AnimalPool and sets its route, speed, health and map marker.
 * When no wolves are alive it raises waveFinished. Deaths return through receiveWolfDeath, which
 * counts kills. Waypoint arrivals and sheep attacks are steered through reachWayPoint and
 * SetSheepTarget.
 */
using UnityEngine;
using System.Collections;

public class WaveSetting
{
	public int totalWolf;
	public int numWolf;//number wolf on screen
	public int numSheep;
	/// <summary>
	/// Counts the wolves spawned so far in the wave; GotoNextWave resets it and it sets each wolf's
	/// speed.
	/// </summary>
	public int IndexWolf;
}

public class WolvesManager : MonoBehaviour {
	
	public LevelManager levelManager; //parent of the script
	
	public Transform theMapRoot;
	public Camera theMapCamera;
	
	public Transform RootWolves;
	public Transform[] spawnPoints;
	public Transform wayPointStart;
	public Transform[] wayPointsListA;
	public Transform[] wayPointsListB;
	
	public Transform[] allSheep;
	
	public GameObject theWolf;
	public GameObject theMark;
	
	public float  attackRange = 400f;
	public int totalWolvesKilled;
	
	public int totalWalvesNum = 10;
	private WaveSetting wave;
  
  	// Trigger when all the wolves are killed 
  	public delegate void WaveFinished();
  	public WaveFinished waveFinished;
  
  	private PLAYMODE playmode;
  
	// Use this for initialization
	void Start () 
	{
		OnScreenInfo.Instance.SetWolvesKilledNum("0");
	  	// The loop waits one second before reading any state, so playmode is set on the next line
	  	// before it is used.
	  	StartCoroutine(CreateWolf(1f) );
		
	  	playmode = GameDataPlayerPrefs.Instance.playmode;
	}
	
	void OnEnable()
	{
		levelManager.nextWave += GotoNextWave;
	}
	
	void OnDisable()
	{
		levelManager.nextWave -= GotoNextWave;
	}
	
	void OnDestroy()
	{
		levelManager.nextWave -= GotoNextWave;
	}
	
	
  	void GotoNextWave(WaveSetting newWave) 
  	{
	  	wave = newWave;
		// The loop started in Start stays running and picks up the new wave on its next tick.
		wave.IndexWolf = 0;
	}

	IEnumerator CreateWolf (float waitTime) 
	{
		while(true)
		{
			yield return new WaitForSeconds(waitTime);//CreateWolf waitTime

		  	if (null == wave)
		  	{
		    	continue; // Not initialized yet :(
		  	}
		  	if (AnimalPool.Instance.CheckLiveWolfNum() < wave.numWolf)
		  	{
		    	// Endless mode ignores totalWolf and keeps refilling up to the on-screen cap.
		    	if ( (playmode == PLAYMODE.ENDLESS) ||  (wave.IndexWolf < wave.totalWolf))
		    	{
					// Maps a random integer from 10 to 20 onto a spawn index, e.g. 14 with 3
					// points gives 2; with one point the index is always 0.
					int index = spawnPoints.Length == 1 ? 0 : ((int)Random.Range(10f, 20f))%spawnPoints.Length;
					
					Vector3 spawnpos = spawnPoints[index].position;

					GameObject wolf = AnimalPool.Instance.FakeCreateWolf(new Vector3(spawnpos.x+Random.Range(-5f, 5f),spawnpos.y,spawnpos.z), transform.rotation);
		    	
		    		wave.IndexWolf++;

					// WOLF Setting
					WolfBehavior be = wolf.GetComponent<WolfBehavior>();
					// Each zero-second wait resumes on a later frame, and the wolf can be killed
					// during these pauses.
					yield return new WaitForSeconds(0f);
					be.SetWolfAction(WOLFACTION.run , true);
					be.SetTarget( wayPointStart   , false);
					
					// Speed and Status
					be.speedlevel = ((float)wave.IndexWolf / (float)wave.totalWolf)*10f;
		    		be.ThisWolfDeath = receiveWolfDeath;
		    		be.manager = this;
						
		    		if (playmode == PLAYMODE.ENDLESS)
		    		{			
		    			be.speedlevel = Random.Range(3f, 10f);
		    		}

			        yield return new WaitForSeconds(0f);

				    // Status
				    if ( GameDataPlayerPrefs.Instance.GetCurrentPlayingDifficult() == DIFFICULTY.HARD)
					{
						wolf.GetComponent<Status>().hp = 200;
					}
					else
					{
						wolf.GetComponent<Status>().hp = 100;  
					}
					
					// Map Marker Setting
					if (null != theMark)
					{
						GameObject mark = (GameObject) Instantiate(theMark, new Vector3(transform.position.x,-99f,transform.position.z), transform.rotation);
	  					yield return new WaitForSeconds(0f);
						mark.transform.Rotate(transform.right , 90f);
						mark.GetComponent<mapMarker>().theObjectTransform = wolf.transform;
						mark.GetComponent<mapMarker>().theMapRoot = theMapRoot;
						mark.GetComponent<mapMarker>().theMapCamera = theMapCamera;
						be.theMark = mark;
						// A wolf killed while its marker was set up has already passed its death handler.
						if(be.currentAction == WOLFACTION.hitdeath) DestroyObject(mark);
					}

			  	} // while enough wolves in a wave

			}     // whether to creat a wolf


		  	// The check runs every tick once a wave is set, so waveFinished keeps firing each
		  	// second while no wolves are alive, until a new wave brings spawns.
		  	if ( AnimalPool.Instance.CheckLiveWolfNum() <= 0)
		  	{
		    	this.waveFinished();
		  	}

		}		//While ALWAYS
		
	}
	
	/// <summary>
	/// Same name-based route choice as the sheep's: from the start it picks A or B at about even
	/// odds; otherwise it takes the next point with wraparound, or null if the name is unknown.
	/// </summary>
	Transform findNextWaypoint(Transform aWayPoint)
	{
		Transform nextPt = null;

		//check from start
		if (aWayPoint.name == wayPointStart.name ) 
		{

			float ratio = Random.Range(0f, 10f);
			if (wayPointsListB.Length >0)
			{
				//choose one set
				nextPt = (ratio > 5f) ? wayPointsListA[0] : wayPointsListB[0];
			}
			else
			{
				nextPt = wayPointsListA[0];	
			}


		}
		else
		{
			for (int i=0; i<wayPointsListA.Length;i++)
			{
				if ( aWayPoint.name == wayPointsListA[i].name ) 
				{
					nextPt = (i == wayPointsListA.Length-1) ? wayPointsListA[0] : wayPointsListA[i+1];
					return nextPt;
				}
			}
			
			//check ListB
			for (int i=0; i<wayPointsListB.Length;i++)
			{
				if ( aWayPoint.name == wayPointsListB[i].name ) 
				{
					nextPt = (i == wayPointsListB.Length-1) ? wayPointsListB[0] : wayPointsListB[i+1];
					return nextPt;
				}
			}
			
			return null;
		}
		
		return nextPt;
	}
	
	public void reachWayPoint(GameObject wolf , GameObject waypoint)
	{
		WolfBehavior targetWolfRun = wolf.GetComponent<WolfBehavior>();
		if (targetWolfRun)
		{
			Transform t =  findNextWaypoint(waypoint.transform);
			if (t)
			{
				// The second lookup rolls the start-point branch again; t only confirms that a
				// next point exists.
				targetWolfRun.SetTarget(findNextWaypoint(waypoint.transform) , false);
			}
		}
	}
	
	IEnumerator FindAndBeatSheep(float waitTime)
	{
		while(true)
		{
			yield return new WaitForSeconds(waitTime);
		}	
	}
	
	/// <summary>
	/// Switches the wolf to attack and aims it at the sheep; the true flag sets a sheep target,
	/// where waypoint targets pass false.
	/// </summary>
	public void SetSheepTarget(GameObject wolf , GameObject sheep)
	{
		WolfBehavior wolfB = wolf.GetComponent<WolfBehavior>();
		wolfB.SetWolfAction( WOLFACTION.attack , false);
		wolfB.SetTarget( sheep.transform , true);
	}
	
	/// <summary>
	/// Wave-end detection uses the pool's live count, not this kill counter, which also feeds the
	/// display and the game statistics.
	/// </summary>
	public void receiveWolfDeath(WolfBehavior be)
	{
		if (be.theMark)
	  		DestroyObject( be.theMark );
	  
		totalWolvesKilled +=1;
		
		OnScreenInfo.Instance.SetWolvesKilledNum(totalWolvesKilled.ToString());
		
		// Statistics For Game
		GameDataPlayerPrefs.Instance.AddWolfKilled();
	}
}
