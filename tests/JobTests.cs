/*
 * Each test drives the one shared host and palette from outside: a step runs on the UI thread
 * through Do, which hands back the texts of the message boxes it closed, so Assert.Empty means the
 * step showed none. Drawing opens a fresh drawing with views of height 10, 20 and so on and makes
 * sure the palette is shown, so it comes before any use of All, Usr or Thumb. The palette and its
 * dialogs outlive each test, so every test opens its own drawing name and leaves the palette's
 * size as it found it.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Xunit;
using static ObneRex.Tests.Palette;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace ObneRex.Tests
{
    //--- one test a job, then the mistakes the code checks
    public class JobTests
    {
        /// <summary>
        /// Compared whole against the collected box texts, so the line breaks must match exactly.
        /// </summary>
        private const string NurModell = "Zoom ist nur im \nModellbereich möglich!";
        private const string SpeichernNurModell = "Zoomspeichern ist nur im Modellbereich möglich!\nBitte in einen Modellbereich wechseln!";

        [Fact]
        public void DockZoom_shows_the_views_as_thumbnails_and_hides_them_again()
        {
            // Any unexpected box fails this assertion with its text listed, rather than blocking,
            // because Do's timer closes it.
            Assert.Empty(Do(() =>
            {
                Drawing("Zeige.dwg", "Nord", "Sued");
                // Drawing left the palette visible, so the first DockZoom hides it and the second
                // shows it again: the command toggles.
                Host.Run("DockZoom");
                Assert.False(Set.Visible);
                Host.Run("DockZoom");
                Assert.True(Set.Visible);
                Assert.Equal(new[] { "Nord", "Sued" }, Names(All));
                // The tooltip holds the view name with one leading space.
                Assert.Equal(" Nord", All.toolTip1.GetToolTip(Thumb("Nord")));
                // Nothing has been chosen for Zoom-Auswahl yet, so the Usr panel holds only its
                // placeholder.
                Assert.Equal(new[] { "KeinZoom" }, Names(Usr));
                Assert.Equal(Color.LightGray, Usr.FlowLayoutPanel.BackColor);
            }));
        }

        [Fact]
        public void Add_saves_the_current_view_with_a_thumbnail()
        {
            Document doc = null;
            Assert.Empty(Do(() =>
            {
                doc = Drawing("Speichern.dwg");
                // The panel last entered decides how the add reports itself, as the hint for the
                // Usr panel below shows.
                Raise(All.FlowLayoutPanel, "OnMouseEnter");
                Click(All.MP_Zoom_Add);
                // Names count up: the first add in an empty drawing gives Zoom_Dock_01, the next
                // Zoom_Dock_02.
                Click(All.MPB_Zoom_Add, Thumb("Zoom_Dock_01"));
                Assert.Equal(new[] { "Zoom_Dock_01", "Zoom_Dock_02" }, Names(All));
                ViewTableRecord view = View(doc, "Zoom_Dock_02");
                Assert.Equal(297, view.Height);
                // The thumbnail is an eighth of the primary screen's width, the same cap the fit
                // test sees with a wide palette.
                Assert.Equal(Screen.PrimaryScreen.Bounds.Width / 8, view.Thumbnail.Width);
                // Same, not Equal: the PictureBox shows the very image object stored on the view.
                Assert.Same(view.Thumbnail, Thumb("Zoom_Dock_02").Image);
            }));
            //--- from Zoom-Auswahl it is saved all the same, with a hint
            Do(() => Raise(Usr.FlowLayoutPanel, "OnMouseEnter"));
            // The add from Zoom-Auswahl still saves, continuing the count with 03, and its one box
            // is the hint.
            Assert.Equal(new[] { "Der Zoom wurde gespeichert\nund ist im Panel \"Zoom-Gesamt\" sichtbar!" }, Do(() => Click(Usr.MP_Zoom_Add)));
            Do(() => Assert.NotNull(View(doc, "Zoom_Dock_03")));
        }

        [Fact]
        public void Activate_and_double_click_make_the_view_current()
        {
            Assert.Empty(Do(() =>
            {
                Document doc = Drawing("Gehe.dwg", "Nord", "Sued");
                Click(All.MPB_Zoom_activate, Thumb("Nord"));
                // Activating Nord makes its height 10 current and stores a thumbnail on it, which
                // Drawing's views start without.
                Assert.Equal(10, doc.Editor.GetCurrentView().Height);
                Assert.NotNull(View(doc, "Nord").Thumbnail);
                // A double-click acts as the activate item does, here with Sued's height 20.
                Raise(Thumb("Sued"), "OnDoubleClick");
                Assert.Equal(20, doc.Editor.GetCurrentView().Height);
                Assert.Same(View(doc, "Sued").Thumbnail, Thumb("Sued").Image);
            }));
        }

        [Fact]
        public void Overwrite_gives_the_view_the_current_settings()
        {
            Assert.Empty(Do(() =>
            {
                Document doc = Drawing("Ueberschreibe.dwg", "Nord");
                // The host's ZOOM 2 halves the current height, 297 to 148.5; overwriting copies
                // those settings into Nord in place of 10 by 20.
                Host.Run("ZOOM 2");
                Click(All.MPB_Zoom_Overwrite, Thumb("Nord"));
                ViewTableRecord view = View(doc, "Nord");
                Assert.Equal(148.5, view.Height);
                Assert.Equal(210, view.Width);
                Assert.Same(view.Thumbnail, Thumb("Nord").Image);
            }));
        }

        [Fact]
        public void Erase_drops_the_view_from_drawing_palette_and_choice()
        {
            Assert.Empty(Do(() =>
            {
                Document doc = Drawing("Loesche.dwg", "Nord", "Sued");
                // The views are first chosen in the list dialog so Nord appears in the Usr panel
                // and the erase can start there.
                Click(All.MP_UserZoomListe);
                ZoomListe list = Field<ZoomListe>("ZoomUsr");
                list.Zoom.SetItemChecked(0, true);
                list.Zoom.SetItemChecked(1, true);
                list.Close_OK.PerformClick();
                Click(Usr.MPB_Zoom_erase, Usr.FlowLayoutPanel.Controls["Nord"]);
                Assert.Null(View(doc, "Nord"));
                Assert.Equal(new[] { "Sued" }, Names(All));
                Assert.Equal(new[] { "Sued" }, Names(Usr));
                // The stored choice is rewritten from index 0: Sued moves from Zoom_Liste1 to
                // Zoom_Liste0, leaving no gap.
                Assert.Equal(new[] { "Zoom_Liste0=Sued" }, Stored(doc));
                //--- a name the drawing does not hold changes nothing
                Click(All.MPB_Zoom_erase, new PictureBox { Name = "Fremd" });
                Assert.Equal(new[] { "Sued" }, Names(All));
            }));
        }

        [Fact]
        public void Rename_through_the_dialog()
        {
            Document doc = null;
            ZNE_Dialog dialog = null;
            Assert.Empty(Do(() =>
            {
                doc = Drawing("Umbenenne.dwg", "Nord", "Sued");
                Click(All.MPB_ZoomNamEdit, Thumb("Nord"));
                dialog = Field<ZNE_Dialog>("ZoomNameDialog");
                Assert.True(dialog.Visible);
                Assert.Equal("Nord", dialog.ZNE_TextEditBox.Text);
                dialog.ZNE_TextEditBox.Text = "Ost";
                // Edit-Ok renames and keeps the dialog open with a message; OK below renames and
                // closes it.
                dialog.ZNE_Edit_Ok.PerformClick();
                Assert.True(dialog.Visible);
                Assert.Equal("ZoomName wurde geändert auf :Ost", dialog.ZNE_Meldung.Text);
                dialog.ZNE_TextEditBox.Text = "Mitte";
                dialog.ZNE_OK.PerformClick();
                Assert.False(dialog.Visible);
                // Nord became Ost, then Ost became Mitte, so neither earlier name is left and
                // Mitte keeps Nord's place.
                Assert.Null(View(doc, "Nord"));
                Assert.Null(View(doc, "Ost"));
                Assert.Equal(new[] { "Mitte", "Sued" }, Names(All));
                Click(All.MPB_ZoomNamEdit, Thumb("Mitte"));
                // The refused rename runs in its own Do, so its box text is the only one returned.
                dialog.ZNE_TextEditBox.Text = "Sued";
            }));
            //--- a name that exists is refused
            Assert.Equal(new[] { "Zoom mit neuem Namen gibt es bereits!" }, Do(() => dialog.ZNE_Edit_Ok.PerformClick()));
            Do(() =>
            {
                Assert.Equal(new[] { "Mitte", "Sued" }, Names(All));
                dialog.ZNE_Abbruch.PerformClick();
                Assert.False(dialog.Visible);
            });
        }

        [Fact]
        public void Export_copies_the_view_into_the_other_drawing()
        {
            Document target = null;
            Zoom_Export dialog = null;
            Do(() =>
            {
                while (Application.DocumentManager.Count > 0) Host.Run("CLOSE");
                Drawing("Quelle.dwg", "Nord");
            });
            Assert.Equal(new[] { "Es ist nur die aktuelle Zeichnung geöffnet!\nDer Zoomexport braucht eine geöffnete Zielzeichnung!" },
                Do(() => Click(All.MPB_Export, Thumb("Nord"))));
            Do(() =>
            {
                target = Drawing("Ziel.dwg");
                Host.Run("OPEN Schutz.dwg READONLY");
                // OPEN of a drawing already open makes it current again, so Quelle exports while
                // Ziel and the read-only Schutz are listed as targets in opening order.
                Host.Run("OPEN Quelle.dwg");
                Click(All.MPB_Export, Thumb("Nord"));
                dialog = Field<Zoom_Export>("ZoomExportDialog");
                Assert.True(dialog.Visible);
                Assert.Equal(new[] { "Ziel.dwg", "Schutz.dwg" }, dialog.Z_EXP_Listbox.Items.Cast<string>());
                dialog.Z_EXP_Listbox.SelectedItem = "Ziel.dwg";
            });
            Assert.Equal(new[] { "Der Zoom \"Nord\"\nwurde in die Zielzeichnung exportiert.\nDiese Zeichnung ist nun die aktuelle!" },
                Do(() => dialog.Z_EXP_Export.PerformClick()));
            Do(() =>
            {
                // A successful export makes the target current, so All now shows Ziel's views.
                Assert.Same(target, Current);
                ViewTableRecord view = View(target, "Nord");
                // The copy keeps the source's 10 by 20, and the target's thumbnail is the same
                // image object the palette shows.
                Assert.Equal(10, view.Height);
                Assert.Equal(20, view.Width);
                Assert.Same(view.Thumbnail, Thumb("Nord").Image);
                Assert.False(dialog.Visible);
                //--- again: the name exists in the target now
                Host.Run("OPEN Quelle.dwg");
                Host.Run("ZOOM 2");
                // Nord in the source gets new settings first, so a copy that slipped through would
                // show as a changed height in the target.
                Click(All.MPB_Zoom_Overwrite, Thumb("Nord"));
                Click(All.MPB_Export, Thumb("Nord"));
                dialog.Z_EXP_Listbox.SelectedItem = "Ziel.dwg";
            });
            Assert.Equal(new[] { "Zoom mit gleichem Namen\nexistiert bereits in der\nZielzeichnung!\nZoomübertrag nicht möglich!" },
                Do(() => dialog.Z_EXP_Export.PerformClick()));
            Do(() =>
            {
                // The target's Nord still has height 10: the duplicate check stopped the export
                // before anything was written.
                Assert.Equal(10, View(target, "Nord").Height);
                Host.Run("OPEN Quelle.dwg");
                dialog.Z_EXP_Listbox.SelectedItem = "Schutz.dwg";
            });
            Assert.Equal(new[] { "Zielzeichnung ist schreibgeschützt!\nZoomübertrag nicht möglich!" }, Do(() => dialog.Z_EXP_Export.PerformClick()));
            Do(() =>
            {
                Document schutz = Application.DocumentManager.Cast<Document>().Single(d => d.Name == "Schutz.dwg");
                // The read-only refusal also left Schutz without the view.
                Assert.Null(View(schutz, "Nord"));
                dialog.Z_EXP_Abbruch.PerformClick();
                Assert.False(dialog.Visible);
            });
        }

        [Fact]
        public void The_user_list_stores_the_choice_in_the_drawing()
        {
            Assert.Empty(Do(() =>
            {
                Document doc = Drawing("Auswahl.dwg", "Nord", "Sued", "West");
                Click(All.MP_UserZoomListe);
                ZoomListe list = Field<ZoomListe>("ZoomUsr");
                Assert.True(list.Visible);
                // The list offers every view of the drawing in table order.
                Assert.Equal(new[] { "Nord", "Sued", "West" }, list.Zoom.Items.Cast<string>());
                list.Zoom.SetItemChecked(0, true);
                list.Zoom.SetItemChecked(2, true);
                list.Close_OK.PerformClick();
                Assert.False(list.Visible);
                // Checked items are stored under consecutive keys in their list order, so West,
                // item 2, becomes Zoom_Liste1, and only they fill the Usr panel.
                Assert.Equal(new[] { "Zoom_Liste0=Nord", "Zoom_Liste1=West" }, Stored(doc));
                Assert.Equal(new[] { "Nord", "West" }, Names(Usr));
                // Opening the list again from the Usr panel checks the stored choice.
                Click(Usr.MPB_UserZoomListe, Usr.FlowLayoutPanel.Controls["Nord"]);
                Assert.Equal(new[] { "Nord", "West" }, list.Zoom.CheckedItems.Cast<string>());
                list.Close_OK.PerformClick();
                //--- a drawing without views
                Drawing("Auswahl_leer.dwg");
                Click(All.MP_UserZoomListe);
                // A drawing without views gets one text item in place of names.
                Assert.Equal(new[] { "Kein Zoom gespeichert." }, list.Zoom.Items.Cast<string>());
                list.Close_OK.PerformClick();
            }));
        }

        [Fact]
        public void The_view_manager_rebuilds_the_palette_when_it_ends()
        {
            Assert.Empty(Do(() =>
            {
                Document doc = Drawing("Manager.dwg", "Nord");
                // A view written behind the palette's back stays unseen until the view manager
                // item rebuilds the panels.
                AddView(doc, "Neu", 5);
                Assert.Equal(new[] { "Nord" }, Names(All));
                Click(All.MP_Zoom_Manager);
                Assert.Equal(new[] { "Nord", "Neu" }, Names(All));
            }));
        }

        [Fact]
        public void Zoompanelwahl_switches_the_tab()
        {
            Assert.Empty(Do(() =>
            {
                Drawing("Panel.dwg", "Nord");
                TabControl tabs = Set.Controls.OfType<TabControl>().Single();
                Assert.Equal("Panel Zoom-Auswahl", All.MPB_Zoompanelwahl.Text);
                Click(All.MPB_Zoompanelwahl, Thumb("Nord"));
                // The All panel's item selects tab 1 and the Usr panel's item goes back to tab 0.
                Assert.Equal(1, tabs.SelectedIndex);
                Click(Usr.MP_Zoompanelwahl);
                Assert.Equal(0, tabs.SelectedIndex);
            }));
        }

        [Fact]
        public void The_palette_follows_the_drawings()
        {
            Assert.Empty(Do(() =>
            {
                Document a = Drawing("Folge_A.dwg", "Alpha");
                Drawing("Folge_B.dwg", "Beta");
                // The palette shows the views of the current drawing only.
                Assert.Equal(new[] { "Beta" }, Names(All));
                //--- DockZoom in this drawing too: the shown palette still holds the panels it fills
                Host.Run("DockZoom");
                Host.Run("DockZoom");
                // Hiding and showing again from a second drawing keeps the same PaletteSet holding
                // the All panel.
                Assert.Same(Set, All.FindForm());
                Host.Run("OPEN Folge_A.dwg");
                Assert.Equal(new[] { "Alpha" }, Names(All));
                AddView(a, "Gamma", 5);
                Host.Run("LINE");
                // After LINE the palette has not picked up the new view; after UNDO it has.
                Assert.Equal(new[] { "Alpha" }, Names(All));
                Host.Run("UNDO");
                Assert.Equal(new[] { "Alpha", "Gamma" }, Names(All));
                Host.Run("OPEN Folge_C.dwg");
                // A drawing without views shows the All placeholder.
                Assert.Equal(new[] { "NoZoom" }, Names(All));
                while (Application.DocumentManager.Count > 0) Host.Run("CLOSE");
                Assert.Equal(new[] { "NoZoom" }, Names(Usr));
                // With no drawing open, both panels keep placeholders, this one with its own
                // tooltip and size.
                Control placeholder = All.FlowLayoutPanel.Controls["NoZoom"];
                Assert.Equal("Es ist noch keine Zeichnung geöffnet!", All.toolTip1.GetToolTip(placeholder));
                Assert.Equal(new Size(256, 115), placeholder.Size);
            }));
        }

        [Fact]
        public void The_thumbnails_fit_the_palette()
        {
            Assert.Empty(Do(() =>
            {
                Drawing("Passe.dwg", "Nord");
                Set.Activate(0);
                Set.Size = new Size(120, 600);
                // A narrow palette fits each thumbnail to the panel width less 8.
                Assert.Equal(All.FlowLayoutPanel.Width - 8, Thumb("Nord").Width);
                PictureBox before = Thumb("Nord");
                Set.Location = new Point(Set.Location.X + 10, Set.Location.Y);
                // Moving the palette raises the title-bar event, after which the panel holds new
                // PictureBoxes.
                Assert.NotSame(before, Thumb("Nord"));
                Assert.Equal(All.FlowLayoutPanel.Width - 8, Thumb("Nord").Width);
                Set.Size = new Size(1200, 600);
                // A wide palette caps the width at an eighth of the screen.
                Assert.Equal(Screen.PrimaryScreen.Bounds.Width / 8, Thumb("Nord").Width);
                // Restores the size the PaletteSet is built with, for the tests that share it.
                Set.Size = new Size(320, 640);
            }));
        }

        [Fact]
        public void Mistakes_paper_space_refuses_add_activate_and_overwrite()
        {
            Document doc = null;
            Do(() =>
            {
                doc = Drawing("Papier.dwg", "Nord");
                // CVPORT 1 leaves model space; each refusal below runs in its own Do so each box
                // text is checked alone.
                Host.Run("CVPORT 1");
                Raise(All.FlowLayoutPanel, "OnMouseEnter");
            });
            Assert.Equal(new[] { SpeichernNurModell }, Do(() => Click(All.MP_Zoom_Add)));
            Assert.Equal(new[] { NurModell }, Do(() => Click(All.MPB_Zoom_activate, Thumb("Nord"))));
            Assert.Equal(new[] { NurModell }, Do(() => Raise(Thumb("Nord"), "OnDoubleClick")));
            Assert.Equal(new[] { SpeichernNurModell }, Do(() => Click(All.MPB_Zoom_Overwrite, Thumb("Nord"))));
            Do(() =>
            {
                Host.Run("CVPORT 2");
                // The refusals changed nothing: no view was added, Nord keeps height 10 and no
                // thumbnail, and the current view is still 297 high.
                Assert.Equal(new[] { "Nord" }, Names(All));
                Assert.Equal(10, View(doc, "Nord").Height);
                Assert.Null(View(doc, "Nord").Thumbnail);
                Assert.Equal(297, doc.Editor.GetCurrentView().Height);
            });
        }

        [Fact]
        public void Mistakes_a_drawing_without_views_shows_the_placeholders()
        {
            Assert.Empty(Do(() =>
            {
                Drawing("Leer.dwg");
                Assert.Equal(new[] { "NoZoom" }, Names(All));
                Assert.Equal(new[] { "KeinZoom" }, Names(Usr));
                Assert.Equal(256, Thumb("NoZoom").Image.Width);
                // The Usr placeholder carries that panel's own menu, so the list can still be
                // opened from it.
                Assert.Same(Usr.Menue_Panel, Usr.FlowLayoutPanel.Controls["KeinZoom"].ContextMenuStrip);
            }));
        }
    }
}
