/*
 * Makes a growing sphere trigger that turns wolves toward this object. A coroutine wakes every 2 s
 * and adds 5 to the radius while it is under 50, then resets it to 10; for example 45 becomes 50,
 * the next tick gives 10, then 15. The cast expects the collider to be a SphereCollider.
 */
using System.Collections;
using UnityEngine;

public class CheckWolfRange : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(ZoomTrigger(2.0f));
    }

    IEnumerator ZoomTrigger(float waittime)
    {
        while (true)
        {

            yield return new WaitForSeconds(waittime);

            if (collider)
            {

                if ((collider as SphereCollider).radius < 50.0f)
                {
                    (collider as SphereCollider).radius = (collider as SphereCollider).radius + 5.0f;
                }
                else
                {
                    (collider as SphereCollider).radius = 10.0f;
                }
            }

        }
    }

    /// <summary>
    /// Wolves are recognised by a name substring. Both entering and leaving set attack and target
    /// this transform.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Contains("Loco_WOLF"))
        {
            WolfBehavior theScript = other.gameObject.GetComponent<WolfBehavior>();
            theScript.SetWolfAction(WOLFACTION.attack, false);
            theScript.SetTarget(this.gameObject.transform, true);
        }
    }


    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name.Contains("Loco_WOLF"))
        {
            WolfBehavior theScript = other.gameObject.GetComponent<WolfBehavior>();
            theScript.SetWolfAction(WOLFACTION.attack, false);
            theScript.SetTarget(this.gameObject.transform, true);
        }
    }
}
