/*
 * One coroutine hides every image, then reveals them in array order, one every displayTime
 * seconds, leaving earlier ones visible. A second coroutine independently loads build index 2
 * after delayTime. With the defaults, eleven images finish revealing at 20 s, before the switch at
 * 22 s.
 */
using UnityEngine;
using UnityEngine.UI; // 引入UI命名空间
using UnityEngine.SceneManagement;
using System.Collections;

public class comicanimation : MonoBehaviour
{
    public Image[] images; // 引用场景中的图片
    public float displayTime = 2f; // 每张图片显示的时间
    public float delayTime = 22f; // 所有图片显示完毕后的延迟时间

    void Start()
    {
        // 开始协程，依次显示每张图片
        StartCoroutine(DisplayImagesSequentially());

        // 开始协程，延迟切换场景
        StartCoroutine(SwitchSceneAfterDelay());
    }

    IEnumerator DisplayImagesSequentially()
    {
        // 先隐藏所有图片
        foreach (Image image in images)
        {
            image.gameObject.SetActive(false);
        }

        // 然后依次显示每张图片
        foreach (Image image in images)
        {
            image.gameObject.SetActive(true);
            yield return new WaitForSeconds(displayTime);
        }
    }

    IEnumerator SwitchSceneAfterDelay()
    {
        yield return new WaitForSeconds(delayTime);
        SceneManager.LoadScene(2);
    }
}
