/*
 * Shows the named views of the active AutoCAD drawing as thumbnail pictures in a palette with two
 * tabs. "Zoom-Gesamt" holds every view, and "Zoom-Auswahl" holds a chosen subset whose names are
 * kept as Xrecords in the drawing's named-object dictionary. The DockZoom command builds the
 * palette once and hooks its context menus and document events, and all later state lives in
 * static fields shared by every instance. Each action on a view (add, overwrite, erase, rename,
 * show, export) changes the ViewTable and stores a fresh preview bitmap in the record's Thumbnail.
 * It then calls Dock_Zoom_Init, which rebuilds the first tab from the ViewTable and then the
 * second tab from the stored names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsSystem;
using Autodesk.AutoCAD.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace ObneRex
{
    public class Dock_Zoom_Palette
    {
        /// <summary>
        /// Count of open drawings. It goes up once for each drawing open when the palette is built
        /// and for each drawing created later, and down for each destroyed one. When it falls to 0,
        /// both panels get the placeholder picture.
        /// </summary>
        private static int Documents_Open = 0;
        /// <summary>
        /// AccessibleName of the panel the mouse last entered, either "Zoom-Gesamt" or
        /// "Zoom-Auswahl". It stays empty until the first MouseEnter, and only Zoom_Add reads it,
        /// to choose its hint.
        /// </summary>
        private static String Panel_Aktiv = "";
        /// <summary>
        /// View name of the picture whose context menu opened the export dialog. Z_Export_Dialog
        /// sets it and Z_Export reads it, so a later call of the export menu replaces the name that
        /// will be exported.
        /// </summary>
        private static String VTRec_Name_Puffer;
        /// <summary>
        /// Name that the rename dialog is editing. It is set from the right-clicked picture when
        /// the dialog opens, and set to the new name after each successful rename, so pressing the
        /// apply button again renames the same view once more.
        /// </summary>
        private static String Zoom_Name_Alt;
	    /// <summary>
	    /// Single palette set shared by all drawings. Null means DockZoom has not run yet, which
	    /// the constructor and Show_Palette both test.
	    /// </summary>
	    private static PaletteSet ps;
	    /// <summary>
	    /// DZP_all fills tab 0 from the ViewTable, and DZP_usr fills tab 1 from the stored subset.
	    /// Both are made in the constructor before the palette exists and are not replaced after
	    /// that.
	    /// </summary>
	    private static Dock_Zoom_Control DZP_all, DZP_usr;
        /// <summary>
        /// The dialogs are made on first use, kept after that and only shown or hidden, so the
        /// handlers on their buttons are attached once.
        /// </summary>
        private static ZoomListe ZoomUsr;
        private static ZNE_Dialog ZoomNameDialog;
        private static Zoom_Export ZoomExportDialog;
        /// <summary>
        /// Global command names after which View_Command rebuilds the panels. List.Contains
        /// compares each entry with e.GlobalCommandName by exact string equality.
        /// </summary>
        private static List<String> Commandos = new List<String> { "VIEW", "-VIEW", "_-VIEW", "CAMERA", "UNDO" };


        //--- CTOR ---
	    public Dock_Zoom_Palette()
	    {
            // AutoCAD makes one instance per drawing; the panels belong to the one palette, so
            // they are made only before it exists.
            if (ps == null)
            {
                DZP_all = new Dock_Zoom_Control();//Zoom-Panel gesamt initialisieren
                DZP_usr = new Dock_Zoom_Control();//Zoom-Panel usr initialisieren
            }
            // Runs for every instance. With no drawing open, Dock_Zoom_Init returns without
            // touching the panels.
            Dock_Zoom_Init(); //Palette erzeugen
	    }
	
        //-------------------------------------------------------------------------
        //--- die "Zoomliste-Showliste" Funktion
        public static void Show_UserListe()
        {
            // The first call makes the checklist dialog and attaches its OK handler. That handler
            // stores the ticked names, rebuilds the Zoom-Auswahl panel from them and hides the
            // dialog.
            if (ZoomUsr == null)
            {
                ZoomUsr = new ZoomListe();
                ZoomUsr.Close_OK.Click += (s, e) =>
                {
                    Zoom_User_List_Save();
                    Zoom_User_Panel();
                    ZoomUsr.Hide();
                };
                Zoom_User_List_Load();
            }
            // Toggles the dialog. If it is hidden, the list is refilled from the current ViewTable
            // with the stored names ticked, and then shown. If it is visible, the ticked names are
            // stored and the panel rebuilt just as the OK button does, so a second menu click
            // keeps the changes.
            if (!ZoomUsr.Visible)
            {
                Zoom_User_Panel();
                Zoom_User_List_Load();
                ZoomUsr.Show();
            }
            else
            {
                Zoom_User_List_Save();
                Zoom_User_Panel();
                ZoomUsr.Hide();
            }
        }        
        
        //-------------------------------------------------------------------------
        //--- die "ExportZoom-Showliste" Funktion
        private static void Show_ZoomExportDialog()
        {
            // The export dialog is made lazily. Its cancel button only hides it, and its export
            // button runs Z_Export against the name left in VTRec_Name_Puffer.
            if (ZoomExportDialog == null)
            {
                ZoomExportDialog = new Zoom_Export();
                ZoomExportDialog.Z_EXP_Abbruch.Click += (s, e) =>
                {
                    ZoomExportDialog.Hide();
                };
                ZoomExportDialog.Z_EXP_Export.Click += (s, e) =>
                {
                    Z_Export();
                };
            }
            // Toggles visibility. Z_Export_Dialog calls this before refilling the list, so a click
            // while the dialog is open hides it but still refills its list.
            if (!ZoomExportDialog.Visible)
            {
                ZoomExportDialog.Show();
            }
            else
            {
                ZoomExportDialog.Hide();
            }
        }
        
        //-------------------------------------------------------------------------
        //--- die "ZoomName-Showliste" ZNE_Dialog Funktion
        private static void Show_ZoomNameDialog(Object sender, EventArgs e)
        {
            // Made once. ZNE_Edit_Ok renames and keeps the dialog open for another try, ZNE_OK
            // renames and closes it, and ZNE_Abbruch closes it without renaming.
            if (ZoomNameDialog == null)
            {
                ZoomNameDialog = new ZNE_Dialog();
                ZoomNameDialog.ZNE_Meldung.Text = "";
                ZoomNameDialog.ZNE_Edit_Ok.Click += (de, s) =>
                {
                   Zoom_Rename();
                };
                ZoomNameDialog.ZNE_OK.Click += (de, s) =>
                {
                    Zoom_Rename();
                    ZoomNameDialog.Hide();
                };
                ZoomNameDialog.ZNE_Abbruch.Click += (de, s) => ZoomNameDialog.Hide();
            }

            // This handler hangs on a context-menu item. The item's Owner is the ContextMenuStrip,
            // whose SourceControl is the right-clicked picture, and ZoomImage gives that picture
            // the view name as its Name.
            ToolStripMenuItem Menuepunkt = (ToolStripMenuItem)sender;
            ContextMenuStrip Kontextmenue = (ContextMenuStrip)Menuepunkt.Owner;

            String Zoom_Name = Kontextmenue.SourceControl.Name;

            // Kept so that Zoom_Rename can find the record under its old name after the text box
            // has been edited.
            Zoom_Name_Alt = Zoom_Name;

            ZoomNameDialog.ZNE_TextEditBox.Text = Zoom_Name;
            // Clears the result line left by a previous rename.
            ZoomNameDialog.ZNE_Meldung.Text = "";

            // Same toggle as the other dialogs: if the dialog is already open, choosing the menu
            // item again hides it, after its fields have been reset.
            if (!ZoomNameDialog.Visible)
            {
                ZoomNameDialog.Show();

            }
            else
            {
                ZoomNameDialog.Hide();
            }
        }

        //---------------------------------------------------------------------
        //---- das ist die eigentliche Hauptroutine mit zahlreichen
        //---- Hilfsroutinen im gesamten Dock_Zoom_Palette-Namespace.
        //---------------------------------------------------------------------
        [CommandMethod("DockZoom")]
         public void Show_Palette()//+++ Show_Palette +++
            {
            // This block runs only on the first DockZoom. Later calls go straight to the
            // visibility toggle at the end, so events are not hooked twice.
            if (ps == null) //es wird mit dem Befehl: DockZoom aufgerufen, die erste Instanz erzeugen
                {

                //+++ Definition Objekt ###
                ps = new PaletteSet("Zoompalette", new Guid("63B8DB5B-10E4-4925-B8A2-F9CF9158E5F6"));
                ps.Style = PaletteSetStyles.ShowPropertiesMenu |
                                        PaletteSetStyles.ShowAutoHideButton |
                                        PaletteSetStyles.ShowCloseButton |
                                        PaletteSetStyles.Snappable |
                                        PaletteSetStyles.ShowTabForSingle;

                //--- Paletten groesse anpassen (neugezeichnet) ---
                ps.SizeChanged += (s, e) =>
                {
                    // Keeps both flow panels as large as the palette. Each resize raises their
                    // Resize events, which reach FlowLayoutPanel_Size and resize every picture.
                    DZP_all.FlowLayoutPanel.Height = ps.Size.Height;
                    DZP_all.FlowLayoutPanel.Width = ps.Size.Width;
                    DZP_usr.FlowLayoutPanel.Height = ps.Size.Height;
                    DZP_usr.FlowLayoutPanel.Width = ps.Size.Width;
                };
                //--- Palette verschoben
                ps.PaletteSetTitleBarLocationChange += (s, e) =>
                {
                    // Moving or docking the palette rebuilds all pictures, because Image_Size
                    // takes their size from the Zoom-Gesamt panel's current width and height.
                    Dock_Zoom_Init();
                };

                //+++ Paneele an Objekt uebergeben
                ps.Add("Zoom-Gesamt", DZP_all);
                // The order of Add sets the tab indexes: 0 is Zoom-Gesamt and 1 is Zoom-Auswahl,
                // which the Activate(0) and Activate(1) calls below rely on.
                ps.Add("Zoom-Auswahl", DZP_usr);
                // These AccessibleName strings also serve as panel identifiers. Panel_Aktiv takes
                // them, and Zoom_Add compares it with the literal "Zoom-Auswahl", so both places
                // must change together.
                DZP_all.AccessibleName = "Zoom-Gesamt";// um in den Eintraegen zu wissen, ob PROPERTY oder REFERENZ gewaehlt wurde
                DZP_usr.AccessibleName = "Zoom-Auswahl";// um in den Eintraegen zu wissen, ob PROPERTY oder REFERENZ gewaehlt wurde

                //+++ Aktives Palett-Panel auswaehlen
                DZP_all.FlowLayoutPanel.MouseEnter += (s, e) =>
                {
                    // Each panel records itself as active when the mouse enters it. The pictures
                    // set the same value in Dock_Zoom_Init and Zoom_User_Panel.
                    Panel_Aktiv = DZP_all.AccessibleName;
                };

                DZP_usr.FlowLayoutPanel.MouseEnter += (s, e) =>
                {
                    Panel_Aktiv = DZP_usr.AccessibleName;
                };

                //+++ Ereignisse zuweisen Kontext-Menues
                Dock_Zoom_Control DZP = DZP_all;
                // Runs two passes, with DZP set first to DZP_all and then to DZP_usr at the end of
                // the body, so both panels get the same handlers. None of these handlers reads
                // DZP, so the later reassignment does not change what they act on.
                for (int i = 0; i <= 1; i++)
                {
                    //---  Kontextmenü PROPERTY oder REFERENZ
                    //+++ gleiche Eventfunktione mehrmals verwenden geht nicht; daher lokale variable machen und diese verwenden! +++
                    DZP.MP_UserZoomListe.Click += (s, e) =>
                    {
                        Show_UserListe();
                    };
                    // The same Zoom_Add handler serves both the panel menu and the picture menu.
                    // It does not use its sender.
                    DZP.MP_Zoom_Add.Click += Zoom_Add;
                    DZP.MP_Zoom_Manager.Click += (s, e) =>
                    {
                        // "_View " opens the view manager: the leading underscore selects the
                        // English command name, and the trailing space acts as Enter. The string
                        // is queued and runs after this handler returns, and when VIEW ends,
                        // View_Command rebuilds the panels.
                        Application.DocumentManager.MdiActiveDocument //Zoommanager starten
                        .SendStringToExecute("_View ", false, false, false);
                    };
                    //--- Kontextmenü PicBox
                    DZP.MPB_Zoom_Overwrite.Click += Zoom_ReWrite;
                    // The overwrite, erase, activate, rename and export handlers read the view
                    // name from the right-clicked picture, so they are attached only to the
                    // picture menu.
                    DZP.MPB_Zoom_erase.Click += Zoom_Remove;
                    DZP.MPB_Zoom_Add.Click += Zoom_Add;
                    DZP.MPB_Zoom_activate.Click += Z_Activate;
                    DZP.MPB_ZoomNamEdit.Click += Show_ZoomNameDialog;
                    DZP.MPB_Export.Click += Z_Export_Dialog;
                    //--- Kontextmenü Panel
                    DZP.MPB_Zoom_Manager.Click += (s, e) =>
                    {
                        Application.DocumentManager.MdiActiveDocument //Zoommanager starten
                              .SendStringToExecute("_View ", false, false, false);
                    };
                    DZP.MPB_UserZoomListe.Click += (s, e) =>
                    {
                        Show_UserListe();
                    };
                    // A resize of either panel resizes the pictures in both panels, because
                    // FlowLayoutPanel_Size walks both.
                    DZP.FlowLayoutPanel.Resize += FlowLayoutPanel_Size; //Zoombild auf FLP orientiert anpassen
                    // Focus lets the mouse wheel scroll the panel the pointer is over.
                    DZP.FlowLayoutPanel.MouseEnter += (object sender, EventArgs e) => { ((FlowLayoutPanel)sender).Focus(); }; //in Flowlayout Zoom und Shortcuts moeglich!
                    DZP = DZP_usr;  //2. Durchgang
                }
                //--- Label H E I L O TIP - auf Panel Gesamt und Ausschnitt
                DZP_all.MP_Zoompanelwahl.Click += (s, e) =>
                {
                   // Switches to the other tab. Dock_Zoom_Init labels these items with the name of
                   // the tab they lead to.
                   ps.Activate(1);
                };
                DZP_usr.MP_Zoompanelwahl.Click += (s, e) =>
                {
                    ps.Activate(0);
                };
                DZP_all.MPB_Zoompanelwahl.Click += (s, e) =>
                {
                    ps.Activate(1);
                };
                DZP_usr.MPB_Zoompanelwahl.Click += (s, e) =>
                {
                    ps.Activate(0);
                };

                //+++ Dokumentenwechsel Start
                Application.DocumentManager.DocumentBecameCurrent += new DocumentCollectionEventHandler(Doc_change);
                //+++ Dokumentenneu aktivieren
                Application.DocumentManager.DocumentCreated += (object sender, DocumentCollectionEventArgs e) =>
                {
                    // Drawings opened after the palette exists get the CommandEnded hook here, and
                    // those already open get it in the loop below, so each document is hooked
                    // once. A drawing switch rebuilds both panels through Doc_change.
                    e.Document.CommandEnded += new CommandEventHandler(View_Command);
                    //--- Zaehler Zeichnungen
                    Documents_Open++;
                };
                // Runs once, so the counter starts from the number of drawings open when DockZoom
                // is first used.
                foreach (Document doc in Application.DocumentManager)
                {
                    doc.CommandEnded += new CommandEventHandler(View_Command);
                    //--- Zaehler Zeichnungen
                    Documents_Open++;
                }

                //--- letze Zeichnung gecloset, dann Info bzw. Panel leeren
                Application.DocumentManager.DocumentDestroyed += (object sender, DocumentDestroyedEventArgs e) =>
                {
                    //--- Zaehler Zeichnungen
                    Documents_Open--;
                    // Dock_Zoom_Init does nothing without a drawing, so the last close is handled
                    // here instead: both panels are emptied and each gets a placeholder. The loop
                    // reuses the DZP variable captured from Show_Palette and resets it to DZP_all
                    // first.
                    if (Documents_Open == 0)
                    {
                        DZP = DZP_all;
                        for (int i = 0; i <= 1; i++)
                        {
                            DZP.FlowLayoutPanel.Controls.Clear();
                            // If no document is active at this point, Image_Size falls into its
                            // catch branch and the placeholder gets the fixed 256 by 115 size.
                            PictureBox Bildfeld_NoZoom = ZoomImage("NoZoom");
                            Bildfeld_NoZoom.Image = Properties.Resources.NoZoom;
                            DZP.toolTip1.SetToolTip(Bildfeld_NoZoom, "Es ist noch keine Zeichnung geöffnet!");
                            DZP.FlowLayoutPanel.Controls.Add(Bildfeld_NoZoom);
                            DZP = DZP_usr;  //2. Durchgang
                        }
                    }
                };
            }

            //+++ Show_Palette +++
            if (!ps.Visible) //Palette sichtbar - nein  - Ja sichtbar machen
            {
                // The command toggles: the first DockZoom builds and shows the palette, the next
                // one hides it, and so on.
                ps.Visible = true;
            }
            else // ui ist ausgeblendet
            {
                ps.Visible = false;
            }
        }
        //---------------------------------------------------
        //---- Laden aktuelle Zeichnung ZoomImages 
        //---------------------------------------------------
        public static void Dock_Zoom_Init()
        {
            // With no drawing open, the panels are left unchanged. The last-close handler in
            // Show_Palette fills them in that case.
            if (Application.DocumentManager.Count > 0)
            {
                // Always reads the active drawing, and Z_Export switches that to the target
                // drawing before it calls this.
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                // Clear alone would keep the old pictures' window handles; their bitmaps may still
                // be shown in Zoom-Auswahl and stay.
                foreach (Control Alt in DZP_all.FlowLayoutPanel.Controls.Cast<Control>().ToList()) Alt.Dispose();
                DZP_all.FlowLayoutPanel.Controls.Clear();
                //--- Umschaltung Panel Label
                DZP_all.MPB_Zoompanelwahl.Text = "Panel Zoom-Auswahl";
                DZP_all.MP_Zoompanelwahl.Text = "Panel Zoom-Auswahl";
                // The panel's own context menu offers add, the view manager and the selection
                // list. Each picture gets the picture menu below.
                DZP_all.ContextMenuStrip = DZP_all.Menue_Panel;
                //--- Images aller Views holen und im Kontroll-Panel unterbringen ---
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    ViewTable ViewTable_1 = (ViewTable)tr.GetObject(db.ViewTableId, OpenMode.ForRead);
                    foreach (ObjectId id in ViewTable_1)
                    {
                        // A nested transaction for each record lets one unreadable record be
                        // reported and skipped while the loop goes on with the next one. The outer
                        // tr still holds the table.
                        Transaction tr1 = tr.TransactionManager.StartTransaction();
                        ViewTableRecord vtr = null;
                        try
                        {
                            vtr = (ViewTableRecord)tr1.GetObject(id, OpenMode.ForRead);

                            //--- Bildfeld fuer das Zoom-Image einrichten
                            PictureBox Bildfeld = ZoomImage(vtr.Name);   //Image-Bildfeld einrichten
                            // The picture shows the bitmap stored in the view record.
                            // Zoom_Thumbnail writes that bitmap whenever a view is added,
                            // overwritten, shown or exported.
                            Bildfeld.Image = vtr.Thumbnail;
                            Bildfeld.Padding = new Padding(2);
                            Bildfeld.ContextMenuStrip = DZP_all.Menue_PicBox;
                            // A double-click shows the view, as the activate menu item does, but
                            // it also rebuilds the panels.
                            Bildfeld.DoubleClick += Z_DoubleClick;//Zoomausführung
                            Bildfeld.MouseEnter += (s, e) =>
                            {
                                Panel_Aktiv = DZP_all.AccessibleName;
                            };
                            //--- ToolTip im Bildfeld hinterlegen
                            DZP_all.toolTip1.SetToolTip(Bildfeld, " " + vtr.Name);
                            //--- Bildfeld zum Zeichenpanel im FLP adden
                            DZP_all.FlowLayoutPanel.Controls.Add(Bildfeld);
                            //---
                            tr1.Commit();

                        }
                        catch (System.Exception e)
                        {
                            // If anything fails before the picture is added, the nested
                            // transaction is still committed, the message is shown and that view
                            // is left out of the panel. The loop then goes on.
                            tr1.Commit();
                            System.Windows.Forms.MessageBox.Show(e.Message);
                        }
                        finally
                        {
                            tr1.Dispose();
                        }
                    }//foreach
                    //--- HINWEIS Fenster wird im Panel "Genereller Zoom" angezeigt
                    if (DZP_all.FlowLayoutPanel.Controls.Count == 0)
                    {
                        //Kein Zoom gefunden - Hinweis anzeigen
                        String ToolTip_Text = "Es ist noch kein Zoom in der\n" + "Zeichnung abgespeichert!";
                        // With no views at all, a placeholder picture named "NoZoom" is shown. Its
                        // double-click only repeats the hint text and is not hooked to
                        // Z_DoubleClick.
                        PictureBox Bildfeld_NoZoom = ZoomImage("NoZoom");
                        Bildfeld_NoZoom.Image = Properties.Resources.NoZoom;
                        Bildfeld_NoZoom.DoubleClick += (s, e) =>
                            System.Windows.Forms.MessageBox.Show(ToolTip_Text + "\nRechte Maustaste öffnet Kontextmenü!", "Info:");
                        DZP_all.toolTip1.SetToolTip(Bildfeld_NoZoom, ToolTip_Text);
                        // The panel tooltip is set too, so the hint also appears over the empty
                        // area around the placeholder. The else branch removes it once pictures
                        // exist.
                        DZP_all.toolTip1.SetToolTip(DZP_all.FlowLayoutPanel, ToolTip_Text);
                        DZP_all.FlowLayoutPanel.Controls.Add(Bildfeld_NoZoom);
                    }
                    else
                    {
                        DZP_all.toolTip1.SetToolTip(DZP_all.FlowLayoutPanel, ""); //wenn Zoom/Zoombild vorhanden kein Tooltip im Radbereich
                    }
                    tr.Commit();//normaler Transaction
                }//using
                //--- Panel USER
                Zoom_User_Panel();

                //--- HINWEIS Fenster wird im Panel "Dockzoom Ausschnitt" angezeigt
                if (DZP_usr.FlowLayoutPanel.Controls.Count == 0)
                {
                    //Kein Zoom gefunden - Hinweis anzeigen
                    String ToolTip_Text = "Es ist noch kein Zoom\n" + "in der Zoom-Auswahlliste ausgewählt!";
                    //+++ 
                    PictureBox Bildfeld_NoZoom = ZoomImage("KeinZoom");
                    // Zoom_User_Panel, called just before this check, rebuilds Zoom-Auswahl only
                    // after Zoom-Gesamt is complete, and it swallows its own errors. So this
                    // placeholder covers an empty stored list, names that match no picture, and a
                    // failed read. Unlike the Zoom-Gesamt placeholder, this one carries the panel
                    // menu, so a right-click still reaches add, the view manager and the selection
                    // list.
                    Bildfeld_NoZoom.ContextMenuStrip = DZP_usr.Menue_Panel;
                    Bildfeld_NoZoom.Image = Properties.Resources.NoZoom1;
                    Bildfeld_NoZoom.DoubleClick += (s, e) =>
                        System.Windows.Forms.MessageBox.Show(ToolTip_Text + "\nRechte Maustaste öffnet Kontextmenü!", "Info:");
                    DZP_usr.toolTip1.SetToolTip(Bildfeld_NoZoom, ToolTip_Text);
                    DZP_usr.ContextMenuStrip = DZP_usr.Menue_Panel;
                    DZP_usr.FlowLayoutPanel.Controls.Add(Bildfeld_NoZoom);
                }
                //--- Umschaltung Panel Label
                DZP_usr.MPB_Zoompanelwahl.Text = "Panel Zoom-Gesamt";
                DZP_usr.MP_Zoompanelwahl.Text = "Panel Zoom-Gesamt";
                // The grey background tells the selection tab apart from Zoom-Gesamt.
                DZP_usr.FlowLayoutPanel.BackColor = Color.LightGray;
            }
        }//------------ Ende Zoomimages 

        //-------------------------------------------------------------------------
        //------ Erzeuge Zoom-Ausschnitte in der Panel-Zoomauswahl ---
        public static void Zoom_User_Panel()
        {
            // Same dictionary and record names as Zoom_User_List_Load and Zoom_User_List_Save use.
            // Changing one set alone cuts the panel off from the stored list.
            String dictName = "ZOOM_PALETTE_DICT";
            String xrecordName = "Zoom_Liste";
            try
            {
                // Names come back in the order ReadXRecords walks the dictionary, and the pictures
                // are added in that order.
                List<String> Ztemp = ReadXRecords(dictName, xrecordName); //inhalt Listen_XRecord lesen und in List<String> speichern
                //--- Zoombilder loeschen
                foreach (Control Alt in DZP_usr.FlowLayoutPanel.Controls.Cast<Control>().ToList()) Alt.Dispose();
                DZP_usr.FlowLayoutPanel.Controls.Clear();
                //--- close_OK aus XRecord-Liste - diese Zoomist marker wird im REFERENZ-Panel angelegt.
                foreach (String v in Ztemp)
                {
                    // Matching is by control Name against the thumbnails in the Zoom-Gesamt panel,
                    // so Dock_Zoom_Init must have filled DZP_all before this runs. A stored name
                    // with no matching picture, such as a renamed view, is passed over.
                    Control[] ctrl = DZP_all.FlowLayoutPanel.Controls.Find(v, false); //sich selber nicht finden.
                    if (ctrl.Length == 0) continue;
                    // Every control in DZP_all is a PictureBox made by ZoomImage, so the cast
                    // holds for any match.
                    PictureBox PPic = (PictureBox)ctrl[0];
                    PictureBox Pic_usr = ZoomImage(PPic.Name);
                    // The new picture gets a reference to the same bitmap as its Zoom-Gesamt twin,
                    // not a copy.
                    Pic_usr.Image = PPic.Image;
                    Pic_usr.Padding = new Padding(2);
                    Pic_usr.ContextMenuStrip = DZP_usr.Menue_PicBox;
                    // Z_DoubleClick reads AccessibleName, which ZoomImage sets to the view name,
                    // so this copy shows the same view.
                    Pic_usr.DoubleClick += Z_DoubleClick;//VT zuruecksetzen
                    Pic_usr.MouseEnter += (s, e) =>
                    {
                        Panel_Aktiv = DZP_usr.AccessibleName;
                    };
                    //--- ToolTip im Bildfeld hinterlegen
                    DZP_usr.toolTip1.SetToolTip(Pic_usr, "Zoomname :\n" + PPic.Name);
                    DZP_usr.FlowLayoutPanel.Controls.Add(Pic_usr);
                }
                // Update makes the panel repaint now instead of after the pending messages are
                // handled.
                DZP_usr.FlowLayoutPanel.Update();
                Ztemp.Clear(); //alles bis hierhin ist gelaufen
            }//------
            catch
            { }
        }
        
        //-------------------------------------------------------------------------
        //----- Export der geöffneten Zeichnungen in die Liste des Dialoges SHOW_Zoomexport
        private static void Z_Export_Dialog(Object sender, EventArgs e)
        {
            // The dialog is toggled first and filled afterwards.
            Show_ZoomExportDialog();
            ToolStripMenuItem Menuepunkt = (ToolStripMenuItem)sender;
            ContextMenuStrip Kontextmenue = (ContextMenuStrip)Menuepunkt.Owner;
            // Stored for Z_Export, which runs later when the dialog's export button is clicked.
            VTRec_Name_Puffer = Kontextmenue.SourceControl.Name;
            
            // Lists the names of every other open drawing. The active drawing, which holds the
            // view, is left out by name.
            ZoomExportDialog.Z_EXP_Listbox.Items.Clear(); //Listbox im Dialog leeren!
            // With one drawing there is no target, so the dialog is hidden again and a message is
            // shown.
            if (Application.DocumentManager.Count > 1)
            {
                foreach (Document doc in Application.DocumentManager)
                {
                    if (doc.Name != Application.DocumentManager.MdiActiveDocument.Name)
                    {
                        ZoomExportDialog.Z_EXP_Listbox.Items.Add(doc.Name);
                    }
                }
            }
            else
            {
                ZoomExportDialog.Hide();
                System.Windows.MessageBox.Show("Es ist nur die aktuelle Zeichnung geöffnet!\nDer Zoomexport braucht eine geöffnete Zielzeichnung!");
            }
        }

        //-------------------------------------------------------------------------
        //----- Export von Zoom-Ausschnitten in eine geöffnete Zeichnung
        //----- über das Ereignis Z_EXP_Export 
        private static void Z_Export()
        {
            // i walks in step with the items so that GetSelected can be asked by index. If several
            // items are selected, the last one wins. With none selected, Target stays null, no
            // drawing matches and nothing is exported.
            int i = 0;
            string Target = null;
            String Zoom_Name = VTRec_Name_Puffer;
            //--- auswaehlen aus der Listbox gewaehlt
            foreach (string item in ZoomExportDialog.Z_EXP_Listbox.Items)
            {
                if (ZoomExportDialog.Z_EXP_Listbox.GetSelected(i))
                {
                    Target = item;
                }
                i++;
            }
            //--- get docs
            DocumentCollection docs = Application.DocumentManager;
            Document doc_source = docs.MdiActiveDocument;
            // The ViewTableRecord created next is never added to a database and only carries the
            // source view's settings across to the target. If the source has no view of that name,
            // it keeps a new record's default values, and those are what the target receives.
            Database db_source = doc_source.Database;

            //--- neuer Zoomname bzw. ZoomName Target
            ViewTableRecord vtr_Target = new ViewTableRecord();
            //--- Zoom aus Quellzeichnung holen wenn vorhanden
            using (Transaction tr_source = db_source.TransactionManager.StartTransaction())
            {
                // The source view is read here, while MdiActiveDocument still names the source
                // drawing and before it is switched below.
                ViewTable ViewTable_source = (ViewTable)tr_source.GetObject(db_source.ViewTableId, OpenMode.ForRead);
                //--- Zoom VT-Record aus Viewtable source holen
                if (ViewTable_source.Has(Zoom_Name))
                {
                    using (Transaction tr1 = tr_source.TransactionManager.StartTransaction())
                    {
                        // The settings are copied while the source record is open: it is closed
                        // when tr_source ends.
                        vtr_Target = Viewswitch(vtr_Target, (ViewTableRecord)tr1.GetObject(ViewTable_source[Zoom_Name], OpenMode.ForRead));
                        tr1.Commit();
                    }
                }
                tr_source.Commit();
            }
            //--- nach Zielzeichnung suchen
            foreach (Document doc_target in docs)
            {
                // Document.Name is compared with the list entry, which Z_Export_Dialog filled from
                // the same property.
                if (doc_target.Name == Target)
                {
                    // A read-only target drawing is left untouched and the user is told.
                    if (!doc_target.IsReadOnly)
                    {
                        //--- Zeichnung ins MdiActiveDocument ziehen für ViewTableRecord.Thumbnail
                        Application.DocumentManager.MdiActiveDocument = doc_target;
                        Database db_target = doc_target.Database;
                        // ZoomtoViewport, Zoom_Thumbnail and Dock_Zoom_Init after this block all
                        // work on MdiActiveDocument, which is now the target.
                        using (DocumentLock docloc = doc_target.LockDocument())
                        {
                            using (Transaction tr_target = db_target.TransactionManager.StartTransaction())
                            {
                                //--- ViewTable oeffnen
                                ViewTable ViewTable_target;
                                // Opened for write because the new record is added to the table.
                                ViewTable_target = (ViewTable)tr_target.GetObject(db_target.ViewTableId, OpenMode.ForWrite);
                                
                                // An existing view of the same name is not overwritten, and the
                                // export is refused.
                                if (!ViewTable_target.Has(Zoom_Name))
                                {
                                    try
                                    {
                                        //--- kopiere inhalt des geholten Zooms in den Zielzoom
                                        // The new record starts from the target's current view to
                                        // get a valid record, is added under the source's name,
                                        // and then takes the source's view settings through
                                        // Viewswitch.
                                        ViewTableRecord vtr_Z_Target = doc_target.Editor.GetCurrentView();
                                        vtr_Z_Target.Name = Zoom_Name;
                                        ViewTable_target.Add(vtr_Z_Target);
                                        tr_target.AddNewlyCreatedDBObject(vtr_Z_Target, true);
                                        // Viewswitch copies every listed setting except the name,
                                        // so the record keeps the name set above.
                                        vtr_Z_Target = Viewswitch(vtr_Z_Target, vtr_Target);
                                        // After the lock ends, the view is shown in the target and
                                        // its picture is captured from that display, so the
                                        // thumbnail shows the exported view.
                                        tr_target.Commit();

                                        ZoomExportDialog.Hide();
                                        System.Windows.MessageBox.Show("Der Zoom \"" + Zoom_Name + "\"\nwurde in die Zielzeichnung exportiert.\nDiese Zeichnung ist nun die aktuelle!", "ZOOMEXPORT - HINWEIS");
                                    }
                                    catch
                                    {
                                        // A failure still commits whatever was done in the target
                                        // so far, and then shows the message.
                                        tr_target.Commit();
                                        System.Windows.MessageBox.Show("Fehler!");
                                    }
                                }
                                else
                                {
                                    // After this refusal the code below still shows the target's
                                    // own view of that name, re-captures its picture and rebuilds
                                    // the palette.
                                    tr_target.Commit();
                                    System.Windows.MessageBox.Show("Zoom mit gleichem Namen\nexistiert bereits in der\nZielzeichnung!\nZoomübertrag nicht möglich!");
                                }
                            }//transaction
                        }//doclock
                        //--- Zoom zeigen
                        ZoomtoViewport(Zoom_Name);
                        //--- Zoom-Thumbnail erstellen
                        Zoom_Thumbnail(Zoom_Name);
                        //--- Palette aufbauen
                        Dock_Zoom_Init();
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Zielzeichnung ist schreibgeschützt!\nZoomübertrag nicht möglich!");
                    }
                }
            }
        }
        //-------------------------------------------------------------------
        //---- Viewswitch zuweisung eines Viewtable-Records an einen Anderen-
        //---- Vtrecord Test 2017.0.6
        //-------------------------------------------------------------------
        private static ViewTableRecord Viewswitch(ViewTableRecord V_Target, ViewTableRecord V_Source)
        {
            // Copies the view settings one property at a time onto V_Target and returns the same
            // object. The name is not copied, so V_Target keeps its own name, and a target that
            // lives in the database must be open for write. Export uses this twice, first from the
            // source into the carrier and then from the carrier into the new record. Zoom_ReWrite
            // uses it to put the current view into a stored one.
            V_Target.AmbientLightColor = V_Source.AmbientLightColor;
            V_Target.BackClipDistance = V_Source.BackClipDistance;
            V_Target.BackClipEnabled = V_Source.BackClipEnabled;
            V_Target.Background = V_Source.Background;
            V_Target.Brightness = V_Source.Brightness;
            V_Target.CenterPoint = V_Source.CenterPoint;
            V_Target.Contrast = V_Source.Contrast;
            V_Target.DefaultLightingOn = V_Source.DefaultLightingOn;
            V_Target.DefaultLightingType = V_Source.DefaultLightingType;
            V_Target.FrontClipAtEye = V_Source.FrontClipAtEye;
            V_Target.FrontClipDistance = V_Source.FrontClipDistance;
            V_Target.FrontClipEnabled = V_Source.FrontClipEnabled;
            V_Target.HasSaveVersionOverride = V_Source.HasSaveVersionOverride;
            V_Target.Height = V_Source.Height;
            V_Target.IsPaperspaceView = V_Source.IsPaperspaceView;
            V_Target.LensLength = V_Source.LensLength;
            V_Target.PerspectiveEnabled = V_Source.PerspectiveEnabled;
            V_Target.RenderMode = V_Source.RenderMode;
            V_Target.Target = V_Source.Target;
            V_Target.ViewDirection = V_Source.ViewDirection;
            V_Target.ViewTwist = V_Source.ViewTwist;
            V_Target.Width = V_Source.Width;
            // XData is copied as well, carrying any application data attached to the source view.
            V_Target.XData = V_Source.XData;
            return V_Target;
        }
        //-------------------------------------------------------------------
        //---- Zoom activate - Zoom wechseln im Viewport in der Zeichnung ---
        //-------------------------------------------------------------------
        private static void Z_Activate(Object sender, EventArgs e)
        {
            ToolStripMenuItem Menuepunkt = (ToolStripMenuItem)sender;
            ContextMenuStrip Kontextmenue = (ContextMenuStrip)Menuepunkt.Owner;

            String Zoom_Name = Kontextmenue.SourceControl.Name;
            //--- pruefen, ob im Modellbereich
            int Cvport = Convert.ToInt32(Application.GetSystemVariable("CVPORT"));
            // CVPORT 1 is the paper-space viewport of a layout. Any higher number is a model-space
            // viewport, either in the Model tab or inside a layout viewport, where a stored view
            // can be applied.
            if (Cvport > 1)
            {
                // Shows the view and then re-captures its thumbnail from the display. Unlike a
                // double-click, this does not rebuild the panels, so the new picture appears at
                // the next rebuild.
                ZoomtoViewport(Zoom_Name);
                Zoom_Thumbnail(Zoom_Name);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Kontextmenue.SourceControl, "Zoom ist nur im \nModellbereich möglich!", "Info:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }
        //------------------------------------------------------------------
        //-- Doppelclick im Bildfenster zackzack auf den Zoom !!-------
        //------------------------------------------------------------------
        private static void Z_DoubleClick(object sender, EventArgs e)
        {
            //-- Pruefung im Modellbereich?
            int Cvport = Convert.ToInt32(Application.GetSystemVariable("CVPORT"));
            if (Cvport > 1)
            {
                // The view name comes from AccessibleName, which ZoomImage sets to the same value
                // as Name.
                ZoomtoViewport(((PictureBox)sender).AccessibleName);
                Zoom_Thumbnail(((PictureBox)sender).AccessibleName);
                Dock_Zoom_Init(); //Palette neu laden wegen TransparentBackground
            }
            else
            {
                System.Windows.Forms.MessageBox.Show((PictureBox)sender, "Zoom ist nur im \nModellbereich möglich!", "Info:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Makes one empty picture named after its view. Name lets Controls.Find and the
        /// context-menu handlers find the view, and AccessibleName does the same for Z_DoubleClick.
        /// The sizes come from Image_Size: entries 0 and 1 are the size, 2 and 3 the minimum, and 4
        /// and 5 the maximum.
        /// </summary>
        private static PictureBox ZoomImage(string Zoom_Name)
        {
            //+++ Bildgroesse ermitteln, bzw errechnen
            List<Int32> Bilder = Image_Size();
            int Bildfeld_Width = Bilder[0];
            int Bildfeld_Height = Bilder[1];
            int Bildfeld_Minwidth = Bilder[2];
            int Bildfeld_Minheight = Bilder[3];
            int Bildfeld_Maxwidth = Bilder[4];
            int Bildfeld_Maxheight = Bilder[5];
            PictureBox Bildfeld = new PictureBox()
            {
                BackgroundImageLayout = ImageLayout.Stretch,
                BorderStyle = BorderStyle.FixedSingle,
                Dock = DockStyle.Top,
                MaximumSize = new Size(Bildfeld_Maxwidth, Bildfeld_Maxheight),
                MinimumSize = new Size(Bildfeld_Minwidth, Bildfeld_Minheight),
                Size = new Size(Bildfeld_Width, Bildfeld_Height),
                SizeMode = PictureBoxSizeMode.StretchImage,
                TabStop = false,
                AccessibleName = Zoom_Name,
                Name = Zoom_Name,
            };
            return Bildfeld;
        }
        /// <summary>
        /// Returns six numbers: picture width and height, then a minimum of a fortieth of the
        /// display, then a maximum of an eighth. Example: a 1600 by 900 display gives a ratio of
        /// 1.78. A tall panel of 300 by 600 gives width 292, which is clamped to the maximum 200,
        /// and then height 200 / 1.78 = 112. So the list is 200, 112, 40, 22, 200, 112.
        /// </summary>
        private static List<Int32> Image_Size()
        {
            List<Int32> Bilderliste = new List<Int32>();
            try
            {
                //+++ Bildgroesse anhand der Zeichnungsansichtsbildschirmaufloesung berechnen ---
                Manager Gsm = Application.DocumentManager.MdiActiveDocument.GraphicsManager;
                double X_Disp = Gsm.DisplaySize.Width;
                double Y_Disp = Gsm.DisplaySize.Height;
                // Aspect ratio of the drawing display. Every picture keeps this ratio.
                double Aufloesung = X_Disp / Y_Disp;

                double X_Panel = DZP_all.FlowLayoutPanel.Width; //aktuelle Spaltenbreite
                double Y_Panel = DZP_all.FlowLayoutPanel.Height;//aktuell nutzbare hoehe

                // These starting values are always replaced, because one of the two branches below
                // applies for any panel size.
                double Output_X = 200;
                double Output_Y = 100;

                double xx = 8;
                double yy = 40;
                // A wide panel fits the height less an 8-pixel margin, and a tall panel fits the
                // width; the other side follows from the ratio.
                if (X_Panel >= Y_Panel)
                {
                    Output_Y = Y_Panel - xx;
                    Output_X = Output_Y * Aufloesung;
                } //--- OK!
                if (X_Panel < Y_Panel)
                {
                    Output_X = X_Panel - xx;
                    Output_Y = Output_X / Aufloesung;
                }
                //--- Bildgroesse zwischen X/yy und X/xx begrenzen
                if (Output_X <= X_Disp / yy) Output_X = X_Disp / yy;
                // Together with the line above, this holds the width between a fortieth and an
                // eighth of the display width, whatever the panel size.
                if (Output_X > X_Disp / xx) Output_X = X_Disp / xx;
                //--- fehlende Seite nachgeben!
                Output_Y = Output_X / Aufloesung;

                // The height was recomputed from the clamped width just before this, so the ratio
                // still holds when both are cut to whole pixels.
                int Output_X_int = (int)Output_X;   //Bildbreite
                int Output_Y_int = (int)Output_Y;   //Bildhoehe
                int X_Disp_Div_yy = (int)(X_Disp / yy);
                int y_Disp_Div_yy = (int)(Y_Disp / yy);

                int X_Disp_Div_xx = (int)(X_Disp / xx);
                int y_Disp_Div_xx = (int)(Y_Disp / xx);

                Bilderliste.Add(Output_X_int);
                Bilderliste.Add(Output_Y_int);
                Bilderliste.Add(X_Disp_Div_yy);
                Bilderliste.Add(y_Disp_Div_yy);
                Bilderliste.Add(X_Disp_Div_xx);
                Bilderliste.Add(y_Disp_Div_xx);
                return Bilderliste;
            }
            catch
            {
                // Fallback when the computation fails, for example with no active drawing. It uses
                // the same 256 by 115 for size, minimum and maximum, so the pictures then have a
                // fixed size.
                Bilderliste.Add(256);
                Bilderliste.Add(115);
                Bilderliste.Add(256);
                Bilderliste.Add(115);
                Bilderliste.Add(256);
                Bilderliste.Add(115);
                return Bilderliste;
            }
        }
        //------------------------------------------------------------------
        //--- Zoombild im Panel "Dockzoom Auswahl" auf gesamte Breite FLP
        //------------------------------------------------------------------
        private static void FlowLayoutPanel_Size(object sender, EventArgs e)
        {
            //--- Grösse Fenster in FLP
            List<Int32> Bilder = Image_Size();
            // Only the first two entries are used here. The bounds set in ZoomImage still apply,
            // because WinForms holds a control's size within its MinimumSize and MaximumSize.
            int Bildfeld_Width = Bilder[0];
            int Bildfeld_Height = Bilder[1];

            // Every picture in both panels gets the same size, whichever panel was resized.
            foreach (Control ctrl in DZP_usr.FlowLayoutPanel.Controls)
            {
                ctrl.Height = Bildfeld_Height;
                ctrl.Width = Bildfeld_Width;
            }

            foreach (Control ctrl in DZP_all.FlowLayoutPanel.Controls)
            {
                ctrl.Height = Bildfeld_Height;
                ctrl.Width = Bildfeld_Width;
            }
        }

        //-------------------------------------------------------------------------
        //--- ZoomImage-Liste ZoomUsrListe im Sub-Dialog ZoomListe erstellen oder holen
        private static void Zoom_User_List_Load()
        {
            // Fills the checklist with every view of the active drawing and ticks those whose
            // names are stored. Stored names of views that no longer exist do not appear, so they
            // drop out at the next save.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            ViewTable VTable_1;
            ViewTableRecord vtr;
            //--- Verzeichnisname fuer Xrecord
            String dictName = "ZOOM_PALETTE_DICT";
            //--- Xrecordname fuer Liste Zoomliste
            String xrecordName = "Zoom_Liste";
            //--- aktuelle gesetzte Zooms aus  Stringliste einlesen (bereits gesetzte Haekchen (check)
            List<String> Inhaltsliste = ReadXRecords(dictName, xrecordName); //inhalt Listen_XRecord lesen und in List<String> speichern
            ZoomUsr.Zoom.Items.Clear();
            int i = 0;
            //--- aktuelle Zeichnung aktivieren        
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                VTable_1 = (ViewTable)tr.GetObject(db.ViewTableId, OpenMode.ForRead);
                //--- Liste der aktuell verfuegbaren Views in aktuelle Zeichnung holen.
                // The table stays open in tr, and each tr1 is nested in it, so the records stay
                // readable until tr ends.
                foreach (ObjectId id in VTable_1)
                {
                    Transaction tr1 = db.TransactionManager.StartTransaction();
                    try
                    {
                        vtr = (ViewTableRecord)tr1.GetObject(id, OpenMode.ForRead);
                        ZoomUsr.Zoom.Items.Add(vtr.Name); //Zoomliste fuellen    
                        tr1.Commit();
                    }
                    finally
                    {
                        tr1.Dispose();
                    }
                    //--- Häkchen setzen Element wurde schon mal gespeichert
                    if (Inhaltsliste.Contains(vtr.Name))
                    {
                        // i counts the items added so far, so it is the index of the item just
                        // added for vtr.Name.
                        ZoomUsr.Zoom.SetItemChecked(i, true);
                    }
                    i++; //Index+1
                }//foreach
                tr.Commit();
            }//using transaction tr

            //--- gespeicherte Views laden
            //--- ZoomtestListe in Zoomliste checked - Zomm wird in Panel Umschalt Auswahl      
            if (i == 0)
            {
                // With no views, a single text item is added. It is an ordinary checklist item: if
                // it is ticked and saved, its text is stored like a view name but matches no
                // picture in Zoom_User_Panel.
                ZoomUsr.Zoom.Items.Add("Kein Zoom gespeichert.");
            }
        }//public static

        //-------------------------------------------------------------------------
        //---- bringe checked item in ZoomListe in die Zoomliste (COPY) 
        //---- ZoomImage-Liste einlesen und zurückschreiben
        //---- Zoomliste als Referenztabelle löschen und neu beschreiben
        private static void Zoom_User_List_Save()
        {
            //--- neue Zoomliste
            List<String> Inhaltsliste = new List<String>();//liste fuer Uebergabe aus der Checklist in die Database
            //--- Inhalt der Zoomliste lesen
            for (int i = 0; i < ZoomUsr.Zoom.Items.Count; i++)
            {
                Object obj = ZoomUsr.Zoom.Items[i]; //Object in die Liste uebergeben
                if (ZoomUsr.Zoom.GetItemChecked(i))//Inhalt der Liste lesen, pruefen ob checked
                {
                    //--- Zoomname im Zoomtablerecord suchen
                    String Zoom_Name = ZoomUsr.Zoom.GetItemText(obj); //name des vtrecord holen
                    // Names are stored in checklist order, which is the ViewTable order set by
                    // Zoom_User_List_Load.
                    Inhaltsliste.Add(Zoom_Name);
                }
            }//for
            String dictName = "ZOOM_PALETTE_DICT";
            String xrecordName = "Zoom_Liste";
            // The whole dictionary is removed and rebuilt rather than edited. With A and C ticked,
            // it ends up holding Zoom_Liste0 = A and Zoom_Liste1 = C. With nothing ticked, it is
            // removed and not recreated, and ReadXRecords then returns an empty list.
            RemoveXRecord(dictName, xrecordName); //immer erst XRecord-Zoomliste loeschen

            foreach (String v in Inhaltsliste)//Zoomliste als ResultBuffer Zoomname-Anhaengen
            {
                // Each name costs one AddXRecord call, with its own document lock and
                // transactions. The record holds a single text TypedValue, which is the form
                // ReadXRecords reads back.
                AddXRecord(dictName, xrecordName, new ResultBuffer(new TypedValue((int)DxfCode.Text, v)));
            }
            Inhaltsliste.Clear();
        }//private
        
        //----------------------------------------------------------------------
        //--- 1. AddXRecord Xrecord mit Rb-Inhalt in Dictoname anlegen
        //--- erstelle den Dictionaryname und speichere ResultsBuffer Liste
        //--- um Reihenfolge der Eingabe zu erhalten !
        //----------------------------------------------------------------------
        private static void AddXRecord(string DictName, string XRecordName, ResultBuffer Rb)
        {
            // Locks the active drawing because the dialogs call this from outside a command.
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            DocumentLock docloc = Application.DocumentManager.MdiActiveDocument.LockDocument();
			
			DBDictionary NamedOb_Dict;
			// Used only when the dictionary does not exist yet. Otherwise this object is never
			// added, and Dict is reassigned below to the stored dictionary.
			DBDictionary Dict = new DBDictionary();
			Xrecord xrec = new Xrecord();
			int a = 0;
            using (docloc)
            {
                //--- 1. Schritt Dictfolder / Dictname im NamedObject-Diectionary-Verzeichnis anlegen!
                using (Transaction trans1 = db.TransactionManager.StartTransaction())
                {
                    NamedOb_Dict = (DBDictionary)trans1.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite);
                    if (!NamedOb_Dict.Contains(DictName))
                    {
                        NamedOb_Dict.SetAt(DictName, Dict);
                        trans1.AddNewlyCreatedDBObject(Dict, true);
                        // Commits only when the dictionary was added. Otherwise the transaction is
                        // disposed uncommitted, which aborts it without any change having been
                        // made.
                        trans1.Commit();
                    }
                }
                //--- 2. Schritt XRecords in Dictfolder/Dictname anlegen
                using (Transaction t = db.TransactionManager.StartTransaction())
                {
                    NamedOb_Dict = (DBDictionary)t.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite);
                    //--- 3. Schritt Unterstrucktur
                    using (Transaction tr = t.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // If the dictionary is still missing, nothing is written, but both
                            // transactions still commit.
                            if (NamedOb_Dict.Contains(DictName))
                            {
                                Dict = (DBDictionary)tr.GetObject(NamedOb_Dict.GetAt(DictName), OpenMode.ForWrite);
                                // The key suffix is the current entry count, so successive calls
                                // after RemoveXRecord write Zoom_Liste0, Zoom_Liste1 and so on, in
                                // call order.
                                a = Dict.Count;
                                xrec.Data = Rb;
                                Dict.SetAt(XRecordName + a.ToString(), xrec);
                                tr.AddNewlyCreatedDBObject(xrec, true);
                            }
                            tr.Commit();
                            t.Commit();
                        }
                        catch (System.Exception e)
                        {
                            // On failure, both transactions still commit the changes made before
                            // the error, and then the message is shown.
                            tr.Commit();
                            t.Commit();
                            System.Windows.Forms.MessageBox.Show("AddXRecord Fehler \n" + e.Message);
                        }
                    }
                }
            }
        }

        //------------------------------------------------------
        //--- im Sub "ZoomListe" gestzten Zoom aus Zoomliste loeschen
        private static void RemoveXRecord(string DictName, string XRecordName)
        {
            // Removes the whole DictName entry from the named-object dictionary, and with it every
            // stored name. Zoom_User_List_Save calls this before it writes the list anew.
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            DocumentLock docloc = Application.DocumentManager.MdiActiveDocument.LockDocument();
            using (docloc)
            {
                using (Transaction trans1 = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        DBDictionary namedObjDict = (DBDictionary)trans1.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite);
                        // A missing dictionary is not an error: the transaction commits with no
                        // change.
                        if (namedObjDict.Contains(DictName))
                        {
                            namedObjDict.Remove(DictName);
                        }
                        trans1.Commit();
                    }
                    catch (System.Exception e)
                    {
                        trans1.Commit();
                        System.Windows.Forms.MessageBox.Show("RemoveXRecord -Fehler\n" + e.Message);
                    }
                }
            }
        }
        //------------------------------------------------------------------
        //--- gewaehlte Views aus Secondliste Zoomlisteerstellen
        //--- Stringliste als ResultBuffer abspeichern bis Programm aufg. wird
        private static List<String> ReadXRecords(string DictName, string XRecordName)
        {
            //+++ aktuelle Zeichnung
            List<String> Zoomliste = new List<String>();
            // Returns the first value of each Xrecord in DictName as a string, or an empty list
            // when the dictionary does not exist.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            DBDictionary namedObjDict;
            DBDictionary dict;
            DbDictionaryEnumerator de;
            // A document lock is taken because palette events run outside a command context.
            // The outer transaction keeps what the nested ones open readable until the end.
            using (DocumentLock docloc = doc.LockDocument())
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                //--- Zoomliste aus dem Dictionary der aktuellen Zeichnung entnehmen ---
                using (Transaction trans1 = db.TransactionManager.StartTransaction())
                {
                    namedObjDict = (DBDictionary)trans1.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);
                    trans1.Commit();
                }
                if (namedObjDict.Contains(DictName))
                {
                    using (Transaction trans1 = db.TransactionManager.StartTransaction())
                    {
                        dict = (DBDictionary)trans1.GetObject(namedObjDict.GetAt(DictName), OpenMode.ForRead);
                        // The enumerator is taken while trans1 is open. The entries it walks are
                        // ObjectIds, and each one is read later in its own transaction.
                        de = dict.GetEnumerator();
                        trans1.Commit();
                    }
                    //--- Xrecorddaten aus Folder Dictname lesen
                    try
                    {
                        while (de.MoveNext())
                        {
                            //--- in Unterstruktur auslesen
                            ObjectId id = de.Current.Value;
                            using (Transaction trans1 = db.TransactionManager.StartTransaction())
                            {
                                try
                                {
                                    // An entry that is not an Xrecord, or has no data, makes the
                                    // cast or the index fail. The inner catch reports it, and the
                                    // loop goes on with the next entry.
                                    Xrecord xrec = (Xrecord)trans1.GetObject(id, OpenMode.ForRead);
                                    trans1.Commit();
                                    // Only the first TypedValue is read, and AddXRecord writes
                                    // exactly one per record.
                                    Zoomliste.Add(xrec.Data.AsArray()[0].Value.ToString());
                                }
                                catch (System.Exception e)
                                {
                                    trans1.Commit();
                                    System.Windows.Forms.MessageBox.Show("ZoomListe kann nicht gelesen werden!\n" + e.Message);
                                }
                            }
                        }//while
                    }
                    catch (System.Exception e)
                    {
                        // Catches a failing enumeration. The names read before the failure are
                        // still returned.
                        System.Windows.Forms.MessageBox.Show("ZoomDirectory kann nicht gelesen werden!\n" + e.Message);
                    }
                }//conatis
                tr.Commit();
            }//using
            return Zoomliste;
        }

        //-------------------------------------------------------------------------
        //-----  Handler Kontext-Zoom_Add
        //-------------------------------------------------------------------------
        private static void Zoom_Add(object sender, EventArgs e)
        {
            // Views are saved only from a model-space viewport, using the same CVPORT test as
            // Z_Activate.
            int Cvport = Convert.ToInt32(Application.GetSystemVariable("CVPORT"));
            if (Cvport > 1)
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                //+++ Zoom-Name Zoom_Dock
                String Zoom_Name1 = "Zoom_Dock_";
                // The index text is zero-padded to two digits below 10.
                String Zoom_Index = "01";
                String Zoom_Name = Zoom_Name1 + Zoom_Index;

                using (DocumentLock docloc = doc.LockDocument())
                {
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            ViewTable viewTable2 = (ViewTable)tr.GetObject(db.ViewTableId, OpenMode.ForWrite);

                            //---Viewname Zoom_Dock26  Index = 26 <10 = 0-9 else string
                            int i = 1;
                            // Finds the first free name from Zoom_Dock_01 upward. With 01 and 02
                            // present, the first pass sets 01 again (i = 1), the second sets 02,
                            // and the third sets 03, which is free and is used. A gap, such as a
                            // missing 02, is filled first. From 10 on there is no padding, so
                            // Zoom_Dock_09 is followed by Zoom_Dock_10.
                            while (viewTable2.Has(Zoom_Name))
                            {
                                if (i < 10)
                                    Zoom_Index = "0" + i.ToString(); else
                                    Zoom_Index = i.ToString();
                                Zoom_Name = Zoom_Name1 + Zoom_Index;
                                i++;
                            }
                            //--- anlegen des Zoomtabs ---
                            ViewTableRecord viewTableRecord1 = doc.Editor.GetCurrentView();
                            //--- hinzufuegen ---
                            viewTableRecord1.Name = Zoom_Name;
                            // GetCurrentView returns a new record, not yet stored, that holds the
                            // current viewport's settings. Add and AddNewlyCreatedDBObject put it
                            // into the drawing. The preview taken afterwards shows that same view,
                            // because the display has not changed.
                            viewTable2.Add(viewTableRecord1);
                            tr.AddNewlyCreatedDBObject(viewTableRecord1, true);
                            tr.Commit();
                        }
                        catch (System.Exception ex)
                        {
                            // On failure, the transaction still commits and the message is shown.
                            // The thumbnail step after this then finds no view of that name and
                            // stores nothing.
                            tr.Commit();
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                    }
                }
                //--- Zoom-Thumbnail setzen
                Zoom_Thumbnail(Zoom_Name);
                //---
                Dock_Zoom_Init();
                // This hint depends only on which panel the mouse last entered.
                if (Panel_Aktiv == "Zoom-Auswahl") System.Windows.Forms.MessageBox.Show("Der Zoom wurde gespeichert\nund ist im Panel \"Zoom-Gesamt\" sichtbar!");
            }//cvport
            else
            {
                System.Windows.Forms.MessageBox.Show("Zoomspeichern ist nur im Modellbereich möglich!\nBitte in einen Modellbereich wechseln!", "Hinweis");
            }
        }//ende Zoom_Add
        
        //------------------------------------------------------------------
        //-----  Handler Kontext-Zoom_Remove
        //------------------------------------------------------------------
        private static void Zoom_Remove(object sender, EventArgs e)
        {
            // With no drawing open, only the rebuild runs, and it leaves the panels as they are.
            if (Application.DocumentManager.Count > 0)//Test - offene Zeichnung vorhanden?
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                using (DocumentLock docloc = doc.LockDocument())
                {
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        ViewTable viewTable = (ViewTable)tr.GetObject(db.ViewTableId, OpenMode.ForRead);

                        // The name comes from the right-clicked picture, as in Z_Activate.
                        ToolStripMenuItem Menuepunkt = (ToolStripMenuItem)sender;
                        ContextMenuStrip Kontextmenue = (ContextMenuStrip)Menuepunkt.Owner;

                        String Zoom_Name = Kontextmenue.SourceControl.Name;

                        if (viewTable.Has(Zoom_Name))
                        //loeschen
                        {
                            // The table is only read. The record is opened for write in a nested
                            // transaction so that it can be erased.
                            Transaction tr1 = tr.TransactionManager.StartTransaction();
                            ViewTableRecord viewTableRecord1 = (ViewTableRecord)tr1.GetObject(viewTable[Zoom_Name], OpenMode.ForWrite);
                            try
                            {
                                viewTableRecord1.Erase();
                                tr1.Commit();
                                tr.Commit();
                            }
                            catch (System.Exception ex)
                            {
                                tr1.Commit();
                                tr.Commit();
                                System.Windows.Forms.MessageBox.Show(ex.Message);
                            }
                        }
                        else
                        {
                            tr.Commit();
                        }
                    }
                }//ende docloc
                // If the checklist dialog exists, reloading it from the ViewTable drops the erased
                // view and also replaces any unsaved ticks with the stored ones. Saving then
                // writes the stored list without the erased name. If the dialog was never opened,
                // the stored list keeps the name until the next save.
                if (ZoomUsr != null)//wurde die Showliste aufgerufen?
                {
                    //--- Check-Listen neu bauen
                    Zoom_User_List_Load();//List plus geloeschter Zeichnung erstellen
                    Zoom_User_List_Save();//List einlesen und Xrecord aktualisieren!
                }
                // Rebuilds both panels so the erased view disappears.
                Dock_Zoom_Init();
            }//Test Doc-count
            else
            {
                Dock_Zoom_Init();
            }
        }//------ Ende Zoom_Remove
        
        //------------------------------------------------------------------
        //-----  Handler Kontext-Zoom_Re-Write / Überschreiben
        //------------------------------------------------------------------
        private static void Zoom_ReWrite(object sender, EventArgs e)
        {
            // Overwrites a stored view with the viewport's current settings, keeps its name, and
            // then re-captures its picture.
            if (Application.DocumentManager.Count > 0)
            {
                int Cvport = Convert.ToInt32(Application.GetSystemVariable("CVPORT"));
                //-- Pruefung Zoomspeichern nur im Modellbereich moeglich --
                if (Cvport > 1)
                {
                    ToolStripMenuItem Menuepunkt = (ToolStripMenuItem)sender;
                    ContextMenuStrip Kontextmenue = (ContextMenuStrip)Menuepunkt.Owner;

                    String Zoom_Name = Kontextmenue.SourceControl.Name;
                    //--- pruefen ob normaler Modellbereich oder Modellbereich im Viewport
                    Document doc = Application.DocumentManager.MdiActiveDocument;
                    Database db = doc.Database;
                    //--- einloggen
                    using (DocumentLock docloc = doc.LockDocument())
                    {
                        using (Transaction tr = db.TransactionManager.StartTransaction())
                        {
                            ViewTable viewTable = (ViewTable)tr.GetObject(db.ViewTableId, OpenMode.ForWrite);

                            if (viewTable.Has(Zoom_Name))
                            //Aenderungen nur für Eintraege aktiv!
                            {
                                try
                                {
                                    // Opened for write so that Viewswitch can set its properties.
                                    // vtr2 is a detached record holding the current view and is
                                    // only read.
                                    ViewTableRecord vtr1 = (ViewTableRecord)tr.GetObject(viewTable[Zoom_Name], OpenMode.ForWrite);
                                    //--- Ansichtsparameter lesen   
                                    ViewTableRecord vtr2 = doc.Editor.GetCurrentView();
                                    // The returned reference is vtr1 itself, so ignoring it loses
                                    // nothing.
                                    Viewswitch(vtr1, vtr2);
                                    tr.Commit();
                                }
                                catch (System.Exception ex)
                                {
                                    tr.Commit();
                                    System.Windows.Forms.MessageBox.Show(ex.Message);
                                }
                            }
                            else
                            {
                                // A name that is not in the table changes nothing.
                                tr.Commit();
                            }
                        }//using transaction Ende
                    }//ende docloc
                    // Captured after the lock ends, from the unchanged display, which shows the
                    // view just stored.
                    Zoom_Thumbnail(Zoom_Name);
                    //---
                    Dock_Zoom_Init();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Zoomspeichern ist nur im Modellbereich möglich!\nBitte in einen Modellbereich wechseln!", "Hinweis");
                }
            }//Test Doc-count
            else
            {
                Dock_Zoom_Init();
            }
        }
        //------------------------------------------------------------------
        //-----  Zoom_Rename - umbenennen einer Ansicht der Zeichnung
        //------------------------------------------------------------------
        private static void Zoom_Rename()
        {
            if (Application.DocumentManager.Count > 0)//Test - offene Zeichnung vorhanden?
            {
                // The new name as typed. The old name is in Zoom_Name_Alt.
                String Zoom_Name = ZoomNameDialog.ZNE_TextEditBox.Text;
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                using (DocumentLock docloc = doc.LockDocument())
                {
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        ViewTable viewTable = (ViewTable)tr.GetObject(db.ViewTableId, OpenMode.ForWrite);

                        // If the typed name already exists, nothing is renamed. A message appears
                        // only when it differs from the old name, so applying an unchanged name is
                        // ignored without a message.
                        if (viewTable.Has(Zoom_Name))
                        //Name bereits vorhanden
                        {
                            if (Zoom_Name != Zoom_Name_Alt)
                            {
                                System.Windows.MessageBox.Show("Zoom mit neuem Namen gibt es bereits!");
                            }
                            tr.Commit();
                        }
                        else
                        //neuer Name noch nicht vorhanden
                        {
                            Transaction tr1 = tr.TransactionManager.StartTransaction();
                            // The record is looked up under the old name, in a nested transaction
                            // opened for write.
                            ViewTableRecord viewTableRecord1 = (ViewTableRecord)tr1.GetObject(viewTable[Zoom_Name_Alt], OpenMode.ForWrite);
                            try
                            {
                                viewTableRecord1.Name = Zoom_Name;
                                ZoomNameDialog.ZNE_Meldung.Text = "ZoomName wurde geändert auf :" + Zoom_Name;
                                tr1.Commit();
                                tr.Commit();
                                // Updated only after both commits, so a failed rename leaves the
                                // old name in place for the next try.
                                Zoom_Name_Alt = Zoom_Name;
                            }
                            catch (System.Exception ex)
                            {
                                tr1.Commit();
                                tr.Commit();
                                System.Windows.Forms.MessageBox.Show(ex.Message);
                            }
                        }
                    }
                }//ende docloc
                //---
                Dock_Zoom_Init();
            }//Test Doc-count
            else
                System.Windows.MessageBox.Show("Es ist keine Zeichnung geöffnet!");
        }//----ROUTINE Ende Zoom_Rename

        //------------------------------------------------------------------
        //-----  Zoom-Thumbnail setzen
        //------------------------------------------------------------------
        private static void Zoom_Thumbnail(String Zoom_Name)
        {
            // Stores a snapshot of the active drawing's current display as the named view's
            // thumbnail. The callers show the view first, so the snapshot matches it.
            DocumentCollection docs = Application.DocumentManager;
            if (docs.Count > 0)//Test - offene Zeichnung vorhanden?
            {
                //--- Bildgroesse fuer das Image aus der Bildschirmgroesse errechnen
                //--- List Breite Hoehe Zoombild, Bildschirm durch 8
                List<int> VPort_Image_Size = Image_Size();
                // Captured at the maximum picture size, an eighth of the display: 200 by 112
                // pixels on a 1600 by 900 display.
                int Dock_Image_Width = VPort_Image_Size[4];
                int Dock_Image_Height = VPort_Image_Size[5];


                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                // Captured before the lock and the transaction, from whatever the screen shows
                // now. For a missing name, the bitmap is made but not stored.
                System.Drawing.Bitmap previewBmp = doc.CapturePreviewImage((uint)Dock_Image_Width, (uint)Dock_Image_Height);
                using (DocumentLock docloc = doc.LockDocument())
                {
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        ViewTable viewTable = (ViewTable)tr.GetObject(db.ViewTableId, OpenMode.ForRead);
                        if (viewTable.Has(Zoom_Name))
                        //Aenderungen nur für Eintraege aktiv!
                        {
                            Transaction tr1 = tr.TransactionManager.StartTransaction();
                            ViewTableRecord viewTableRecord1 = (ViewTableRecord)tr1.GetObject(viewTable[Zoom_Name], OpenMode.ForWrite);
                            try
                            {
                                // The bitmap goes into the record, and Dock_Zoom_Init reads it
                                // back from there as Thumbnail.
                                viewTableRecord1.Thumbnail = previewBmp;
                                tr1.Commit();
                                tr.Commit();
                            }
                            catch (System.Exception ex)
                            {
                                tr1.Commit();
                                tr.Commit();

                                System.Windows.Forms.MessageBox.Show(ex.Message);
                            }
                        }
                        else
                        {
                            tr.Commit();
                        }
                    }//using transaction Ende
                }//ende docloc
            }//Test Doc-count
        }//----ROUTINE Ende Zoom_Thumbnail
		
		//------------------------------------------------------------------
		//-----  Hilfsroutine
		//-----   setzt den gespeicherten Zoom als aktuelle Ansicht
		//------------------------------------------------------------------
		private static void ZoomtoViewport(String Zoom_Name)
		{
			// Applies a stored view to the current viewport of the active drawing. A name that is
			// not in the table does nothing.
			Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            using (DocumentLock docloc = doc.LockDocument())
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {

                    //--- Viewtable durchsuchen
                    ViewTable viewTable = (ViewTable)tr.GetObject(db.ViewTableId, OpenMode.ForRead);
                    //--- ist der HauptZoom vorhanden?

                    if (viewTable.Has(Zoom_Name))
                    //Setzen Zoom aus ViewTable-View
                    {
                        Transaction tr1 = tr.TransactionManager.StartTransaction();
                        ViewTableRecord viewTableRecord1 = (ViewTableRecord)tr1.GetObject(viewTable[Zoom_Name], OpenMode.ForWrite);
                        try
                        {
                            // SetCurrentView copies the record's settings into the current
                            // viewport.
                            doc.Editor.SetCurrentView(viewTableRecord1);
                            tr1.Commit();
                            tr.Commit();
                            //---
                        }
                        catch (System.Exception ex)
                        {
                            tr1.Commit();
                            tr.Commit();

                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        tr.Commit();
                    }
                }
            }
		}//----ROUTINE Ende ZoomtoViewport



        //----------------------------------------------------------------------------------------
        //+++   Bildschirmaktualisierung bei Zeichnungswechsel
        //----------------------------------------------------------------------------------------
        private static void Doc_change(object sender, DocumentCollectionEventArgs e)
        {
            // Only the drawing that has become active triggers a rebuild.
            if (e.Document.IsActive)
            {
                Dock_Zoom_Init(); //--- Panel wenn Zeichnungswechsel erneuern
            }
        }//+++ ROUTINE Ende Doc_change

        //----------------------------------------------------------------------------------------
        //+++   Bildschirmaktualisierung bei Veränderung in der Zeichnung über Kommandofolge
        //----------------------------------------------------------------------------------------
        private static void View_Command(object sender, CommandEventArgs e)
        {
            // VIEW and its command-line forms, CAMERA and UNDO rebuild both panels. Any other
            // command leaves them as they are.
            if (Commandos.Contains(e.GlobalCommandName))
            {
                Dock_Zoom_Init(); //--- Panel laden - View/View Commando
            }
        }//+++ ROUTINE Ende View_Command
    }
}
