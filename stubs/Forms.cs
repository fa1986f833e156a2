// Stand-in for the SolidFramework forms library: message box, save dialog, thumbnails view and PDF
// viewer with their page model. PDFsharp does the PDF work; a PDF page's thumbnail is a blank page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using SolidFramework.Model.Pdf.Pages;

namespace SolidFramework.Forms;

public static class SolidMessageBox
{
    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
        MessageBox.Show(owner, text, caption, buttons, icon);
}

public class SolidSaveFileDialog
{
    private readonly IWin32Window owner;
    private readonly SaveFileDialog dialog = new SaveFileDialog();

    public SolidSaveFileDialog(IWin32Window owner) => this.owner = owner;

    public bool AddExtension { set { dialog.AddExtension = value; } }
    public string Filter { set { dialog.Filter = value; } }
    public bool OverwritePrompt { set { dialog.OverwritePrompt = value; } }
    public string InitialDirectory { set { dialog.InitialDirectory = value; } }
    public string FileName => dialog.FileName;
    /// <summary>The selected filter, counted from 0.</summary>
    public int FilterIndex { set { dialog.FilterIndex = value + 1; } }

    public DialogResult ShowDialog() => dialog.ShowDialog(owner);
}

public enum ModelChangedEvent { EnableDraw, DisableDraw, Thumbnail }

public class ModelChangedEventArgs : EventArgs
{
    public ModelChangedEvent Event;
}

public class ClipboardEventArgs : EventArgs
{
    public int Count;
}

// A page of a PDF, or an image (PdfPage -1), sized in points.
public class PageHolder : IPageHolder
{
    internal readonly PagesModel Model;
    internal readonly byte[] Source;
    internal readonly int PdfPage;
    internal readonly double Width, Height;
    internal Bitmap Thumbnail;

    internal PageHolder(PagesModel model, byte[] source, int pdfPage, double width, double height, int rotate = 0)
    {
        Model = model;
        Source = source;
        PdfPage = pdfPage;
        Width = width;
        Height = height;
        ViewRotate = rotate;
        GenerateThumbnail();
    }

    public int ViewRotate { get; set; }

    public void GenerateThumbnail()
    {
        // The page, scaled, centred in a square.
        int width = (int)(255 * Width / Math.Max(Width, Height)), height = (int)(255 * Height / Math.Max(Width, Height));
        var page = new Rectangle((255 - width) / 2, (255 - height) / 2, width, height);
        Thumbnail = new Bitmap(256, 256);
        using (var graphics = Graphics.FromImage(Thumbnail))
        {
            graphics.FillRectangle(Brushes.White, page);
            if (PdfPage < 0) graphics.DrawImage(Image.FromStream(new MemoryStream(Source)), page);
            graphics.DrawRectangle(Pens.Gray, page);
        }
        Thumbnail.RotateFlip((RotateFlipType)(ViewRotate / 90));
        Model.Raise(ModelChangedEvent.Thumbnail);
    }
}

public class PagesModel
{
    private readonly ThumbnailsView view;
    internal readonly List<PageHolder> Pages = new List<PageHolder>();

    internal PagesModel(ThumbnailsView view) => this.view = view;

    public event EventHandler<ModelChangedEventArgs> Changed;

    public int Count => Pages.Count;
    public bool Working { get; private set; }
    public string PopupTitle { get; private set; } = "Untitled";
    public List<int> Selection => view.SelectedIndices.Cast<int>().OrderBy(index => index).ToList();

    public IPageHolder GetPageHolder(int index) => Pages[index];

    internal void Raise(ModelChangedEvent e) => Changed?.Invoke(this, new ModelChangedEventArgs { Event = e });

    internal void Work(Action work)
    {
        Working = true;
        Raise(ModelChangedEvent.EnableDraw);
        try
        {
            work();
        }
        finally
        {
            Working = false;
            Raise(ModelChangedEvent.DisableDraw);
        }
    }

    public void InsertFile(int index, string path)
    {
        var source = File.ReadAllBytes(path);
        Work(() =>
        {
            if (Path.GetExtension(path).ToLowerInvariant() == ".pdf")
            {
                var pages = PdfReader.Open(new MemoryStream(source), PdfDocumentOpenMode.Import).Pages.Cast<PdfPage>();
                Pages.InsertRange(index, pages.Select((page, number) => page.Rotate % 180 == 0
                    ? new PageHolder(this, source, number, page.Width.Point, page.Height.Point)
                    : new PageHolder(this, source, number, page.Height.Point, page.Width.Point)));
            }
            else
            {
                var image = Image.FromStream(new MemoryStream(source));
                var png = new MemoryStream();
                image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                // Points per pixel; 96 dots per inch where the image names none.
                var point = image.HorizontalResolution > 0 ? 72 / image.HorizontalResolution : 0.75;
                Pages.Insert(index, new PageHolder(this, png.ToArray(), -1, image.Width * point, image.Height * point));
            }
        });
    }

    public void Clear() => Work(Pages.Clear);

