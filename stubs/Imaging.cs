// Stand-in for the SolidFramework imaging and scanner library. The scanner, a device, feeds the image
// files of the folder named by SCANNER_FOLDER, in name order, on a background thread.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SolidFramework.Imaging;

public enum PaperSource { Flatbed, Feeder }

public enum ScanAction { Import, End }

public class ScanEventArgs : EventArgs
{
    public ScanAction Action;
    // The sheet's file on Import; on End, empty, or the error.
    public string Image;
}

public class Scanner
{
    public PaperSource SelectedPaperSource { get; set; }
    public bool SelectedFeederFlip { get; set; }

    public override string ToString() => "Folder scanner";
}

public class Scanners
{
    public event EventHandler<ScanEventArgs> ScanNotification;

    public List<Scanner> Items { get; } = new List<Scanner> { new Scanner() };
    public Scanner SelectedScanner { get; set; }
    public string LastError { get; private set; }

    private void Notify(ScanAction action, string image) => ScanNotification?.Invoke(this, new ScanEventArgs { Action = action, Image = image });

    public bool Start()
    {
        if (SelectedScanner == null) return false;
        var folder = Environment.GetEnvironmentVariable("SCANNER_FOLDER");
        var feeder = SelectedScanner.SelectedPaperSource == PaperSource.Feeder;
        new Thread(() =>
        {
            var sheets = (Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0])
                .Where(file => new[] { ".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tif", ".tiff" }.Contains(Path.GetExtension(file).ToLowerInvariant()))
                .OrderBy(file => file, StringComparer.Ordinal).Take(feeder ? int.MaxValue : 1).ToList();
            if (sheets.Count == 0)
            {
                Notify(ScanAction.End, LastError = "No sheet found in the scanner folder '" + folder + "'.");
                return;
            }
            foreach (var sheet in sheets)
            {
                var copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Path.GetExtension(sheet));
                File.Copy(sheet, copy);
                Notify(ScanAction.Import, copy);
            }
            Notify(ScanAction.End, string.Empty);
        }) { IsBackground = true }.Start();
        return true;
    }

    // A dialog over a copy of the selected scanner's settings.
    public DialogResult ShowOptions(string title)
    {
        var copy = new Scanner { SelectedPaperSource = SelectedScanner.SelectedPaperSource, SelectedFeederFlip = SelectedScanner.SelectedFeederFlip };
        using var form = new Form { Text = title, StartPosition = FormStartPosition.CenterParent };
        form.Controls.AddRange(new Control[] { new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = copy, ToolbarVisible = false, HelpVisible = false },
            new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom }, new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom } });
        var result = form.ShowDialog();
        if (result == DialogResult.OK)
        {
            SelectedScanner.SelectedPaperSource = copy.SelectedPaperSource;
            SelectedScanner.SelectedFeederFlip = copy.SelectedFeederFlip;
        }
        return result;
    }
}

public class Image : IDisposable
{
    private readonly Bitmap bitmap;

    private Image(string path) => bitmap = new Bitmap(path);

    public static Image Create(string path) => new Image(path);

    /// <summary>The EXIF orientation as signed degrees: 90, 180, -90, else 0.</summary>
    public int WasAutoRotated
    {
        get
        {
            var orientation = bitmap.PropertyIdList.Contains(0x0112) ? bitmap.GetPropertyItem(0x0112).Value[0] : 1;
            return orientation == 6 ? 90 : orientation == 3 ? 180 : orientation == 8 ? -90 : 0;
        }
    }

    public void Dispose() => bitmap.Dispose();
}
