/*
 * SwitchToScene loads the scene at build index 0 when called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitcher : MonoBehaviour
{
    public string nextSceneName; // 在编辑器中设置要切换到的场景名称

    public void SwitchToScene()
    {
        SceneManager.LoadScene(0);
        
    }
}
