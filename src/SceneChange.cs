/*
 * Loads the scene at build index 0 when LoadScene is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;


public class SceneChange : MonoBehaviour
{
        public void LoadScene(string MENU)
        {
            SceneManager.LoadScene(0);
        }
}
