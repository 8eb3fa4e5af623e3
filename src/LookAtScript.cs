/*
 * Turns its object every frame to face the ballingMachine transform.
 */
using UnityEngine;

public class LookAtScript : MonoBehaviour
{
    public Transform ballingMachine;
    void Update()
    {
        transform.LookAt(ballingMachine);
    }
}
