/*
 * Tests for scanning into the pages. The shared setup points SCANNER_FOLDER at a folder of sheet
 * images. Sheets copies two images there and sets the selected scanner to the feeder, so a plain
 * scan is expected to add two pages. The tests check where scanned pages go, which dialogs come
 * first, and how a failed scan is reported.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SolidFramework.Imaging;
using Xunit;

namespace SolidDocuments.Tests;

public class ScanTests
{
    // Two sheets, the second turned by its EXIF orientation.
    private static Scanner Sheets(Ui ui)
    {
        // SCANNER_FOLDER is set for the whole process; Ui.cs turns off parallel test runs, so no
        // other test reads it at the same time.
        Environment.SetEnvironmentVariable("SCANNER_FOLDER", Directory.CreateDirectory(Path.Combine(ui.Folder, "sheets")).FullName);
        ui.Data("a.png", "sheets/a.png");
        ui.Data("b.jpg", "sheets/b.jpg");
        var scanner = ui.Get<Scanners>("scanners").SelectedScanner;
        scanner.SelectedPaperSource = PaperSource.Feeder;
        return scanner;
    }

    [Fact]
    public void SheetsGoInAtTheSelectedPageOnTheWordTabAndAfterItTurnedOnThePdfTab()
    {
        Ui.Run(ui =>
        {
            Sheets(ui);
            // The temp folder is counted before scanning, so the later check expects the scans to
            // leave no files behind there.
            var temporary = Directory.GetFiles(Path.GetTempPath()).Length;
            ui.Open(ui.Data("two.pdf"));
            ui.View.Model.GetPageHolder(0).ViewRotate = 90;
            // With nothing selected, the first scan appends: 90, 0, 0, 0; with page 0 selected,
            // the second goes in before it: 0, 0, 90, 0, 0, 0.
            ui.Click("ToolStripSplitButtonScan");
            ui.View.Items[0].Selected = true;
            ui.Click("ToolStripSplitButtonScan");
            Assert.Equal(new[] { 0, 0, 90, 0, 0, 0 }, Ui.Rotations(ui.View.Model));
            Assert.Equal(temporary, Directory.GetFiles(Path.GetTempPath()).Length);
            ui.Get<TabControl>("ribbonControlAdv1").SelectedIndex = 1;
            ui.Click("toolStripSplitButtonStartScan");
            ui.Viewer.Thumbnails.SelectedItems.Clear();
            ui.Viewer.Thumbnails.Items[0].Selected = true;
            ui.Click("toolStripSplitButtonStartScan");
            // On the PDF tab, the second pair of sheets is expected to come out turned to 90.
            Assert.Equal(new[] { 0, 0, 90, 90 }, Ui.Rotations(ui.Viewer.Model));
        });
    }

    [Fact]
    public void ScanOptionsComeFirstFromMenusAndLaunchersCancelScansNothingAndEitherListSelects()
    {
        Ui.Run(ui =>
        {
            var scanner = Sheets(ui);
            // Each of these three commands opens the scan options first; cancelling there scans
            // nothing, so no pages are added.
            ui.Click("ToolStripMenuItemScanWithOptions", Ui.Press("Cancel"));
            ui.Click("ToolStripScanToWord", Ui.Press("Cancel"));
            ui.Click("ToolStripScan", Ui.Press("Cancel"));
            Assert.Equal(0, ui.View.Model.Count);
            ui.Click("scanWithOptionsToolStripMenuItem", dialog =>
            {
                ((Scanner)Ui.All(dialog).OfType<PropertyGrid>().Single().SelectedObject).SelectedPaperSource = PaperSource.Flatbed;
                Ui.Press("OK")(dialog);
            });
            Assert.Equal(PaperSource.Flatbed, scanner.SelectedPaperSource);
            // One page, against two from the feeder, shows that the flatbed takes a single sheet.
            Assert.Equal(1, ui.View.Model.Count);
            var scanners = ui.Get<Scanners>("scanners");
            foreach (var list in new[] { "ToolStripComboBoxScanners", "toolStripScannersComboBox" })
            {
                Assert.Equal(scanners.Items, ui.Get<ToolStripComboBox>(list).Items.Cast<Scanner>());
                scanners.SelectedScanner = null;
                // With the selection cleared, calling each list's change handler directly must
                // select the first scanner again.
                ui.Call(list + "_SelectedIndexChanged", null, EventArgs.Empty);
                Assert.Same(scanners.Items[0], scanners.SelectedScanner);
            }
        });
    }

    [Fact]
    public void FeederFlipScansASecondPassAndAFailedScanShowsTheError()
    {
        Ui.Run(ui =>
        {
            Sheets(ui).SelectedFeederFlip = true;
            // The flip is expected to make a second pass over both sheets, giving four pages; OK
            // answers the one dialog the flip raises.
            ui.Click("ToolStripSplitButtonScan", Ui.Press("OK"));
            Assert.Equal(4, ui.View.Model.Count);
            // No images are copied into ui.Folder itself in this test, so the scan is expected to
            // fail: OK answers the first dialog and Cancel answers the error.
            Environment.SetEnvironmentVariable("SCANNER_FOLDER", ui.Folder);
            ui.Click("ToolStripSplitButtonScan", Ui.Press("OK"), Ui.Press("Cancel"));
            Assert.StartsWith("No sheet", ui.Get<Scanners>("scanners").LastError);
        });
    }
}
