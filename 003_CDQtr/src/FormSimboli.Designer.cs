namespace CDQtr
{
    partial class FormSimboli
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lv_Simboli = new System.Windows.Forms.ListView();
            this.il_Simboli = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // il_Simboli
            // 
            this.il_Simboli.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // lv_Simboli
            // 
            this.lv_Simboli.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lv_Simboli.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_Simboli.MultiSelect = false;
            this.lv_Simboli.Name = "lv_Simboli";
            this.lv_Simboli.SmallImageList = this.il_Simboli;
            this.lv_Simboli.TabIndex = 0;
            this.lv_Simboli.View = System.Windows.Forms.View.List;
            this.lv_Simboli.ItemActivate += new System.EventHandler(this.lv_Simboli_ItemActivate);
            // 
            // FormSimboli
            // 
            this.ClientSize = new System.Drawing.Size(120, 110);
            this.Controls.Add(this.lv_Simboli);
            this.Name = "FormSimboli";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lv_Simboli;
        private System.Windows.Forms.ImageList il_Simboli;
    }
}
