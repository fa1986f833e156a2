using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Pdf.IO;
using SolidDocuments.App.Options;
using SolidFramework.Forms;
using Xunit;

namespace SolidDocuments.Tests
{
    public class PageTests
    {
        private static PagesModel Pages(Ui ui) => ui.Get<ThumbnailsView>("thumbnailsView").Model;

        [Fact]
        public void ImportAddsTheFilesPagesAndCancelChangesNothing()
        {
            Ui.Run(ui =>
            {
                ui.Click("toolStripButtonImportPDF", Ui.File(Data.Pdf(ui.Folder, "two.pdf", "first", "second")));
                ui.Click("toolStripButtonImportImage", Ui.File(Data.Image(ui.Folder, "one.png", 40, 20)));
                ui.Click("toolStripButtonImportImage", Ui.Press("Cancel"));
                Assert.Equal(3, Pages(ui).Count);
                Assert.Equal(ui.Folder, ui.Get<string>("lastImportFolder"));
            });
        }

        [Fact]
        public void DroppedFilesAreImportedExceptWhileCommandsAreDisabled()
        {
            Ui.Run(ui =>
            {
                var data = new DataObject(DataFormats.FileDrop, new[] { Data.Image(ui.Folder, "one.png", 40, 20) });
                Action drop = () => ui.Call("MainForm_DragDrop", ui.Form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                ui.Call("DisableCommands");
                drop();
                ui.Call("EnableCommands");
                Assert.Equal(0, Pages(ui).Count);
                drop();
                Assert.Equal(1, Pages(ui).Count);
            });
        }

        [Fact]
        public void CutPagesArePastedBeforeTheSelectedPage()
        {
            Ui.Run(ui =>
            {
                var view = ui.Get<ThumbnailsView>("thumbnailsView");
                var paste = ui.Get<ToolStripButton>("ToolStripButtonScanPaste");
                ui.Call("OpenThumbnailsFile", Data.Pdf(ui.Folder, "two.pdf", "first", "second"), 0, true);
                Pages(ui).GetPageHolder(1).ViewRotate = 90;
                view.Items[1].Selected = true;
                Assert.False(paste.Enabled);
                ui.Click("ToolStripButtonScanCut");
                Assert.True(paste.Enabled);
                Assert.Equal(1, Pages(ui).Count);
                view.Items[0].Selected = true;
                ui.Click("ToolStripButtonScanPaste");
                Assert.Equal(new[] { 90, 0 }, new[] { 0, 1 }.Select(i => Pages(ui).GetPageHolder(i).ViewRotate));
            });
        }

        [Fact]
        public void RotatedPagesAreSavedInOrderWithTheirRotation()
        {
            Ui.Run(ui =>
            {
                ui.Call("OpenThumbnailsFile", Data.Pdf(ui.Folder, "two.pdf", "first", "second"), 0, true);
                ui.Call("OpenThumbnailsFile", Data.Image(ui.Folder, "one.png", 40, 20), 2, true);
                ui.Click("ToolStripButtonScanSelectAll");
                ui.Click("ToolStripButtonRotateRight");
                ui.Get<ThumbnailsView>("thumbnailsView").Items[0].Selected = false;
                ui.Click("ToolStripButtonRotateRight");
                var target = Path.Combine(ui.Folder, "out.pdf");
                ui.Click("toolStripSavetoWord", Ui.File(target));
                using (var pdf = PdfReader.Open(target, PdfDocumentOpenMode.Import))
                {
                    Assert.Equal(new[] { 90, 180, 180 }, pdf.Pages.Cast<PdfSharp.Pdf.PdfPage>().Select(p => p.Rotate));
                }
                using (var pdf = UglyToad.PdfPig.PdfDocument.Open(target))
                {
                    Assert.Equal(new[] { "first", "second", "" }, pdf.GetPages().Select(p => p.Text));
                }
            });
        }

        [Fact]
        public void SelectAllAndRotateServeThePdfViewer()
        {
            Ui.Run(ui =>
            {
                ui.Get<TabControl>("ribbonControlAdv1").SelectedIndex = 1;
                var viewer = ui.Get<PdfViewer>("pdfViewer1");
                viewer.InsertFile(0, Data.Pdf(ui.Folder, "two.pdf", "first", "second"), false);
                ui.Click("ToolStripButtonSelectAll");
                ui.Click("ToolStripButtonRotateLeft");
                Assert.Equal(new[] { 270, 270 }, new[] { 0, 1 }.Select(i => viewer.Model.GetPageHolder(i).ViewRotate));
                Assert.Equal(0, Pages(ui).Count);
            });
        }

        [Fact]
        public void ThumbnailSizeIsAppliedKeptAndRestored()
        {
            Ui.Run(ui =>
            {
                ui.Get<ThumbnailsView>("thumbnailsView").ContextMenuStrip.Items["toolStripMenuItemLargeIcon"].PerformClick();
                Assert.Equal(256, ui.Get<ThumbnailsView>("thumbnailsView").ThumbnailSize);
                AppDataStorage.Save();
                ui.Start();
                Assert.Equal(256, ui.Get<ThumbnailsView>("thumbnailsView").ThumbnailSize);
            });
        }

        [Fact]
        public void OverwritePromptFollowsTheOverwriteOption()
        {
            Ui.Run(ui =>
            {
                ui.Call("OpenThumbnailsFile", Data.Image(ui.Folder, "one.png", 40, 20), 0, true);
                var target = Data.Image(ui.Folder, "old.pdf", 1, 1);
                ui.Click("toolStripSavetoWord", Ui.File(target), Ui.Press("OK"));
                Assert.StartsWith("%PDF", File.ReadAllText(target));
                OptionsStorage.Current.OverwriteFile = true;
                ui.Click("toolStripSavetoWord", Ui.File(target));
            });
        }

        [Fact]
        public void ClosingWithUnsavedPagesAsksToSave()
        {
            Ui.Run(ui =>
            {
                ui.Call("OpenThumbnailsFile", Data.Image(ui.Folder, "one.png", 40, 20), 0, true);
                ui.Click("toolStripButtonCancel", Ui.Press("Cancel"));
                Assert.True(ui.Form.Visible);
                var target = Path.Combine(ui.Folder, "kept.pdf");
                ui.Click("toolStripButtonCancel", Ui.Press("Yes"), Ui.File(target));
                Assert.False(ui.Form.Visible);
                Assert.True(File.Exists(target));
                ui.Start();
                ui.Call("OpenThumbnailsFile", Data.Image(ui.Folder, "one.png", 40, 20), 0, true);
                ui.Click("toolStripButtonCancel", Ui.Press("No"));
                Assert.False(ui.Form.Visible);
            });
        }
    }
}
