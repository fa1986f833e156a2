/*
 * Tests for the page thumbnails: importing, dropping, cut and paste, rotation, thumbnail size, and
 * saving pages to PDF along with the prompts on close. They reach MainForm's private members by
 * name through Ui, and they check page counts and each page's ViewRotate. Saved PDFs are read back
 * with PdfSharp for rotations and with PdfPig for text.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Pdf.IO;
using SolidDocuments.App.Options;
using Xunit;

namespace SolidDocuments.Tests;

public class PageTests
{
    [Fact]
    public void ImportAndDropAddTheFilesPagesButCancelAndDisabledCommandsDoNot()
    {
        Ui.Run(ui =>
        {
            ui.Click("toolStripButtonImportPDF", Ui.File(ui.Data("two.pdf")));
            ui.Click("toolStripButtonImportImage", Ui.Press("Cancel"));
            // A cancelled image import must leave lastImportFolder at the folder the PDF was
            // imported from.
            Assert.Equal(ui.Folder, ui.Get<string>("lastImportFolder"));
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { ui.Data("a.png") }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            // A drop while commands are disabled must add nothing, so the count stays at the 2
            // pages of two.pdf.
            ui.Call("DisableCommands");
            ui.Call("MainForm_DragDrop", ui.Form, drop);
            ui.Call("EnableCommands");
            Assert.Equal(2, ui.View.Model.Count);
            ui.Call("MainForm_DragDrop", ui.Form, drop);
            ui.Click("toolStripButtonImportImage", Ui.File(ui.Data("a.png")));
            // The second drop adds a.png and the image import adds one more page: 2 + 1 + 1 = 4.
            Assert.Equal(4, ui.View.Model.Count);
        });
    }

    [Fact]
    public void CutPagesArePastedBeforeTheSelectedPage()
    {
        Ui.Run(ui =>
        {
            var paste = ui.Get<ToolStripButton>("ToolStripButtonScanPaste");
            ui.Open(ui.Data("two.pdf"));
            // Page 1 is marked with a 90 rotation, so its position after the paste can be read
            // from Rotations.
            ui.View.Model.GetPageHolder(1).ViewRotate = 90;
            ui.View.Items[1].Selected = true;
            // Paste stays disabled until something has been cut.
            Assert.False(paste.Enabled);
            ui.Click("ToolStripButtonScanCut");
            Assert.True(paste.Enabled);
            ui.View.Items[0].Selected = true;
            ui.Click("ToolStripButtonScanPaste");
            // Cutting page 1 leaves one page, and pasting before the selected page 0 puts the
            // turned page first: 90, 0.
            Assert.Equal(new[] { 90, 0 }, Ui.Rotations(ui.View.Model));
        });
    }

    [Fact]
    public void SelectAllAndRotateServeBothWorkspacesAndPagesAreSavedInOrderWithTheirRotation()
    {
        Ui.Run(ui =>
        {
            ui.Open(ui.Data("two.pdf"));
            ui.Open(ui.Data("a.png"));
            // All three pages turn to 90; with page 0 then deselected, the second turn brings the
            // last two to 180: 90, 180, 180.
            ui.Click("ToolStripButtonScanSelectAll");
            ui.Click("ToolStripButtonRotateRight");
            ui.View.Items[0].Selected = false;
            ui.Click("ToolStripButtonRotateRight");
            // The target ends in .pdf, and the reads below expect the pages in order, each with
            // its rotation.
            var target = Path.Combine(ui.Folder, "out.pdf");
            ui.Click("toolStripSavetoWord", Ui.File(target));
            Assert.Equal(new[] { 90, 180, 180 }, PdfReader.Open(target, PdfDocumentOpenMode.Import).Pages.Cast<PdfSharp.Pdf.PdfPage>().Select(p => p.Rotate));
            // The page made from a.png carries no text, hence the empty string.
            Assert.Equal(new[] { "first", "second", "" }, UglyToad.PdfPig.PdfDocument.Open(target).GetPages().Select(p => p.Text));
            // The PDF tab's viewer keeps its own model, so its select-all and rotate commands are
            // checked there, separately from the thumbnails view.
            ui.Get<TabControl>("ribbonControlAdv1").SelectedIndex = 1;
            ui.Viewer.InsertFile(0, target, false);
            ui.Click("ToolStripButtonSelectAll");
            ui.Click("ToolStripButtonRotateLeft");
            Assert.Equal(new[] { 270, 270, 270 }, Ui.Rotations(ui.Viewer.Model));
        });
    }

    [Fact]
    public void ThumbnailSizeIsAppliedKeptAndRestored()
    {
        Ui.Run(ui =>
        {
            // The large icon item is expected to set 256, and AppDataStorage.Save lets the
            // restarted form load the size again.
            ui.View.ContextMenuStrip.Items["toolStripMenuItemLargeIcon"].PerformClick();
            Assert.Equal(256, ui.View.ThumbnailSize);
            AppDataStorage.Save();
            ui.Start();
            Assert.Equal(256, ui.View.ThumbnailSize);
        });
    }

    [Fact]
    public void SavingPromptsPerTheOverwriteOptionAndClosingAsksToSaveOnlyUnsavedPages()
    {
        Ui.Run(ui =>
        {
            ui.Open(ui.Data("a.png"));
            // old.pdf holds PNG bytes; with the overwrite option still off, saving over it
            // prompts, and OK replaces it with a PDF.
            var target = ui.Data("a.png", "old.pdf");
            ui.Click("toolStripSavetoWord", Ui.File(target), Ui.Press("OK"));
            Assert.StartsWith("%PDF", File.ReadAllText(target));
            // From here on, saving over the same path is expected without that prompt.
            OptionsStorage.Current.OverwriteFile = true;
            ui.Open(ui.Data("a.png"));
            // Closing with unsaved pages asks to save first, and Cancel keeps the form open.
            ui.Click("toolStripButtonCancel", Ui.Press("Cancel"));
            Assert.True(ui.Form.Visible);
            // Yes saves both a.png pages into the target, and then the form closes.
            ui.Click("toolStripButtonCancel", Ui.Press("Yes"), Ui.File(target));
            Assert.Equal(2, PdfReader.Open(target, PdfDocumentOpenMode.Import).PageCount);
            Assert.False(ui.Form.Visible);
            ui.Start();
            ui.Open(ui.Data("a.png"));
            // No closes without saving.
            ui.Click("toolStripButtonCancel", Ui.Press("No"));
            Assert.False(ui.Form.Visible);
            ui.Start();
            Assert.Equal(new[] { "Word", "PDF" }, ui.Get<TabControl>("ribbonControlAdv1").TabPages.Cast<TabPage>().Select(t => t.Text));
            // A fresh start has no pages, so closing queues no answer; any dialog would go
            // unanswered and fail the run.
            ui.Click("toolStripButtonCancel");
            Assert.False(ui.Form.Visible);
        });
    }
}
