/*
 * Gives other scripts static access to level music. Start loads two clips from Resources, finds
 * the scene's AudioController and sets this object's source to loop the water clip. Start must run
 * before any static method is called, because those methods use these references; playBgm and
 * playRun also ask the AudioController to stop its own audio.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioSource audioSrc;
    public static AudioClip water, run;
    public static AudioController audioController;
    public static AudioManager manager;
    /// <summary>
    /// Set by playBgm and cleared by stopBgm, or by Update once the source stops, so repeated
    /// playBgm calls do not restart the loop.
    /// </summary>
    private static bool isWaterPlaying;

    void Start()
    {
        audioSrc = GetComponent<AudioSource>();
        water = Resources.Load<AudioClip>("最后一关涨水");
        run = Resources.Load<AudioClip>("最后逃出生天可用");

        audioController = FindObjectOfType<AudioController>();

        manager = this;

        // 设置默认的音频剪辑为水面音乐
        audioSrc.clip = water;
         audioSrc.loop = true; // 确保水面音乐是循环播放的
    }

    void Update()
    {
        // 检查水面音乐是否已经播放完毕
        if (isWaterPlaying && !audioSrc.isPlaying)
        {
            isWaterPlaying = false;
        }
    }

    public static void playBgm()
    {
        // 如果水面音乐正在播放，不执行BGM播放
        if (isWaterPlaying) return;

        // 调用AudioController中的StopAudioConditionMet方法来停止当前的音频
        if (audioController != null && manager != null)
        {
            audioController.StopAudioConditionMet();
        }
        
        // 播放水面音乐
        audioSrc.Play();

        // 设置水面音乐正在播放的标记
        isWaterPlaying = true;
    }
    

    public static void playRun()
    {
        // 调用AudioController中的StopAudioConditionMet方法来停止当前的音频
        if (audioController != null && manager != null)
        {
            audioSrc.Stop();
            audioController.StopAudioConditionMet();
        }

        // 播放“奔跑”音效
        audioSrc.PlayOneShot(run);
    }

    // 停止播放水面音乐
    public static void stopBgm()
    {
        if (audioSrc != null)
        {
            audioSrc.Stop();
            isWaterPlaying = false;  // 确保状态同步更新
        }
    }
}
