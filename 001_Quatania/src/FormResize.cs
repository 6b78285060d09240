using System;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace Quatania
{
    /// <summary>
    /// Chooses the side and the delta, and resizes the selected section title blocks as often as
    /// wanted before closing.
    /// </summary>
    public partial class FormResize : Form
    {
        private CdSeManger csm;
        private IDizionarioMgd diz;

        public FormResize(CdSeManger _csm, IDizionarioMgd _diz)
        {
            InitializeComponent();
            csm = _csm;
            diz = _diz;
            Text = diz.TrMsg("Ridimensiona cartigli sezione");
            l_Lato.Text = diz.TrMsg("Lato");
            l_Delta.Text = diz.TrMsg("Delta");
            b_Resize.Text = diz.TrMsg("Ridimensiona");
            b_Close.Text = diz.TrMsg("Chiudi");
            cb_Lato.Items.AddRange(new object[] { diz.TrMsg("Sinistra"), diz.TrMsg("Destra"), diz.TrMsg("Alto") });
            // The items follow CdSeManger.LATO, which starts at 1.
            cb_Lato.SelectedIndex = (int)csm.Lato - 1;
            tb_Delta.Text = csm.Delta.ToString();
        }

        private void b_Resize_Click(object sender, EventArgs e)
        {
            // An empty or unreadable delta resizes nothing.
            if (!double.TryParse(tb_Delta.Text, out double delta)) return;
            csm.Lato = (CdSeManger.LATO)(cb_Lato.SelectedIndex + 1);
            csm.Delta = delta;
            csm.ResizeCDSE();
        }
    }
}
