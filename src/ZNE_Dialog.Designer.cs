namespace ObneRex
{
    partial class ZNE_Dialog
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
            this.ZNE_TextEditBox = new System.Windows.Forms.TextBox();
            this.ZNE_Label = new System.Windows.Forms.Label();
            this.ZNE_Edit_Ok = new System.Windows.Forms.Button();
            this.ZNE_OK = new System.Windows.Forms.Button();
            this.ZNE_Abbruch = new System.Windows.Forms.Button();
            this.ZNE_Meldung = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ZNE_TextEditBox
            // 
            this.ZNE_TextEditBox.Location = new System.Drawing.Point(15, 58);
            this.ZNE_TextEditBox.Name = "ZNE_TextEditBox";
            this.ZNE_TextEditBox.Size = new System.Drawing.Size(238, 20);
            this.ZNE_TextEditBox.TabIndex = 0;
            // 
            // ZNE_Label
            // 
            this.ZNE_Label.AutoSize = true;
            this.ZNE_Label.Location = new System.Drawing.Point(12, 9);
            this.ZNE_Label.Name = "ZNE_Label";
            this.ZNE_Label.Size = new System.Drawing.Size(102, 13);
            this.ZNE_Label.TabIndex = 1;
            this.ZNE_Label.Text = "Zoomname ändern :";
            // 
            // ZNE_Edit_Ok
            // 
            this.ZNE_Edit_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ZNE_Edit_Ok.Location = new System.Drawing.Point(15, 124);
            this.ZNE_Edit_Ok.Name = "ZNE_Edit_Ok";
            this.ZNE_Edit_Ok.Size = new System.Drawing.Size(75, 23);
            this.ZNE_Edit_Ok.TabIndex = 2;
            this.ZNE_Edit_Ok.Text = "Ändern";
            this.ZNE_Edit_Ok.UseVisualStyleBackColor = true;
            // 
            // ZNE_OK
            // 
            this.ZNE_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ZNE_OK.Location = new System.Drawing.Point(96, 124);
            this.ZNE_OK.Name = "ZNE_OK";
            this.ZNE_OK.Size = new System.Drawing.Size(75, 23);
            this.ZNE_OK.TabIndex = 3;
            this.ZNE_OK.Text = "OK";
            this.ZNE_OK.UseVisualStyleBackColor = true;
            // 
            // ZNE_Abbruch
            // 
            this.ZNE_Abbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ZNE_Abbruch.Location = new System.Drawing.Point(178, 124);
            this.ZNE_Abbruch.Name = "ZNE_Abbruch";
            this.ZNE_Abbruch.Size = new System.Drawing.Size(75, 23);
            this.ZNE_Abbruch.TabIndex = 4;
            this.ZNE_Abbruch.Text = "Abbruch";
            this.ZNE_Abbruch.UseVisualStyleBackColor = true;
            // 
            // ZNE_Meldung
            // 
            this.ZNE_Meldung.AutoSize = true;
            this.ZNE_Meldung.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ZNE_Meldung.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ZNE_Meldung.Location = new System.Drawing.Point(14, 40);
            this.ZNE_Meldung.Name = "ZNE_Meldung";
            this.ZNE_Meldung.Size = new System.Drawing.Size(41, 12);
            this.ZNE_Meldung.TabIndex = 5;
            this.ZNE_Meldung.Text = "Meldung";
            // 
            // ZNE_Dialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ZNE_Abbruch;
            this.ClientSize = new System.Drawing.Size(273, 182);
            this.ControlBox = false;
            this.Controls.Add(this.ZNE_Meldung);
            this.Controls.Add(this.ZNE_Abbruch);
            this.Controls.Add(this.ZNE_OK);
            this.Controls.Add(this.ZNE_Edit_Ok);
            this.Controls.Add(this.ZNE_Label);
            this.Controls.Add(this.ZNE_TextEditBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "ZNE_Dialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "    Zoomname";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.TextBox ZNE_TextEditBox;
        private System.Windows.Forms.Label ZNE_Label;
        public System.Windows.Forms.Button ZNE_Edit_Ok;
        public System.Windows.Forms.Button ZNE_OK;
        public System.Windows.Forms.Button ZNE_Abbruch;
        public System.Windows.Forms.Label ZNE_Meldung;
    }
}
