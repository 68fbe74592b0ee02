using UnityEngine;

/// <summary>
/// Контроллер аудио человека.
/// </summary>
public class ManAudioController : MonoBehaviour
{
    /// <summary>
    /// Ассоциативный человек.
    /// </summary>
    public OnGroundCharacterController man;

    /// <summary>
    /// Источник звука.
    /// </summary>
    public AudioSource source;

    /// <summary>
    /// Какие звуки может произносить человек.
    /// </summary>
    public AudioTypes[] sounds;

    /// <summary>
    /// Обработка входа в триггер.
    /// </summary>
    /// <param name="coll">Вошедший коллайдер.</param>
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Any collider entering the trigger starts a random clip from sounds.
        source.clip = SoundsController.instance.GetRandomSoundClip(sounds);
        if (man != null)
            man.StartTalk();
        // The source is enabled first because Play on a disabled AudioSource does nothing.
        source.enabled = true;
        source.Play();
    }
}
