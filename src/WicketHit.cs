/*
 * Handles the ball striking the wicket. On a HardBall collision it hides the hook image, makes
 * every child rigidbody but the last non-kinematic so it falls, plays the out animations and
 * sound, and sets isOut. After three seconds it replaces itself with a fresh prefab at the marker.
 * Its collider is disabled after the first collision of any kind, so each wicket reacts only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WicketHit : MonoBehaviour
{
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("HardBall"))
        {
            LevelManager.instance.sliderHookImage.gameObject.SetActive(false);

            for (int i = 0; i < transform.childCount - 1; i++)
            {
                if (UnityEngine.Random.Range(1, 2) == 1)
                {
                    transform.GetChild(i).GetComponent<Rigidbody>().isKinematic = false;
                }
            }

            LevelManager.instance.umpireAnim.SetTrigger("Out");
            LevelManager.instance.outAnim.SetTrigger("Out");
            GameManager.instance.PlayShot(GameManager.instance.outHit);
            LevelManager.instance.isOut = true;
            StartCoroutine(SetWickets());
        }
        GetComponent<Collider>().enabled = false;
    }

    IEnumerator SetWickets()
    {
        yield return new WaitForSeconds(3);
        DestroyImmediate(this.gameObject);
        Instantiate(LevelManager.instance.wicketPrefab, LevelManager.instance.wicketPosition.transform.position, LevelManager.instance.wicketPosition.transform.rotation);
    }
}
