/*
 * Caches its own Animator on Awake; nothing else happens here.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    Animator anim;

    private void Awake()
    {
        anim = GetComponent<Animator>();
    }
}
