/*
 * Spawns and tracks the sheep for each wave. LevelManager's nextWave event passes a WaveSetting to
 * GotoNextWave, which resets the counters, hides the pooled sheep and restarts CreateSheep; that
 * loop takes one sheep per second from AnimalPool until the wave's count is reached. It also wires
 * each sheep's death to receiveSheepDeath. Sheep report waypoint arrivals through reachWayPoint,
 * which steers them along list A or B. When the live count reaches zero, the game-over delegate
 * taken from GameManager fires.
 */
using UnityEngine;
using System.Collections;

public class SheepManager : MonoBehaviour {

	public Transform RootSheep;
	public LevelManager levelManager; //parent of the script

	public Transform theMapRoot;
	public Camera theMapCamera;

	public Transform spawnPoint;
	public Transform wayPointStart;
	public Transform[] wayPointsListA;
	public Transform[] wayPointsListB;

	private System.Collections.ArrayList sheepList = new System.Collections.ArrayList();

	public GameObject theSheep;
	public GameObject theMark;

	// Public variable till here

	public delegate void GameOver();
	public GameOver gameover;

	public int totalSheepLive;
	public int totalSheepCreated;
	private WaveSetting wave;

	// Use this for initialization
	void Start () 
	{
		// Holds the delegate value GameManager has at Start; anything later assigned to
		// GameManager's field is not seen here.
		gameover = GameManager.Instance.delegateGameOver;

		// Polls every second and does nothing until the first wave is received; GotoNextWave then
		// stops it and starts a single spawn loop of its own.
		StartCoroutine(CreateSheep(1f) );
	}

	void OnEnable()
	{
		// Subscribed on enable and removed on both disable and destroy; removing a handler that is
		// already gone does nothing.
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

	public void CleanSheepForNextMission()
	{
		AnimalPool.Instance.HideAllSheeps();
	}

	void GotoNextWave(WaveSetting newWave) 
	{
	  	wave        = newWave;
	  	// The live count starts at the full flock before any sheep spawns, so the on-screen number
	  	// is right at once and deaths count down from it.
	  	totalSheepLive = wave.numSheep;
	  
		OnScreenInfo.Instance.SetSheepLivingNum(totalSheepLive.ToString());
	  
	  	// Hide all the sheep
		AnimalPool.Instance.HideAllSheeps();

		totalSheepCreated = 0;
		// Stops the previous spawn loop so only one loop runs against the reset counters.
		StopAllCoroutines();
	  	StartCoroutine(CreateSheep(1f) );
	}

	/// <summary>
	/// Sends every sheep parented directly under this object back toward wayPointStart.
	/// </summary>
	void SetStartWayPoint()
	{
		foreach (Transform child in this.transform) 
		{
			GameObject sheep = child.gameObject;
			SheepBehavior  be = sheep.GetComponent<SheepBehavior>();
			be.SetSheepAction(SHEEPACTION.eating , false);
			be.target = wayPointStart;
		}
	}


	IEnumerator CreateSheep (float waitTime) 
	{
		while(true)
		{
			yield return new WaitForSeconds(waitTime);
			
			if (null == wave)
			{
				continue;
			}
			
			// Once numSheep sheep exist, the loop breaks and the coroutine ends; a wave with
			// numSheep 0 spawns nothing.
			if (totalSheepCreated < wave.numSheep)
			{
				// Spawns at a random x offset of up to 5 units either side of the spawn point.
				GameObject sheep = AnimalPool.Instance.FakeCreateSheep(new Vector3(spawnPoint.position.x+Random.Range(-5f, 5f),spawnPoint.position.y,spawnPoint.position.z), transform.rotation);

				totalSheepCreated += 1;

				sheep.transform.parent = RootSheep;
				
				
				SheepBehavior be = sheep.GetComponent<SheepBehavior>();
				be.SetSheepAction(SHEEPACTION.eating , true);
				be.target = wayPointStart;
				be.ThisSheepDeath = receiveSheepDeath;
				
				// Health is set on every spawn because the sheep comes from AnimalPool.
				sheep.GetComponent<StatusSheep>().hp = 100;

				//map marker
				if (null != theMark) 
				{
					// The marker starts at y -99 under the manager and is tipped 90 degrees to lie
					// flat for the map camera; storing it on the sheep lets receiveSheepDeath
					// destroy it.
					GameObject mark = (GameObject) Instantiate(theMark, new Vector3(transform.position.x,-99f,transform.position.z), transform.rotation);
					mark.transform.Rotate(transform.right , 90f);
					mark.GetComponent<mapMarker>().theObjectTransform = sheep.transform;
					mark.GetComponent<mapMarker>().theMapRoot = theMapRoot;
					mark.GetComponent<mapMarker>().theMapCamera = theMapCamera;
					be.theMark = mark;
				}
			}
			else
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// Waypoints are matched by name, not by reference. From the start point it picks the first
	/// point of A or B with about even odds (a roll of 0-10 above 5 picks A), or A when B is empty.
	/// Otherwise it returns the next point in the list that holds the name, wrapping the last back
	/// to the first, e.g. A[3] of 4 goes to A[0]. A is searched before B, and an unknown name gives
	/// null.
	/// </summary>
	Transform findNextWaypoint(Transform aWayPoint)
	{
		Transform nextPt = null;
		
		//check from start
		if (aWayPoint.name == wayPointStart.name ) 
		{
			
			float ratio = Random.Range(0f, 10f) ;
			if (wayPointsListB.Length >0)
			{
				//choose one set
				if ( ratio > 5f ) 
				{
					nextPt = wayPointsListA[0];
				}
				else
				{
					nextPt = wayPointsListB[0];		
				}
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
					if (i == wayPointsListA.Length-1)
					{
						nextPt = wayPointsListA[0];
					}
					else
					{
						nextPt = wayPointsListA[i+1];
					}
					
					return nextPt;
				}
			}
			
			//check ListB
			for (int i=0; i<wayPointsListB.Length;i++)
			{
				if ( aWayPoint.name == wayPointsListB[i].name ) 
				{
					if (i == wayPointsListB.Length-1)
					{
						nextPt = wayPointsListB[0];
					}
					else
					{
						nextPt = wayPointsListB[i+1];
					}
					
					return nextPt;
				}
			}
			
			return null;
		}
		
		return nextPt;
	}
	
	public void reachWayPoint(GameObject sheep , GameObject waypoint)
	{
		SheepBehavior targetSheepRun = sheep.GetComponent<SheepBehavior>();
		if (targetSheepRun)
		{
			Transform t =  findNextWaypoint(waypoint.transform);
			if (t)
			{
				// The lookup runs again, so from the start point the branch assigned is rolled
				// anew; t only checks that a next point exists.
				targetSheepRun.target = findNextWaypoint(waypoint.transform);
				targetSheepRun.isReachTarget = false;
			}
		}
	}

	public void receiveSheepDeath(SheepBehavior be)
	{
		if (be.theMark)
	  		DestroyObject( be.theMark );

		totalSheepLive -=1;

		OnScreenInfo.Instance.SetSheepLivingNum(totalSheepLive.ToString());


		// Statistics For Game
		GameDataPlayerPrefs.Instance.AddSheepLost();
	  
	  	// Fires on every death that leaves the count at zero or below, once a delegate is set.
	  	if ( (totalSheepLive <=0) && (gameover != null))
	  	{
	  		// No sheep Left, Game Over ......
	  		gameover();
	  	}
	}
}
