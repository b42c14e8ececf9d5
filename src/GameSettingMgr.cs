using System;
using UnityEngine;

/// <summary>
/// The player's device settings (sound, music, scene detail), kept in PlayerPrefs, and the kinds
/// of rows the settings screen shows.
/// </summary>
public class GameSettingMgr
{
    /// <summary>
    /// One row of a settings group: a switch or one choice of a radio group.
    /// </summary>
    public class GameSettingInfo
    {
        public int group;
        public bool isRadio;
        public bool isChecked;
        public bool isRecommended;
        public string name = string.Empty;
        public string desc = string.Empty;
        public Action<bool> selectHandler;
    }

    /// <summary>
    /// The community lines of the official-information page.
    /// </summary>
    public class OfficalInfo
    {
        public string info1 = string.Empty;
        public string info2 = string.Empty;
        public string info3 = string.Empty;
        public string info4 = string.Empty;
    }

    /// <summary>
    /// An account the game signed in with: the platform's channel and the account's id on it.
    /// </summary>
    public class AccountInfo
    {
        public string channel = string.Empty;
        public string mobileId = string.Empty;
    }

    private const string KEY_SOUND_EFFECT_OPENED = "setting_sound_effect_opened";
    private const string KEY_SOUND_EFFECT_VOLUME = "setting_sound_effect_volume";
    private const string KEY_BGM_OPENED = "setting_bgm_opened";
    private const string KEY_BGM_VOLUME = "setting_bgm_volume";
    private const string KEY_SCENE_DETAIL_LEVEL = "setting_scene_detail_level";

    private bool mSoundEffectOpened;
    private int mSoundEffectVolume;
    private bool mBgmOpened;
    private int mBgmVolume;
    private int mSceneDetailLevel;

    public bool SoundEffectOpened
    {
        get { return mSoundEffectOpened; }
        set { mSoundEffectOpened = value; PlayerPrefs.SetInt(KEY_SOUND_EFFECT_OPENED, value ? 1 : 0); }
    }

    /// <summary>
    /// 0 to 100.
    /// </summary>
    public int SoundEffectVolume
    {
        get { return mSoundEffectVolume; }
        set { mSoundEffectVolume = Mathf.Clamp(value, 0, 100); PlayerPrefs.SetInt(KEY_SOUND_EFFECT_VOLUME, mSoundEffectVolume); }
    }

    public bool BgmOpened
    {
        get { return mBgmOpened; }
        set { mBgmOpened = value; PlayerPrefs.SetInt(KEY_BGM_OPENED, value ? 1 : 0); }
    }

    /// <summary>
    /// 0 to 100.
    /// </summary>
    public int BgmVolume
    {
        get { return mBgmVolume; }
        set { mBgmVolume = Mathf.Clamp(value, 0, 100); PlayerPrefs.SetInt(KEY_BGM_VOLUME, mBgmVolume); }
    }

    /// <summary>
    /// 1 (low) to 3 (high).
    /// </summary>
    public int SceneDetailLevel
    {
        get { return mSceneDetailLevel; }
        set { mSceneDetailLevel = Mathf.Clamp(value, 1, 3); PlayerPrefs.SetInt(KEY_SCENE_DETAIL_LEVEL, mSceneDetailLevel); }
    }

    /// <summary>
    /// Reads the stored settings; a setting never stored is on, at full volume, at high detail.
    /// </summary>
    public void LoadFromPref()
    {
        mSoundEffectOpened = PlayerPrefs.GetInt(KEY_SOUND_EFFECT_OPENED, 1) != 0;
        mSoundEffectVolume = PlayerPrefs.GetInt(KEY_SOUND_EFFECT_VOLUME, 100);
        mBgmOpened = PlayerPrefs.GetInt(KEY_BGM_OPENED, 1) != 0;
        mBgmVolume = PlayerPrefs.GetInt(KEY_BGM_VOLUME, 100);
        mSceneDetailLevel = PlayerPrefs.GetInt(KEY_SCENE_DETAIL_LEVEL, 3);
    }

    /// <summary>
    /// The session ends: the settings are written out and read back, so the next session starts
    /// from what is stored.
    /// </summary>
    public void Clear()
    {
        PlayerPrefs.Save();
        LoadFromPref();
    }
}