    public void Save(string path, bool setTitle = false)
    {
        var sources = new Dictionary<byte[], PdfDocument>();
        var output = new PdfDocument();
        foreach (var holder in Pages)
        {
            PdfPage page;
            if (holder.PdfPage >= 0)
            {
                if (!sources.ContainsKey(holder.Source)) sources[holder.Source] = PdfReader.Open(new MemoryStream(holder.Source), PdfDocumentOpenMode.Import);
                page = output.AddPage(sources[holder.Source].Pages[holder.PdfPage]);
            }
            else
            {
                page = output.AddPage();
                page.Width = XUnit.FromPoint(holder.Width);
                page.Height = XUnit.FromPoint(holder.Height);
                using var graphics = XGraphics.FromPdfPage(page);
                graphics.DrawImage(XImage.FromStream(new MemoryStream(holder.Source)), 0, 0, holder.Width, holder.Height);
            }
            page.Rotate = (page.Rotate + holder.ViewRotate) % 360;
        }
        output.Save(path);
        PopupTitle = setTitle ? Path.GetFileName(path) : PopupTitle;
    }
}

public class ThumbnailsView : ListView
{
    private List<PageHolder> clipboard = new List<PageHolder>();

    public ThumbnailsView()
    {
        Model = new PagesModel(this);
        Model.Changed += (s, e) => { if (e.Event != ModelChangedEvent.EnableDraw && !Model.Working) ShowPages(); };
        LargeImageList = new ImageList { ImageSize = new Size(150, 150), ColorDepth = ColorDepth.Depth24Bit };
        HideSelection = false;
        ContextMenuStrip = new ContextMenuStrip();
        ContextMenuStrip.Items.AddRange(new ToolStripItem[] { SelectAllMenuItem, RotateLeftMenuItem, RotateRightMenuItem, new ToolStripSeparator() });
        foreach (var size in new[] { "Large", "Medium", "Small" })
        {
            var item = new ToolStripMenuItem(size + " thumbnails") { Name = "toolStripMenuItem" + size + "Icon" };
            item.Click += (s, e) => ContextMenuItemClicked?.Invoke(this, new ToolStripItemClickedEventArgs(item));
            ContextMenuStrip.Items.Add(item);
        }
        SelectAllMenuItem.Click += (s, e) => Items.Cast<ListViewItem>().ToList().ForEach(item => item.Selected = true);
        RotateLeftMenuItem.Click += (s, e) => Rotate(270);
        RotateRightMenuItem.Click += (s, e) => Rotate(90);
    }

    public event EventHandler<ClipboardEventArgs> ClipboardChanged;
    public event ToolStripItemClickedEventHandler ContextMenuItemClicked;

    public PagesModel Model { get; }
    public ToolStripMenuItem SelectAllMenuItem { get; } = new ToolStripMenuItem("Select all");
    public ToolStripMenuItem RotateLeftMenuItem { get; } = new ToolStripMenuItem("Rotate left");
    public ToolStripMenuItem RotateRightMenuItem { get; } = new ToolStripMenuItem("Rotate right");

    public int ThumbnailSize
    {
        get { return LargeImageList.ImageSize.Width; }
        set
        {
            LargeImageList.ImageSize = new Size(value, value);
            ShowPages();
        }
    }

    /// <summary>Shows the model's pages; a selected page stays selected where it moved.</summary>
    private void ShowPages()
    {
        var selected = SelectedItems.Cast<ListViewItem>().Select(item => item.Tag).ToList();
        BeginUpdate();
        Items.Clear();
        LargeImageList.Images.Clear();
        foreach (var page in Model.Pages)
        {
            LargeImageList.Images.Add(page.Thumbnail);
            Items.Add(new ListViewItem(Items.Count + 1 + "", Items.Count) { Tag = page, Selected = selected.Contains(page) });
        }
        EndUpdate();
    }

    private void Rotate(int degrees)
    {
        Model.Work(() => Model.Selection.ForEach(index =>
        {
            Model.Pages[index].ViewRotate = (Model.Pages[index].ViewRotate + degrees) % 360;
            Model.Pages[index].GenerateThumbnail();
        }));
    }

    public void Copy()
    {
        clipboard = Model.Selection.Select(index => Model.Pages[index]).ToList();
        ClipboardChanged?.Invoke(this, new ClipboardEventArgs { Count = clipboard.Count });
    }

    public void Cut()
    {
        Copy();
        Model.Work(() => Model.Selection.OrderByDescending(index => index).ToList().ForEach(Model.Pages.RemoveAt));
    }

    public void Paste()
    {
        var at = Model.Selection.DefaultIfEmpty(Model.Count).First();
        Model.Work(() => Model.Pages.InsertRange(at, clipboard.Select(page => new PageHolder(Model, page.Source, page.PdfPage, page.Width, page.Height, page.ViewRotate))));
    }
}

public class PdfViewer : UserControl
{
    public PdfViewer() => Controls.Add(Thumbnails);

    public ThumbnailsView Thumbnails { get; } = new ThumbnailsView { Dock = DockStyle.Fill };
    public PagesModel Model => Thumbnails.Model;

    /// <summary>Inserts a file's pages at pageIndex. PDF/A creation is carried, not honoured.</summary>
    public void InsertFile(int pageIndex, string path, bool createPdfA) => Model.InsertFile(pageIndex, path);
}
