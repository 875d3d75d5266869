/*
 * On click, hides targetUI and loads build index 4. If no targetUI is assigned, the click does
 * nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI : MonoBehaviour
{
    // 在检视面板中指定按键和目标UI
    public GameObject targetUI;

    // 按钮点击事件处理
    public void OnButtonClick()
    {
        if (targetUI != null)
        {
            targetUI.SetActive(false);
            SceneManager.LoadScene(4);
        }
    }
}
