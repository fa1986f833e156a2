/*
 * Tests for saving the open pages as Word documents. Each test drives the main form through Ui,
 * answering its dialogs in the order they are queued, and then reads the written DOCX or RTF back.
 * DocumentXml opens a DOCX as a zip archive and returns the body XML, which the assertions search
 * for the pages' text.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using SolidDocuments.App;
using SolidDocuments.App.Options;
using Xunit;

namespace SolidDocuments.Tests;

public class ConversionTests
{
    private static string DocumentXml(string docx)
    {
        using (var zip = ZipFile.OpenRead(docx))
        {
            // A DOCX without the watermark image fails here before its text is read, so every DOCX
            // checked through this method must carry the watermark.
            Assert.NotNull(zip.GetEntry("word/media/watermark.png"));
            return new StreamReader(zip.GetEntry("word/document.xml").Open()).ReadToEnd();
        }
    }

    [Fact]
    public void WordDocumentsHoldThePagesTextInOrderAndTheWatermarkAndSaveWithOptionsAsksFirst()
    {
        Ui.Run(ui =>
        {
            ui.Open(ui.Data("two.pdf"));
            var docx = Path.Combine(ui.Folder, "out.docx");
            var rtf = Path.Combine(ui.Folder, "out.rtf");
            // The first Save with options is cancelled at its first dialog; the second expects the
            // options dialog (OK) to come before the file dialog.
            ui.Click("saveWithOptionsToolStripMenuItem", Ui.Press("Cancel"));
            ui.Click("saveWithOptionsToolStripMenuItem", Ui.Press("OK"), Ui.File(docx));
            // Only a file answer is queued here, so this command is expected to ask for the path
            // without showing options first.
            ui.Click("toolStripSavetoWord", Ui.File(rtf));
            Assert.Matches("first.*second", DocumentXml(docx));
            // The pattern needs a hex picture run closed by a brace ahead of the text, and the
            // second page after a \page break.
            Assert.Matches(@"\\pngblip[^ ]* [0-9a-f]+\}.*first.*\\page second", File.ReadAllText(rtf));
        });
    }

    [Fact]
    public void OfficeLaunchedSaveConvertsIntoTheTargetAndCloses()
    {
        // The target is read only after Run returns and the form is disposed, so the file must be
        // complete by then.
        var target = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
        Ui.Run(ui =>
        {
            ui.Open(ui.Data("two.pdf"));
            ui.Click("toolStripSavetoWord");
            // When launched from Word with a target, the save queues no file dialog and is
            // expected to hide the form.
            Assert.False(ui.Form.Visible);
        }, OfficeCalledType.Word, target);
        Assert.Contains("first", DocumentXml(target));
    }

    [Fact]
    public void CancelledConversionLeavesTheFileAndEnablesTheCommands()
    {
        Ui.Run(ui =>
        {
            var two = XPdfForm.FromFile(ui.Data("two.pdf"));
            var pdf = new PdfDocument();
            // Each of the 200 pages draws the two-page file 500 times, so the conversion is still
            // running when the Cancel answer arrives.
            for (var page = 0; page < 200; page++)
            {
                using var graphics = XGraphics.FromPdfPage(pdf.AddPage());
                for (var copy = 0; copy < 500; copy++) graphics.DrawImage(two, 0, 0);
            }
            pdf.Save(Path.Combine(ui.Folder, "long.pdf"));
            ui.Open(Path.Combine(ui.Folder, "long.pdf"));
            // old.docx holds a copy of a PNG, so any write to it would show up in the byte
            // comparison.
            var target = ui.Data("a.png", "old.docx");
            var before = File.ReadAllBytes(target);
            // With OverwriteFile on, the only answers queued are the path and a Cancel for the
            // dialog that follows it.
            OptionsStorage.Current.OverwriteFile = true;
            ui.Click("toolStripSavetoWord", Ui.File(target), Ui.Press("Cancel"));
            Assert.Equal(before, File.ReadAllBytes(target));
            Assert.True(ui.Get<Control>("ribbonControlAdv1").Enabled && ui.Form.Enabled);
        });
    }
}
