using System.Collections;
using UnityEngine;

/*
  * This class is used to make the game faster by re-use bullet and bullet hole in the scene.
  * Which means for instance, when the wolf gang hasn't been spawned into the scene, some of
  * bullets goes to the processing loading ( Instantiate(), Start() and Update() method from MonoBehaviour).
  * However, after the wolf gang appeared in the scene, no bullet will go through those processing again.
  * Means the whole bullet cycle (hit wolf/ground, burried to the ground) will be on the bullet pool cycle.
  * 
  * */


public class BulletPool : MonoBehaviour
{

    /// <summary>
    /// Single shared pool that reuses bullet and hit objects instead of creating new ones during
    /// play.
    /// </summary>
    public static BulletPool Instance { get; private set; }


    public GameObject[] bulletpool;
    public GameObject[] HitGroundpool;

    public GameObject sparkbullet;
    public GameObject sparkbullettrail;

    private int bulletindex = 0;
    private int HitGroundIndex = 0;

    void Awake()
    {

        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
        }

    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Advances one slot before use, so the first shot uses slot 1 and slot 0 comes last. With 3
    /// slots the order is 1, 2, 0, 1. If more bullets are live than there are slots, the oldest is
    /// taken over. An empty pool throws.
    /// </summary>
    public GameObject FakeInstantBullet(Vector3 pos, Quaternion rotation)
    {

        int theIndex = bulletindex;
        if (theIndex == bulletpool.Length - 1)
        {
            theIndex = 0;
        }
        else
        {
            theIndex++;
        }

        bulletindex = theIndex;
        Rigidbody rbody = bulletpool[theIndex].GetComponent<Rigidbody>();


        // Velocity is cleared and the body is made kinematic while it is moved, so no motion from
        // the last shot carries over. Turning kinematic off afterwards gives physics back to the
        // caller.
        rbody.velocity = Vector3.zero;
        rbody.angularVelocity = Vector3.zero;
        rbody.isKinematic = true;
        bulletpool[theIndex].transform.position = pos;
        bulletpool[theIndex].transform.rotation = rotation;


        rbody.isKinematic = false;



        // Bullets are not hidden on a timer here; they stay live until reused or deactivated
        // elsewhere.
        bulletpool[theIndex].SetActive(true);


        return bulletpool[theIndex];
    }

    IEnumerator FakeDestroy(float waitTime, GameObject theObject)
    {
        yield return new WaitForSeconds(waitTime);

        theObject.SetActive(false);
    }

    /// <summary>
    /// Works like the bullet ring, but each hit mark hides itself after destoryTime seconds.
    /// </summary>
    public GameObject FakeInstantBulletHitGround(Vector3 pos, Quaternion rotation, float destoryTime)
    {

        int theIndex = HitGroundIndex;
        if (theIndex == HitGroundpool.Length - 1)
        {
            theIndex = 0;
        }
        else
        {
            theIndex++;
        }



        HitGroundIndex = theIndex;
        HitGroundpool[theIndex].transform.position = pos;
        HitGroundpool[theIndex].transform.rotation = rotation;

        HitGroundpool[theIndex].SetActive(true);

        // If a slot is reused before its timer ends, the older coroutine still hides it early.
        StartCoroutine(FakeDestroy(destoryTime, HitGroundpool[theIndex]));
        return HitGroundpool[theIndex];
    }

    /// <summary>
    /// There is only one spark object, so a new spark moves the previous one, and a timer left from
    /// an earlier spark can hide it early.
    /// </summary>
    public GameObject FakeInstantSparkBullet(Vector3 pos, Quaternion rotation, float destoryTime)
    {

        sparkbullet.transform.position = pos;
        sparkbullet.transform.rotation = rotation;

        sparkbullet.SetActive(true);

        StartCoroutine(FakeDestroy(destoryTime, sparkbullet));
        return sparkbullet;
    }
}
