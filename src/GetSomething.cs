/*
 * Destroys any Goal-tagged object whose collider enters this object's trigger.
 */
using UnityEngine;

public class GetSomething : MonoBehaviour
{
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Goal"))
        {
            Destroy(collision.gameObject);
        }
    }

}
