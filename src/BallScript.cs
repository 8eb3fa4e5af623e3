/*
 * Reports bat contact to LevelManager: a collision with any object tagged BatTag sets the shared
 * isBatCollided flag.
 */
using UnityEngine;

public class BallScript : MonoBehaviour

{
 
   
    private Rigidbody myRigidbody;
    private Vector3 oldVel;

    public Transform HitBallPositionParent;
    public GameObject BallPrefab;
    public GameObject FlyingBallClone;
    public GameObject SlowFrontPos;
    public GameObject HomeRunPos;
    public GameObject LeftHitPos;
    public GameObject RightHitPos;
    public BatsManHit BatsManOBj;

    void Start()
    {
        myRigidbody = GetComponent<Rigidbody>();
        // Looked up once in the scene, replacing whatever was assigned in the inspector.
        BatsManOBj = FindObjectOfType<BatsManHit>();
    }

    void FixedUpdate()
    {
        // Copied each physics step, so during a collision callback it still holds the velocity
        // from before that step's impact.
        oldVel = myRigidbody.velocity;
    }


    void OnCollisionEnter(Collision c)
    {

        if (c.gameObject.CompareTag("BatTag"))
        {
            LevelManager.instance.isBatCollided = true;
        }

    }


}
