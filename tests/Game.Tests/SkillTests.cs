/*
 * Drives the skill system and its screens through a scene fixture and checks the results with
 * asserts. The Screen helper builds the system, the points collector, a balance text and the
 * skills screen with one item per id, optionally seeding the saved point count first, then steps
 * once so the components start. Tests select items through Item and read level bars through Green.
 * They cover prefab loading and the single instance kept across a level load, selecting and
 * raising skills with their descriptions, saving and restoring after a reload, the rank cap, and
 * the dialog for getting more points.
 */
using System.IO;
using System.Linq;
using BE;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkillTests : Scene
{
    /// <summary>
    /// The collector built by the latest Screen call; tests read and set its SkillPoints directly.
    /// </summary>
    SkillSystemPointsCollector _points;
    /// <summary>
    /// The text the balance display writes into; tests compare it as a string, such as "1" after
    /// spending two of three points.
    /// </summary>
    Text _balance;

    /// <summary>The skills scene: system, points, the screen with its texts, icon and button, one item a skill with five level bars.</summary>
    SkillUIBehaviour Screen(int? points, params string[] ids)
    {
        // A null count leaves the saved value untouched, so the second half of the save test reads
        // what the first half stored instead of overwriting it.
        if (points.HasValue) ObscuredPrefs.SetInt(SkillSystemPointsCollector.SKILL_POINTS_SAVE_STRING, points.Value);
        Add<SkillSystem>("Skills");
        _points = Add<SkillSystemPointsCollector>("Points");
        SkillPointsUI balance = Add<SkillPointsUI>("Balance");
        // The chained assignment wires the text into the display and keeps it in _balance for
        // later asserts.
        balance.SkillPointCountText = _balance = Add<Text>();
        SkillUIBehaviour ui = Add<SkillUIBehaviour>("Screen");
        ui.SkillName = Add<Text>(); ui.SkillRank = Add<Text>(); ui.SkillDescription = Add<Text>();
        ui.SkillIcon = Add<Image>("Icon"); ui.IncreseButton = Add<Button>();
        foreach (string id in ids)
        {
            SkillItemUI item = Add<SkillItemUI>(id);
            item.Id = id; item.SkillIcon = Add<Image>(); item.Selected = Add<Image>();
            item.SkillLevelConroller = Add<SkillLevelUI>();
            // Each item gets exactly five bars, one per rank; Green counts the green ones, so a
            // skill at rank 2 shows two.
            item.SkillLevelConroller.Rects = Enumerable.Range(0, 5).Select(i => Add<Image>().gameObject.AddComponent<RectTransform>()).ToList();
        }
        // One step lets the added components run their start logic before the caller selects
        // anything.
        Step();
        return ui;
    }

    /// <summary>
    /// First throws when no item carries the id, so a wrong id in a test fails at once instead of
    /// yielding null.
    /// </summary>
    static SkillItemUI Item(string id) { return Object.FindObjectsOfType<SkillItemUI>().First(i => i.Id == id); }

    /// <summary>
    /// Colours are compared exactly, so a bar tinted anything other than pure green counts as
    /// unfilled.
    /// </summary>
    static int Green(string id) { return Item(id).SkillLevelConroller.Rects.Count(r => r.GetComponent<Image>().color == Color.green); }

    [Fact]
    public void SkillSystemLoadsEveryPrefabOnceAndKeepsItAcrossALevelLoad()
    {
        // The folder holds fifteen files, and each must become a skill of a different type, so a
        // duplicate or missing prefab changes the distinct count.
        int prefabs = Directory.GetFiles(Path.Combine(Resources.Folder, "SkillList")).Length;
        SkillSystem system = Add<SkillSystem>();
        Assert.Equal(15, prefabs);
        Assert.Equal(prefabs, system.Skills.Values.Select(s => s.GetType()).Distinct().Count());
        // The static lookup gives null both for a skill not yet raised and for an unknown id.
        Assert.Null(SkillSystem.Skill("SkillOilMax"));
        Assert.Null(SkillSystem.Skill("NoSuchSkill"));
        // After the level load, a second system added on the new level is gone one step later,
        // while the first stays as Instance and all its skill objects still exist.
        Application.LoadLevel("Next");
        Step();
        SkillSystem second = Add<SkillSystem>();
        Step();
        Assert.True(second == null);
        Assert.Same(system, SkillSystem.Instance);
        Assert.Equal(prefabs, Object.FindObjectsOfType<SkillBase>().Length);
        // Once raised on the instance, the static lookup hands back the same object GetSkill
        // gives.
        system.GetSkill("SkillOilMax").IncreseSkill();
        Assert.Same(system.GetSkill("SkillOilMax"), SkillSystem.Skill("SkillOilMax"));
    }

    [Fact]
    public void SkillsScreenSelectsIncreasesSavesAndRestores()
    {
        SkillUIBehaviour ui = Screen(3, "SkillOilMax", "SkillGoldGenerator");
        // Nothing is selected yet, so the texts are empty, the icon is hidden and the button is
        // off.
        Assert.Equal(new[] { "", "", "" }, new[] { ui.SkillName.text, ui.SkillRank.text, ui.SkillDescription.text });
        Assert.False(ui.SkillIcon.gameObject.activeSelf);
        Assert.False(ui.IncreseButton.interactable);
        // Selecting fills name, rank and description; at rank 0 the description holds a single
        // value with no next-level part.
        Item("SkillOilMax").Select();
        Assert.Equal("Fuel tank", ui.SkillName.text);
        Assert.Equal("Rank 0", ui.SkillRank.text);
        Assert.Equal("Maximum fuel grows by <color=yellow>25</color>", ui.SkillDescription.text);
        Assert.True(ui.SkillIcon.gameObject.activeSelf);
        Assert.True(Item("SkillOilMax").Selected.gameObject.activeSelf);
        Assert.True(ui.IncreseButton.interactable);
        // Two raises spend two of three points; after a step the balance reads 1 and the
        // description pairs the current value 50 with the next, 75, so each rank adds 25 here.
        ui.IncreseSelectedSkill();
        ui.IncreseSelectedSkill();
        Step();
        Assert.Equal("1", _balance.text);
        Assert.Equal("Rank 2", ui.SkillRank.text);
        Assert.Equal("Maximum fuel grows by <color=yellow>50</color>\n\n<color=grey>Next level</color>:\n\n"
            + "Maximum fuel grows by <color=yellow>75</color>", ui.SkillDescription.text);
        Assert.Equal(2, Green("SkillOilMax"));
        // The other item, never raised, has its icon at Color.white / 2, which halves every
        // channel including alpha.
        Assert.Equal(Color.white / 2, Item("SkillGoldGenerator").SkillIcon.color);

        // Destroying the persistent system and reloading forces a fresh one, so the balance and
        // rank that follow can only come from saved data.
        Object.Destroy(SkillSystem.Instance.gameObject);
        Application.LoadLevel("Skills");
        Step();
        Screen(null, "SkillOilMax");
        Assert.Equal("1", _balance.text);
        Assert.Equal(2, (int)SkillSystem.Skill("SkillOilMax").Level);
        Assert.Equal(2, Green("SkillOilMax"));
    }

    [Fact]
    public void DescriptionsShowEachFormAndLevelFiveSpendsNoMore()
    {
        // Fifteen points: five raises of the tower-gold skill and six of the laser skill, where
        // the sixth spends nothing at the rank 5 cap, leave 5 as checked below.
        SkillUIBehaviour ui = Screen(15, "SkillLaserStun", "SkillGainTowerGold", "SkillOilMax");
        Item("SkillGainTowerGold").Select();
        // This description puts the percent sign after the colour tag, 2 per rank, reaching 10 at
        // rank 5 with no next-level part.
        Assert.Equal("Gold from your towers grows by <color=yellow>2</color>%", ui.SkillDescription.text);
        for (int i = 0; i < 5; i++) ui.IncreseSelectedSkill();
        Assert.Equal("Gold from your towers grows by <color=yellow>10</color>%", ui.SkillDescription.text);
        Item("SkillLaserStun").Select();
        // Selecting another item clears the mark on the previous one.
        Assert.False(Item("SkillGainTowerGold").Selected.gameObject.activeSelf);
        for (int i = 0; i < 3; i++) ui.IncreseSelectedSkill();
        // Here the percent sits inside the colour tag; at rank 3 the text starts with 30% and ends
        // with the next rank's 40%.
        Assert.StartsWith("Chance that the laser stuns the target: <color=yellow>30%</color>", ui.SkillDescription.text);
        Assert.EndsWith("<color=yellow>40%</color>", ui.SkillDescription.text);
        // The last raise finds the skill at rank 5, so the description drops its next-level part,
        // no point is spent and the button turns off.
        for (int i = 0; i < 3; i++) ui.IncreseSelectedSkill();
        Assert.Equal("Rank 5", ui.SkillRank.text);
        Assert.Equal("Chance that the laser stuns the target: <color=yellow>50%</color>", ui.SkillDescription.text);
        Assert.Equal(5, (int)_points.SkillPoints);
        Assert.Equal(5, Green("SkillLaserStun"));
        Assert.False(ui.IncreseButton.interactable);
        // With no points, a rank 0 skill cannot be raised: the button is off and a forced call
        // leaves it unraised, so the static lookup still gives null.
        _points.SkillPoints = 0;
        Item("SkillOilMax").Select();
        Assert.False(ui.IncreseButton.interactable);
        ui.IncreseSelectedSkill();
        Assert.Null(SkillSystem.Skill("SkillOilMax"));
    }

    [Fact]
    public void GetSkillPointsDialogShowsHidesQuitsAndGivesAPointForAnAd()
    {
        SkillSystemPointsCollector points = Add<SkillSystemPointsCollector>();
        UISkillPointsGet dialog = Add<UISkillPointsGet>("Dialog");
        // Starting away from the origin lets the later check prove Show moves the dialog back to
        // local zero.
        dialog.transform.localPosition = new Vector3(40, 30, 0);
        Step();
        dialog.Hide();
        // The static Show reaches this dialog without being handed it.
        UISkillPointsGet.Show();
        Assert.True(dialog.gameObject.activeSelf);
        Near(Vector3.zero, dialog.transform.localPosition);
        // Escape closes the dialog on the next step.
        Input.PressKey(KeyCode.Escape);
        Step();
        Assert.False(dialog.gameObject.activeSelf);
        // The skills screen opens the same dialog.
        Add<SkillUIBehaviour>("Screen").OpenGetSkillPoints();
        Assert.True(dialog.gameObject.activeSelf);
        dialog.OnButtonCancel();
        Assert.False(dialog.gameObject.activeSelf);
        dialog.OnButtonOk();
        Assert.True(Application.QuitCalled);

        // Without an ads component the call only logs and grants nothing.
        dialog.ShowAds();
        Assert.True(Logged("No ads"));
        // With ads present and ready, one ad is shown and one point granted; once the service is
        // not ready, the call logs and the balance stays at 1.
        Add<AdsBehaviour>();
        dialog.ShowAds();
        Assert.Equal(1, (int)points.SkillPoints);
        Assert.Single(AdService.Shown);
        AdService.Ready = false;
        dialog.ShowAds();
        Assert.Equal(1, (int)points.SkillPoints);
        Assert.True(Logged("Not ready campings"));
    }
}
