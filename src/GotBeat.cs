/*
 * While an object whose name contains "Loco_WOLF" stays in this trigger, it damages RootObject's
 * sheep by 10 on every physics step, pushing along the wolf's forward times 100, and puts the
 * sheep into its hit action.
 */
using UnityEngine;

public class GotBeat : MonoBehaviour
{
    public GameObject RootObject;

    void Start()
    {

    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name.Contains("Loco_WOLF"))
        {


            // Each component is optional; whichever one RootObject has gets applied.
            if (RootObject.GetComponent<StatusSheep>())
            {
                RootObject.GetComponent<StatusSheep>().ApplyDamage(10, other.gameObject.transform.forward * 100);
            }

            if (RootObject.GetComponent<SheepBehavior>())
            {
                RootObject.GetComponent<SheepBehavior>().SetSheepAction(SHEEPACTION.hit, false);
            }
        }
    }
}
