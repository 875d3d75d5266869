/*
 * Starts its audio source when the scene starts, and stops it on the first Update after
 * StopAudioConditionMet is called, so the stop always happens inside this component's own frame
 * loop rather than in the caller's.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public AudioSource audioSource;

    // 用于标记是否应该停止音频的布尔变量
    private bool shouldStopAudio;

    void Start()
    {
        // 如果没有手动设置音频源，则尝试获取当前游戏对象的AudioSource组件
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }

        // 开始播放音频
        audioSource.Play();
    }

    void Update()
    {
        // 检查是否应该停止音频
        if (shouldStopAudio)
        {
            audioSource.Stop();
            shouldStopAudio = false; // 重置标记，以便在将来再次调用时可以再次停止
        }
    }

    // 外部调用此方法以触发停止音频的条件
    public void StopAudioConditionMet()
    {
        shouldStopAudio = true;
    }
}
