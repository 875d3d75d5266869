/*
 * Loads the scene at build index 2 when restart is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public void restart()
    {
        
        SceneManager.LoadScene(2);
        
    }
}
