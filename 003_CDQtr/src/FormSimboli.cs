using System;
using System.Drawing;
using System.Windows.Forms;

namespace CDQtr
{
    /// <summary>
    /// Symbol picker opened over a symbol cell: a click on a symbol chooses it and closes with OK.
    /// The symbols' art is missing: each is shown as a blank placeholder image beside its name.
    /// </summary>
    public partial class FormSimboli : Form
    {
        private static readonly string[] simboli = { "CERCHIO", "QUADRATO", "TRIANGOLO", "CROCE", "ROMBO" };

        public string TextSimbolo { get; private set; } = "";

        public FormSimboli()
        {
            InitializeComponent();
            foreach (string s in simboli)
            {
                lv_Simboli.Items.Add(s, s);
                il_Simboli.Images.Add(s, GetImageDaSimbolo(s));
            }
            // A click elsewhere closes the borderless picker without a choice.
            Deactivate += (sender, e) => Close();
        }

        /// <summary>
        /// Image of a symbol by name; a blank placeholder, since the symbols' art is not available.
        /// </summary>
        public static Image GetImageDaSimbolo(string simbolo)
        {
            Bitmap b = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(Color.White);
            return b;
        }

        /// <summary>
        /// Preselects the symbol the cell holds.
        /// </summary>
        public void setCellFromSimbolo(string simbolo)
        {
            TextSimbolo = simbolo;
            foreach (ListViewItem item in lv_Simboli.Items)
                item.Selected = item.Text == simbolo;
        }

        public Image GetImageSimbolo() => GetImageDaSimbolo(TextSimbolo);

        private void lv_Simboli_ItemActivate(object sender, EventArgs e)
        {
            if (lv_Simboli.SelectedItems.Count == 0)
                return;
            TextSimbolo = lv_Simboli.SelectedItems[0].Text;
            DialogResult = DialogResult.OK;
        }
    }
}
