using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    //audio

    /// <summary>
    /// 音频资源组
    /// </summary>
    [Header("音频资源组")]
    public AudioClip[] audioClipArr = new AudioClip[2];

    public AudioSource bgMusicAudioSource;

    /// <summary>
    /// 音频资源字典
    /// </summary>
    private Dictionary<string, AudioClip> audioDic = new Dictionary<string, AudioClip>();

    /// <summary>
    /// Only the first instance is kept in the static field; a later copy still grabs its own
    /// AudioSource but is never reached through instance.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        //音频源
        bgMusicAudioSource = transform.GetComponent<AudioSource>();
    }

    // Start is called before the first frame update
    private void Start()
    {
        //加入音频资源
        for (int i = 0; i < audioClipArr.Length; i++)
        {
            // Clip names must be unique and no slot may be empty: a repeated name throws and a
            // null entry fails on name, leaving the dictionary partly filled.
            audioDic.Add(audioClipArr[i].name, audioClipArr[i]);
        }
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="soundName">The sound name.</param>
    /// <param name="volume">Volume.</param>
    public void PlayBgMusic(string soundName, float volume = 1)
    {
        // An unknown name throws KeyNotFoundException, and calls made before Start has filled the
        // dictionary fail the same way.
        bgMusicAudioSource.clip = audioDic[soundName + ""];
        bgMusicAudioSource.Play();
        bgMusicAudioSource.volume = volume;
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="soundName">The sound name.</param>
    /// <param name="volume">Volume.</param>
    public void PlaySound(string soundName, int volume = 1)
    {
        // Checked on every call, so a settings change takes effect on the next sound.
        if (DataManager.instance.saveData.isPlaySound)
        {
            AudioSource.PlayClipAtPoint(audioDic[soundName + ""], Vector3.zero, volume);
        }
    }

    /// <summary>
    /// 震动
    /// </summary>
    public void Vibrate()
    {
        if (DataManager.instance.saveData.isVibrate)
        {
            Handheld.Vibrate();
        }
    }

    /// <summary>
    /// 控制影子的开关
    /// </summary>
    /// <param name="isShow">If set to <c>true</c> is show.</param>
    public void ShadowCtrl(bool isShow)
    {
    }

    /// <summary>
    /// 停止播放
    /// </summary>
    public void StopSound()
    {
        bgMusicAudioSource.Stop();
    }
}
