/*
 * Empty enable and disable hooks; the component has no behavior.
 */
using UnityEngine;

public class PlayerSelectionTemp : MonoBehaviour
{
    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }
}
