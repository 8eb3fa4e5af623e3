/*
 * Each frame the camera turns toward a point that eases toward the target at a rate set by _speed.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour
{
    [SerializeField]
    private Transform _target;
    private Vector3 _lookAtTarget;
    [SerializeField]
    private float _speed = 0.5f;
    void Update()
    {
        _lookAtTarget = Vector3.Lerp(_lookAtTarget, _target.position, Time.deltaTime * _speed);
        transform.LookAt(_lookAtTarget);
    }
}
