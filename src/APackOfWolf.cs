/*
 * A Unity component whose only method, Start, is empty.
 */
using UnityEngine;

public class APackOfWolf : MonoBehaviour
{

    void Start()
    {

    }


}
