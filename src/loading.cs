/*
 * Waits delayTime seconds of scaled time after Start, then loads build index 4.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour
{
    public float delayTime = 3f; // 动画播放完毕后等待的延迟时间

    void Start()
    {
        StartCoroutine(SwitchSceneAfterDelay());
    }

    IEnumerator SwitchSceneAfterDelay()
    {
        yield return new WaitForSeconds(delayTime);
        SceneManager.LoadScene(4);
    }
}
