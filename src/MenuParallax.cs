/*
 * Offsets this object from its start position by the mouse's viewport coordinates times
 * offsetMultiplier. It eases toward that point with SmoothDamp, taking roughly smoothTime seconds.
 */
using UnityEngine;

public class MenuParallax : MonoBehaviour
{
    public float offsetMultiplier = 1f;
    public float smoothTime =0.3f;

    private Vector3 startPosition;
    private Vector3 velocity;

    void Start()
    {
        startPosition = transform.position;
    }

    void Update()
    {
        Vector2 offset = Camera.main.ScreenToViewportPoint(Input.mousePosition);
        transform.position = Vector3.SmoothDamp(transform.position, startPosition + (Vector3)(offset * offsetMultiplier), ref velocity, smoothTime);
    }
}
