using UnityEngine;

public class ValidHitZoneScript : MonoBehaviour
{
}
