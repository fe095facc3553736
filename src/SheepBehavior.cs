/*
 * Moves a sheep around its target. Each frame Update turns the sheep toward currentTargetPos and
 * moves it forward at speedMove. Two coroutines started in OnEnable run alongside: one picks a new
 * jittered target point every three seconds, the other picks a random animation state every few
 * seconds based on currentAction. SetSheepAction is the entry point from outside. A hit plays a
 * stagger and then a run, and death fires ThisSheepDeath and plays the death clip, after which
 * Update no longer moves the sheep. Objects whose name contains "Non" play a different set of clip
 * names.
 */
using UnityEngine;
using System.Collections;

public class SheepBehavior : MonoBehaviour
{
    //enum is the value type
 	public enum SHEEPSTATE {eating_idle, eating_walk, run_idle , run,Hit,HitAndDeath};
    /// <summary>
    /// Callback type for ThisSheepDeath. It receives the sheep that is dying.
    /// </summary>
    public delegate void SheepDeath(SheepBehavior be); 
    public SHEEPACTION currentAction=SHEEPACTION.eating;
    public SHEEPSTATE currentState = SHEEPSTATE.eating_idle;


    /// <summary>
    /// SetState resets to this speed first, so any state that does not set a speed stands still.
    /// </summary>
    private float speed_loco_Idle = 0f;
 
    private float speed_loco_Walk = 0.7494332f;
    private float speed_loco_Run = 2.122472f;

    public float speedMove = 0f;
    public Transform target;
    public float targetRadius = 20f;
    public bool isReachTarget = false;
    public bool isBeingTarget = false;
 
    public Vector3 currentTargetPos = new Vector3(0f,0f,0f);
    public Vector3 lastTargetPos = new Vector3(0f, 0f, 0f);
    public float speedTrun = 1f;
    public float speedSpin = 100f;
	/// <summary>
	/// True unless the object's name contains "Non". It chooses which set of clip names SetState
	/// uses.
	/// </summary>
	bool isLocomotion = false;
	public SheepDeath ThisSheepDeath = null;
	 
	public GameObject theMark = null; 
	 
	public GameObject theTag = null;
	/// <summary>
	/// The spawned copy of the theTag prefab. Keeping it makes a later OnEnable skip spawning a
	/// second tag.
	/// </summary>
	public GameObject aTag = null; 


    void Start()
    {
		// Unity has already called OnEnable before Start on the first activation, so setup runs
		// twice at that point.
		OnEnable ();    
    }
	
	void OnEnable()
	{
		isLocomotion = (!gameObject.name.Contains("Non"));
		// Start calls this again, and a pooled sheep's loops outlive its disabling, so the running
		// ones are stopped before they start anew.
		StopAllCoroutines();
		// Re-aims every three seconds. See offsetTarget.
		StartCoroutine(offsetTarget(3f));       
        StartCoroutine(playRandomAnimation(0f));
		
        // Without a target, the sheep's own position is the aim point, so HeadingToTarget has
        // nothing to turn toward.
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
	
		if(theTag!=null  && aTag == null)
		{
			aTag = (GameObject)Instantiate(theTag,transform.position,transform.rotation);
			if(aTag!=null) 
			{
				aTag.GetComponent<AnimalTagControl>().theAnimal = gameObject ;
				// Passes 1, where the wolf passes 0.
				aTag.GetComponent<AnimalTagControl>().SetTagMaterail(1);
			}
		}
	}
	
    void Update()
    {
		if (currentState != SHEEPSTATE.HitAndDeath)
		{
               // While time is stopped or nearly stopped, steering and movement are skipped for
               // the frame.
               if (Time.timeScale <= 0.001f)
                       return;

            HeadingToTarget();
            // Translate moves along the sheep's local forward axis, so the heading set by
            // HeadingToTarget decides the path.
            transform.Translate(Vector3.forward * Time.deltaTime*speedMove);
		}
		 
    }

    /// <summary>
    /// Every waitTime seconds, as long as the target is not reached, the old aim point moves to
    /// lastTargetPos and a new one is drawn. For example, a target at x = 5 with targetRadius 20
    /// gives an x between -15 and 25, keeps the target's z, and keeps the sheep's own height.
    /// </summary>
    IEnumerator offsetTarget(float waitTime)
    {	
		while (true)
        {
			yield return new WaitForSeconds(waitTime);
			if (!isReachTarget)
			{
				if (target)
				{   	
					lastTargetPos = currentTargetPos;
					currentTargetPos = new Vector3(target.position.x + Random.Range(-targetRadius,targetRadius),transform.position.y, target.position.z);	
				}
			}
		}	
    }

    /// <summary>
    /// Rotates by a fraction of the signed angle to the aim point each frame. For example, 90° off
    /// at 60 fps (deltaTime about 0.0167) turns about 1.5° this frame, so the sheep curves in
    /// gradually.
    /// </summary>
    void HeadingToTarget()
    {
        if (!isReachTarget)
        {
            if (target)
            {
			 
                Vector3 direction = (currentTargetPos - transform.position);

                float targetAngle = Vector3.Angle(transform.forward, direction) * AngleDir(transform.forward, direction, transform.up);

                float delta = Mathf.LerpAngle(0, targetAngle, Time.deltaTime);
                transform.Rotate(Vector3.up, delta);
            }
        }

    }

