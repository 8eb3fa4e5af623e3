using UnityEngine;

/// <summary>
/// The zone in front of the batsman that a well-hit ball flies into. The current ball counts once,
/// for the shot played, when it enters after meeting the bat.
/// </summary>
public class ValidHitZoneScript : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        LevelManager manager = LevelManager.instance;
        if (other.gameObject != manager.currentBall || !manager.isBatCollided)
        {
            return;
        }
        manager.isBatCollided = false;
        switch (manager.shotPlayed)
        {
            case "sweep":
                manager.sweepCount++;
                break;
            case "drive":
                manager.driveCount++;
                break;
            case "hook":
                manager.hookCount++;
                break;
            case "defense":
                manager.defenseCount++;
                break;
            case "cutshot":
                manager.cutshotCount++;
                break;
        }
        manager.CheckLevelComplete();
    }
}
