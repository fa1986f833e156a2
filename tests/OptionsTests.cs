/*
 * Tests for the options dialog opened from ribbon launchers, and for choosing the output folder.
 * Options builds a dialog answer that records the selected tab, followed by every tab title, into
 * panels[at]. It then sets the word format on the PropertyGrid's object to RTF and presses the
 * given button. The tests then check which change survives a restart.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SolidDocuments.App.Options;
using SolidFramework.Converters.Plumbing;
using Xunit;

namespace SolidDocuments.Tests;

public class OptionsTests
{
    private static Action<Form> Options(string[][] panels, int at, string button) => dialog =>
    {
        var tabs = Ui.All(dialog).OfType<TabControl>().Single();
        // Entry 0 is the selected tab and the rest are all the titles, so a dialog with one Layout
        // tab gives Layout, Layout.
        panels[at] = new[] { tabs.SelectedTab.Text }.Concat(tabs.TabPages.Cast<TabPage>().Select(page => page.Text)).ToArray();
        ((OptionsStorage)Ui.All(dialog).OfType<PropertyGrid>().First().SelectedObject).WordDocType = WordDocumentType.Rtf;
        Ui.Press(button)(dialog);
    };

    [Fact]
    public void LaunchersOpenTheirPanelsOnlyOkKeepsTheChangeAcrossAStartAndHelpIsShown()
    {
        Ui.Run(ui =>
        {
            var panels = new string[2][];
            ui.Click("ToolStripScanConvert", Options(panels, 0, "Cancel"));
            // Cancel must discard the RTF choice made in the grid, so the stored format stays
            // Docx.
            Assert.Equal(WordDocumentType.Docx, OptionsStorage.Current.WordDocType);
            // The second ribbon tab is selected first; the expected list shows its launcher
            // opening at Layout, out of four tabs.
            ui.Get<TabControl>("ribbonControlAdv1").SelectedIndex = 1;
            ui.Click("ToolStripConvert", Options(panels, 1, "OK"));
            Assert.Equal(new[] { "Layout", "Layout" }, panels[0]);
            Assert.Equal(new[] { "Layout", "Layout", "TextRecovery", "Saving", "Scanning" }, panels[1]);
            // Start rebuilds the form and reloads the options, so RTF here shows that OK stored
            // the change.
            ui.Start();
            Assert.Equal(WordDocumentType.Rtf, OptionsStorage.Current.WordDocType);
            ui.Open(ui.Data("two.pdf"));
            string filter = null;
            ui.Click("toolStripSavetoWord", dialog =>
            {
                // The first drop-down-list combo in the save dialog is read as the file type,
                // which is expected to follow the RTF default.
                filter = Ui.All(dialog).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDownList).Text;
                Ui.Press("Cancel")(dialog);
            });
            Assert.StartsWith("Rich Text", filter);
            // The caption's ? button must open a dialog for OK to answer; if none opens, the
            // leftover answer fails Do.
            ui.Do(Ui.All(ui.Form).OfType<Button>().Single(button => button.Text == "?").PerformClick, Ui.Press("OK"));
        });
    }

    [Fact]
    public void OutputDirectoryFollowsTheTargetFolderChoice()
    {
        var documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        // SelectedFolder gives the chosen path and ImportFolder gives the import path, while a
        // null import path falls back to My Documents.
        Assert.Equal("/chosen", OptionsStorage.GetOutputDirectory(TargetFolder.SelectedFolder, "/chosen", "/import", false));
        Assert.Equal("/import", OptionsStorage.GetOutputDirectory(TargetFolder.ImportFolder, "/chosen", "/import", false));
        Assert.Equal(documents, OptionsStorage.GetOutputDirectory(TargetFolder.ImportFolder, "/chosen", null, false));
        }
}
