/// <summary>
/// The profile getprofile4.php answers: the signed fields, the echoed rnd and the response hash.
/// </summary>
public class ProfileFromServer
{
    /// <summary>
    /// Every field is public with no initializer, so the strings start null and the ints start at
    /// zero until something fills them.
    /// </summary>
    public string uid;
    public string rnd;
    public string responseHash;
    public string nick;
    public int money;
    public int gold;
    /// <summary>
    /// status_ban is held as an int, so any number can arrive, not just 0 or 1.
    /// </summary>
    public int status_ban;
    public int item_rkit;

    /// <summary>
    /// Each name in these comma lists is a separate int field with its own value; the grouping only
    /// shares a declaration line.
    /// </summary>
    public int item_a_ik2, item_a_sr, item_a_sr2;
    public int item_c_ch, item_c_clr_ak, item_c_f117, item_c_f184, item_c_f22, item_c_f35, item_c_pakfa, item_c_su,
        item_c_su27, item_c_x12, item_c_x12b, item_c_xa, item_c_yf23;
    public int item_f184_clr_ph, item_f184_clr_w, item_pakfa_clr_r, item_su_clr_w, item_yf23_clr_b;
    public int item_h_at1, item_h_at2, item_h_atw, item_h_atw2, item_h_ax4, item_h_c12, item_h_clr_b, item_h_clr_camo1,
        item_h_clr_r, item_h_clr_yel, item_h_f1, item_h_gau16, item_h_gaud, item_h_gaudp, item_h_gauh, item_h_gauss,
        item_h_hf1, item_h_m2, item_h_m201, item_h_m2013, item_h_m3, item_h_m301, item_h_m4, item_h_m401, item_h_r1,
        item_h_r2, item_h_rail, item_h_stg, item_h_stg2, item_h_stg3, item_h_tpst, item_h_tpst2, item_h_tpst3, item_h_x1,
        item_h_x2, item_h_x3;
}
