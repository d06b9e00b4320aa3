/*
 * Plays the login-screen background sound from this object's AudioSource and fades it in or out
 * with DOTween. Start publishes the instance, sets the music and voice preferences to on the first
 * time they are missing, then fades the sound in. SetLogOnSound switches it later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LogOnSoundManage : MonoBehaviour
{
    public static LogOnSoundManage instance;
    AudioSource logOnAudioSource;
    bool isPlayLogOnSound = true;
    public string isMusic = "ismusic";
    public string isVoice = "isvoice";
    private void Awake()
    {
        logOnAudioSource = GetComponent<AudioSource>();
    }

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        //第一次进入游戏设置声音默认值为开
        if (!PlayerPrefs.HasKey(instance.isMusic))
        {
            PlayerPrefs.SetInt(instance.isMusic, 1);
            PlayerPrefs.SetInt(instance.isVoice, 1);
            PlayerPrefs.Save();
        }
        SetLogOnSound(true);

    }
    public void RemoveAudoListener()
    {
        if(gameObject.activeSelf)
        {
            Destroy(GetComponent<AudioListener>());
        }
       
    }
    public void SetLogOnSound(bool b)
    {
        isPlayLogOnSound = b;
        if(b)
        {
            // A saved music value of 0 mutes the sound, so the source stays as it was. Any other
            // value fades it from silence up to 0.5 volume over one second.
            if(PlayerPrefs.GetInt(isMusic)!=0)
            {
                // A fade-out still running would end by switching the source off.
                logOnAudioSource.DOKill();
                logOnAudioSource.enabled = true;
                logOnAudioSource.volume = 0.0f;
                logOnAudioSource.DOFade(0.5f, 1.0f);
            }
            
        }
        else
        {
            // The source stays enabled until the one-second fade to zero finishes, so the sound
            // tapers off instead of cutting out.
            logOnAudioSource.DOFade(0.0f, 1.0f).OnComplete(
                () =>
                {
                    logOnAudioSource.enabled = false;
                });
        }
        
    }
    // Update is called once per frame
    void Update()
    {

    }
}
