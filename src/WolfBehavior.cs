/*
 * Moves a wolf toward its target. Update steers with physics torque toward currentTargetPos and
 * moves forward at speedMove. Four coroutines from OnEnable keep the target point fresh, choose
 * random animation states from currentAction, fall back to LastTargetNonSheep when a sheep target
 * is gone, and tune bite speed or report a nearby waypoint. A non-sheep target is aimed at with a
 * random sideways offset. A sheep target is chased at its exact position and locked in by
 * SetTarget until checkTargetLive drops it. SetWolfAction handles hit and death, and waypoint
 * arrivals go to manager.
 */
using UnityEngine;
using System.Collections;

public class WolfBehavior : MonoBehaviour
{
	//enum is the value type
 	public enum WOLFSTATE {idleNormal,howl,getHit,getHitAndDeath,loco_Attack,loco_Bite_Run,loco_Walk,loco_IdleLookAround,loco_Run};
    public delegate void WolfDeath(WolfBehavior be); 
    public WOLFACTION currentAction=WOLFACTION.walk;
    public WOLFSTATE currentState = WOLFSTATE.idleNormal;

	/// <summary>
	/// A threshold out of 10 for the run action in playRandomAnimation. Higher values pick running
	/// more often.
	/// </summary>
	public float speedlevel = 5f;
    private float speed_loco_Idle = 0f;
 
    private float speed_loco_BIte_Run = 3.82f;
    private float speed_loco_Walk = 1.27f;
    private float speed_loco_Run = 3.85f;

    public float speedMove = 0f;
    public Transform target;
	/// <summary>
	/// The last non-null target given without the sheep flag. checkTargetLive restores it when a
	/// sheep target is lost.
	/// </summary>
	public Transform LastTargetNonSheep;
    public float targetRadius = 20f;
    public bool isReachTarget = false;
    public bool isSheepTarget = false;
    /// <summary>
    /// Set after a hit so that the next random pick comes after 0.2 s instead of 2 to 5 s.
    /// </summary>
    private bool isBackFromHit = false;
    
    public Vector3 currentTargetPos = new Vector3(0f,0f,0f);
    public Vector3 lastTargetPos = new Vector3(0f, 0f, 0f);
    public float speedTrun = 1f;
    /// <summary>
    /// HeadingToTarget overwrites this every frame: 1000 while chasing a sheep, 100 otherwise.
    /// </summary>
    public float speedSpin = 1f;
    /// <summary>
    /// Torque magnitude, doubled before use, so the default 30 applies 60.
    /// </summary>
    public float forceToSpin = 30f;
	/// <summary>
	/// When set, it is moved to each new offset aim point.
	/// </summary>
	public Transform debugTarget = null;
	bool isLocomotion = true;

	public WolfDeath ThisWolfDeath = null;
	 
	public GameObject theMark = null; 

	public WolvesManager manager =null;
	public GameObject theTag = null;
	public GameObject aTag = null; 
    void Start()
    {
		// Unity already called OnEnable before Start on the first activation, so setup runs twice
		// then.
		OnEnable();

    }

    void OnEnable()
    {
		isLocomotion = (!gameObject.name.Contains("Non"));
		// Start calls this again, and a pooled wolf's loops outlive its disabling, so the running
		// ones are stopped before they start anew.
		StopAllCoroutines();
		StartCoroutine(offsetTarget(3f));       
        StartCoroutine(playRandomAnimation(0f));
		// Checks the target every second, and speed and waypoints every three seconds.
		StartCoroutine(checkTargetLive(1f));
		StartCoroutine (checkAttackBeatOrReachWayPoint(3f));       
 
		if (target)
		{
			currentTargetPos = target.position;
			lastTargetPos = target.position;
		}	
		else
		{
			currentTargetPos = gameObject.transform.position;
			lastTargetPos = gameObject.transform.position;
		}	
		
		if(theTag!=null && aTag == null )
		{
			aTag = (GameObject)Instantiate(theTag,transform.position,transform.rotation);
			if(aTag!=null) 
			{
				aTag.GetComponent<AnimalTagControl>().theAnimal = gameObject ;
				// Passes 0, where the sheep passes 1.
				aTag.GetComponent<AnimalTagControl>().SetTagMaterail(0);
			}	
		}	
				 
    }

	
    void Update()
    {
		if (currentState != WOLFSTATE.getHitAndDeath)
		{
            // While time is stopped or nearly stopped, steering and movement are skipped for the
            // frame.
            if (Time.timeScale <= 0.001f)
                return;

            HeadingToTarget();
            // Forward motion is set directly, but turning comes from torque, so turn rate depends
            // on the Rigidbody's settings.
            transform.Translate(Vector3.forward * Time.deltaTime * speedMove);
		}
		 
    }

