using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Goal zone that loads build index 3 once both assigned players are inside its trigger at the same
/// time.
/// </summary>
public class wincheck1 : MonoBehaviour
{
    public Collider2D WinCheck;
    private bool isInsideWinCheck1 = false;
    private bool isInsideWinCheck2 = false;

    public GameObject Player1;
    public GameObject Player2;
    // Update is called once per frame
    void Update()
    {

        // Checked every frame, so the load happens on the first frame after the second player
        // enters.
        if (isInsideWinCheck1  && isInsideWinCheck2 )
        {
            SceneManager.LoadScene(3);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == Player1)
        {
            isInsideWinCheck1 = true;
        }
        if (other.gameObject == Player2)
        {
            isInsideWinCheck2 = true;
        }
    
      
    }

     /// <summary>
     /// Leaving clears only that player's flag, so both must be inside together.
     /// </summary>
     void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject == Player1)
        {
            isInsideWinCheck1 = false;
        }
        if (other.gameObject == Player2)
        {
            isInsideWinCheck2 = false;
        }
    }

    }