    /// <summary>
    /// Returns +1 or -1 for the side on which targetDir lies around up, and 0 when the cross
    /// product is zero. That makes an aim point dead ahead or exactly behind produce no turn,
    /// because 180° times 0 is 0.
    /// </summary>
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
    /// Maps a state to a clip and a speed. In the Hit case the sheep records the run action and
    /// reports the run state, but speedMove stays 0 until getHit finishes its clip and restores the
    /// running speed.
    /// </summary>
    void SetState(SHEEPSTATE sheepState)
    {
        currentState = sheepState;
		speedMove = speed_loco_Idle;
		if(isLocomotion)
		{
			switch(sheepState)
			{
				case SHEEPSTATE.eating_idle:
					 animation.CrossFade("eating",0.2f);
					break;
				case SHEEPSTATE.eating_walk:
	                    animation.CrossFade("eating", 0.2f);
						speedMove = speed_loco_Walk;
					break;
				case SHEEPSTATE.run_idle:
	                    animation.CrossFade("run", 0.2f);
					break;  
				case SHEEPSTATE.run:
	                    animation.CrossFade("run", 0.2f);
						speedMove = speed_loco_Run;
					break;  
				case SHEEPSTATE.Hit:  
					StartCoroutine(getHit(0f));
					// The action is neither hit nor death here, so this call only records run for
					// playRandomAnimation's next pick.
					SetSheepAction(SHEEPACTION.run,false);
					currentState = SHEEPSTATE.run;
					break;
				case SHEEPSTATE.HitAndDeath:
						StartCoroutine(getHitAndDeathAnimation(0f));			
				break;
			}
		}
		else
		{
			switch(sheepState)
			{
				case SHEEPSTATE.eating_idle:
					 animation.CrossFade("idle1",0.2f);
					break;
				case SHEEPSTATE.eating_walk:
	                    animation.CrossFade("walk", 0.2f);
						speedMove = speed_loco_Walk;
					break;
				case SHEEPSTATE.run_idle:
	                    animation.CrossFade("idle2", 0.2f);
					break;  
				case SHEEPSTATE.run:
	                    animation.CrossFade("run", 0.2f);
						speedMove = speed_loco_Run;
					break;  
				case SHEEPSTATE.Hit:  
					StartCoroutine(getHit(0f));
					SetSheepAction(SHEEPACTION.run,false);
					currentState = SHEEPSTATE.run;
					break;
				case SHEEPSTATE.HitAndDeath:
						StartCoroutine(getHitAndDeathAnimation(0f));			
				break;
			}
		}
	}

		
	/// <summary>
	/// Polls every frame until the Animation component reports nothing playing, then cross-fades to
	/// run and resumes running speed.
	/// </summary>
	IEnumerator getHit(float waitTime)
	{
		animation.CrossFade("getHit", 0.2f);

           while (animation.isPlaying)
               yield return null;		
        animation.CrossFade("run", 0.2f);
		speedMove = speed_loco_Run;
	}
	
		
	/// <summary>
	/// Plays the death clip and waits for it to end. Nothing follows, so the sheep stays in its
	/// last pose.
	/// </summary>
	IEnumerator getHitAndDeathAnimation(float waitTime)
	{
		animation.CrossFade("death", 0.2f);
          while (animation.isPlaying)
               yield return null;
	}
		
    /// <summary>
    /// After a random wait of 3 to 10 seconds, picks a state from currentAction. Eating picks idle
    /// or walk with equal odds. Run stays in place only on rolls below 0.5 out of 10, which is 5%.
    /// During hit or death there is no random delay and no state change.
    /// </summary>
    IEnumerator playRandomAnimation(float waitTime)
    {
		while (true)
		{
			if (currentAction != SHEEPACTION.hit && currentAction != SHEEPACTION.death)  
			{	
				float delayTime = Random.Range(3f, 10f);
				yield return new WaitForSeconds(delayTime);
			}	
			else
			{
				yield return new WaitForSeconds(0f);
			}	
			  
			
			switch (currentAction)
			{
				case SHEEPACTION.eating:
                    float ss = Random.Range(0f, 10f);
                    if (ss < 5f)
                    {
                        SetState(SHEEPSTATE.eating_idle);
                    }
                    else
                    {
                        SetState(SHEEPSTATE.eating_walk);
                    }
					break;
				case SHEEPACTION.run:
					float sn = Random.Range(0f,10f);
					if(sn<0.5f)
					{
						SetState(SHEEPSTATE.run_idle);
					}
					else
					{
						SetState(SHEEPSTATE.run);
					}
					break;
				case SHEEPACTION.hit:
				{
					break;
				}	
				case SHEEPACTION.death:
                {
					break;
				}	
			}
		}
    }

    /// <summary>
    /// Once the sheep is dead, calls are ignored unless bReStart is true, so repeated deaths do not
    /// fire ThisSheepDeath again. The callback runs before the death state is set.
    /// </summary>
    public void SetSheepAction(SHEEPACTION action,bool bReStart=false)
    {
		if(currentAction == SHEEPACTION.death  && bReStart==false)
		{
			return ;
		}	
		
        currentAction = action;
		
		if  (currentAction == SHEEPACTION.hit)
		{
			SetState(SHEEPSTATE.Hit);
		}	
		if (currentAction == SHEEPACTION.death)
		{
			if(ThisSheepDeath !=null)
			{
				ThisSheepDeath(this);
			}	
			SetState(SHEEPSTATE.HitAndDeath);
		}	
    }

	
	/// <summary>
	/// Only clears isReachTarget. The aim point keeps its old value until offsetTarget's next tick,
	/// up to three seconds later.
	/// </summary>
	public void SetTarget(Transform aTarget)
	{
		target = aTarget;
		isReachTarget = false;
	}

}
