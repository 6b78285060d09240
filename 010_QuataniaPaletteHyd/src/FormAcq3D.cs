/*
 * Dialog that collects settings for a 3D pressure network: a resolve flag, the node shape, node
 * dimensions and wall thickness. The constructor fills in defaults and translates the captions
 * through TranslationManager. The closing handler blocks an OK close while any needed field fails
 * to parse as a double. The Get methods then read the accepted values, and GetY gives 0 for
 * circular nodes, whose second-dimension box is disabled.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteHyd
{
    public partial class FormAcq3D : Form
    {
        private TranslationManager diz;
        public FormAcq3D(TranslationManager _diz)
        {
            InitializeComponent();
            diz = _diz;
            ck_resolve.Checked = true;
            cb_tipoNodi.Items.Add(diz.TrMsg("Circolare"));
            cb_tipoNodi.Items.Add(diz.TrMsg("Rettangolare"));
            // The index is set before the change handler is attached below, so this default does
            // not fire it. The designer text and the Enabled line below already set label2 and
            // tb_Y for the circular choice.
            cb_tipoNodi.SelectedIndex = 0;
            tb_X.Text = "0.5";
            tb_Y.Text = "0.7";
            tb_Y.Enabled = false;
            tb_H.Text = "0.5";
            tb_sp.Text = "0.05";
            Text = diz.TrMsg(Text);
            // Only top-level controls are walked. The textbox defaults set above also pass through
            // TrMsg, which returns unchanged any text it has no entry for.
            foreach (Control c in Controls)
            {
                c.Text = diz.TrMsg(c.Text);
            }
            cb_tipoNodi.SelectedIndexChanged += new EventHandler(Cb_tipoNodi_SelectedIndexChanged);
            FormClosing += new FormClosingEventHandler(FormAcq3D_FormClosing);
        }

        private void FormAcq3D_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any other close, such as Cancel, goes through without checks.
            if (DialogResult == DialogResult.OK)
            {
                int c = 0;
                double d=0;
                if (!double.TryParse(tb_X.Text, out d))
                {
                    c += 1;
                }
                // The second dimension is checked only for the rectangular choice, matching GetY.
                if (cb_tipoNodi.SelectedIndex != 0)
                {
                    if (!double.TryParse(tb_Y.Text, out d))
                    {
                        c += 1;
                    }
                }
                if (!double.TryParse(tb_H.Text, out d))
                {
                    c += 1;
                }
                if (!double.TryParse(tb_sp.Text, out d))
                {
                    c += 1;
                }
                if (c > 0)
                {
                    MessageBox.Show(diz.TrMsg("Valori non validi!"), "CIVIL Design");
                    // Cancelling the close keeps the dialog open with the user's text, so it can
                    // be corrected.
                    e.Cancel = true;
                }                
            }
        }

        private void Cb_tipoNodi_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_tipoNodi.SelectedIndex == 0)
            {                
                label2.Text = diz.TrMsg("Diametro nodi [m]");
                tb_Y.Enabled = false;
            }
            else
            {                
                label2.Text = diz.TrMsg("Larghezza nodi [m]");
                tb_Y.Enabled = true;
            }
        }

        public bool GetResolveInterfere()
        {
            return ck_resolve.Checked;
        }

        public double GetX()
        {
            return Convert.ToDouble(tb_X.Text);
        }
        
        public double GetY()
        {
            if (cb_tipoNodi.SelectedIndex == 0)
                return 0;
            else
                return Convert.ToDouble(tb_Y.Text);
        }

        public double GetH()
        {
            return Convert.ToDouble(tb_H.Text);
        }

        public double Getsp()
        {
            return Convert.ToDouble(tb_sp.Text);
        }
    }
}
