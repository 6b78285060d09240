namespace Quatania
{
    partial class FormResize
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
            this.l_Lato = new System.Windows.Forms.Label();
            this.cb_Lato = new System.Windows.Forms.ComboBox();
            this.l_Delta = new System.Windows.Forms.Label();
            this.tb_Delta = new System.Windows.Forms.TextBox();
            this.b_Resize = new System.Windows.Forms.Button();
            this.b_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // l_Lato
            // 
            this.l_Lato.Location = new System.Drawing.Point(12, 13);
            this.l_Lato.Name = "l_Lato";
            this.l_Lato.Size = new System.Drawing.Size(60, 20);
            // 
            // cb_Lato
            // 
            this.cb_Lato.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Lato.Location = new System.Drawing.Point(78, 12);
            this.cb_Lato.Name = "cb_Lato";
            this.cb_Lato.Size = new System.Drawing.Size(120, 21);
            this.cb_Lato.TabIndex = 0;
            // 
            // l_Delta
            // 
            this.l_Delta.Location = new System.Drawing.Point(12, 42);
            this.l_Delta.Name = "l_Delta";
            this.l_Delta.Size = new System.Drawing.Size(60, 20);
            // 
            // tb_Delta
            // 
            this.tb_Delta.Location = new System.Drawing.Point(78, 41);
            this.tb_Delta.Name = "tb_Delta";
            this.tb_Delta.Size = new System.Drawing.Size(120, 20);
            this.tb_Delta.TabIndex = 1;
            // 
            // b_Resize
            // 
            this.b_Resize.Location = new System.Drawing.Point(12, 75);
            this.b_Resize.Name = "b_Resize";
            this.b_Resize.Size = new System.Drawing.Size(90, 23);
            this.b_Resize.TabIndex = 2;
            this.b_Resize.Click += new System.EventHandler(this.b_Resize_Click);
            // 
            // b_Close
            // 
            this.b_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_Close.Location = new System.Drawing.Point(108, 75);
            this.b_Close.Name = "b_Close";
            this.b_Close.Size = new System.Drawing.Size(90, 23);
            this.b_Close.TabIndex = 3;
            // 
            // FormResize
            // 
            this.AcceptButton = this.b_Resize;
            this.CancelButton = this.b_Close;
            this.ClientSize = new System.Drawing.Size(212, 110);
            this.Controls.Add(this.l_Lato);
            this.Controls.Add(this.cb_Lato);
            this.Controls.Add(this.l_Delta);
            this.Controls.Add(this.tb_Delta);
            this.Controls.Add(this.b_Resize);
            this.Controls.Add(this.b_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormResize";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label l_Lato;
        private System.Windows.Forms.ComboBox cb_Lato;
        private System.Windows.Forms.Label l_Delta;
        private System.Windows.Forms.TextBox tb_Delta;
        private System.Windows.Forms.Button b_Resize;
        private System.Windows.Forms.Button b_Close;
    }
}
