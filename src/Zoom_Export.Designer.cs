namespace ObneRex
{
    partial class Zoom_Export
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
            this.Z_EXP_Listbox = new System.Windows.Forms.ListBox();
            this.Z_EXP_Label = new System.Windows.Forms.Label();
            this.Z_EXP_Export = new System.Windows.Forms.Button();
            this.Z_EXP_Abbruch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Z_EXP_Listbox
            // 
            this.Z_EXP_Listbox.FormattingEnabled = true;
            this.Z_EXP_Listbox.Location = new System.Drawing.Point(15, 30);
            this.Z_EXP_Listbox.Name = "Z_EXP_Listbox";
            this.Z_EXP_Listbox.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.Z_EXP_Listbox.Size = new System.Drawing.Size(238, 134);
            this.Z_EXP_Listbox.TabIndex = 0;
            // 
            // Z_EXP_Label
            // 
            this.Z_EXP_Label.AutoSize = true;
            this.Z_EXP_Label.Location = new System.Drawing.Point(12, 9);
            this.Z_EXP_Label.Name = "Z_EXP_Label";
            this.Z_EXP_Label.Size = new System.Drawing.Size(180, 13);
            this.Z_EXP_Label.TabIndex = 1;
            this.Z_EXP_Label.Text = "Zoom exportieren in Zeichnung :";
            // 
            // Z_EXP_Export
            // 
            this.Z_EXP_Export.Location = new System.Drawing.Point(96, 174);
            this.Z_EXP_Export.Name = "Z_EXP_Export";
            this.Z_EXP_Export.Size = new System.Drawing.Size(75, 23);
            this.Z_EXP_Export.TabIndex = 2;
            this.Z_EXP_Export.Text = "Export";
            this.Z_EXP_Export.UseVisualStyleBackColor = true;
            // 
            // Z_EXP_Abbruch
            // 
            this.Z_EXP_Abbruch.Location = new System.Drawing.Point(178, 174);
            this.Z_EXP_Abbruch.Name = "Z_EXP_Abbruch";
            this.Z_EXP_Abbruch.Size = new System.Drawing.Size(75, 23);
            this.Z_EXP_Abbruch.TabIndex = 3;
            this.Z_EXP_Abbruch.Text = "Abbruch";
            this.Z_EXP_Abbruch.UseVisualStyleBackColor = true;
            // 
            // Zoom_Export
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Z_EXP_Abbruch;
            this.ClientSize = new System.Drawing.Size(273, 232);
            this.ControlBox = false;
            this.Controls.Add(this.Z_EXP_Abbruch);
            this.Controls.Add(this.Z_EXP_Export);
            this.Controls.Add(this.Z_EXP_Label);
            this.Controls.Add(this.Z_EXP_Listbox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "Zoom_Export";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "    Zoomexport";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.ListBox Z_EXP_Listbox;
        private System.Windows.Forms.Label Z_EXP_Label;
        public System.Windows.Forms.Button Z_EXP_Export;
        public System.Windows.Forms.Button Z_EXP_Abbruch;
    }
}
