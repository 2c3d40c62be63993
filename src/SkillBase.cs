/*
 * Base MonoBehaviour for an upgradable skill with levels 1 to 5, saved in ObscuredPrefs under keys
 * made of fixed prefixes plus _id. Initialize must run first: it stores the SkillSystem, reads the
 * unlock flag and, if that is set, the saved level. IncreseSkill then unlocks the skill at level 1
 * or raises it by one; the Level setter sets Unlocked and rewrites both keys. The result is
 * reported to the SkillSystem as success or failure. Name and Description look up localized text
 * once and cache it.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using I2.Loc;

[Serializable]
public class SkillBase : MonoBehaviour
{
    const string SAVE_STRING = "SKILL_";
    const string SAVE_LEVEL_STRING = "SKILL_LEVEL_";

    public ObscuredInt _cost = 1;
    public string _description;
    public string _id;
    public Sprite _icon;
   
    bool _isInitialized = false; 
    ObscuredBool _unlocked = false;
    ObscuredInt _level = 0;

    SkillSystem _skillSystem;
    /// <summary>
    /// Throws instead of returning null, so the success and failure callbacks fail loudly if
    /// Initialize never supplied a system.
    /// </summary>
    SkillSystem SkillSystem 
    {
        get 
        {
            if (_skillSystem == null) 
            {
                throw new NullReferenceException("No skill system founded!");
            }
            return _skillSystem;
        }
        set 
        {
            _skillSystem = value;
        }
    }

    string _chachedName;
    public string Name 
    {
        get 
        {
            // An empty localized result is not cached, so the lookup runs again on the next read.
            if (string.IsNullOrEmpty(_chachedName) == true) 
            {
                if (string.IsNullOrEmpty(_id) == true) 
                {
                    throw new NullReferenceException("No description for skill: " + _id);
                }
                _chachedName = ScriptLocalization.Get(_id);
            }
            return _chachedName;
        }
    }

    string _chachedDescription;
    protected string Description 
    {
        get 
        {
            if (string.IsNullOrEmpty(_chachedDescription) == true) 
            {
                if (string.IsNullOrEmpty(_description) == true) 
                {
                    throw new NullReferenceException("No description for skill: " + _id);
                }
                _chachedDescription = ScriptLocalization.Get(_description);
            }
            return _chachedDescription;
        }
    }


    #region LOCK SYSTEM
    public ObscuredBool Unlocked
    {
        get
        {
            return _unlocked;
        }

        // Every assignment fires OnLockedChanged, even when the value is unchanged.
        set
        {
            _unlocked = value;
            OnLockedChanged(_unlocked);
        }
    }

    private void LoadUnlockStatus()
    {
        // Load Unlocked 
        string prefsString = SAVE_STRING + _id;
        // Only the key's presence counts; the stored bool itself is never read.
        _unlocked = ObscuredPrefs.HasKey(prefsString);
    }

    public void DeleteLastSavedData()
    {
        if (ObscuredPrefs.HasKey(SAVE_STRING + _id))
        {
            ObscuredPrefs.DeleteKey(SAVE_STRING + _id);
        }

        if (ObscuredPrefs.HasKey(SAVE_LEVEL_STRING + _id))
        {
            ObscuredPrefs.DeleteKey(SAVE_LEVEL_STRING + _id);
        }
    }

    private void SaveSkill()
    {
        // Both keys are removed first, then the unlock flag and the current level are written
        // again.
        DeleteLastSavedData();
        ObscuredPrefs.SetBool(SAVE_STRING + _id, true);
        ObscuredPrefs.SetInt(SAVE_LEVEL_STRING + _id, Level);
    }

    protected virtual void OnLockedChanged(bool newValue)
    {
        if (newValue == true)
        {
            OnUnlocked();
        }
        else
        {
            OnLocked();
        }
    }

    protected virtual void OnUnlocked()
    {

    }

    protected virtual void OnLocked()
    {

    }

    #endregion 

    #region LEVEL SYSTEM

    public ObscuredInt Level
    {
        get
        {
            return _level;
        }
        private set
        {
            _level = value;
            // Any level above 0 unlocks a locked skill, which runs OnUnlocked before the save
            // below.
            if (_level > 0 && Unlocked == false)
            {
                Unlocked = true;
            }

            SaveSkill();
        }
    }

    void LoadSkillLevel()
    {
        string prefsString = SAVE_LEVEL_STRING + _id;
        // The unlock flag here follows the level key rather than the unlock key; a missing level
        // key reads back as level 0.
        _unlocked = ObscuredPrefs.HasKey(prefsString);
        _level = ObscuredPrefs.GetInt(prefsString);
    }

  
    #endregion

    #region PUBLIC METHODS
    public void Initialize(SkillSystem skillSystem)
    {
        // Repeat calls return at once, so the system and loaded state come only from the first
        // call.
        if (_isInitialized == true)
        {
            return;
        }
        SkillSystem = skillSystem;

        // Unlocked
        LoadUnlockStatus();

        // Load Level
        if (Unlocked == true)
        {
            LoadSkillLevel();
        }

        DontDestroyOnLoad(gameObject);
        _isInitialized = true;
    }

    public string GetID()
    {
        return _id;
    }

    public virtual string GetLocalizedDescription()
    {
        return Description;
    }

    public string GetLocalizedName() 
    {
        return Name;
    }

    #endregion  PUBLIC METHODS

    #region SKILL MECHANIKA

    public bool CanIncreseNextLevel()
    {
        if (_isInitialized == false)
        {
            Debug.LogError("Skill isn initialized yet, may problems: " + _id);
            return false;
        }

        // At level 5 the unclamped next level is 6, so no further increase is allowed.
        if (GetNextNoClampedLevel() > 5)
        {
            return false;
        }

        return true;
    }

    int GetNextNoClampedLevel() 
    {
        int result = _level + 1;
        return result;
    }

    /// <summary>
    /// Clamps to the range 1 to 5: at level 0 it returns 1, at level 4 it returns 5, and at level 5
    /// it still returns 5.
    /// </summary>
    public int GetNextLevel(int increment = 0) 
    {
        // First level off all skill
        int result = Mathf.Clamp(_level + 1 + increment, 1, 5);
        return result;
    }

    public void IncreseSkill() 
    {
        bool isIncresed = false;
        // A locked skill always succeeds by unlocking at level 1; an unlocked one fails only when
        // CanIncreseNextLevel refuses, as at level 5 or before Initialize.
        if (Unlocked == true)
        {
            if (CanIncreseNextLevel() == true)
            {
                // if can
                IncrementSkillLevel();
                isIncresed = true;
            }
        }
        else
        {
            // unlock
            UnlockSkill();
            isIncresed = true;
        }

        // Invoke event
        if (isIncresed == true) 
        {
            OnIncreseSkillSuccess();
        } 
        else
        {
            OnIncreseSkilLFailed();
        }
    }

    private bool HasPointForIncrement(int money)
    {
        return money >= _cost;
    }

    void OnIncreseSkillSuccess() 
    {
        Debug.Log("On Increse Level Succes");
        SkillSystem.OnSkillIncresed(this);
    }

    void OnIncreseSkilLFailed() 
    {
        Debug.Log("On Increse Level FAILED");
        SkillSystem.OnSkillIncreseFailed(this);
    }

    [Obsolete]
    public void UnlockSkill()
    {
        // Assigns through the Level setter, so the skill is unlocked and both keys are saved.
        Level = 1;
    }

    [Obsolete]
    public void IncrementSkillLevel() 
    {
        Level = GetNextLevel();
    }

    #endregion SKILL MECHANIKA

    #region HELPER METHODS
    protected virtual string GetNewLine(int count = 1) 
    {
        string result = string.Empty;
        // A count of 0 or less leaves the result empty.
        for (int i = 0; i < count; i++) 
        {
            result += "\n";
        }
        return result;
    }

    protected string GetLocalizedNewLevel()
    {
        return "<color=grey>"+ ScriptLocalization.Get("NextLevel") + "</color>";
    }
    #endregion HELPER METHODS
}
