/*
 * Eight seconds after enabling, shrinks the ball's sphere collider and clears its tag; a LateShot
 * trigger hit with no bat collision and no early flag plays the miss animation and shows the
 * slider hook.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HardBall : MonoBehaviour
{

    private void OnEnable()
    {
        // Invoke finds ChangeBall by name, so renaming it stops the call.
        Invoke("ChangeBall", 8);
    }

    void ChangeBall()
    {
        GetComponent<SphereCollider>().radius = 0.25f;
        // After this, LessBounce no longer matches the ball by its HardBall tag.
        gameObject.tag = "Untagged";
    }
    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("LateShot"))
        {
            if (LevelManager.instance.isBatCollided == false)
            {
                if (LevelManager.instance.isEarly == false)
                {
                    LevelManager.instance.missAnim.SetTrigger("Miss");
                    print("LAte Shot");
                    LevelManager.instance.sliderHookImage.gameObject.SetActive(true);
                    LevelManager.instance.slider.value = 0.9f;
                    Invoke("DisableHook", 2f);
                }
            }
        }
    }
    void DisableHook()
    {
        LevelManager.instance.sliderHookImage.gameObject.SetActive(false);
        LevelManager.instance.isBatCollided = false;
    }
}
