using UnityEngine;

public class play2ndAnim : MonoBehaviour
{
    public GameObject tappywappy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Turns on tappywappy, presumably from an animation event.
    /// </summary>
    public void turnonTappy()
    {
        tappywappy.gameObject.SetActive(true);
    }

    /// <summary>
    /// Deactivates its own GameObject; Start and Update do nothing here.
    /// </summary>
    public void TurnYourselfOff()
    {
        this.gameObject.SetActive(false);
    }
}
