/*
 * Clears the HardBall tag from any object colliding with this one, setting it to Untagged.
 */
using UnityEngine;

public class TagChanger : MonoBehaviour
{
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("HardBall"))
        {
            other.gameObject.tag = "Untagged";
        }
    }
}
