/*
 * Works as a one-way switch that Door reads. The first Player-tagged collider to enter mirrors the
 * sprite once and sets isButtonInTrigger2, and this class never clears that flag.
 */
using UnityEngine;

public class Button2 : MonoBehaviour
{

    public bool isButtonInTrigger2 = false;

    public Collider2D c2;

    private bool hasFlipped;

    void Start()
    {
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Flip();
            isButtonInTrigger2 = true;
        }
    }

    private void Flip(){
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        if(spriteRenderer != null &&!hasFlipped){
            spriteRenderer.flipX = !spriteRenderer.flipX;
            hasFlipped =true;
        }
    }
}
