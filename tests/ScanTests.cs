using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SolidFramework.Forms;
using SolidFramework.Imaging;
using Xunit;

namespace SolidDocuments.Tests
{
    public class ScanTests
    {
        /// <summary>A scanner folder of two sheets, the second turned by its EXIF orientation, fed all at once.</summary>
        private static Scanner Sheets(Ui ui)
        {
            var folder = Directory.CreateDirectory(Path.Combine(ui.Folder, "sheets")).FullName;
            Data.Image(folder, "a.png", 40, 20);
            Data.Image(folder, "b.jpg", 20, 40, 6);
            Environment.SetEnvironmentVariable("SCANNER_FOLDER", folder);
            var scanner = ui.Get<Scanners>("scanners").SelectedScanner;
            scanner.SelectedPaperSource = PaperSource.Feeder;
            return scanner;
        }

        private static int[] Rotations(PagesModel model) => Enumerable.Range(0, model.Count).Select(i => model.GetPageHolder(i).ViewRotate).ToArray();

        [Fact]
        public void WordTabSheetsGoInAtTheSelectedPageElseAtTheEndAndTheirFilesAreRemoved()
        {
            Ui.Run(ui =>
            {
                Sheets(ui);
                var view = ui.Get<ThumbnailsView>("thumbnailsView");
                var temporary = Directory.GetFiles(Path.GetTempPath()).Length;
                ui.Call("OpenThumbnailsFile", Data.Pdf(ui.Folder, "one.pdf", "first"), 0, true);
                view.Model.GetPageHolder(0).ViewRotate = 90;
                ui.Click("ToolStripSplitButtonScan");
                view.Items[0].Selected = true;
                ui.Click("ToolStripSplitButtonScan");
                Assert.Equal(new[] { 0, 0, 90, 0, 0 }, Rotations(view.Model));
                Assert.Equal(temporary, Directory.GetFiles(Path.GetTempPath()).Length);
            });
        }

        [Fact]
        public void PdfTabSheetsGoInAfterTheSelectedPageTurnedByTheirOrientation()
        {
            Ui.Run(ui =>
            {
                Sheets(ui);
                ui.Get<TabControl>("ribbonControlAdv1").SelectedIndex = 1;
                var viewer = ui.Get<PdfViewer>("pdfViewer1");
                ui.Click("toolStripSplitButtonStartScan");
                viewer.Thumbnails.SelectedItems.Clear();
                viewer.Thumbnails.Items[0].Selected = true;
                ui.Click("toolStripSplitButtonStartScan");
                Assert.Equal(new[] { 0, 0, 90, 90 }, Rotations(viewer.Model));
            });
        }

        [Fact]
        public void ScanOptionsComeFirstFromMenusAndLaunchersAndCancelScansNothing()
        {
            Ui.Run(ui =>
            {
                var scanner = Sheets(ui);
                var model = ui.Get<ThumbnailsView>("thumbnailsView").Model;
                ui.Click("ToolStripMenuItemScanWithOptions", Ui.Press("Cancel"));
                ui.Click("ToolStripScanToWord", Ui.Press("Cancel"));
                ui.Click("ToolStripScan", Ui.Press("Cancel"));
                Assert.Equal(0, model.Count);
                ui.Click("scanWithOptionsToolStripMenuItem", dialog =>
                {
                    Ui.All(dialog).OfType<ComboBox>().Single().SelectedItem = PaperSource.Flatbed;
                    Ui.Press("OK")(dialog);
                });
                Assert.Equal(PaperSource.Flatbed, scanner.SelectedPaperSource);
                Assert.Equal(1, model.Count);
            });
        }

        [Fact]
        public void FeederFlipScansASecondPass()
        {
            Ui.Run(ui =>
            {
                Sheets(ui).SelectedFeederFlip = true;
                ui.Click("ToolStripSplitButtonScan", Ui.Press("OK"));
                Assert.Equal(4, ui.Get<ThumbnailsView>("thumbnailsView").Model.Count);
            });
        }

        [Fact]
        public void AFailedScanShowsTheScannerError()
        {
            Ui.Run(ui =>
            {
                Environment.SetEnvironmentVariable("SCANNER_FOLDER", ui.Folder);
                ui.Click("ToolStripSplitButtonScan", Ui.Press("OK"));
                Assert.StartsWith("No sheet", ui.Get<Scanners>("scanners").LastError);
            });
        }

        [Fact]
        public void ChoosingAScannerInEitherListSelectsIt()
        {
            Ui.Run(ui =>
            {
                var scanners = ui.Get<Scanners>("scanners");
                foreach (var list in new[] { "ToolStripComboBoxScanners", "toolStripScannersComboBox" })
                {
                    Assert.Equal(scanners.Items, ui.Get<ToolStripComboBox>(list).Items.Cast<Scanner>());
                    scanners.SelectedScanner = null;
                    ui.Call(list + "_SelectedIndexChanged", null, EventArgs.Empty);
                    Assert.Same(scanners.Items[0], scanners.SelectedScanner);
                }
            });
        }
    }
}
