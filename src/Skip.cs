/*
 * Loads the scene at build index 2 when LoadScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Skip : MonoBehaviour
{
    public void LoadScene(string 第一关)
    {
        // 加载第一关的场景
        SceneManager.LoadScene(2);
    }
}
