namespace ObneRex
{
    partial class Dock_Zoom_Control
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
            this.FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Menue_Panel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Menue_PicBox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MP_Zoom_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.MP_UserZoomListe = new System.Windows.Forms.ToolStripMenuItem();
            this.MP_Zoom_Manager = new System.Windows.Forms.ToolStripMenuItem();
            this.MP_Zoompanelwahl = new System.Windows.Forms.ToolStripMenuItem();
            this.MPB_Zoom_activate = new System.Windows.Forms.ToolStripMenuItem();
            this.MPB_Zoom_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.MPB_Zoom_Overwrite = new System.Windows.Forms.ToolStripMenuItem();
            this.MPB_ZoomNamEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.MPB_Zoom_erase = new System.Windows.Forms.ToolStripMenuItem();
            this.MPB_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.MPB_UserZoomListe = new System.Windows.Forms.ToolStripMenuItem();
            this.MPB_Zoom_Manager = new System.Windows.Forms.ToolStripMenuItem();
            this.MPB_Zoompanelwahl = new System.Windows.Forms.ToolStripMenuItem();
            this.Menue_Panel.SuspendLayout();
            this.Menue_PicBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoScroll = true;
            this.FlowLayoutPanel.ContextMenuStrip = this.Menue_Panel;
            this.FlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(280, 560);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // Menue_Panel
            // 
            this.Menue_Panel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MP_Zoom_Add,
            this.MP_UserZoomListe,
            this.MP_Zoom_Manager,
            this.MP_Zoompanelwahl});
            this.Menue_Panel.Name = "Menue_Panel";
            this.Menue_Panel.Size = new System.Drawing.Size(181, 92);
            // 
            // MP_Zoom_Add
            // 
            this.MP_Zoom_Add.Name = "MP_Zoom_Add";
            this.MP_Zoom_Add.Size = new System.Drawing.Size(180, 22);
            this.MP_Zoom_Add.Text = "Zoom speichern";
            // 
            // MP_UserZoomListe
            // 
            this.MP_UserZoomListe.Name = "MP_UserZoomListe";
            this.MP_UserZoomListe.Size = new System.Drawing.Size(180, 22);
            this.MP_UserZoomListe.Text = "Zoom-Auswahlliste";
            // 
            // MP_Zoom_Manager
            // 
            this.MP_Zoom_Manager.Name = "MP_Zoom_Manager";
            this.MP_Zoom_Manager.Size = new System.Drawing.Size(180, 22);
            this.MP_Zoom_Manager.Text = "Zoommanager";
            // 
            // MP_Zoompanelwahl
            // 
            this.MP_Zoompanelwahl.Name = "MP_Zoompanelwahl";
            this.MP_Zoompanelwahl.Size = new System.Drawing.Size(180, 22);
            this.MP_Zoompanelwahl.Text = "Panel wechseln";
            // 
            // Menue_PicBox
            // 
            this.Menue_PicBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MPB_Zoom_activate,
            this.MPB_Zoom_Add,
            this.MPB_Zoom_Overwrite,
            this.MPB_ZoomNamEdit,
            this.MPB_Zoom_erase,
            this.MPB_Export,
            this.MPB_UserZoomListe,
            this.MPB_Zoom_Manager,
            this.MPB_Zoompanelwahl});
            this.Menue_PicBox.Name = "Menue_PicBox";
            this.Menue_PicBox.Size = new System.Drawing.Size(181, 202);
            // 
            // MPB_Zoom_activate
            // 
            this.MPB_Zoom_activate.Name = "MPB_Zoom_activate";
            this.MPB_Zoom_activate.Size = new System.Drawing.Size(180, 22);
            this.MPB_Zoom_activate.Text = "Zoom aktivieren";
            // 
            // MPB_Zoom_Add
            // 
            this.MPB_Zoom_Add.Name = "MPB_Zoom_Add";
            this.MPB_Zoom_Add.Size = new System.Drawing.Size(180, 22);
            this.MPB_Zoom_Add.Text = "Zoom speichern";
            // 
            // MPB_Zoom_Overwrite
            // 
            this.MPB_Zoom_Overwrite.Name = "MPB_Zoom_Overwrite";
            this.MPB_Zoom_Overwrite.Size = new System.Drawing.Size(180, 22);
            this.MPB_Zoom_Overwrite.Text = "Zoom überschreiben";
            // 
            // MPB_ZoomNamEdit
            // 
            this.MPB_ZoomNamEdit.Name = "MPB_ZoomNamEdit";
            this.MPB_ZoomNamEdit.Size = new System.Drawing.Size(180, 22);
            this.MPB_ZoomNamEdit.Text = "Zoomname ändern";
            // 
            // MPB_Zoom_erase
            // 
            this.MPB_Zoom_erase.Name = "MPB_Zoom_erase";
            this.MPB_Zoom_erase.Size = new System.Drawing.Size(180, 22);
            this.MPB_Zoom_erase.Text = "Zoom löschen";
            // 
            // MPB_Export
            // 
            this.MPB_Export.Name = "MPB_Export";
            this.MPB_Export.Size = new System.Drawing.Size(180, 22);
            this.MPB_Export.Text = "Zoom exportieren";
            // 
            // MPB_UserZoomListe
            // 
            this.MPB_UserZoomListe.Name = "MPB_UserZoomListe";
            this.MPB_UserZoomListe.Size = new System.Drawing.Size(180, 22);
            this.MPB_UserZoomListe.Text = "Zoom-Auswahlliste";
            // 
            // MPB_Zoom_Manager
            // 
            this.MPB_Zoom_Manager.Name = "MPB_Zoom_Manager";
            this.MPB_Zoom_Manager.Size = new System.Drawing.Size(180, 22);
            this.MPB_Zoom_Manager.Text = "Zoommanager";
            // 
            // MPB_Zoompanelwahl
            // 
            this.MPB_Zoompanelwahl.Name = "MPB_Zoompanelwahl";
            this.MPB_Zoompanelwahl.Size = new System.Drawing.Size(180, 22);
            this.MPB_Zoompanelwahl.Text = "Panel wechseln";
            // 
            // Dock_Zoom_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "Dock_Zoom_Control";
            this.Size = new System.Drawing.Size(280, 560);
            this.Menue_Panel.ResumeLayout(false);
            this.Menue_PicBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.FlowLayoutPanel FlowLayoutPanel;
        public System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.ContextMenuStrip Menue_Panel;
        public System.Windows.Forms.ContextMenuStrip Menue_PicBox;
        public System.Windows.Forms.ToolStripMenuItem MP_Zoom_Add;
        public System.Windows.Forms.ToolStripMenuItem MP_UserZoomListe;
        public System.Windows.Forms.ToolStripMenuItem MP_Zoom_Manager;
        public System.Windows.Forms.ToolStripMenuItem MP_Zoompanelwahl;
        public System.Windows.Forms.ToolStripMenuItem MPB_Zoom_activate;
        public System.Windows.Forms.ToolStripMenuItem MPB_Zoom_Add;
        public System.Windows.Forms.ToolStripMenuItem MPB_Zoom_Overwrite;
        public System.Windows.Forms.ToolStripMenuItem MPB_ZoomNamEdit;
        public System.Windows.Forms.ToolStripMenuItem MPB_Zoom_erase;
        public System.Windows.Forms.ToolStripMenuItem MPB_Export;
        public System.Windows.Forms.ToolStripMenuItem MPB_UserZoomListe;
        public System.Windows.Forms.ToolStripMenuItem MPB_Zoom_Manager;
        public System.Windows.Forms.ToolStripMenuItem MPB_Zoompanelwahl;
    }
}
