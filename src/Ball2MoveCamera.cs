/*
 * Follows Player at the camera's starting offset, updated in LateUpdate; the camera turns toward
 * Player only once, in Start.
 */
using UnityEngine;


public class Ball2MoveCamera : MonoBehaviour
{
    public GameObject Player;
    Vector3 offset;

    void Start()
    {
        offset = transform.position - Player.transform.position;
        transform.LookAt(Player.transform.position);
    }

    void LateUpdate()
    {
        transform.position = Player.transform.position + offset;
    }
}
