/*
 * Gathers the annotation settings of an alignment under one QtrManager. Tr, Ret, Arc and Alt are
 * classes, Clo and Par are two separate C6_MGD structs, and two int fields sit on the manager
 * itself. Every class here gives its string fields an empty initial value, so a new instance holds
 * no null string, and numbers start at 0. All members are public fields with no checks, so
 * whatever a caller writes is kept as it is.
 */
namespace CDQtr
{
    /// <summary>
    /// Annotation settings of an alignment that UC_ElementData shows and edits, one group per
    /// element kind. Flags are 0/1 ints; start values are plain defaults.
    /// </summary>
    public class QtrManager
    {
        /// <summary>
        /// Tr, Ret and Arc are classes, so code holding one of these references edits the manager's
        /// settings directly, with no write-back step.
        /// </summary>
        public TR_MGD Tr = new TR_MGD();
        public RET_MGD Ret = new RET_MGD();
        public ARC_MGD Arc = new ARC_MGD();
        /// <summary>
        /// Value types: an edited copy must be written back, as UC_ElementData.EditCurva does.
        /// </summary>
        public C6_MGD Clo = new C6_MGD();
        /// <summary>
        /// Par follows the same copy rule as Clo and starts as its own instance, so edits to one
        /// never reach the other.
        /// </summary>
        public C6_MGD Par = new C6_MGD();
        /// <summary>
        /// Alt is a class like Tr and is shared by reference.
        /// </summary>
        public ALT_MGD Alt = new ALT_MGD();
        /// <summary>
        /// These two ints belong to no group and both start at 0.
        /// </summary>
        public int NI_vx_polasse;
        public int NI_Arc_Cen;
    }

    /// <summary>
    /// Settings shared by the whole alignment: polyline axis vertices and tangents, quotes, labels.
    /// </summary>
    public class TR_MGD
    {
        /// <summary>
        /// Fields are grouped by the prefixes pa_vert_, pa_tg_, pa_quota_ and it_; strings start
        /// empty and numbers at 0.
        /// </summary>
        public string pa_vert_simb = "";
        public string pa_vert_prefisso = "";
        public int pa_vert_primo_pt;
        public int pa_vert_ultimo_pt;
        public int pa_vert_tab_coord;
        public string pa_tg_tipolinea = "";
        public double pa_tg_estensione;
        public int pa_tg_punti_tan;
        public string pa_tg_simb = "";
        public int pa_tg_quota_prog;
        public double pa_tg_progi;
        public int pa_quota_ang_vert;
        public double pa_quota_sco_ang_vert;
        public int pa_quota_tangenti;
        public int pa_quota_rettifili;
        public double pa_quota_sco_tanvert;
        public int pa_quota_dist_vert;
        public double pa_quota_sco_dist_vert;
        public string it_tipolinea = "";
        public double it_trunc_len;
        public string it_rettRadius_prefix = "";
        public string it_arcRadius_prefix = "";
        public string it_clotA_prefix = "";
        public string it_parLen_prefix = "";
    }

    /// <summary>
    /// Settings of the straight (rettifilo) annotations: 0/1 flags and their labels.
    /// </summary>
    public class RET_MGD
    {
        /// <summary>
        /// Each int pairs with a string of the same name ending in t, such as d_l with d_lt and
        /// t_xi with t_xit.
        /// </summary>
        public int d_l;
        public int d_ang;
        public string d_lt = "";
        public string d_angt = "";
        public int t_l;
        public int t_ang;
        public int t_xi;
        public int t_yi;
        public int t_xf;
        public int t_yf;
        public string t_lt = "";
        public string t_angt = "";
        public string t_xit = "";
        public string t_yit = "";
        public string t_xft = "";
        public string t_yft = "";
    }

    /// <summary>
    /// Settings of the arc annotations: centre, radius, tangents, labels and table.
    /// </summary>
    public class ARC_MGD
    {
        /// <summary>
        /// Groups are c_, r_, t_, dis_ and tab_. Every dis_ and tab_ int has a string of the same
        /// name plus t, except tab_rifn, tab_rifc and tab_rifv.
        /// </summary>
        public string c_simb = "";
        public int c_tabc;
        public string c_prefisso = "";
        public int r_qrag;
        public double r_sco_qrag;
        public int r_qac;
        public double r_sco_qac;
        public string r_tipolinea = "";
        public int r_ab_tror;
        public double r_tror;
        public int t_qtang;
        public double t_sco_qtang;
        public int t_qat;
        public double t_sco_qat;
        public string t_tipolinea = "";
        public double t_estensione;
        public int dis_r;
        public int dis_ac;
        public int dis_t;
        public int dis_s;
        public int dis_f;
        public int dis_corda;
        public int dis_H;
        public string dis_rt = "";
        public string dis_act = "";
        public string dis_tt = "";
        public string dis_st = "";
        public string dis_ft = "";
        public string dis_cordat = "";
        public string dis_Ht = "";
        public int tab_r;
        public int tab_ac;
        public int tab_t;
        public int tab_s;
        public int tab_f;
        public int tab_corda;
        public int tab_H;
        public int tab_v1;
        public int tab_f20m;
        public int tab_rifn;
        public int tab_rifc;
        public int tab_rifv;
        public string tab_rt = "";
        public string tab_act = "";
        public string tab_tt = "";
        public string tab_st = "";
        public string tab_ft = "";
        public string tab_cordat = "";
        public string tab_Ht = "";
        public string tab_v1t = "";
        public string tab_f20mt = "";
    }

    /// <summary>
    /// Settings of the vertical profile (altimetria) annotations.
    /// </summary>
    public class ALT_MGD
    {
        /// <summary>
        /// offset and largTacca are the only doubles, and layer and vx_simb are standalone strings.
        /// Each liv_ and vx_ int has a matching string ending in t.
        /// </summary>
        public double offset;
        public double largTacca;
        public string layer = "";
        public string vx_simb = "";
        public int liv_dq;
        public int liv_ll;
        public int liv_pend;
        public int vx_prog;
        public int vx_quota;
        public int vx_pendEnt;
        public int vx_pendUsc;
        public int vx_varPend;
        public int vx_r;
        public int vx_tang;
        public int vx_freccia;
        public int vx_progi_curva;
        public int vx_progf_curva;
        public string liv_dqt = "";
        public string liv_llt = "";
        public string liv_pendt = "";
        public string vx_progt = "";
        public string vx_quotat = "";
        public string vx_pendEntt = "";
        public string vx_pendUsct = "";
        public string vx_varPendt = "";
        public string vx_rt = "";
        public string vx_tangt = "";
        public string vx_frecciat = "";
        public string vx_progi_curvat = "";
        public string vx_progf_curvat = "";
    }
}
