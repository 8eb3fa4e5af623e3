using UnityEngine;

public class MouseMove : MonoBehaviour
{
    private Vector3 _originalPos;
    [SerializeField]
    private float _sensitivity = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        // Offsets are always taken from this starting position, so they never accumulate.
        _originalPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePos = Input.mousePosition;
        // Maps the cursor to -0.5..0.5 on each axis, so at sensitivity 0.5 the object moves at
        // most 0.5 units from its start.
        mousePos.x /= Screen.width;
        mousePos.y /= Screen.height;
        mousePos.x -= 0.5f;
        mousePos.y -= 0.5f;
        mousePos *= 2 * _sensitivity;
        transform.position = _originalPos + mousePos;
    }
}
