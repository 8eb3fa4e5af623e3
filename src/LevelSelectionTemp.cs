/*
 * Empty enable and disable hooks; the component has no behavior.
 */
using UnityEngine;

public class LevelSelectionTemp : MonoBehaviour
{
    private void OnEnable()
    {
    }

    private void OnDisable()
    {
        
    }
}