	/// <summary>
	/// Every waitTime seconds, does two checks. While bite-running at a sheep, it scales speed by
	/// distance. Separately, it reports a non-sheep target as reached whenever it is close; that
	/// report repeats every tick while the wolf stays near.
	/// </summary>
	IEnumerator checkAttackBeatOrReachWayPoint(float waitTime)
	{
		while (true)
        {
			yield return new WaitForSeconds(waitTime);
			
			if(currentState == WOLFSTATE.loco_Bite_Run && isSheepTarget == true)
			{
				if(target!=null)
				{
					// Manhattan distance on x and z, ignoring height. Below 0.1 the speed is 1.146
					// (30%), below 2 it is 3.056 (80%), otherwise it is the full 3.82.
					float dist = Mathf.Abs(transform.position.x -target.position.x) + Mathf.Abs(transform.position.z - target.position.z);		
					if(dist<0.1f)
					{
						speedMove = speed_loco_BIte_Run *  0.3f;	
					}
					else if(dist<2f)
					{
						speedMove = speed_loco_BIte_Run *  0.8f;	
					}	
					else
					{
						speedMove = speed_loco_BIte_Run ;	
					}
					
				}
				else
				{
					speedMove = speed_loco_BIte_Run ;	
				}
			}	
			if(target!=null && !isSheepTarget)
			{
				// For example, a wolf at (0, 0, 0) and a target at (6, 0, 3) give 9, which is
				// under 10, so the waypoint counts as reached.
				float dist = Mathf.Abs(transform.position.x -target.position.x) + Mathf.Abs(transform.position.z - target.position.z);		
				if(dist<10)
				{
					reachWayPoint(gameObject,target.gameObject);
				}
			}	
		}	
	}
	
	/// <summary>
	/// Once a second, drops a target that is gone, or a "SHEEP_" target whose parent the pool
	/// reports inactive. It then returns to LastTargetNonSheep and the run action. If that is also
	/// null, target stays null and this repeats each second.
	/// </summary>
	IEnumerator checkTargetLive(float waitTime)
	{
		while (true)
        {
			yield return new WaitForSeconds(waitTime);
			if(target==null || 
                (target != null && target.name.Contains("SHEEP_") &&  !AnimalPool.Instance.FakeIsActiveSheep(target.transform.parent.gameObject))
                )
			{
				isSheepTarget = false;
				isReachTarget = false;
				target = LastTargetNonSheep;
				SetWolfAction(WOLFACTION.run,false);
			}	
		}
		
	}
	
    /// <summary>
    /// Re-aims a sheep target at its exact position every 0.5 s. Other targets get a random x
    /// offset every waitTime seconds. The delay is chosen before sleeping, so a switch to a sheep
    /// takes effect only after the current sleep, up to three seconds.
    /// </summary>
    IEnumerator offsetTarget(float waitTime)
    {	
		while (true)
        {
			yield return new WaitForSeconds(isSheepTarget?0.5f:waitTime);
			if (!isReachTarget)
			{
				if (target)
				{   	
					lastTargetPos = currentTargetPos;
					if(isSheepTarget == true )
					{
						currentTargetPos = target.position;
					}	
					else
					{
						float offset = Random.Range(-targetRadius,targetRadius); 
						currentTargetPos = new Vector3(target.position.x + offset,transform.position.y,target.position.z);	
						if(debugTarget!=null)
						{
							debugTarget.position = currentTargetPos;
						}
					}
				}	
			}
		}	
    }

    /// <summary>
    /// delta is used only for its sign, which picks the direction of a fixed torque. The angle's
    /// size does not scale the push. When delta is exactly 0, for example with the aim point dead
    /// ahead, the negative torque is applied.
    /// </summary>
    void HeadingToTarget()
    {
       if (!isReachTarget)
       {
			if (target)
			{
			    Vector3 direction = (currentTargetPos - transform.position);

                float dirAngle = AngleDir(transform.forward, direction, transform.up);
                float targetAngle = Vector3.Angle(transform.forward, direction) * dirAngle;

                speedSpin = (isSheepTarget == true) ? 1000f : 100f;
                
                // The fraction exceeds 1 at normal frame rates (100 × 0.02 = 2), and LerpAngle
                // clamps it, so delta equals targetAngle.
                float delta = Mathf.LerpAngle(0, targetAngle, Time.deltaTime * speedSpin);
               
            
                float forceToMove = (delta > 0) ? forceToSpin : -forceToSpin;

                forceToMove *= 2;
  
			         rigidbody.AddRelativeTorque(Vector3.up * forceToMove);  
            }
        }

    }

