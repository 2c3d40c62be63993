/*
 * Keeps one persistent object that holds a "cheat detected" flag, saves it to ObscuredPrefs and
 * reloads it on startup. Awake sets up the singleton and restores the flag before Start runs. On
 * an unflagged session, Start compares the loadout against the inventory and then starts the
 * speed-hack and obscured-value detectors. The detectors' callbacks only set flags, and only the
 * cheat flag is saved.
 */
using System;
using CodeStage.AntiCheat.Detectors;
using UnityEngine;

public class AntiCheat : MonoBehaviour {

    /// <summary>
    /// Backing value for CheatDetected; assigning it directly skips the save to ObscuredPrefs.
    /// </summary>
    public static bool _cheatDetected;
    /// <summary>
    /// Set only by the speed-hack callback and kept in memory alone, so it is not restored on the
    /// next launch.
    /// </summary>
    public static bool _speedHackDetected;

    public static AntiCheat instance = null; 

    public static bool CheatDetected
    {
        get { return _cheatDetected; }
        set
        {
            // Every assignment, true or false, is saved at once under the same "b63" key that
            // Awake reads back.
            _cheatDetected = value;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("b63",_cheatDetected);
        }
    }

    void Awake()
    {
        //Check if instance already exists
        if (instance == null)
            //if not, set instance to this
            instance = this;
        //If instance already exists:
        else
        {
            // Only the first instance survives; a duplicate from a later scene destroys itself
            // before reloading the flag.
            Destroy(gameObject);
            return;
        }


        DontDestroyOnLoad(gameObject);
        // The current static value is the fallback, so a missing key leaves the flag as it is,
        // false on a first run.
        _cheatDetected=CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("b63",_cheatDetected);

    }
    void OnLevelWasLoaded()
    {
        // Loading a level with the flag already set runs OnCheatDetection again, which saves the
        // flag again.
        if (CheatDetected)
        {
            OnCheatDetection();return;
        }
    }
    // Use this for initialization
    void Start () {
		// A session that is already flagged returns here, so neither detector at the end of Start
		// is started.
		if(CheatDetected)
        return;
        	var playerInventory=FindObjectOfType<BlackBirdPlayerInventory>();
        	var playerLoudoutData=FindObjectOfType<BB_LodoutData>();
        	bool x =true;
            // x stays true only if every loadout item's BB_Item._dBidx matches the _id of some
            // inventory entry; the first unmatched item sets it false and ends the scan.
            foreach (var item in playerLoudoutData.Items)
	    {
		                  bool Ufound=false;
		foreach (InventoryItem invitem in playerInventory._playerInventoryItems )  {
				if (invitem._id==item.GetComponent<BB_Item>()._dBidx)
				{
					Ufound=true;
					break;
				}
			}
			 if (!Ufound)
				{
					x=false; break;
				}
	    }
        if(x)
        {
			Currency currency=null;
            CurrencyBehaviour currencyBehaviour= FindObjectOfType<CurrencyBehaviour>();
            if (currencyBehaviour !=null)
            {
               currency=currencyBehaviour.GetCurency(CurrencyType.EXPIRIENCE);
            }else
            {
                // If this throws, the rest of Start is skipped and the two detectors are never
                // started.
                throw new NullReferenceException("Cant start currency tracking");
            }
            int level=BB_PlayerInfo.instance.RecalculateLevel((int)currency.Value);
            if (level<=5)
            {
            }
            
        }
        else
        Debug.Log("<color=blue>No cheats</color>");
        SpeedHackDetector.StartDetection(OnSpeedHackDetected);
        ObscuredCheatingDetector.StartDetection(OnCheatDetection);
	}

    void OnCheatDetection()
    {
        CheatDetected = true;
    }
    void OnSpeedHackDetected()
    {
        _speedHackDetected=true;
    }
}
