/*
 * Starts a timeline once objects tagged "Player1" and "Player" are inside this trigger together.
 * Entering sets that tag's flag and runs the check, and leaving clears it. When both flags are
 * set, the timeline plays, the box collider is disabled, a sound is played and both flags are
 * reset.
 */
using UnityEngine;
using UnityEngine.Playables;

public class 过场 : MonoBehaviour
{
    [SerializeField]
    private PlayableDirector playableDirector;
    public bool player1Entered = false;

    public bool playerEntered = false;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The check runs only on enter, because only an entry can complete the pair.
        if (collision.CompareTag("Player1"))
        {
            player1Entered = true;
            CheckBothPlayersEntered();
        }
        else if (collision.CompareTag("Player"))
        {
            playerEntered = true;
            CheckBothPlayersEntered();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player1"))
        {
            player1Entered = false;
        }
        else if (collision.CompareTag("Player"))
        {
            playerEntered = false;
        }
    }

    private void CheckBothPlayersEntered()
    {
        if (player1Entered && playerEntered)
        {
            PlayAndDisableCollider();
            AudioManager.playRun();
            // Clearing the flags here keeps the pair from counting as already inside afterwards.
            player1Entered = false;
            playerEntered = false;
        }
    }

    private void PlayAndDisableCollider()
    {
      
        playableDirector.Play();

        // With the collider off, no further trigger events arrive, so the timeline starts once.
        GetComponent<BoxCollider2D>().enabled = false;
      

    }
   
}
