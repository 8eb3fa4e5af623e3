/*
 * Spawns a ball prefab at HitposParent and pushes its ball child along this object's forward axis
 * by the given force. It also turns off the batsman's collider, then hides the spawned ball and
 * its camera four seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HitPositionScript : MonoBehaviour {
	public GameObject BallPrefab;
	public GameObject Ball2Clone;
	public GameObject CloneBall;
	public GameObject PrefabCamera;
	public Transform HitposParent;
	
    public BatsManHit BatsManOBJ;	
	void Start () {
		BatsManOBJ = FindObjectOfType<BatsManHit>();
	}
	void LateUpdate() {
	}



	void ToggleCollider()
	{
	}


	void TurnCamOff(){
		if(PrefabCamera){
		PrefabCamera.gameObject.SetActive(false);
		}
		if(CloneBall){
		CloneBall.gameObject.SetActive(false);	
		}

	}

	public void hitBall2(int Force){
		Ball2Clone = Instantiate(BallPrefab,HitposParent.transform.position,HitposParent.transform.rotation);
		// The prefab's first child must be the ball with a Rigidbody, and its second child the
		// camera.
		CloneBall = Ball2Clone.transform.GetChild(0).gameObject;
		PrefabCamera = Ball2Clone.transform.GetChild(1).gameObject;
		CloneBall.GetComponent<Rigidbody>().AddForce(transform.forward*Force); //Add Force to the ball
		if(BatsManOBJ.BatCollider.enabled){ //disable batMan collider so that ball doesen't hit the collider
			BatsManOBJ.BatCollider.enabled = !BatsManOBJ.BatCollider.enabled;
		}
		// TurnCamOff reads the fields when it runs, so a second hit within four seconds hides only
		// the newer ball.
		Invoke("TurnCamOff",4);
}
}
