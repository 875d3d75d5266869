/*
 * A Player- or Player1-tagged collider entering the trigger sets the zone flag, which starts
 * BigWater rising, and calls AudioManager.playBgm. It also mirrors the first sprite found on this
 * object or its children, but only on the first entry.
 */
using UnityEngine;

public class openwater : MonoBehaviour
{
    public bool isInsideSpecialZone = false;
    private bool hasFlipped;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") || collision.gameObject.CompareTag("Player1"))
        {
            isInsideSpecialZone = true;
            AudioManager.playBgm();
            Flip();
        }
    }

    private void Flip()
    {
        SpriteRenderer spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        if (spriteRenderer != null && !hasFlipped)
        {
            spriteRenderer.flipX = !spriteRenderer.flipX;
            hasFlipped = true;
        }
    }
}
