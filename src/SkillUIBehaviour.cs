using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;

/// <summary>
/// Behaviour class for skill management UI
/// </summary>
public class SkillUIBehaviour : MonoBehaviour {

    private SkillSystemPointsCollector _skillCollector;
    private SkillSystem _skillSystem;

    public List<SkillScrollRectUI> ScrollRects;

    public List<SkillItemUI> SkillItems;


    /// <summary>
    /// Button to increase selected skill
    /// </summary>
    [Header("Skill selection info")]
    public Button IncreseButton;

    /// <summary>
    /// Current selected skill icon
    /// </summary>
    public Image SkillIcon;

    /// <summary>
    /// Text name for selected skill
    /// </summary>
    public Text SkillName;

    /// <summary>
    /// Text info about skill rank
    /// </summary>
    public Text SkillRank;

    /// <summary>
    /// Text info about how selected skill affects
    /// </summary>
    public Text SkillDescription;


    [Header("Audio")]
    public AudioClip SelectSkillAudio;
    public AudioClip IncreseSkillAudio;
    public AudioClip IncreseSkillFailedAudio;

    /// <summary>
    /// Current selected skill
    /// </summary>
    private SkillItemUI _selectedSkill;

    /// <summary>
    /// Reference to current selected skill
    /// </summary>
    public SkillItemUI SelectedSkill {
        get {
            return _selectedSkill;
        }
        // Every assignment, even reselecting the same item, clears all frames, highlights the new
        // one and refreshes the info panel.
        private set {
            _selectedSkill = value;
            ClearSelections();
            HighlightSelectedSkill();
            PlaySelectSound();
            UpdateSkillInfo();
        }
    }

    void Start() {
        _skillCollector = FindObjectOfType<SkillSystemPointsCollector>();
        _skillSystem = FindObjectOfType<SkillSystem>();

        // Replaces any list assigned in the Inspector with every SkillItemUI found in the scene.
        SkillItems = FindObjectsOfType<SkillItemUI>().ToList<SkillItemUI>();

        if (SkillItems.Count == 0) {
            throw new System.NullReferenceException("No skill on scene!");
        }

        foreach (var item in SkillItems) {
            item.InitializeSkill(_skillSystem, this);
        }

        // With nothing selected yet, this blanks the texts, hides the icon and disables the
        // increase button.
        UpdateSkillInfo();
    }

    /// <summary>
    /// Called when user try select another skill
    /// </summary>
    public void OnSkillSelection(SkillItemUI item) {
        SelectedSkill = item;
    }


    private void ClearSelections() {
        foreach (var item in SkillItems) {
            item.SkillVisualSelection(false);
        }
    }

    private void HighlightSelectedSkill() {
        if (SelectedSkill != null) {
            SelectedSkill.SkillVisualSelection(true);
        }
    }

    private void PlaySelectSound() {
    }

    /// <summary>
    /// Change inerface when player select skill
    /// </summary>
    private void UpdateSkillInfo() {
        string _name = string.Empty;
        string _description = string.Empty;
        string _rank = string.Empty;
        Sprite _icon = null;

        if (SelectedSkill != null) {
            SkillBase skill = SelectedSkill.GetSkillReference();

            _name = skill.GetLocalizedName();
            _description = skill.GetLocalizedDescription();

             _rank = ScriptLocalization.Get("SkillRank") + " " + skill.Level;
            _icon = skill._icon;
        }

        SkillName.text = _name;
        SkillDescription.text = _description;
        SkillRank.text = _rank;
        SkillIcon.sprite = _icon;

        if (IncreseButton != null) {
            IncreseButton.interactable = CanIncreseSkill();
        }

        SkillIcon.gameObject.SetActive(SelectedSkill != null);
    }


    public bool CanIncreseSkill() {
        if (SelectedSkill == null) {
            return false;
        }

        SkillBase skill = SelectedSkill.GetSkillReference();


        if (!skill.CanIncreseNextLevel()) {
            return false;
        }

        // _cost is compared with the current balance; a cost equal to the balance is allowed.
        if (skill._cost > _skillCollector.SkillPoints) {
            return false;
        }

        return true;
    }


    public void IncreseSelectedSkill() {
        if (!CanIncreseSkill()) {
            return;
        }

        SkillBase skill = SelectedSkill.GetSkillReference();

        // Points are spent before IncreseSkill runs, and OnIncreseFailed does not return them.
        _skillCollector.SellPonts(skill._cost);

        if (SelectedSkill != null) {
            skill.IncreseSkill();
        }
    }


    /// <summary>
    /// Called when skill able to be increased
    /// </summary>
    public void  OnIncreseCompleted() {
        UpdateSelectedSkillIntefrace();
    }

    public void OnIncreseFailed() {
        UpdateSelectedSkillIntefrace();
    }

    /// <summary>
    /// Update skill state in interface
    /// </summary>
    private void UpdateSelectedSkillIntefrace() {
        // Refreshes the item's icon tint and level bars before the shared info panel reads the
        // same skill.
        if (SelectedSkill != null) {
            SelectedSkill.UpdateItem();
        }

        UpdateSkillInfo();
    }

    public void OpenGetSkillPoints()
    {
        BE.UISkillPointsGet.Show();
    }


}
