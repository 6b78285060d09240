/*
 * Holds one set of transition-curve annotation options as public fields, grouped by the prefixes
 * ym_, tg_, q_ and tab_. The fields are ints, doubles and strings. Because it is a struct,
 * assigning it copies every field, so a change made on a copy never reaches the value it came
 * from.
 */
namespace CDQtr
{
    /// <summary>
    /// Annotation settings of a transition curve (clothoid or parabola). A struct: copies are
    /// edited and written back into QtrManager.Clo or QtrManager.Par.
    /// </summary>
    public struct C6_MGD
    {
        public int ym_qy;
        public double ym_sco_qy;
        public int ym_qa;
        public double ym_sco_qa;
        public string ym_tipolinea;
        public int ym_ab_dtroy;
        public double ym_dtroy;
        public int tg_qtang;
        public double tg_sco_qtang;
        public int tg_qat;
        public double tg_sco_qat;
        public string tg_tipolinea;
        public double tg_estt;
        /// <summary>
        /// Most ints in the q_ and tab_ groups pair with a string of the same name ending in t,
        /// such as q_qn with q_qnt and tab_txi with tab_txit; tab_rif has no such partner.
        /// </summary>
        public int q_qn;
        public int q_qa;
        public int q_ql;
        public int q_qaf;
        public int q_qs;
        public int q_pH;
        public string q_qnt;
        public string q_qat;
        public string q_qlt;
        public string q_qaft;
        public string q_qst;
        public string q_pHt;
        public int tab_tn;
        public int tab_ta;
        public int tab_tl;
        public int tab_taf;
        public int tab_ts;
        public int tab_ttl;
        public int tab_ttc;
        public int tab_tx;
        public int tab_ty;
        public int tab_txm;
        public int tab_tr;
        public int tab_tf;
        public int tab_tt;
        public int tab_tc;
        public int tab_pH;
        public int tab_rif;
        public string tab_tnt;
        public string tab_tat;
        public string tab_tlt;
        public string tab_taft;
        public string tab_tst;
        public string tab_ttlt;
        public string tab_ttct;
        public string tab_txt;
        public string tab_tyt;
        public string tab_txmt;
        public string tab_trt;
        public string tab_tft;
        public string tab_ttt;
        public string tab_tct;
        public string tab_pHt;
        public int tab_txi;
        public int tab_tyi;
        public string tab_txit;
        public string tab_tyit;

        /// <summary>
        /// Sets every string to empty so none is null after new C6_MGD(), while numeric fields stay
        /// 0. default(C6_MGD) and the elements of a new array skip this constructor, so their
        /// strings are null.
        /// </summary>
        public C6_MGD()
        {
            ym_tipolinea = "";
            tg_tipolinea = "";
            q_qnt = "";
            q_qat = "";
            q_qlt = "";
            q_qaft = "";
            q_qst = "";
            q_pHt = "";
            tab_tnt = "";
            tab_tat = "";
            tab_tlt = "";
            tab_taft = "";
            tab_tst = "";
            tab_ttlt = "";
            tab_ttct = "";
            tab_txt = "";
            tab_tyt = "";
            tab_txmt = "";
            tab_trt = "";
            tab_tft = "";
            tab_ttt = "";
            tab_tct = "";
            tab_pHt = "";
            tab_txit = "";
            tab_tyit = "";
        }
    }
}
