using UnityEngine;


//Альтернатива для опций звука 
//Скрипт при клике заставляет аудио файл щелкать
//ставяться на каждый объект с ui элементом котрый нужно прокомментировать щелчком
[AddComponentMenu("NGUI/Internal/Sounds")]
[RequireComponent(typeof(AudioSource))]
public class Sounds : MonoBehaviour
{
    /// <summary>
    /// Both fields must be assigned in the inspector. The required AudioSource is not picked up by
    /// itself.
    /// </summary>
    public AudioSource audiosource;
    public AudioClip audioClip;
    public enum Trigger
    {
        OnClick,
        OnPress,
        OnRelease,
        None
    }

    public Trigger trigger = Trigger.OnPress;

    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick)
        {
            play();
        }
    }

    void OnPress(bool isPressed)
    {
        if (enabled)
        {
            // Same trigger rules as SliderControl, so a sound on the same object fires on the same
            // touch event as the toggle.
            if (isPressed && trigger == Trigger.OnPress || !isPressed && trigger == Trigger.OnRelease)
            {
                play();
            }
        }
    }

    /// <summary>
    /// Проигруватель звука
    /// </summary>
    public void play()
    {
        audiosource.PlayOneShot(audioClip);
    }

    void Start()
    {
        // Only the object named "_Melody_Volume" loops its clip. It restarts the clip every clip
        // length after a 1 s delay.
        if (gameObject.name == "_Melody_Volume")
        {
            InvokeRepeating("replay", 1f, audioClip.length);
        }
    }

    /// <summary>
    /// Перезапускает аудио
    /// </summary>
    void replay()
    {
        audiosource.PlayOneShot(audioClip);
    }
    
}
