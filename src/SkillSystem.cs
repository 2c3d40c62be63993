/*
 * Keeps one persistent set of skill objects. The first SkillSystem survives scene loads,
 * instantiates every skill prefab found in the SkillList resources folder under itself, and
 * indexes them by ID. Callers reach skills through GetSkill or the static Skill, which also hides
 * locked ones, and skill increase results are forwarded to the scene's SkillUIBehaviour.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Use without args
/// Helper class to control player skills
/// </summary>
public class SkillSystem : MonoBehaviour {
    public const string SKILL_PATH = "SkillList/";
    public const bool DEBUG_SKILLS = true;
    public static SkillSystem Instance;

    /// <summary>
    /// Cached skill UI behaviour for quick access
    /// </summary>
    private SkillUIBehaviour _chachedSkillUiBehaviour;

    /// <summary>
    /// Skill UI behaviour, looked up in the scene when not cached
    /// </summary>
    /// <returns></returns>
    private SkillUIBehaviour UiBehaviour {
        get {
            if (_chachedSkillUiBehaviour == null) {
                _chachedSkillUiBehaviour = FindObjectOfType<SkillUIBehaviour>();
            }
            return _chachedSkillUiBehaviour;
        }
    }


    /// <summary>
    /// Loaded skills by ID
    /// </summary>
    private Dictionary<string, SkillBase> _skills;

    /// <summary>
    /// Avoid creation skills twice
    /// </summary>
    private void Awake() {
        SkillSystem[] _instances = FindObjectsOfType<SkillSystem>();

        // The result includes this object, so self turns false only when some other SkillSystem
        // exists; a later copy, such as one in a newly loaded scene, then destroys itself and the
        // persisted one stays.
        if (_instances.Length > 0) {
            bool self = true;
            foreach (var item in _instances) {
                if (item != this) {
                    self = false;
                }
            }

            if (!self) {
                Destroy(gameObject);
                return;
            }
        } 

        Instance = this; 
        DontDestroyOnLoad(gameObject);
        LoadSkillList();
    }

    private void Start() {
        Setup();
    }

    public void OnLevelWasLoaded(int level) {
        Setup();
    }

    private void Setup() {
        // The skill UI lives in the scene while this object persists, so the cache is refreshed on
        // start and after each level load.
        _chachedSkillUiBehaviour = FindObjectOfType<SkillUIBehaviour>();
    }


    public Dictionary<string, SkillBase> Skills {
        get {
            return _skills;
        }
    }

    private void LoadSkillList() {
        if (_skills == null) {
            UnityEngine.Object[] skillsList = Resources.LoadAll(SKILL_PATH, typeof(GameObject));

            // With no prefabs found, _skills stays null.
            if (skillsList.Count() == 0) {
                Debug.Log("No skills in parh");
                return;
            }

            _skills = new Dictionary<string, SkillBase>();

            foreach (GameObject skill in skillsList) {
                var _obj = Instantiate(skill) as GameObject;
                // Parenting under this object carries the instantiated skills across scene loads
                // along with it.
                _obj.transform.SetParent(transform);
                var _script = _obj.GetComponent<SkillBase>();
                _script.Initialize(this);

                // Each prefab needs a SkillBase component, and two skills with the same ID make
                // Dictionary.Add throw.
                _skills.Add(_script.GetID(), _script);
            }

            foreach (var item in Skills) {
                Debug.Log("Loaded skill: " + item.Value.GetID());
            }
        } else {
            Debug.Log("Skills already used");
        }
    }

    /// <summary>
    /// Method to get skill from everywhere !
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static SkillBase Skill(string id) {
        if (Instance != null) {
            SkillBase _skill = Instance.GetSkill(id);
            // Unlike GetSkill, this returns null for locked skills, as it does for unknown IDs and
            // for calls before any instance exists.
            if (_skill == null || !_skill.Unlocked) {
                return null;
            }
            return _skill;
        }

        return null;
    }


    public SkillBase GetSkill( string id) {
        if (Skills.ContainsKey(id)) {
            return Skills[id];
        }

        return null;
    }

    /// <summary>
    /// Invoke in case skill incresing
    /// </summary>
    /// <param name="skill"></param>
    public void OnSkillIncresed(SkillBase skill) {
        if (UiBehaviour != null) {
            UiBehaviour.OnIncreseCompleted();
        }
    }

    public void OnSkillIncreseFailed(SkillBase skill) {
        if (UiBehaviour != null) {
            UiBehaviour.OnIncreseFailed();
        }
    }
}
