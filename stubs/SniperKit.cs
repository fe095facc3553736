// Stand-in for the sniper kit (not the package): the gun, the player's aim, the touch area and
// the action camera, with the members the scripts call, written from how they call them.
using UnityEngine;

public class Gun : MonoBehaviour
{
    public float bulletSpeed = 300f;
    public float zoomStep = 10f;
    public float fovMin = 10f;
    public float fovMax = 60f;

    /// <summary>Fires the pool's next bullet along the aim; a wolf that is hit takes 100 damage.</summary>
    public void Shoot()
    {
        Vector3 dir = transform.forward;
        GameObject bullet = BulletPool.Instance.FakeInstantBullet(transform.position, transform.rotation);
        bullet.GetComponent<Rigidbody>().velocity = dir * bulletSpeed;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, dir, out hit))
        {
            Status status = hit.collider.GetComponent<Status>();
            if (status)
            {
                GameDataPlayerPrefs.Instance.AddHit();
                if (GameDataPlayerPrefs.Instance.dataSetting.GetBulletEffect())
                    BulletPool.Instance.FakeInstantSparkBullet(hit.point, Quaternion.LookRotation(-dir), 1f);
                status.ApplyDamage(100, dir * bulletSpeed);
            }
            else
            {
                BulletPool.Instance.FakeInstantBulletHitGround(hit.point, Quaternion.LookRotation(-dir), 5f);
            }
        }
        // The shot is resolved: the bullet goes back to the pool, so its next shot counts again.
        bullet.SetActive(false);
    }

    /// <summary>1 narrows the main camera's view by a step, -1 widens it, within bounds.</summary>
    public void ZoomDelta(int delta)
    {
        Camera cam = Camera.main;
        if (cam) cam.fieldOfView = Mathf.Clamp(cam.fieldOfView - delta * zoomStep, fovMin, fovMax);
    }
}

public class MouseLooking : MonoBehaviour
{
    /// <summary>While set, the aim turns toward it each frame.</summary>
    public GameObject target;
    /// <summary>Degrees a drag turns per pixel at touch speed 1.</summary>
    public float degreesPerPixel = 0.5f;
    /// <summary>Degrees of breathing sway at full breath.</summary>
    public float sway = 0.4f;

    float touchSpeed, breath = 1f, yaw, pitch, breathTime;

    void Start()
    {
        CalculateTouchSpeed();
        yaw = transform.eulerAngles.y;
        pitch = Signed(transform.eulerAngles.x);
    }

    static float Signed(float angle) { return angle > 180f ? angle - 360f : angle; }

    public void CalculateTouchSpeed()
    {
        touchSpeed = GameDataPlayerPrefs.Instance.dataSetting.Touch_MovingSpeed;
    }

    /// <summary>Scales the breathing sway: 1 normal, 0 steady.</summary>
    public void Holdbreath(float f)
    {
        breath = f;
    }

    void Update()
    {
        if (Time.timeScale <= 0f) return;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.phase != TouchPhase.Moved) continue;
            yaw += touch.deltaPosition.x * touchSpeed * degreesPerPixel;
            pitch = Mathf.Clamp(pitch - touch.deltaPosition.y * touchSpeed * degreesPerPixel, -80f, 80f);
            target = null;
        }
        if (target)
        {
            Vector3 look = Quaternion.LookRotation(target.transform.position - transform.position).eulerAngles;
            yaw = look.y;
            pitch = Signed(look.x);
        }
        breathTime += Time.deltaTime;
        transform.rotation = Quaternion.Euler(pitch + breath * sway * Mathf.Sin(breathTime * 1.3f), yaw + breath * sway * Mathf.Sin(breathTime * 0.7f), 0f);
    }
}

public class TouchScreenVal
{
    public Rect area;

    public TouchScreenVal(Rect area)
    {
        this.area = area;
    }
}

public class AS_ActionCamera : MonoBehaviour
{
    public GameObject ObjectTargetRoot;
    public GameObject ObjectTarget;
}
