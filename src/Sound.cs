/*
 * Plays sound effects, background music and voice lines. Each playback adds its own AudioSource to
 * this GameObject and is recorded in _sounds with its name, external key and origin. Clips load
 * asynchronously from either a web loader or the resource manager, so the source is only created
 * in the load callback. Update destroys sources that have finished and prunes their entries, and
 * DestroyAudioSource releases each clip through the loader it came from. Names starting with bgm_
 * or ending with _ambient count as background music. A pair of coroutines plays random names from
 * a list at timed gaps and stops it through a flag handshake.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SoundMgr : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Stopping a sound destroys its source, but the entry stays here until Update removes entries
    /// whose source reads null. That is why most loops skip null sources.
    /// </summary>
    private List<Sound> _sounds = new List<Sound>();

    List<string> _randomList = new List<string>();
    private bool _randomPlaying = false;
    private bool _randomStoping = false;
    /// <summary>
    /// Bounds of the random-list gap, in the units of CurrentServerTime.
    /// </summary>
    private int _maxRandomInterval = 15;
    private int _minRandomInterval = 8;

    /// <summary>
    /// Name of the voice started by PlayVoice. It is cleared when that sound's source is destroyed.
    /// </summary>
    private string mCurVoiceName = string.Empty;
    /// <summary>
    /// While set, Update reaps nothing, because a paused AudioSource reports isPlaying as false and
    /// would otherwise be destroyed. New sounds also start paused.
    /// </summary>
    private bool _pause = false;

    private WebResLoader webResLoader;
    private List<Sound> pauseSounds = new List<Sound>();

    void Start()
    {
        gameObject.AddComponent<AudioListener>();
        // Loader for AudioClip assets fetched from the web. Playback and recycling both go through
        // it.
        webResLoader = WebResLoader.GetInstance(typeof(AudioClip));
    }

    private void Update()
    {
        if (_pause)
        {
            return;
        }

        // First pass destroys finished sources. The RemoveAll below then prunes every entry whose
        // source reads null, which also catches sources destroyed earlier by Stop.
        for (int i = 0; i < _sounds.Count; i++)
        {
            Sound sound = _sounds[i];
            if (sound.audioSource != null && !sound.audioSource.isPlaying)
            {
                DestroyAudioSource(sound);
            }
        }
        _sounds.RemoveAll(obj => obj.audioSource == null);
    }

    private void DestroyAudioSource(Sound sound)
    {
        // Clearing the name stops PlayVoice or StopVoice from acting on a voice that is already
        // gone.
        if (sound.name == mCurVoiceName)
        {
            mCurVoiceName = string.Empty;
        }

        // Tweens on the source, such as fades, are killed first so none keeps driving the
        // destroyed component.
        Go.killAllTweensWithTarget(sound.audioSource);
        NGUITools.Destroy(sound.audioSource);

        // The clip is released through the same loader that supplied it, as recorded in fromWeb.
        if (sound.fromWeb)
        {
            webResLoader.Recycle(sound.name);
        }
        else
        {
            App.ResMgr.Unload(sound.name, typeof(AudioClip));
        }
    }

    public void PlayRandomList(List<string> soundNames)
    {
        App.TaskMgr.Exec(PlayRandomListCo(soundNames));
    }

    public IEnumerator PlayRandomListCo(List<string> soundNames)
    {
        // Waits for any running list loop to exit and clears its names, so the new list replaces
        // the old one rather than extending it.
        yield return StopRandomListCo();

        _randomList.AddRange(soundNames);
        _randomPlaying = true;
        var rand = new System.Random();
        var lastPlayTime = (ulong)0;
        int nextInterval = 0;
        while (!_randomStoping)
        {
            lastPlayTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
            // The gap is an integer from min up to max minus one. For example, NextDouble 0.5
            // gives 8 + (int)(0.5 * 7) = 11.
            nextInterval = _minRandomInterval + (int)(rand.NextDouble() * (_maxRandomInterval - _minRandomInterval));
            // Polls once per frame. The stop flag is only checked after a sound has played, so a
            // stop request takes effect after the pending gap and its sound.
            while (App.ProxyMgr.ApplicationProxy.CurrentServerTime < (ulong)((long)lastPlayTime + nextInterval))
            {
                yield return null;
            }
            string soundName = _randomList[rand.Next(_randomList.Count)];
            Play(soundName, -1, 0);
        }
        // Clearing this lets StopRandomListCo finish its wait.
        _randomPlaying = false;
    }

    public IEnumerator StopRandomListCo()
    {
        // Sets the stop flag and waits until the loop clears _randomPlaying. If no loop is
        // running, it finishes at once.
        _randomStoping = true;
        while (_randomPlaying)
        {
            yield return null;
        }
        _randomStoping = false;
        _randomList.Clear();
    }

    public void Play(string soundName, bool loop, bool singleInstance,
        int externalKey = 0, float delay = -1, bool fromWeb = false)
    {
        if (!App.GameSettingMgr.SoundEffectOpened)
        {
            return;
        }

        // Settings volume is divided by 100, so 80 becomes 0.8. It is read now, so a delayed sound
        // keeps the volume from call time.
        float soundVol = App.GameSettingMgr.SoundEffectVolume / 100.0f;
        // A delay of zero or less plays immediately; a positive delay schedules playback through
        // TimerManager.
        if (delay <= 0)
        {
            PlayImplement(soundName, loop, singleInstance, soundVol, externalKey, fromWeb);
        }
        else
        {
            TimerManager.Instance().DelayCallFunc((dt) =>
            {
                PlayImplement(soundName, loop, singleInstance, soundVol, externalKey, fromWeb);
            }, delay);
        }
    }


    /// <summary>
    /// Non-looping and not single-instance. Note that delay comes before externalKey here, unlike
    /// the full overload.
    /// </summary>
    public void Play(string soundName, float delay = -1, int externalKey = 0, bool fromWeb = false)
    {
        Play(soundName, false, false, externalKey, delay, fromWeb);
    }


    private void PlayImplement(string soundName, bool loop, bool singleInstance,
        float volume, int externalKey, bool fromWeb)
    {
        //如果某声音需要本次播放以前的相同声音必须停止
        if (singleInstance)
        {
            // With singleInstance, the request is dropped if a same-named sound still has a live
            // source, and the existing sound keeps playing.
            foreach (Sound sound in _sounds)
            {
                if (sound.name == soundName && sound.audioSource != null)
                {
                    return;
                }
            }
        }

        // Set by the loader callback just before loadCompleteAction runs. If it is null, nothing
        // plays.
        AudioClip clip = null;
        Action loadCompleteAction = () =>
        {
            float vol = 1.0f;
            if (clip != null)
            {
                // Music is scaled by 0.6, so volume 0.8 ends at 0.48. All other bgm and ambient
                // sounds stop before this one is added.
                if (soundName.StartsWith("bgm_"))
                {
                    vol *= 0.6f;
                    StopAllBgm();
                }

                var audioSource = gameObject.AddComponent<AudioSource>();
                audioSource.clip = clip;
                audioSource.loop = loop;
                audioSource.Play();
                // The final volume is the setting volume times the music factor.
                audioSource.volume = volume * vol;

                Sound s = new Sound();
                s.audioSource = audioSource;
                s.name = soundName;
                s.externalKey = externalKey;
                s.fromWeb = fromWeb;
                _sounds.Add(s);
                // A sound started during a pause is paused at once so that CancelPause resumes it
                // with the rest.
                if (_pause)
                {
                    audioSource.Pause();
                }
            }
        };

        if (fromWeb)
        {
            webResLoader.Load(soundName, (obj) =>
            {
                clip = obj as AudioClip;
                loadCompleteAction();
            });
        }
        else
        {
            // The error callback is empty, so a clip that fails to load is simply not played.
            App.ResMgr.Load<AudioClip>(soundName, (AudioClip obj) =>
            {
                clip = obj;
                loadCompleteAction();
            }, (error) =>
            {
            });
        }
    }

    //当前音乐淡出
    public void FadeOut(string soundName)
    {
        // Only the first live source with this name is faded, from volume 1.0 to 0.0 over 2.0. On
        // completion, Stop removes every sound of that name.
        FloatPropertyUpdateAnimation soundFadeOut = null;
        foreach (Sound sound in _sounds)
        {
            if (null == sound.audioSource)
            {
                continue;
            }
            if (sound.name == soundName)
            {
                soundFadeOut = new FloatPropertyUpdateAnimation(
                    sound.audioSource, 1.0f, 0.0f, "volume", 2.0f);
                soundFadeOut.completeHandler = () =>
                {
                    this.Stop(soundName);
                };
                break;
            }
        }

        if (soundFadeOut != null)
        {
            App.TaskMgr.Exec(soundFadeOut.DoAnimation());
        }
    }

    public void Stop(string soundName)
    {
        // Destroys every live source with this name. The entries are removed later by Update.
        foreach (Sound sound in _sounds)
        {
            if (sound.audioSource == null)
            {
                continue;
            }
            if (sound.name == soundName)
            {
                DestroyAudioSource(sound);
            }
        }
    }

    /// <summary>
    /// A sound is destroyed only when both its name and its external key match.
    /// </summary>
    public void Stop(string soundName, int externKey)
    {
        for (int i = 0; i < _sounds.Count; i++)
        {
            Sound sound = _sounds[i];
            if (sound.audioSource == null)
            {
                continue;
            }
            if (sound.externalKey != externKey)
            {
                continue;
            }
            if (soundName != sound.name)
            {
                continue;
            }
            DestroyAudioSource(sound);
        }
    }


    public void GetAllSoundsByName(string soundName, List<Sound> list)
    {
        // The caller must pass an empty list, which is then filled with the live sounds of this
        // name.
        Utils.Assert(0 == list.Count, string.Empty);
        foreach (Sound sound in _sounds)
        {
            if (null == sound.audioSource)
            {
                continue;
            }
            if (sound.name == soundName)
            {
                list.Add(sound);
            }
        }
    }

    public string CurrentBgm()
    {
        // Returns the first bgm_ entry in play order, or null if there is none. Ambient sounds are
        // not reported.
        foreach (Sound sound in _sounds)
        {
            if (sound.name.StartsWith("bgm_"))
            {
                return sound.name;
            }
        }

        return null;
    }

    /// <summary>
    /// True while a same-named source exists, even if it is paused.
    /// </summary>
    public bool IsSoundPlaying(string sound_name)
    {
        for (int nIndex = _sounds.Count, i = 0; i < nIndex; i++)
        {
            Sound v = _sounds[i];
            if (v.name == sound_name && v.audioSource != null)
            {
                return true;
            }
        }

        return false;
    }

    public void StopAllSoundEffect()
    {
        foreach (Sound sound in _sounds)
        {
            // Everything that is neither bgm_ nor _ambient counts as an effect.
            if (!sound.name.StartsWith("bgm_") && !sound.name.EndsWith("_ambient"))
            {
                DestroyAudioSource(sound);
            }
        }
    }

    public void StopAllBgm()
    {
        foreach (Sound sound in _sounds)
        {
            if (sound.name.StartsWith("bgm_") || sound.name.EndsWith("_ambient"))
            {
                DestroyAudioSource(sound);
            }
        }
    }

    public void UpdateAllBgm(float vol)
    {
        foreach (Sound sound in _sounds)
        {
            if (sound.name.StartsWith("bgm_") || sound.name.EndsWith("_ambient"))
            {
                float tgtVol = 1.0f;
                // Sets the volume directly to vol, so the 0.6 music factor applied at start is not
                // reapplied.
                sound.audioSource.volume = vol * tgtVol;
            }
        }
    }

    public void PlayBgm(string bgm)
    {
        if (App.GameSettingMgr.BgmOpened)
        {
            // Music follows BgmOpened and BgmVolume rather than the effect settings. It loops and
            // is single-instance, so repeating the call does not layer copies.
            PlayImplement(bgm, true, true, App.GameSettingMgr.BgmVolume / 100.0f, 0, false);
        }
    }

    public void PlayCityBgmAndRandomList()
    {
        // Only the music is started; no random list is started here.
        PlayBgm("bgm_city");
    }

    public void PlayMapBgmAndRandomList()
    {
        PlayBgm("bgm_map");
    }

    public void PlayBattleBgm()
    {
        PlayBgm("bgm_battle");
    }

    public void PlayFteBgm()
    {
        PlayBgm("bgm_fte");
    }

    public void StopAllBgmAndRandomList()
    {
        // Goes through the App.SoundMgr instance rather than this object.
        App.SoundMgr.StopAllBgm();
        App.TaskMgr.Exec(StopRandomListCo());
    }

    public void PlayVoice(string voiceName)
    {
        if (string.IsNullOrEmpty(voiceName))
        {
            return;
        }

        if (!string.IsNullOrEmpty(mCurVoiceName))
        {
            // The previous voice is stopped first, so at most one voice tracked by mCurVoiceName
            // plays at a time.
            Stop(mCurVoiceName);
        }

        mCurVoiceName = voiceName;
        // Played as an ordinary effect, so it is silent when effects are off, but the name is
        // still recorded.
        Play(voiceName, -1, 0);
    }

    public void StopVoice()
    {
        if (!string.IsNullOrEmpty(mCurVoiceName))
        {
            Stop(mCurVoiceName);
        }
    }

    public void Pause()
    {
        _pause = true;
        for (int i = 0; i < _sounds.Count; ++i)
        {
            Sound curSound = _sounds[i];
            if (curSound.audioSource != null && curSound.audioSource.isPlaying)
            {
                curSound.audioSource.Pause();
            }
        }
    }

    public void CancelPause()
    {
        // Only acts if paused. Every live source is unpaused and the flag is cleared, which lets
        // Update reap finished sounds again.
        if (_pause)
        {
            for (int i = 0; i < _sounds.Count; ++i)
            {
                Sound curSound = _sounds[i];
                if (curSound != null && curSound.audioSource != null)
                {
                    curSound.audioSource.UnPause();
                }
            }
            _pause = false;
        }
    }

    /// <summary>
    /// Record of one playback: its name, its AudioSource, the caller's external key for Stop, and
    /// whether the clip came from the web loader.
    /// </summary>
    public class Sound
    {
        public string name;
        public AudioSource audioSource;
        public int externalKey;
        public bool fromWeb;
    }
}
