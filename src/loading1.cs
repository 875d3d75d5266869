using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads build index 6 after delayTime, the same target as UI2.OnButtonClick.
/// </summary>
public class loading1 : MonoBehaviour
{
    public float delayTime = 3f; // 动画播放完毕后等待的延迟时间

    // Start is called before the first frame update
    void Start()
    {
        // 启动一个协程来处理动画播放和场景切换
        StartCoroutine(SwitchSceneAfterDelay());
    }

    // 协程函数，用于在动画播放完毕后切换场景
    IEnumerator SwitchSceneAfterDelay()
    {
        // 等待指定的延迟时间
        yield return new WaitForSeconds(delayTime);

        // 切换到下一个场景
        SceneManager.LoadScene(6);
    }
}
