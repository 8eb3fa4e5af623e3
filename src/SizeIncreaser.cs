/*
 * When a collider tagged HardBallChange enters this trigger, shrinks that object's SphereCollider
 * radius to 0.001.
 */
using UnityEngine;

public class SizeIncreaser : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("HardBallChange"))
        {
            other.transform.gameObject.GetComponent<SphereCollider>().radius = 0.001f;
        }        
    }
}
