/*
 * Rotates each frame by the forward vector taken as Euler angles, so speed follows frame rate.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(transform.forward * 1);
    }
}
