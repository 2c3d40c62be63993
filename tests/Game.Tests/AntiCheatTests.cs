/*
 * Checks the anti-cheat component against a player built from info, currencies, a loadout and an
 * inventory. It covers what the component logs, whether it starts the speed-hack detector, and how
 * a detected cheat is saved to ObscuredPrefs and read back on the next start. A cheat is simulated
 * by changing an ObscuredInt's hidden field through reflection, so the next read of the experience
 * value differs.
 */
using System.Reflection;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class AntiCheatTests : Scene
{
    /// <summary>
    /// The detection flags are static and outlive a test, so each test starts with both cleared.
    /// </summary>
    public AntiCheatTests()
    {
        AntiCheat._cheatDetected = false;
        AntiCheat._speedHackDetected = false;
    }

    /// <summary>A loadout of two items, the inventory holding the first or both, and the player's info.</summary>
    static void Player(bool ownsAll, bool currencies)
    {
        Add<BB_PlayerInfo>("PlayerInfo");
        if (currencies) Add<CurrencyBehaviour>("Currencies").AddCurrency(CurrencyType.EXPIRIENCE, 350);
        BB_LodoutData loadout = Add<BB_LodoutData>("Loadout");
        BlackBirdPlayerInventory inventory = Add<BlackBirdPlayerInventory>("Inventory");
        foreach (string id in new[] { "item_c_su27", "item_h_m201" })
        {
            loadout.Items.Add(Add<BB_Item>(id).gameObject);
            loadout.Items[loadout.Items.Count - 1].GetComponent<BB_Item>()._dBidx = id;
            // The first id is always added, because the inventory is empty at that point. The
            // second id is added only when ownsAll is true.
            if (ownsAll || inventory._playerInventoryItems.Count == 0) inventory._playerInventoryItems.Add(new InventoryItem { _id = id });
        }
    }

    [Fact]
    public void ADetectedCheatIsSavedAndTheNextStartSkipsTheChecks()
    {
        Player(true, true);
        AntiCheat first = Add<AntiCheat>();
        Step();
        // A cheat tool changes the experience in memory; its next read trips the detector.
        Currency experience = Object.FindObjectOfType<CurrencyBehaviour>().GetCurency(CurrencyType.EXPIRIENCE);
        // Boxed so that FieldInfo.SetValue changes this one copy of the struct. The changed box is
        // then unboxed back into the currency.
        object value = experience.Value;
        FieldInfo hidden = typeof(ObscuredInt).GetField("_hidden", BindingFlags.NonPublic | BindingFlags.Instance);
        hidden.SetValue(value, (int)hidden.GetValue(value) + 1);
        experience.Value = (ObscuredInt)value;
        Assert.NotEqual(350, (int)experience.Value);
        // The detection has already been written to ObscuredPrefs.
        Assert.True(ObscuredPrefs.GetBool("b63", false));
        // Once a cheat is detected, a further AntiCheat is destroyed within a step.
        AntiCheat second = Add<AntiCheat>();
        Step();
        Assert.True(second == null);

        // The next start: the flag comes back from the prefs, and the checks and detectors are skipped.
        AntiCheat._cheatDetected = false;
        // The old component and its detector object are removed, so the new start is judged by the
        // saved flag alone.
        Object.Destroy(first.gameObject);
        Object.Destroy(Object.FindObjectOfType<SpeedHackDetector>().gameObject);
        Step();
        Add<AntiCheat>();
        Step();
        Assert.True(AntiCheat.CheatDetected);
        Assert.Null(Object.FindObjectOfType<SpeedHackDetector>());
    }

    [Fact]
    public void AnOwnedLoadoutWorksOutTheLevelAndTheDetectorsReportASpeedHack()
    {
        Player(true, true);
        Add<AntiCheat>();
        Step();
        // With every item owned and currency tracking on, neither the No cheats line nor an
        // exception is logged.
        Assert.False(Logged("No cheats"));
        Assert.False(Logged("Exception"));
        Assert.False(AntiCheat._speedHackDetected);
        // Five steps run with the second Step argument at 1f set the speed-hack flag.
        Step(5, 1f);
        Assert.True(AntiCheat._speedHackDetected);
    }

    [Theory]
    [InlineData(false, true, "No cheats", true)]
    [InlineData(true, false, "Cant start currency tracking", false)]
    public void AMissingItemOrCurrencyTracking(bool ownsAll, bool currencies, string logged, bool detectorsStart)
    {
        // The first row lacks an owned item and still starts the detector. The second lacks
        // currencies, logs that, and starts no detector.
        Player(ownsAll, currencies);
        Add<AntiCheat>();
        Step();
        Assert.True(Logged(logged));
        Assert.Equal(detectorsStart, Object.FindObjectOfType<SpeedHackDetector>() != null);
    }
}