    float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
    {
        Vector3 perp = Vector3.Cross(fwd, targetDir);
        float dir = Vector3.Dot(perp, up);

        if (dir > 0.0f)
        {
            return 1.0f;
        }
        else if (dir < 0.0f)
        {
            return -1.0f;
        }
        else
        {
            return 0.0f;
        }
    }


    /// <summary>
    /// Maps a state to a clip and a speed. speedMove resets to 0 first, so loco_Attack, idle, howl
    /// and look-around stand still. The "Non" variant uses different clip names for the same
    /// states.
    /// </summary>
    void SetState(WOLFSTATE wolfState)
    {
        currentState = wolfState;
	    speedMove =  speed_loco_Idle;
 
		if(isLocomotion)
		{
			switch(wolfState)
			{
				case WOLFSTATE.idleNormal:
					 animation.CrossFade("idleNormal",0.2f);
					break;
				case WOLFSTATE.howl:  
					 animation.CrossFade("howl",0.2f);
					break;
				case WOLFSTATE.getHit:  
					StartCoroutine(getHit(0f));
                    SetWolfAction(WOLFACTION.run, false);
                    // Reported as running, but speedMove stays 0 until getHit finishes its clip.
                    currentState = WOLFSTATE.loco_Run;
                    isBackFromHit = true;
					break;
				case WOLFSTATE.getHitAndDeath:
						StartCoroutine(getHitAndDeathAnimation(0f));			
					break;
				case WOLFSTATE.loco_Attack:
						animation.CrossFade("attack",0.2f);		
					break;
				case WOLFSTATE.loco_Bite_Run:	
						speedMove = speed_loco_BIte_Run;
						animation.CrossFade("attack",0.2f);
					break;
				case WOLFSTATE.loco_IdleLookAround:
						animation.CrossFade("loco",0.2f);
					break;	
				case WOLFSTATE.loco_Walk:
						speedMove = speed_loco_Walk;
						animation.CrossFade("loco",0.2f);
					break;	
				case WOLFSTATE.loco_Run:
						speedMove = speed_loco_Run;
						animation.CrossFade("loco",0.2f);
					break;	
			}
        }
        else
        {
            switch (wolfState)
			{
				case WOLFSTATE.idleNormal:
					 animation.CrossFade("idleNormal",0.2f);
					break;
				case WOLFSTATE.howl:  
					 animation.CrossFade("howl",0.2f);
					break;
				case WOLFSTATE.getHit:  
					StartCoroutine(getHit(0f));
                    SetWolfAction(WOLFACTION.run, false);
                    currentState = WOLFSTATE.loco_Run;
                    isBackFromHit = true;
					break;
				case WOLFSTATE.getHitAndDeath:
						StartCoroutine(getHitAndDeathAnimation(0f));			
					break;
				case WOLFSTATE.loco_Attack:
						animation.CrossFade("standBite",0.2f);		
					break;
				case WOLFSTATE.loco_Bite_Run:	
						speedMove = speed_loco_BIte_Run;
						animation.CrossFade("runBite",0.2f);
					break;
				case WOLFSTATE.loco_IdleLookAround:
						animation.CrossFade("idleLookAround",0.2f);
					break;	
				case WOLFSTATE.loco_Walk:
						speedMove = speed_loco_Walk;
						animation.CrossFade("walk",0.2f);
					break;	
				case WOLFSTATE.loco_Run:
						speedMove = speed_loco_Run;
						animation.CrossFade("run",0.2f);
					break;	
			}
        }
	}

	 /// <summary>
	 /// Uses a 0.05 s cross-fade, shorter than the others, waits until nothing is playing, and then
	 /// restores running speed and clip.
	 /// </summary>
	 IEnumerator getHit(float waitTime)
	 { 
		animation.CrossFade("getHit", 0.05f);

           while (animation.isPlaying)
               yield return null;		
		 
		speedMove = speed_loco_Run;
		animation.CrossFade("run", 0.05f);
	  }

