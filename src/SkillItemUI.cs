using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// Behaviour for in scene skill icon item
/// </summary>
public class SkillItemUI : MonoBehaviour {
    /// <summary>
    /// Reference to skill ID
    /// </summary>
    [Header("Enter skill ID here:")]
    public string Id;

    [Space(5)]
    /// <summary>
    /// Icon reference for skill
    /// </summary>
    public Image SkillIcon;

    /// <summary>
    /// Frame resource for selected skill item
    /// </summary>
    public Image Selected;

    private SkillSystem _skillSystem;
    private SkillUIBehaviour _skillUiBehaviour;

    public SkillLevelUI SkillLevelConroller;

    /// <summary>
    /// Debug. Skill referemces to skill ID
    /// </summary>
    [SerializeField]
    [Header("Debug Reference")]
    private SkillBase _skillReference;

    private bool _isInitialized;

    public SkillBase SkillReference {
        get { return _skillReference; }
        private set {
            _skillReference = value;
            OnSkillReferenceLoaded(_skillReference);
        }
    }

    /// <summary>
    /// Initialize skill item with skill object
    /// </summary>
    public void InitializeSkill(SkillSystem skillSystem, SkillUIBehaviour skillUIBehaviour) {
        // The flag is set only in OnSkillReferenceLoaded, so an early return below lets a later
        // call try again.
        if (_isInitialized) {
            return;
        }

        _skillUiBehaviour = skillUIBehaviour;

        if (string.IsNullOrEmpty(Id)) {
            Debug.LogError("No skill ID: " + gameObject.name);
            return;
        }

        _skillSystem = skillSystem;

        if (_skillSystem == null) {
            Debug.LogError("No skill system founded");
            return;
        }

        // An unknown ID yields null, and OnSkillReferenceLoaded then throws when it reads the
        // icon.
        SkillReference = _skillSystem.GetSkill(Id);
    }

    /// <summary>
    /// Method called when skill is loaded from resources by ID
    /// </summary>
    private void OnSkillReferenceLoaded(SkillBase skill) {
        SkillIcon.sprite = skill._icon;
        UpdateItem();

        // Set last, so an item whose icon or level update threw stays uninitialized and Select
        // will refuse it.
        _isInitialized = true;
    }

    /// <summary>
    /// Update skill icon color
    /// </summary>
    private void UpdateIcon() {
        SkillBase skill = GetSkillReference();
        if (skill == null) {
            return;
        }

        // Dividing Color.white by 2 also halves alpha, so locked icons appear dim and half
        // transparent.
        SkillIcon.color = skill.Unlocked ? Color.white : Color.white / 2;
    }

    /// <summary>
    /// Method to update skill item state
    /// </summary>
    public void UpdateItem() {
        UpdateIcon();
        UpdateLevel();
    }

    /// <summary>
    /// Update image that display current skill level
    /// </summary>
    private void UpdateLevel() {
        if (SkillLevelConroller != null) {
            // SkillLevelUI needs at least this many Rects, or it indexes past the end of its list.
            SkillLevelConroller.Level = (int) SkillReference.Level;
        }
    }

    /// <summary>
    /// Method to select skill on UI
    /// </summary>
    public void Select() {
        // Select can only work once a skill reference has been assigned through InitializeSkill.
        if (!_isInitialized) {
            throw new System.NullReferenceException("Not initialized yet");
        }

        if (_skillUiBehaviour == null)
        {
            _skillUiBehaviour = FindObjectOfType<SkillUIBehaviour>();
        }

        if (_skillUiBehaviour != null)
        {
            _skillUiBehaviour.OnSkillSelection(this);
        }
        else
        {
            Debug.LogError("No skill UI Behaviour");
        }
    }

    /// <summary>
    /// Display border on skill icon
    /// </summary>
    /// <param name="state"></param>
    public void SkillVisualSelection(bool state) {
        Selected.gameObject.SetActive(state);
    }

    /// <summary>
    /// Method shortcat to get skill by reference;
    /// </summary>
    /// <returns></returns>
    public SkillBase GetSkillReference() {
        return SkillReference;
    }
}
