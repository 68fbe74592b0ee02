using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Звуки игры: источники для интерфейса, второстепенных звуков, фоновых звуков собаки, музыки
/// меню и окружения; текущий снимок микшера.
/// </summary>
public class SoundsController : MonoBehaviour
{
    /// <summary>
    /// Фоновые звуки собаки.
    /// </summary>
    public enum IdleTypes
    {
        SLEEP
    }

    public static SoundsController instance;

    /// <summary>
    /// Звуки по типам.
    /// </summary>
    public List<AudioEntry> entries = new List<AudioEntry>();

    /// <summary>
    /// Фоновые звуки собаки по IdleTypes.
    /// </summary>
    public AudioClip[] idleClips;

    public AudioClip loaderMusic;

    public AudioSource uiSource;

    public AudioSource secondarySource;

    public AudioSource idleSource;

    public AudioSource ambientSource;

    /// <summary>
    /// Музыка меню и загрузки; удаляется после загрузки уровня и создаётся заново.
    /// </summary>
    public AudioSource mainMenuSource;

    /// <summary>
    /// Текущий снимок микшера: Normal, Window, Pause, Sleep, Slow, Comics.
    /// </summary>
    public string snapshot = "Normal";

    private Transform ambientTarget;

    public SoundsController()
    {
        instance = this;
    }

    private void Awake()
    {
        LoadingScreen.OnStartChangeScene += StopAmbient;
    }

    /// <summary>
    /// Перед сменой уровня звук окружения старой локации останавливается.
    /// </summary>
    private void StopAmbient()
    {
        ambientTarget = null;
        ambientSource.Stop();
    }

    public AudioClip GetRandomSoundClip(AudioTypes[] types)
    {
        List<AudioClip> clips = entries.Where(e => types.Contains(e.type)).SelectMany(e => e.clips).ToList();
        return clips.Count == 0 ? null : clips[Random.Range(0, clips.Count)];
    }

    /// <summary>
    /// Звук интерфейса, через delay секунд реального времени.
    /// </summary>
    public void PlaySoundUI(AudioTypes type, float delay = 0)
    {
        if (delay > 0)
        {
            StartCoroutine(PlayLater(type, delay));
        }
        else
        {
            Play(uiSource, type);
        }
    }

    private IEnumerator PlayLater(AudioTypes type, float delay)
    {
        for (float t = 0; t < delay; t += Time.unscaledDeltaTime)
        {
            yield return null;
        }
        Play(uiSource, type);
    }

    public void PlaySoundSecondary(AudioTypes type)
    {
        Play(secondarySource, type);
    }

    private void Play(AudioSource source, AudioTypes type)
    {
        AudioClip clip = type == AudioTypes.NONE ? null : GetRandomSoundClip(new[] { type });
        if (clip != null)
        {
            source.clip = clip;
            source.Play();
        }
    }

    public void PlayIdle(IdleTypes type)
    {
        idleSource.clip = idleClips[(int)type];
        idleSource.Play();
    }

    /// <summary>
    /// Открыто окно (false) или пауза (true).
    /// </summary>
    public void OnWindowOrPauseOpen(bool pause)
    {
        snapshot = pause ? "Pause" : "Window";
    }

    public void SleepSnapshotActive(bool active)
    {
        snapshot = active ? "Sleep" : "Normal";
    }

    /// <summary>
    /// Сразу включает звуки сна (засыпание после паузы приложения).
    /// </summary>
    public void SleepSoundForce()
    {
        snapshot = "Sleep";
        PlayIdle(IdleTypes.SLEEP);
    }

    public void SetSlowSound(bool slow)
    {
        snapshot = slow ? "Slow" : "Normal";
    }

    public void EnableComicsSnapshot(bool enable = true)
    {
        snapshot = enable ? "Comics" : "Normal";
    }

    public void EnableMainMenuSource()
    {
        if (mainMenuSource == null)
        {
            mainMenuSource = gameObject.AddComponent<AudioSource>();
        }
        mainMenuSource.enabled = true;
    }

    public void StartLoaderMusic()
    {
        mainMenuSource.clip = loaderMusic;
        mainMenuSource.Play();
    }

    /// <summary>
    /// Звук окружения локации, следующий за target.
    /// </summary>
    public void StartAmbient(Transform target)
    {
        ambientTarget = target;
        LocationBGData bgData = LevelController.currentLevelData.bgData;
        if (bgData != null && bgData.topAmbientEntry != null && bgData.topAmbientEntry.clips.Length > 0)
        {
            ambientSource.clip = bgData.topAmbientEntry.clips[Random.Range(0, bgData.topAmbientEntry.clips.Length)];
            ambientSource.Play();
        }
    }

    private void DestroyMainMenuSource()
    {
        Destroy(mainMenuSource);
        mainMenuSource = null;
    }

    private void LateUpdate()
    {
        if (ambientTarget != null)
        {
            ambientSource.transform.position = ambientTarget.position;
        }
    }
}