	IEnumerator getHitAndDeathAnimation(float waitTime)
	{
		animation.CrossFade("death", 0.2f);
           while (animation.isPlaying)
               yield return null;
		
	}
	
    /// <summary>
    /// After a delay, picks a state from currentAction. For idle: below 2 howls (20%), above 6
    /// stays idle (40%), otherwise looks around. For walk: below 3 looks around (30%), above 8
    /// stays idle (20%), otherwise walks (50%). Attack always bite-runs.
    /// </summary>
    IEnumerator playRandomAnimation(float waitTime)
    {
		while (true)
        {
            if (currentAction != WOLFACTION.hit && currentAction != WOLFACTION.hitdeath)  
			{	
                if (isBackFromHit == true)  
                {
                    yield return new WaitForSeconds(0.2f);
                    isBackFromHit = false;
                }
                else
                {
                    float delayTime = Random.Range(2f, 5f);
                    yield return new WaitForSeconds(delayTime);
                }
			}	
			else
			{
				yield return new WaitForSeconds(0f);
			}	
			  
			switch (currentAction)
			{
				case WOLFACTION.idle:
					float n = Random.Range(0f,10f);
					if( n<2f)
					{
						SetState(WOLFSTATE.howl );
					}
					else if(n>6f)
					{
						SetState(WOLFSTATE.idleNormal );
					}
					else
					{
						SetState(WOLFSTATE.loco_IdleLookAround );
					}
					break;
				case WOLFACTION.walk:
					float sn = Random.Range(0f,10f);
					if( sn<3f)
					{
						SetState(WOLFSTATE.loco_IdleLookAround );
					}
					else if(sn>8f)
					{
						SetState(WOLFSTATE.idleNormal );
					}
					else
					{
						SetState(WOLFSTATE.loco_Walk );
					}	
					break;
				// With speedlevel 3: a roll below 3 runs (30%), below 5.6 walks (26%), otherwise
				// looks around (44%). With 5, walk needs a roll below 4 but above 5, so it is
				// never chosen.
				case WOLFACTION.run:
					float s = Random.Range(0f,10f);
					if( s<speedlevel)
					{
						SetState(WOLFSTATE.loco_Run );
					}
					else if(s<(10f-speedlevel)*0.8f)
					{
						SetState(WOLFSTATE.loco_Walk );
					}
					else
					{
						SetState(WOLFSTATE.loco_IdleLookAround );
					}	
					break;
				case WOLFACTION.attack:
						SetState(WOLFSTATE.loco_Bite_Run);
					break;
				case WOLFACTION.hit:
				{
					break;
				}	
				case WOLFACTION.hitdeath:
				{
					break;
				}	
			}
		}
    }

    /// <summary>
    /// After death, calls are ignored unless bReStart is true, so ThisWolfDeath fires once. Other
    /// actions only change what playRandomAnimation picks next.
    /// </summary>
    public void SetWolfAction(WOLFACTION action,bool bReStart=false)
    {
		if(currentAction == WOLFACTION.hitdeath && bReStart==false)
		{	
			return;
		}
		
        currentAction = action;

		if  (currentAction == WOLFACTION.hit)
		{
			SetState(WOLFSTATE.getHit);
		}	
		
		if  (currentAction == WOLFACTION.hitdeath)
		{
			if(ThisWolfDeath !=null)
			{
				ThisWolfDeath(this);
			}		
			
			SetState(WOLFSTATE.getHitAndDeath);
		}	
    }

	/// <summary>
	/// Ignored while a sheep is targeted, so waypoints cannot interrupt a chase until
	/// checkTargetLive clears it. A sheep target sets the attack action at once, but the bite-run
	/// state starts only at playRandomAnimation's next pick.
	/// </summary>
	public void SetTarget(Transform aTarget,bool isSheep = false)
	{
		if(isSheepTarget == true)
			return	;

		if(isSheep == false && aTarget!=null ) 
		{	
			LastTargetNonSheep = aTarget;
		}	
		target = aTarget;
		isReachTarget = false;
		isSheepTarget = isSheep;
		if(isSheep == true)
		{
			SetWolfAction(WOLFACTION.attack,false);
		}	
	}

	/// <summary>
	/// Forwards to manager when one is assigned and does nothing otherwise. Both
	/// checkAttackBeatOrReachWayPoint and wayPoint triggers call it.
	/// </summary>
	public void reachWayPoint(GameObject wolf,GameObject waypoint)
	{
		if(manager) 
		{
			manager.reachWayPoint(wolf,waypoint);
		}	
	}

}
