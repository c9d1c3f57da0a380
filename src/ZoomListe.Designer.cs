namespace ObneRex
{
    partial class ZoomListe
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
            this.Zoom = new System.Windows.Forms.CheckedListBox();
            this.ZL_Label = new System.Windows.Forms.Label();
            this.Close_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Zoom
            // 
            this.Zoom.CheckOnClick = true;
            this.Zoom.FormattingEnabled = true;
            this.Zoom.Location = new System.Drawing.Point(15, 30);
            this.Zoom.Name = "Zoom";
            this.Zoom.Size = new System.Drawing.Size(238, 184);
            this.Zoom.TabIndex = 0;
            // 
            // ZL_Label
            // 
            this.ZL_Label.AutoSize = true;
            this.ZL_Label.Location = new System.Drawing.Point(12, 9);
            this.ZL_Label.Name = "ZL_Label";
            this.ZL_Label.Size = new System.Drawing.Size(150, 13);
            this.ZL_Label.TabIndex = 1;
            this.ZL_Label.Text = "Zooms für die Zoom-Auswahl :";
            // 
            // Close_OK
            // 
            this.Close_OK.Location = new System.Drawing.Point(178, 224);
            this.Close_OK.Name = "Close_OK";
            this.Close_OK.Size = new System.Drawing.Size(75, 23);
            this.Close_OK.TabIndex = 2;
            this.Close_OK.Text = "OK";
            this.Close_OK.UseVisualStyleBackColor = true;
            // 
            // ZoomListe
            // 
            this.AcceptButton = this.Close_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(273, 282);
            this.ControlBox = false;
            this.Controls.Add(this.Close_OK);
            this.Controls.Add(this.ZL_Label);
            this.Controls.Add(this.Zoom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "ZoomListe";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "    Zoom-Auswahlliste";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.CheckedListBox Zoom;
        private System.Windows.Forms.Label ZL_Label;
        public System.Windows.Forms.Button Close_OK;
    }
}
