/*
 * Holds a sheep's hit points and turns damage into behaviour on its SheepBehavior. A hit that
 * leaves hp above zero starts the hit action. A hit that brings it to zero or below starts death
 * and passes the object to AnimalPool.Instance.FakeDestory with a five-second delay. Dead swaps
 * the sheep for a dead-body prefab that copies its pose bone by bone.
 */
using UnityEngine;

public class StatusSheep : MonoBehaviour
{
	public int hp = 100;
	public GameObject deadbody;
	public AudioClip [] hitsound;
	
	private Vector3 velositydamage;
	private SheepBehavior theSheep = null;
	AS_ActionCamera actioncam;

	
    void Start()
    {
        theSheep = gameObject.GetComponent<SheepBehavior>();
    }

	// damage is number and velocity is velocity
	 
    //damage is the amount of damage done
    //velocity is the directional velocity from the bullet
    public void ApplyDamage(int damage, Vector3 velosity)
    {
		// A sheep already at zero or below ignores further damage, so death is triggered only
		// once.
		if(hp<=0) return ;
		
        hp -= damage;
        // Kept for CopyTransformsRecurse, which gives the dead body's rigidbodies this velocity.
        velositydamage = velosity;
        if (hp <= 0)
        {
			if(theSheep) 
			{
				theSheep.SetSheepAction(SHEEPACTION.death);
                AnimalPool.Instance.FakeDestory(this.gameObject, 5f);
			}	
        }
        else
        {
			if(theSheep) 
			{
	        	theSheep.SetSheepAction(SHEEPACTION.hit);
			}	
        }
    }

    public void Dead()
    {
        if (deadbody)
        {
		
			GameObject anObj = (GameObject)Instantiate(deadbody,transform.position,transform.rotation);
            // Looked up before the copy, because CopyTransformsRecurse reads actioncam at every
            // level.
            actioncam = FindObjectOfType(typeof(AS_ActionCamera)) as AS_ActionCamera;		     
		    CopyTransformsRecurse(transform, anObj);

	        Destroy(anObj, 5f);      
			Destroy(this.gameObject);
		}	
    }

  

    /// <summary>
    /// Copies each transform, then recurses into each child of dst that has a same-named child
    /// under src. Unmatched children keep the prefab's pose. A stored velocity of (40, 0, 0)
    /// becomes (2, 0, 0) on each rigidbody.
    /// </summary>
    public void CopyTransformsRecurse(Transform src, GameObject dst)
    {
        dst.transform.position = src.position;
        dst.transform.rotation = src.rotation;
        dst.transform.localScale = src.localScale;

        if (dst.rigidbody)
        {
            dst.rigidbody.velocity = velositydamage / 20.0f;
        }

        if (actioncam.ObjectTargetRoot == gameObject  && dst.name == "Root")
        {
            actioncam.ObjectTarget = dst.gameObject;
        }

        // Match bone transforms by object name
        foreach (Transform child in dst.transform)
        {
            Transform curSrc = src.Find(child.name);
            if (curSrc)
            {
                CopyTransformsRecurse(curSrc, child.gameObject);
            }
        }
    }
}
