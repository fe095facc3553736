/*
 * A Unity component whose only method, Start, is empty.
 */
using UnityEngine;

public class HItByBullet : MonoBehaviour
{

    void Start()
    {

    }


}
