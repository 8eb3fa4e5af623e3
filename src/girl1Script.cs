/*
 * Moves the three dancer objects back to their marker transforms: BackToCubePos1 resets all three,
 * and each other method resets one dancer.
 */
using UnityEngine;

public class girl1Script : MonoBehaviour
{
    public Transform CubePosi1;
    public Transform CubePosi2;
    public Transform CubePosi3;
    public GameObject Girl1;
    public GameObject Girl2;
    public GameObject Girl3;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void BackToCubePos1()
    {
        print("REPOSITION!!");
        // Only world positions are copied, so each dancer keeps its current rotation.
        Girl1.transform.position = CubePosi1.transform.position;
        Girl2.transform.position = CubePosi2.transform.position;
        Girl3.transform.position = CubePosi3.transform.position;
    }

    public void BackToCubePos2()
    {
        Girl2.transform.position = CubePosi2.transform.position;
    }


    public void BackToCubePos3()
    {
        Girl3.transform.position = CubePosi3.transform.position;
    }
}
