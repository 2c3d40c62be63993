// A plain local stand-in of the game's PHP server (the backend behind PhpVersionTest), not the real server.
// This file holds the profile layout: the fields a new profile starts with and the line the
// getprofile4.php response is signed with.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace GameServer
{
    public static class ProfileFields
    {
        public const int StartMoney = 5000;
        public const int StartGold = 50;

        // Every item_* field PhpVersionTest.ParseByedItems reads, plus the consumable item_rkit.
        public static readonly string[] Items =
        {
            "item_c_ch", "item_c_xa", "item_c_su27", "item_c_yf23", "item_c_f22", "item_c_f35", "item_c_su",
            "item_c_f117", "item_c_f184", "item_c_pakfa", "item_c_x12", "item_c_x12b",
            "item_h_m201", "item_h_m2013", "item_h_m301", "item_h_m401",
            "item_h_atw", "item_h_atw2", "item_h_at1", "item_h_at2", "item_h_gau16", "item_h_gaud", "item_h_gaudp",
            "item_h_x1", "item_h_x2", "item_h_x3", "item_h_gauh", "item_h_gauss", "item_h_rail", "item_h_hf1",
            "item_h_stg", "item_h_stg2", "item_h_stg3", "item_h_tpst", "item_h_tpst2", "item_h_tpst3",
            "item_h_m2", "item_h_m3", "item_h_m4", "item_h_f1", "item_h_ax4",
            "item_h_r1", "item_h_r2", "item_h_c12", "item_a_sr", "item_a_sr2", "item_a_ik2",
            "item_h_clr_r", "item_h_clr_b", "item_h_clr_camo1", "item_h_clr_yel",
            "item_c_clr_ak", "item_yf23_clr_b", "item_su_clr_w", "item_f184_clr_ph", "item_f184_clr_w",
            "item_pakfa_clr_r", "item_rkit"
        };

        // The fields PhpVersionTest.OnGetProfile puts into the response hash, in its order
        // (followed there by rnd and the shared key).
        public static readonly string[] Signed =
        {
            "uid", "money", "gold",
            "item_c_ch", "item_c_xa", "item_c_su27", "item_c_yf23", "item_c_f22", "item_c_f35", "item_c_su",
            "item_c_f117", "item_c_f184", "item_c_pakfa",
            "item_h_m201", "item_h_m301", "item_h_atw", "item_h_at1", "item_h_gau16", "item_h_hf1",
            "item_h_stg", "item_h_tpst", "item_h_clr_r", "item_h_clr_b", "item_h_clr_camo1", "item_h_clr_yel"
        };

        public static Dictionary<string, object> NewProfile(string uid)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["uid"] = uid;
            p["nick"] = "";
            p["money"] = StartMoney;
            p["gold"] = StartGold;
            p["status_ban"] = 0;
            p["premium"] = 0;
            p["smx"] = "";
            p["frags"] = 0;
            p["deaths"] = 0;
            foreach (string item in Items)
            {
                p[item] = 0;
            }
            return p;
        }

        // uid-money-gold-item_c_ch-...-item_h_clr_yel-rnd-key, ints printed plainly.
        public static string SignedLine(Dictionary<string, object> profile, string rnd, string key)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string field in Signed)
            {
                object value;
                profile.TryGetValue(field, out value);
                sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append('-');
            }
            sb.Append(rnd).Append('-').Append(key);
            return sb.ToString();
        }

        // md5 of the UTF-8 bytes, lower-case hex.
        public static string Md5(string line)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(line));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }
    }
}
