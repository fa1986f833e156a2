// Stand-in for the SolidFramework PDF-to-Word engine: on a worker thread, each job writes the text of
// each page of its PDF as DOCX or RTF, under the watermark image; the other options are carried only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Threading;
using SolidFramework.Converters.Plumbing;
using SolidFramework.Services.Plumbing;
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace SolidFramework.Services;

public class JobProcessor
{
    private readonly List<PdfToWordJobEnvelope> jobs = new List<PdfToWordJobEnvelope>();
    private volatile bool cancelled;

    // Carried: each job runs on a thread of its own.
    public int WorkerCount { get; set; }

    public int JobCount => jobs.Count;

    public int FinishedCount => jobs.Count(job => job.Finished.IsSet);

    public void SubmitJob(PdfToWordJobEnvelope job)
    {
        jobs.Add(job);
        new Thread(() => job.Run(() => cancelled)) { IsBackground = true }.Start();
    }

    public void Cancel()
    {
        cancelled = true;
    }

    public void Close()
    {
        Cancel();
        foreach (var job in jobs)
        {
            job.Finished.Wait();
            job.Dispose();
        }
    }
}

public class PdfToWordJobEnvelope : IDisposable
{
    internal readonly ManualResetEventSlim Finished = new ManualResetEventSlim();

    public string SourcePath { get; set; }
    public string ImageWatermarkPath { get; set; }
    public WordDocumentType OutputType { get; set; }
    public bool GraphicsAsImages { get; set; }
    public bool AutoRotate { get; set; }
    public bool KeepBackgroundColorText { get; set; }
    public bool KeepInvisibleText { get; set; }
    public TextRecoveryEngine OcrEngine { get; set; }
    public string OcrLanguage { get; set; }
    public TextRecovery NseMode { get; set; }
    public TextRecovery OcrMode { get; set; }
    public HeaderAndFooterMode HeaderAndFooterMode { get; set; }
    public bool DetectLists { get; set; }
    public bool DetectTables { get; set; }
    public MarkupAnnotConversionType MarkupAnnotConversionType { get; set; }
    public ReconstructionMode ReconstructionMode { get; set; }

    public JobStatus Status { get; private set; }
    public string[] OutputPaths { get; private set; } = new string[0];

    internal void Run(Func<bool> cancelled)
    {
        try
        {
            using var pdf = PdfDocument.Open(SourcePath);
            var pages = pdf.GetPages().TakeWhile(page => !cancelled()).Select(page => ContentOrderTextExtractor.GetText(page)).ToList();
            if (cancelled())
            {
                Status = JobStatus.Cancelled;
                return;
            }
            var watermark = File.Exists(ImageWatermarkPath) ? File.ReadAllBytes(ImageWatermarkPath) : null;
            var output = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + (OutputType == WordDocumentType.Docx ? ".docx" : ".rtf"));
            if (OutputType == WordDocumentType.Docx)
            {
                WriteDocx(output, pages, watermark);
            }
            else
            {
                File.WriteAllText(output, Rtf(pages, watermark));
            }
            OutputPaths = new[] { output };
            Status = JobStatus.Okay;
        }
        catch (Exception)
        {
            Status = JobStatus.Failed;
        }
        finally
        {
            Finished.Set();
        }
    }

    // In points, at 96 dots per inch.
    private static Size PointSize(byte[] image)
    {
        var size = Image.FromStream(new MemoryStream(image)).Size;
        return new Size(size.Width * 3 / 4, size.Height * 3 / 4);
    }

    private static void WriteDocx(string path, List<string> pages, byte[] watermark)
    {
        const string relationships = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"r\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/";
        var size = watermark == null ? Size.Empty : PointSize(watermark);
        var parts = new Dictionary<string, string>
        {
            ["[Content_Types].xml"] = "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                + "<Default Extension=\"png\" ContentType=\"image/png\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>",
            ["_rels/.rels"] = relationships + "officeDocument\" Target=\"word/document.xml\"/></Relationships>",
            ["word/_rels/document.xml.rels"] = relationships + "image\" Target=\"media/watermark.png\"/></Relationships>",
            ["word/document.xml"] = "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:v=\"urn:schemas-microsoft-com:vml\"><w:body>"
                + (watermark == null ? "" : $"<w:p><w:r><w:pict><v:shape style=\"width:{size.Width}pt;height:{size.Height}pt\"><v:imagedata r:id=\"r\"/></v:shape></w:pict></w:r></w:p>")
                + string.Join("<w:p><w:r><w:br w:type=\"page\"/></w:r></w:p>", pages.Select(text => "<w:p><w:r><w:t>" + SecurityElement.Escape(text) + "</w:t></w:r></w:p>"))
                + "</w:body></w:document>",
        };
        if (watermark == null) parts.Remove("word/_rels/document.xml.rels");
        using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
        {
            foreach (var part in parts)
            {
                using (var writer = new StreamWriter(zip.CreateEntry(part.Key).Open()))
                {
                    writer.Write(part.Value);
                }
            }
            if (watermark != null)
            {
                using (var stream = zip.CreateEntry("word/media/watermark.png").Open())
                {
                    stream.Write(watermark, 0, watermark.Length);
                }
            }
        }
    }

    private static string Rtf(List<string> pages, byte[] watermark)
    {
        var size = watermark == null ? Size.Empty : PointSize(watermark);
        return @"{\rtf1\ansi\deff0{\fonttbl{\f0 Times New Roman;}}"
            + (watermark == null ? "" : $@"{{\pict\pngblip\picwgoal{size.Width * 20}\pichgoal{size.Height * 20} {string.Concat(watermark.Select(b => b.ToString("x2")))}}}\par ")
            + string.Join(@"\page ", pages.Select(text => string.Concat(text.Select(c => c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? $@"\u{(short)c}?" : c.ToString())) + @"\par "))
            + "}";
    }

    public void Dispose()
    {
        foreach (var output in OutputPaths)
        {
            File.Delete(output);
        }
        OutputPaths = new string[0];
    }
}
