using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenuUIGetGoldFromAdsPanel : MonoBehaviour
{
    private MainMenuUiMessageBox _messageBox;
    private CurrencyBehaviour _currencyBehaviour;
    private bool _timerInProgress;

    public ObscuredInt _goldFromAds = 2;


    [Header("Use timer after view")]
    public ObscuredBool _useTimer = true;
    public ObscuredInt _timeDelayMaxEditor = 3;
    public ObscuredInt _timeDelayMax = 60;

    private ObscuredInt _curretTimerTick = 0;

    void Start()
    {
        _messageBox = FindObjectOfType<MainMenuUiMessageBox>();
        _currencyBehaviour = FindObjectOfType<CurrencyBehaviour>();
    }


    public void GetGoldFreeTest()
    {
        GetGold();
    }

    public void GetGold()
    {
        if (_timerInProgress)
        {
            return;
        }

        if (StandartAds() && _useTimer)
        {
            StartTimer();
        }
    }

    public void GetGoldWithCallback(System.Action<ShowResult> action)
    {
        if (_timerInProgress)
        {
            return;
        }

        if (StandartAds(action) && _useTimer)
        {
            StartTimer();
        }
    }


    public void OnAdsCompleted(ShowResult result)
    {
        if (result != ShowResult.Finished)
        {
            return;
        }

        _messageBox.ShowMessageBox(
                   I2.Loc.ScriptLocalization.Get("REWARD"),
                   I2.Loc.ScriptLocalization.Get("You got") + " <color=orange><size=40>" + _goldFromAds.ToString() + "</size></color> " + I2.Loc.ScriptLocalization.Get("gold coins. Thank you!"),
                   MainMenuUiMessageBoxType.Message);
        SendAnalytics();
        _currencyBehaviour.AddCurrency(CurrencyType.HARD, _goldFromAds);
    }


    private bool StandartAds(System.Action<ShowResult> action = null)
    {
        AdsMediationBehaviour ads = FindObjectOfType<AdsMediationBehaviour>();
        if (_currencyBehaviour == null || ads == null)
        {
            return false;
        }

        if (!ads.ShowAds(AdType.REWARDED, (action != null) ? action : OnAdsCompleted))
        {
#if UNITY_WEBPLAYER
                _messageBox.ShowMessageBox(
                I2.Loc.ScriptLocalization.Get("WARNING"),
                "Video ads not supported on browser games",
                MainMenuUiMessageBoxType.NotAValibleType,
                null,
                null,
                true);
                return false;
#endif
            if (!Utilities.IsinternetEnabled())
            {
                _messageBox.ShowMessageBox(
                I2.Loc.ScriptLocalization.Get("WARNING"),
                I2.Loc.ScriptLocalization.Get("Please switch on internet for unlock this feature"),
                MainMenuUiMessageBoxType.Message);
            }
            else
            {
                _messageBox.ShowMessageBox(
                I2.Loc.ScriptLocalization.Get("WARNING"),
                I2.Loc.ScriptLocalization.Get("Please try this feature later"),
                MainMenuUiMessageBoxType.Message);
            }
            return false;
        }
        return true;
    }

    private void SendAnalytics()
    {
        if (AnalyticsBehaviour.Instance == null)
        {
            return;
        }

        AnalyticsBehaviour.Instance.AddEvent(
                "Show Ads",
                new System.Collections.Generic.
                Dictionary<string, object>() { { "By Golds", Application.loadedLevelName } }
                );
    }


    /// <summary>
    /// Start timer ticking to further video freemium
    /// </summary>
    private void StartTimer()
    {
        _timerInProgress = true;
        StartCoroutine(TickTimer());
    }

    private ObscuredInt GetTimeDelayMax()
    {
        return Application.isEditor ? _timeDelayMaxEditor : _timeDelayMax;
    }

    /// <summary>
    /// Method tikcing saved timer
    /// </summary>
    /// <returns></returns>
    private IEnumerator TickTimer()
    {
 
        while (_timerInProgress)
        {
            yield return new WaitForSeconds(1f);
            _curretTimerTick++;

            
            if (_curretTimerTick >= GetTimeDelayMax())
            {
                _curretTimerTick = 0;
                _timerInProgress = false;
            }
        }
    }

    public bool IsTimer()
    {
        return _timerInProgress;
    }

    public int GetDelayTime()
    {
        return GetTimeDelayMax() - _curretTimerTick;
    }

    public float GetDelayTimeProcent()
    {
        return (1.0f / GetTimeDelayMax()) * _curretTimerTick;
    }
}
