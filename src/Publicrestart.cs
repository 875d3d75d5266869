/*
 * Reloads the currently active scene by name, restarting it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Publicrestart : MonoBehaviour
{
    public void Restart()
    {
        // 重新加载当前场景
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
