/*
 * Loads scene at build index 5 once both assigned player objects are inside this object's 2D
 * trigger at the same time. Each player has its own flag, set on enter and cleared on exit, and
 * Update checks both flags every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class wincheck2 : MonoBehaviour
{
    public Collider2D WinCheck;
    private bool isPlayer1Inside = false;
    private bool isPlayer2Inside = false;

    public GameObject Player1;
    public GameObject Player2;
    // Update is called once per frame
    void Update()
    {

        // Both flags must be true together, so one player waiting alone never triggers the load.
        if (isPlayer1Inside  && isPlayer2Inside )
        {
            SceneManager.LoadScene(5);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == Player1)
        {
            isPlayer1Inside = true;
        }
        if (other.gameObject == Player2)
        {
            isPlayer2Inside = true;
        }
    
      
    }

     /// <summary>
     /// Only the leaving player's flag is cleared.
     /// </summary>
     void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject == Player1)
        {
            isPlayer1Inside = false;
        }
        if (other.gameObject == Player2)
        {
            isPlayer2Inside = false;
        }
    }

    }
