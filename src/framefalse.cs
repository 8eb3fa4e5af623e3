using UnityEngine;

/// <summary>
/// Hides the object this component sits on, so its own updates stop until something reactivates it.
/// </summary>
public class framefalse : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void FrameSetFalse()
    {
        this.gameObject.SetActive(false);
    }
}
