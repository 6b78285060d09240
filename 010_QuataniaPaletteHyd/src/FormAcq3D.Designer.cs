namespace Quatania.PaletteHyd
{
    partial class FormAcq3D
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
            this.label1 = new System.Windows.Forms.Label();
            this.ck_resolve = new System.Windows.Forms.CheckBox();
            this.cb_tipoNodi = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_X = new System.Windows.Forms.TextBox();
            this.tb_Y = new System.Windows.Forms.TextBox();
            this.tb_H = new System.Windows.Forms.TextBox();
            this.tb_sp = new System.Windows.Forms.TextBox();
            this.b_ok = new System.Windows.Forms.Button();
            this.b_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tipo di nodi";
            // 
            // ck_resolve
            // 
            this.ck_resolve.AutoSize = true;
            this.ck_resolve.Location = new System.Drawing.Point(12, 9);
            this.ck_resolve.Name = "ck_resolve";
            this.ck_resolve.Size = new System.Drawing.Size(149, 17);
            this.ck_resolve.TabIndex = 1;
            this.ck_resolve.Text = "Risolvi innesti tubi-pozzetti";
            this.ck_resolve.UseVisualStyleBackColor = true;
            // 
            // cb_tipoNodi
            // 
            this.cb_tipoNodi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tipoNodi.FormattingEnabled = true;
            this.cb_tipoNodi.Location = new System.Drawing.Point(134, 32);
            this.cb_tipoNodi.Name = "cb_tipoNodi";
            this.cb_tipoNodi.Size = new System.Drawing.Size(100, 21);
            this.cb_tipoNodi.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Diametro nodi [m]";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Lunghezza nodi [m]";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 131);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Altezza nodi [m]";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 163);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Spessore pareti [m]";
            // 
            // tb_X
            // 
            this.tb_X.Location = new System.Drawing.Point(134, 64);
            this.tb_X.Name = "tb_X";
            this.tb_X.Size = new System.Drawing.Size(100, 20);
            this.tb_X.TabIndex = 4;
            // 
            // tb_Y
            // 
            this.tb_Y.Location = new System.Drawing.Point(134, 96);
            this.tb_Y.Name = "tb_Y";
            this.tb_Y.Size = new System.Drawing.Size(100, 20);
            this.tb_Y.TabIndex = 4;
            // 
            // tb_H
            // 
            this.tb_H.Location = new System.Drawing.Point(134, 128);
            this.tb_H.Name = "tb_H";
            this.tb_H.Size = new System.Drawing.Size(100, 20);
            this.tb_H.TabIndex = 4;
            // 
            // tb_sp
            // 
            this.tb_sp.Location = new System.Drawing.Point(134, 160);
            this.tb_sp.Name = "tb_sp";
            this.tb_sp.Size = new System.Drawing.Size(100, 20);
            this.tb_sp.TabIndex = 4;
            // 
            // b_ok
            // 
            this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_ok.Location = new System.Drawing.Point(45, 196);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(75, 23);
            this.b_ok.TabIndex = 5;
            this.b_ok.Text = "OK";
            this.b_ok.UseVisualStyleBackColor = true;
            // 
            // b_cancel
            // 
            this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancel.Location = new System.Drawing.Point(126, 196);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(75, 23);
            this.b_cancel.TabIndex = 5;
            this.b_cancel.Text = "Annulla";
            this.b_cancel.UseVisualStyleBackColor = true;
            // 
            // FormAcq3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 231);
            this.Controls.Add(this.b_cancel);
            this.Controls.Add(this.b_ok);
            this.Controls.Add(this.tb_sp);
            this.Controls.Add(this.tb_H);
            this.Controls.Add(this.tb_Y);
            this.Controls.Add(this.tb_X);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cb_tipoNodi);
            this.Controls.Add(this.ck_resolve);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAcq3D";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rete in pressione 3D";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ck_resolve;
        private System.Windows.Forms.ComboBox cb_tipoNodi;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_X;
        private System.Windows.Forms.TextBox tb_Y;
        private System.Windows.Forms.TextBox tb_H;
        private System.Windows.Forms.TextBox tb_sp;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.Button b_cancel;
    }
}
