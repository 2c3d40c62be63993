/*
 * Talks to a remote PHP backend for the player's profile, leaderboard, fleets, purchases and
 * account changes from one persistent Unity object. Start runs Php_Start, which waits for the
 * social network to report a current user, stores its id in uid, then requests the profile. Each
 * request method builds a form, or a Base64 JSON "args" field, with a fresh random rnd and an MD5
 * of values joined by "-" that ends in hashKey. It then hands a WWW to the WaitingForResponse
 * coroutine, which passes the body to the matching On... callback or reacts to transport errors.
 * Only the profile reply is checked by hash and by echoed rnd before it is stored in Kostyl and
 * expanded into BB_PlayerInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using JsonFx.Json;

/// <summary>
/// The instance that survives Awake is published in I, and OnGetProfile reads I.uid through it.
/// </summary>
public class PhpVersionTest:MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only; any later copy destroys its own GameObject instead of replacing
    /// this.
    /// </summary>
    public static  PhpVersionTest I;
    [NonSerialized]
    public bool logged_in=false;
	/// <summary>
	/// When set outside the editor, Php_Start skips the social network wait and login, so uid keeps
	/// whatever value it already had.
	/// </summary>
	public bool DbgMode = false;
	
	/// <summary>
	/// OnGetProfile decrements this after each verified profile reply and clamps it at zero.
	/// </summary>
	public int getprofile_counter=0;
	/// <summary>
	/// Sent as user_id, or fleet_id for fleet requests, and used as the first segment of every
	/// request hash. OnGetProfile overwrites it with the uid from a verified profile.
	/// </summary>
	public string uid = string.Empty;
	/// <summary>
	/// Sent unchanged in the sn field by the profile, purchase and account requests; the
	/// leaderboard, fleet and search requests leave it out.
	/// </summary>
	private string SN = "vk";
	
	/// <summary>
	/// The last segment of every request hash and of the profile reply check, so the client and
	/// server hashes can only agree when both sides hold the same key.
	/// </summary>
	public string hashKey = "HASH_KEY_PLACEHOLDER";//must be equal to the variable in our database
	
	/// <summary>
	/// db_url picks one of these two prefixes per request.
	/// </summary>
	public static string SecureProtocol = "https://";
	public static string Protocol = "http://";
	public static string baseUrl = "game-server.example/api/";//No need to include http://

	[NonSerialized]
	public bool profile_loaded=false;//become True when profile is actually loaded
	/// <summary>
	/// Set by a verified profile that carries a nick, and by the setname.php and seteq.php replies;
	/// nothing here clears it.
	/// </summary>
	public bool profile_isRegistred=false;
	/// <summary>
	/// Only a flag: OnGetProfile keeps loading the profile after setting it.
	/// </summary>
	public bool profile_banned=false;
	
	private static Dictionary<string,int> adu;
	
	/// <summary>
	/// Raw body of the latest findplayer.php reply; FindPlayer empties it when a new search starts.
	/// </summary>
	public string FindResponce = string.Empty;
	
	public void  Awake ()
	{
		//It's a singleton
		if(I != null){
			// Destroying the whole GameObject, not just this component, also removes anything else
			// attached to the duplicate.
			GameObject.Destroy(this.gameObject);
			return;
		}else{
			//The first one
			I = this;
			// Keeps the object, and with it any running request coroutines, alive across scene
			// loads.
			GameObject.DontDestroyOnLoad(this.gameObject);
			// DontDestroyOnLoad acts on root objects, and detaching here keeps the object from
			// depending on a parent that a scene load may remove.
			transform.parent = null;//Move object to root level
		}
	}
	
	public void Start ()
    {
		// Started by name, so StopCoroutine("Php_Start") could stop it.
		StartCoroutine("Php_Start");
	}
	
	/// <summary>
	/// Only records the id and the flag; sending requests is left to the caller.
	/// </summary>
	public void PerformLogin(string _uid)
	{
		this.uid = _uid;
		logged_in = true;
	}
	
	IEnumerator Php_Start()
	{
		
		// The empty branch means that with DbgMode on outside the editor no login runs and the
		// profile request below uses the current uid.
		if(DbgMode && ! Application.isEditor){
		}else{
			// Polls once per frame until the social network finishes initializing.
			while(SocialNetwork.Status != SocialNetworkStatus.Initialized)
			{
				yield return null;
			}
			
			if( SocialNetwork.Instance.CurrentUser == null ){
				// A second wait, once per frame, because initialization can finish before the
				// current user is known.
				while( SocialNetwork.Instance.CurrentUser == null ){
					yield return null;
				}
			}
			
			// The prefixed id becomes uid, which every later request sends and hashes.
			PerformLogin(SocialNetwork.Instance.CurrentUser.UserIdWidthPrefix);
		}
		

		// In LocalFile mode nothing is requested; otherwise the first profile load also asks the
		// server for the bonus check.
		if(GlobalSettings.DatabaseMode == DatabaseMode.LocalFile)
		{
		}
		else 
		{
			GetProfile(string.Empty, true);
		}
	}
	
	
	string db_url {
		// HTTPS is used when the page is HTTPS or the URL parameters are missing. For example,
		// with IsHttps false and the parameters set, the URL is Protocol followed by baseUrl.
		get { return (SocialNetwork.IsHttps || ! SocialNetwork.IsUrlParamsIsSet ? SecureProtocol : Protocol) + baseUrl; }
	}
	

	public void GetProfile(string nick, bool isCheckBonus)
	{
		// Returns without sending in LocalFile mode, so OnGetProfile never runs there.
		if(GlobalSettings.DatabaseMode == DatabaseMode.LocalFile){return;}
		WWWForm form = new WWWForm();
		form.AddField("user_id", this.uid );
		
		// An empty nick leaves the nickname field out of the form altogether.
		if(nick != string.Empty)
		{
			form.AddField("nickname",nick);
		}
		

		if(isCheckBonus)
		{
			// The bonus field is sent only as 1; when not requested it is absent rather than 0.
			form.AddField("bonus",1);
		}
		
		form.AddField("sn", this.SN );
        int rnd = GetRandomValue();
		form.AddField("rnd", rnd );//random value
		// Only uid and rnd are hashed. With uid "u1" and rnd 42 the input is "u1-42-" followed by
		// hashKey, so nickname and bonus are not covered by it.
		form.AddField("hash", Md5.Md5Sum(this.uid + "-" + rnd +"-" + this.hashKey));
		// rnd travels with the request so OnGetProfile can compare it with the value the server
		// echoes back.
		StartCoroutine(WaitingForResponse(new WWW(db_url + "getprofile4.php", form), OnGetProfile, "getprofile4.php", rnd));
	}
	
	public static int GetRandomValue()
	{
		// The integer overload of Range excludes its upper bound, so values run from 0 to 65499.
		return UnityEngine.Random.Range(0,65500);
	}
	
	/// <summary>
	/// Checks run in a fixed order: the plain-text rejection, then the response hash, then the
	/// echoed rnd. Any failure logs and returns before Kostyl or the flags are touched.
	/// </summary>
	void OnGetProfile(string response, string request_name, int real_rdn)
	{
        if (Application.isEditor) {
            Debug.Log("RESPONSE: " + response);
        }
		
		// The server answers with this plain text instead of JSON when it rejects the request
		// hash; returning here avoids deserializing it.
		if(response == "incorrect hash")
		{
			DebugResponse(response, request_name, real_rdn);
			return;
		}
		
		ProfileFromServer pfs = JsonReader.Deserialize<ProfileFromServer>(response);

		// int.Parse throws if the reply's rnd is null or not an integer, which ends the callback
		// before anything is stored.
		int rdnServer = int.Parse(pfs.rnd);
		string responseHash = pfs.responseHash;

		Debug.Log(I.uid+" / "+pfs.uid);
		// The input is uid, money, gold, the listed item fields, rnd and hashKey, in this order
		// and joined by "-". Adding a field to this chain or reordering it must be matched on the
		// server, or every profile reply fails the comparison below.
		string realHash =  Md5.Md5Sum(
			pfs.uid+"-"+
			pfs.money+"-"+
			pfs.gold+"-"+
			pfs.item_c_ch+"-"+
			pfs.item_c_xa+"-"+
			pfs.item_c_su27+"-"+
			pfs.item_c_yf23+"-"+
			pfs.item_c_f22+"-"+
			pfs.item_c_f35+"-"+
			pfs.item_c_su+"-"+
			pfs.item_c_f117+"-"+
			pfs.item_c_f184+"-"+
			pfs.item_c_pakfa+"-"+
			pfs.item_h_m201+"-"+
			pfs.item_h_m301+"-"+
			pfs.item_h_atw+"-"+
			pfs.item_h_at1+"-"+
			pfs.item_h_gau16+"-"+
			pfs.item_h_hf1+"-"+
			pfs.item_h_stg+"-"+
			pfs.item_h_tpst+"-"+
			pfs.item_h_clr_r+"-"+
			pfs.item_h_clr_b+"-"+
			pfs.item_h_clr_camo1+"-"+
			pfs.item_h_clr_yel+"-"+
			
			pfs.rnd+"-"+
			this.hashKey
		);
		
		// An exact string comparison: the server must produce the digest in the same text form
		// Md5.Md5Sum returns.
		if(realHash == responseHash)
		{
			Debug.Log("hash OK! "+Time.time);
		}
		else
		{
			Debug.Log("hash ERROR! real_hash: "+realHash+", server_hash: "+responseHash+" "+Time.time);
			DebugResponse(response, request_name, real_rdn);
			return;
		}
		
		// The server must echo the rnd this request sent; for example, if 42 was sent and 17 came
		// back, the reply is dropped.
		if(real_rdn == rdnServer)
		{
			Debug.Log("rnd OK! "+Time.time);
		}
		else
		{
			Debug.Log("rnd ERROR! real_rnd: "+real_rdn+", server_rnd: "+rdnServer+Time.time);
			DebugResponse(response, request_name, real_rdn);
			return;
		}
		
		// Any one condition is enough. money 999999 sets the flag, while money 999998 with gold
		// 9998 and status_ban 0 does not.
		if(pfs.status_ban==1 || pfs.money>=999999 || pfs.gold>=9999)
		{
			Debug.Log("YOU BANNED");
			profile_banned = true;
		}
		
		Debug.Log("getprofile! uid: "+pfs.uid+", gold: "+pfs.gold);
		
		// Stored before ParseByedItems because that method reads Kostyl.profile_from_json.
		Kostyl.profile_from_json = pfs;
		ParseByedItems();

		// From here on, later requests send and hash the server's uid.
		this.uid = Kostyl.profile_from_json.uid;
		
		profile_loaded = true;
		// An empty or missing nick leaves profile_isRegistred unchanged rather than clearing it.
		if (!String.IsNullOrEmpty(Kostyl.profile_from_json.nick)) {
			profile_isRegistred = true;
		}
		
		// Decrement with a floor at zero, so extra replies cannot drive the counter negative.
		getprofile_counter--;
		if (getprofile_counter < 0) {
			getprofile_counter = 0;
		}
	}
	

	/// <summary>
	/// Hash input is uid, rnd and hashKey. If the request fails, WaitingForResponse calls this
	/// again after 5 seconds.
	/// </summary>
	public void GetLeads()
	{
		Debug.Log("GetLeads");
		WWWForm form = new WWWForm();
		form.AddField("user_id", this.uid );
        int rnd = GetRandomValue();
		form.AddField("rnd", rnd );
		form.AddField("hash", Md5.Md5Sum(this.uid +"-"+ rnd +"-"+ this.hashKey));
		StartCoroutine(WaitingForResponse(new WWW(db_url + "leads50.php", form), OnGetLeads, "leads50.php", rnd));
	}
	
	void OnGetLeads(string response, string request_name, int real_rdn)
	{
		Debug.Log("OnGetLeads");
        if (Application.isEditor) {
            Debug.Log("RESPONSE: " + response);
        }
		
		// The reply is a JSON array. Its elements are copied by index into Kostyl.leads_from_json,
		// and no hash or rnd check is made.
		LeadsFromServer[] lfs = JsonReader.Deserialize<LeadsFromServer[]>(response);
		
		for (int i = 0; i < lfs.Length; ++i)
		{
			Kostyl.leads_from_json[i]=lfs[i];
		}
		
		if (BB_Customizer.instance!=null) {
			// SendMessage reaches the customizer by method name, and only when one exists.
			BB_Customizer.instance.SendMessage("OnGetLeaders");
		}
	}
	
	/// <summary>
	/// uid is sent as fleet_id; the fleet name goes in the form but not in the hash.
	/// </summary>
	public void CreateFleet(string fleetName)
	{
		Debug.Log("CreateFleet: "+fleetName);
		WWWForm form = new WWWForm();
		form.AddField("fleet_id", this.uid );
		form.AddField("name", fleetName );
        int rnd = GetRandomValue();
		form.AddField("rnd", rnd );
		form.AddField("hash", Md5.Md5Sum(this.uid +"-"+ rnd +"-"+ this.hashKey));
		StartCoroutine(WaitingForResponse(new WWW(db_url + "createfleet.php", form), OnCreateFleet, "createfleet.php", rnd));
	}
	
	/// <summary>
	/// The body is only logged in the editor; any reply, whatever its content, triggers the
	/// OnFleetCreated message.
	/// </summary>
	void OnCreateFleet(string response, string request_name, int real_rdn)
	{
		Debug.Log("OnCreateFleet");
        if (Application.isEditor) {
            Debug.Log("RESPONSE: " + response);
        }
		
		if (BB_Customizer.instance!=null) {
			BB_Customizer.instance.SendMessage("OnFleetCreated");
		}
	}
	
	/// <summary>
	/// Same fleet_id and hash layout as CreateFleet, without a name.
	/// </summary>
	public void GetFleets()
	{
		Debug.Log("GetFleets: ");
		WWWForm form = new WWWForm();
		form.AddField("fleet_id", this.uid );
        int rnd = GetRandomValue();
		form.AddField("rnd", rnd );
		form.AddField("hash", Md5.Md5Sum(this.uid +"-"+ rnd +"-"+ this.hashKey));
		Debug.Log("REQUEST: getprofile, uid: "+this.uid+", rnd: " + rnd);
		StartCoroutine(WaitingForResponse(new WWW(db_url + "getfleet.php", form), OnGetFleets, "getfleet.php", rnd));
	}
	
	void OnGetFleets(string response, string request_name, int real_rdn)
	{
		Debug.Log("OnGetFleets");
        if (Application.isEditor) {
            Debug.Log("RESPONSE: " + response);
        }
		
		// Deserialized and stored without any hash or rnd check.
		FleetsFromServer ffs = JsonReader.Deserialize<FleetsFromServer>(response);
		
		Kostyl.fleets_from_json = ffs;
		
		if (BB_Customizer.instance!=null) {
			BB_Customizer.instance.SendMessage("OnFleetUpdated");
		}
	}
	
	
	/// <summary>
	/// Clears BB_PlayerInfo's list of bought items, re-adds each item field of the stored profile
	/// under its field name, then notifies the customizer.
	/// </summary>
	void ParseByedItems()
	{
		BB_PlayerInfo.instance.FreeByedList();

		BB_PlayerInfo.instance.AddBuyedItem("item_c_ch", Kostyl.profile_from_json.item_c_ch);
		BB_PlayerInfo.instance.AddBuyedItem("item_c_xa", Kostyl.profile_from_json.item_c_xa);
		BB_PlayerInfo.instance.AddBuyedItem("item_c_su27", Kostyl.profile_from_json.item_c_su27);
		BB_PlayerInfo.instance.AddBuyedItem("item_c_yf23", Kostyl.profile_from_json.item_c_yf23);
		BB_PlayerInfo.instance.AddBuyedItem("item_c_f22", Kostyl.profile_from_json.item_c_f22);
		BB_PlayerInfo.instance.AddBuyedItem("item_c_f35", Kostyl.profile_from_json.item_c_f35);
		BB_PlayerInfo.instance.AddBuyedItem("item_c_su", Kostyl.profile_from_json.item_c_su);
		BB_PlayerInfo.instance.AddBuyedItem("item_c_f117", Kostyl.profile_from_json.item_c_f117);
		BB_PlayerInfo.instance.AddBuyedItem("item_c_f184", Kostyl.profile_from_json.item_c_f184);
		BB_PlayerInfo.instance.AddBuyedItem("item_c_pakfa", Kostyl.profile_from_json.item_c_pakfa);
		BB_PlayerInfo.instance.AddBuyedItem("item_c_x12", Kostyl.profile_from_json.item_c_x12);
		BB_PlayerInfo.instance.AddBuyedItem("item_c_x12b", Kostyl.profile_from_json.item_c_x12b);
		
		BB_PlayerInfo.instance.AddBuyedItem("item_h_m201", Kostyl.profile_from_json.item_h_m201);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_m2013", Kostyl.profile_from_json.item_h_m2013);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_m301", Kostyl.profile_from_json.item_h_m301);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_m401", Kostyl.profile_from_json.item_h_m401);
		
		BB_PlayerInfo.instance.AddBuyedItem("item_h_atw", Kostyl.profile_from_json.item_h_atw);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_atw2", Kostyl.profile_from_json.item_h_atw2);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_at1", Kostyl.profile_from_json.item_h_at1);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_at2", Kostyl.profile_from_json.item_h_at2);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_gau16", Kostyl.profile_from_json.item_h_gau16);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_gaud", Kostyl.profile_from_json.item_h_gaud);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_gaudp", Kostyl.profile_from_json.item_h_gaudp);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_x1", Kostyl.profile_from_json.item_h_x1);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_x2", Kostyl.profile_from_json.item_h_x2);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_x3", Kostyl.profile_from_json.item_h_x3);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_gauh", Kostyl.profile_from_json.item_h_gauh);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_gauss", Kostyl.profile_from_json.item_h_gauss);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_rail", Kostyl.profile_from_json.item_h_rail);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_hf1", Kostyl.profile_from_json.item_h_hf1);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_stg", Kostyl.profile_from_json.item_h_stg);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_stg2", Kostyl.profile_from_json.item_h_stg2);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_stg3", Kostyl.profile_from_json.item_h_stg3);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_tpst", Kostyl.profile_from_json.item_h_tpst);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_tpst2", Kostyl.profile_from_json.item_h_tpst2);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_tpst3", Kostyl.profile_from_json.item_h_tpst3);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_m2", Kostyl.profile_from_json.item_h_m2);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_m3", Kostyl.profile_from_json.item_h_m3);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_m4", Kostyl.profile_from_json.item_h_m4);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_f1", Kostyl.profile_from_json.item_h_f1);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_ax4", Kostyl.profile_from_json.item_h_ax4);
		
		BB_PlayerInfo.instance.AddBuyedItem("item_h_r1", Kostyl.profile_from_json.item_h_r1);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_r2", Kostyl.profile_from_json.item_h_r2);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_c12", Kostyl.profile_from_json.item_h_c12);
		BB_PlayerInfo.instance.AddBuyedItem("item_a_sr", Kostyl.profile_from_json.item_a_sr);
		BB_PlayerInfo.instance.AddBuyedItem("item_a_sr2", Kostyl.profile_from_json.item_a_sr2);
		BB_PlayerInfo.instance.AddBuyedItem("item_a_ik2", Kostyl.profile_from_json.item_a_ik2);
		
		BB_PlayerInfo.instance.AddBuyedItem("item_h_clr_r", Kostyl.profile_from_json.item_h_clr_r);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_clr_b", Kostyl.profile_from_json.item_h_clr_b);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_clr_camo1", Kostyl.profile_from_json.item_h_clr_camo1);
		BB_PlayerInfo.instance.AddBuyedItem("item_h_clr_yel", Kostyl.profile_from_json.item_h_clr_yel);
		
		BB_PlayerInfo.instance.AddBuyedItem("item_c_clr_ak", Kostyl.profile_from_json.item_c_clr_ak);
		
		BB_PlayerInfo.instance.AddBuyedItem("item_yf23_clr_b", Kostyl.profile_from_json.item_yf23_clr_b);
		
		BB_PlayerInfo.instance.AddBuyedItem("item_su_clr_w", Kostyl.profile_from_json.item_su_clr_w);
		
		BB_PlayerInfo.instance.AddBuyedItem("item_f184_clr_ph", Kostyl.profile_from_json.item_f184_clr_ph);
		BB_PlayerInfo.instance.AddBuyedItem("item_f184_clr_w", Kostyl.profile_from_json.item_f184_clr_w);
		
		BB_PlayerInfo.instance.AddBuyedItem("item_pakfa_clr_r", Kostyl.profile_from_json.item_pakfa_clr_r);
		
		// The consumable is added only when the count is positive; zero or negative counts are
		// skipped.
		if (Kostyl.profile_from_json.item_rkit > 0) {
			BB_PlayerInfo.instance.AddConsumables("item_rkit",Kostyl.profile_from_json.item_rkit);
		}
	
		
		
		
		// Sent after every item has been added, so the customizer receives OnItemParsed with the
		// list already filled.
		if (BB_Customizer.instance!=null) {
			BB_Customizer.instance.SendMessage("OnItemParsed");
		}
	}
	
	/// <summary>
	/// Hash input is uid, money, gold, frags, deaths, rnd and hashKey joined by "-". For example,
	/// uid "u1", 100 money, 0 gold, 3 frags, 1 death and rnd 42 give "u1-100-0-3-1-42-" followed by
	/// hashKey.
	/// </summary>
	public void SetProfile(int money_plus_value, int gold_plus_value, int add_frags, int add_deaths)
	{
		int rnd = GetRandomValue();
		String hash_line =  uid+"-"+money_plus_value+"-"+gold_plus_value+"-"+
			add_frags+"-"+add_deaths+"-"+
			rnd+"-"+this.hashKey;

		// The keys here are the names the server reads after it decodes "args".
		var dct_args = new Hashtable {
			{"user_id",uid},
			{"sn",SN},
			{"money_plus", money_plus_value},
			{"gold_plus",gold_plus_value},
			{"frags", add_frags},
			{"deaths", add_deaths},
			{"rnd", rnd},
			{"hash", Md5.Md5Sum(hash_line)}
		};

		var form = new WWWForm();
		// Serialized to JSON, encoded as ASCII bytes, then Base64, and sent as the single form
		// field "args".
		form.AddField("args", Convert.ToBase64String(Encoding.ASCII.GetBytes(JSONExtender.ToJSON(dct_args, false))));
		StartCoroutine(WaitingForResponse(new WWW(db_url + "setprofile_new_end3.php", form), OnSetProfile, "setprofile_new_end3.php", rnd));
	}
	
	/// <summary>
	/// Only the literal rejection is detected; any other reply is ignored.
	/// </summary>
	void OnSetProfile(string response, string request_name, int real_rdn)
	{
        if (Application.isEditor) {
            Debug.Log("set_pro: " + response);
        }
		
		if(response == "incorrect hash")
		{
			DebugResponse(response, request_name, real_rdn);
			Debug.Log("OnSetProfile");
			return;
		}
	}
	
	/// <summary>
	/// Hash input is uid, count, rnd and hashKey; with uid "u1", count 5 and rnd 42 that is
	/// "u1-5-42-" followed by hashKey.
	/// </summary>
	public void SetConsumables(int item_rkit)
	{
		Debug.Log("REQUEST: setprofile, "+uid);
		WWWForm form = new WWWForm();
		form.AddField("user_id", this.uid );
		form.AddField("sn", this.SN );
		form.AddField("item_rkit", item_rkit );
        int rnd = GetRandomValue();
		form.AddField("rnd", rnd );
		string hash_line=this.uid+"-"+item_rkit+"-"+rnd+"-"+this.hashKey;
		form.AddField("hash", Md5.Md5Sum( hash_line ) );
		StartCoroutine(WaitingForResponse(new WWW(db_url + "setconsumable.php", form), OnSetConsumables, "setconsumable.php", rnd));
	}
	
	void OnSetConsumables(string response, string request_name, int real_rdn)
	{
        if (Application.isEditor) {
            Debug.Log("set_cons: " + response);
        }
		
		if(response == "incorrect hash")
		{
			DebugResponse(response, request_name, real_rdn);
			Debug.Log("OnSetConsumables");
			return;
		}
	}
	
	/// <summary>
	/// Hash input is uid, ban, rnd and hashKey, and the request goes to banself.php.
	/// </summary>
	public void SetBan(int ban)
	{
		Debug.Log("REQUEST: setprofile, "+uid);
		WWWForm form = new WWWForm();
		form.AddField("user_id", this.uid );
		form.AddField("sn", this.SN );
		form.AddField("item_rkit", ban );
        int rnd = GetRandomValue();
		form.AddField("rnd", rnd );
		string hash_line=this.uid+"-"+ban+"-"+rnd+"-"+this.hashKey;
		form.AddField("hash", Md5.Md5Sum( hash_line ) );
		StartCoroutine(WaitingForResponse(new WWW(db_url + "banself.php", form), OnSetBan, "banself.php", rnd));
	}
	
	void OnSetBan(string response, string request_name, int real_rdn)
	{
        if (Application.isEditor) {
            Debug.Log("ban_self: " + response);
        }
		
		if(response == "incorrect hash")
		{
			DebugResponse(response, request_name, real_rdn);
			Debug.Log("OnSetConsumables");
			return;
		}
	}
	
	/// <summary>
	/// The nick is sent but not hashed; the hash covers only uid, rnd and hashKey.
	/// </summary>
	public void SetNick(string nick)
	{
		Debug.Log("REQUEST: setprofile, "+uid);
		WWWForm form = new WWWForm();
		form.AddField("user_id", this.uid );
		form.AddField("sn", this.SN );
		form.AddField("nick", nick );
        int rnd = GetRandomValue();
		form.AddField("rnd", rnd );
		string hash_line=this.uid+"-"+rnd+"-"+this.hashKey;
		form.AddField("hash", Md5.Md5Sum( hash_line ) );
		StartCoroutine(WaitingForResponse(new WWW(db_url + "setname.php", form), OnSetNick, "setname.php", rnd));
	}
	
	void OnSetNick(string response, string request_name, int real_rdn)
	{
        if (Application.isEditor) {
            Debug.Log("set_nick: " + response);
        }
		
		if(response == "incorrect hash")
		{
			DebugResponse(response, request_name, real_rdn);
			Debug.Log("OnSetNick");
			return;
		}
		
		// Any reply other than the literal rejection counts as success: the profile is marked
		// registered and BB_PlayerInfo is flagged to reset its profile.
		profile_isRegistred = true;
		BB_PlayerInfo.instance._needToresetProfile = true;
		
		if (BB_Customizer.instance!=null) {
			BB_Customizer.instance.SendMessage("OnNameChanged");
		}
	}
	
	/// <summary>
	/// Hash input is uid, goldwant, rnd and hashKey.
	/// </summary>
	public void SetPremium(int goldwant)
	{
		Debug.Log("REQUEST: SetPremium, "+uid);
		WWWForm form = new WWWForm();
		form.AddField("user_id", this.uid );
		form.AddField("sn", this.SN );
		form.AddField("gold", goldwant );
        int rnd = GetRandomValue();
		form.AddField("rnd", rnd );
		string hash_line=this.uid+"-"+goldwant+"-"+rnd+"-"+this.hashKey;
		form.AddField("hash", Md5.Md5Sum( hash_line ) );
		StartCoroutine(WaitingForResponse(new WWW(db_url + "setpremium.php", form), OnSetPremium, "setpremium.php", rnd));
	}
	
	void OnSetPremium(string response, string request_name, int real_rdn)
	{
        if (Application.isEditor) {
            Debug.Log("OnSetPremium: " + response);
        }
		
		if(response == "incorrect hash")
		{
			DebugResponse(response, request_name, real_rdn);
			Debug.Log("OnSetNick");
			return;
		}
		
		if (BB_Customizer.instance!=null) {
			// Sent for any reply other than the literal rejection.
			BB_Customizer.instance.SendMessage("OnPremiumGeted");
		}
	}
	
	/// <summary>
	/// Like SetNick, the smx value is sent but not hashed.
	/// </summary>
	public void SetSMX(string smx)
	{
		Debug.Log("REQUEST: setprofile, "+uid);
		WWWForm form = new WWWForm();
		form.AddField("user_id", this.uid );
		form.AddField("sn", this.SN );
		form.AddField("smx", smx );
        int rnd = GetRandomValue();
		form.AddField("rnd", rnd );
		string hash_line=this.uid+"-"+rnd+"-"+this.hashKey;
		form.AddField("hash", Md5.Md5Sum( hash_line ) );
		StartCoroutine(WaitingForResponse(new WWW(db_url + "seteq.php", form), OnSetSMX, "seteq.php", rnd));
	}
	
	void OnSetSMX(string response, string request_name, int real_rdn)
	{
        if (Application.isEditor) {
            Debug.Log("set_nick: " + response);
        }
		
		profile_isRegistred = true;
		
		if(response == "incorrect hash")
		{
			DebugResponse(response, request_name, real_rdn);
			Debug.Log("OnSetSXM");
			return;
		}
	}
	
	public void FindPlayer(string nick)
	{
		// Emptied first so that a non-empty FindResponce indicates a reply has arrived since this
		// search began.
		FindResponce="";
		Debug.Log("REQUEST: findprofile, "+uid);
		WWWForm form = new WWWForm();
		form.AddField("user_id", this.uid );
		form.AddField("nick", nick );
        int rnd = GetRandomValue();
		form.AddField("rnd", rnd );
		// Unlike SetNick, the searched nick is part of the hash: uid, nick, rnd and hashKey.
		string hash_line=this.uid+"-"+nick+"-"+rnd+"-"+this.hashKey;
		Debug.Log(this.uid+"-"+nick+"-"+rnd);
		form.AddField("hash", Md5.Md5Sum( hash_line ) );
		StartCoroutine(WaitingForResponse(new WWW(db_url + "findplayer.php", form), OnFindPlayer, "findplayer.php", rnd));
	}
	void OnFindPlayer(string response, string request_name, int real_rdn)
	{
		// Stored before the check, so a rejection also ends up in FindResponce as the text
		// "incorrect hash".
		FindResponce=response;
		
        if (Application.isEditor) {
            Debug.Log("find_pro: " + response);
        }
		
		if(response == "incorrect hash")
		{
			DebugResponse(response, request_name, real_rdn);
			Debug.Log("OnSetProfile");
			return;
		}
	}
	
	/// <summary>
	/// cnt defaults to 1. Hash input is uid, price, priceGold, cnt, itemIdx, rnd and hashKey; for
	/// example "u1-300-0-1-item_h_m301-42-" followed by hashKey.
	/// </summary>
	public void BuyItem(string itemIdx, int price, int priceGold, int cnt=1)
	{
		int rnd = GetRandomValue();
		String hash_line =  uid+"-"+price+"-"+priceGold+"-"+
			cnt+"-"+itemIdx+"-"+
			rnd+"-"+this.hashKey;

		// Packed the same way as SetProfile, so the server decodes one Base64 JSON "args" field.
		var dct_args = new Hashtable {
			{"user_id",uid},
			{"sn",SN},
			{"price", price},
			{"priceGold", priceGold},
			{"cnt", cnt},
			{"itemidx", itemIdx},
			{"rnd", rnd},
			{"hash", Md5.Md5Sum(hash_line)}
		};

		var form = new WWWForm();
		form.AddField("args", Convert.ToBase64String(Encoding.ASCII.GetBytes(JSONExtender.ToJSON(dct_args, false))));
		StartCoroutine(WaitingForResponse(new WWW(db_url + "buyitem_new.php", form), OnBuyItem, "buyitem_new.php", rnd));
	}
	void OnBuyItem(string response, string request_name, int real_rdn)
	{
        if (Application.isEditor) {
            Debug.Log("set_item: " + response);
        }
		
		if(response == "incorrect hash")
		{
			DebugResponse(response, request_name, real_rdn);
			Debug.Log("OnBuyItem");
			return;
		}
		
		// The customizer is told OnBuyItem for any reply other than the literal rejection.
		BB_Customizer.instance.SendMessage("OnBuyItem");
	}

	/// <summary>
	/// Hash input is uid, money, gold, rnd and hashKey, and the values are sent as cnvmoney and
	/// cnvgold.
	/// </summary>
	public void ConvertMoney(int money, int gold)
	{
		Debug.Log("REQUEST: ConvertMoney, "+uid);
		WWWForm form = new WWWForm();
		form.AddField("user_id", this.uid );
		form.AddField("sn", this.SN );
		form.AddField("cnvmoney", money );
		form.AddField("cnvgold", gold );
		int rnd = GetRandomValue();
		form.AddField("rnd", rnd );
		string hash_line=this.uid+"-"+money+"-"+gold+"-"+rnd+"-"+this.hashKey;
		form.AddField("hash", Md5.Md5Sum( hash_line ) );
		StartCoroutine(WaitingForResponse(new WWW(db_url + "convmng.php", form), OnConvertMoney,"convmng.php", rnd));
	}

	void OnConvertMoney(string response, string request_name, int real_rdn)
	{
        if (Application.isEditor) {
            Debug.Log("set_item: " + response);
        }
		
		if(response == "incorrect hash")
		{
			DebugResponse(response, request_name, real_rdn);
			Debug.Log("OnConvertMoney Error");
			return;
		}
		
		// Reuses the OnBuyItem message, so the customizer treats a conversion like a purchase.
		BB_Customizer.instance.SendMessage("OnBuyItem");
	}
	
	//-------------------------------------------------------------------------
	//------------------------SUPPORTSTANDARD FUNCTION-------------------------
	//-------------------------------------------------------------------------
	
    public IEnumerator WaitingForResponse(WWW www, RequestCallback callback, string request_name, int wait_for_this_random_id)
    {
        // Yielding the WWW suspends the coroutine until the download finishes, successfully or
        // not.
        yield return www;

        // check for errors
        if (www.error == null)
        {
            // A null callback means the reply body is simply discarded.
            if (callback != null)
            {
				callback(www.text, request_name, wait_for_this_random_id);
				callback = null;
            }


        }
        else
        {
			// The error path only logs and reacts; no callback runs, so the On... methods never
			// see failed requests.
			Debug.Log("Failed: "+ request_name);
			Debug.Log(www.error);

			if(www.error.Contains("SecurityException: No valid crossdomain policy"))
				Debug.LogError(GetType() +": db server unaccessible (crossdomain issue). "+ DateTime.Now);

			if(www.error.Contains("404 Not Found"))
				Debug.LogError(GetType() +": db server unaccessible (404). "+ DateTime.Now);
			
			
			// Only a failed profile request tells the main menu, if one exists, that the server is
			// down.
			if(request_name == "getprofile4.php")
			{
				if (MainMenuHud.instance != null) {
					MainMenuHud.instance.PhpDown();
				}
			}
			
			if(request_name == "convmng.php" )
			{
				
			}
			
			if(request_name == "leads50.php" )
			{
				// A failed leaderboard request is retried through Invoke after 5 seconds; each new
				// failure schedules another retry.
				Invoke("GetLeads", 5f);
			}
        }
		
		www.Dispose();
    }
	

	/// <summary>
	/// Logs the request name, the raw body and the rnd that was sent, in one line.
	/// </summary>
	public void DebugResponse(string s, string request_name, int rnd){
		Debug.Log( string.Format( "RESPONSE [{0}]: {1} ...{2}", request_name, s, rnd ) );
	}
}
