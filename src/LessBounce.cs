/*
 * When an object tagged HardBall collides with this one, swaps its collider material for
 * LevelManager's bouncyAfterMaterial and turns off its trail.
 */
using UnityEngine;

public class LessBounce : MonoBehaviour
{
    private void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.CompareTag("HardBall"))
        {
            other.transform.GetComponent<SphereCollider>().material = LevelManager.instance.bouncyAfterMaterial;
            other.transform.GetComponent<TrailRenderer>().enabled = false;
        }
    }
}
