using UnityEngine;

/// <summary>
/// Follows the camera horizontally by a fraction; parallaxEffect 1 moves in step with it, 0 stays
/// fixed.
/// </summary>
public class BackGround : MonoBehaviour
{
    private GameObject cam;
    [SerializeField] private float parallaxEffect;

    private float xPosition;

    // Start is called before the first frame update
    void Start()
    {
        // Found by name once; a scene without an object called 2DCamera throws in Update.
        cam = GameObject.Find("2DCamera");
        xPosition = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        float distanceToMove = cam.transform.position.x * parallaxEffect;

        // Camera at x 10 with parallaxEffect 0.3 puts the layer 3 units right of its start; y and
        // z stay.
        transform.position = new Vector3(xPosition + distanceToMove, transform.position.y, transform.position.z);
    }
}
