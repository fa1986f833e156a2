// Stand-in for the SolidFramework imaging and scanner library. The scanner is a device: this stand-in
// offers one scanner whose sheets are the image files of the folder named by the environment
// variable SCANNER_FOLDER, fed in name order on a background thread as a driver does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SolidFramework.Imaging
{
    public enum PaperSource { Flatbed, Feeder }

    public enum ScanAction { Import, End }

    public class ScanEventArgs : EventArgs
    {
        public ScanEventArgs(ScanAction action, string image)
        {
            Action = action;
            Image = image;
        }

        public ScanAction Action { get; }

        /// <summary>The scanned sheet's file on Import; on End, empty, or the error when the scan failed.</summary>
        public string Image { get; }
    }

    public class Scanner
    {
        public string Name { get; } = "Folder scanner";
        public PaperSource SelectedPaperSource { get; set; } = PaperSource.Flatbed;
        public bool SelectedFeederFlip { get; set; }

        public override string ToString() => Name;
    }

    public class Scanners
    {
        public event EventHandler<ScanEventArgs> ScanNotification;

        public List<Scanner> Items { get; } = new List<Scanner> { new Scanner() };
        public Scanner SelectedScanner { get; set; }
        public string LastError { get; private set; }

        public bool Start()
        {
            if (SelectedScanner == null)
            {
                return false;
            }
            var folder = Environment.GetEnvironmentVariable("SCANNER_FOLDER");
            var source = SelectedScanner.SelectedPaperSource;
            new Thread(() =>
            {
                var sheets = Directory.Exists(folder)
                    ? Directory.GetFiles(folder).Where(file => new[] { ".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tif", ".tiff" }.Contains(Path.GetExtension(file).ToLowerInvariant())).OrderBy(file => file, StringComparer.Ordinal).ToList()
                    : new List<string>();
                if (sheets.Count == 0)
                {
                    LastError = "No sheet found in the scanner folder '" + folder + "'.";
                    ScanNotification?.Invoke(this, new ScanEventArgs(ScanAction.End, LastError));
                    return;
                }
                foreach (var sheet in source == PaperSource.Feeder ? sheets : sheets.Take(1))
                {
                    var copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Path.GetExtension(sheet));
                    File.Copy(sheet, copy);
                    ScanNotification?.Invoke(this, new ScanEventArgs(ScanAction.Import, copy));
                }
                ScanNotification?.Invoke(this, new ScanEventArgs(ScanAction.End, string.Empty));
            }) { IsBackground = true }.Start();
            return true;
        }

        /// <summary>A small dialog over the selected scanner's paper source and feeder flip.</summary>
        public DialogResult ShowOptions(string title)
        {
            var scanner = SelectedScanner ?? Items[0];
            using (var form = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(260, 110), StartPosition = FormStartPosition.CenterParent })
            {
                var source = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 10), Width = 240, DataSource = Enum.GetValues(typeof(PaperSource)) };
                var flip = new CheckBox { Text = "Flip the sheets for a second pass", Checked = scanner.SelectedFeederFlip, Location = new Point(10, 40), Width = 240 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 75) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(175, 75) };
                form.Controls.AddRange(new Control[] { source, flip, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.Load += (s, e) => source.SelectedItem = scanner.SelectedPaperSource;
                var result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    scanner.SelectedPaperSource = (PaperSource)source.SelectedItem;
                    scanner.SelectedFeederFlip = flip.Checked;
                }
                return result;
            }
        }
    }

    public class Image : IDisposable
    {
        private readonly System.Drawing.Image bitmap;

        private Image(string path)
        {
            bitmap = new Bitmap(path);
        }

        public static Image Create(string path) => new Image(path);

        /// <summary>The EXIF orientation as signed degrees: 90, 180, -90, else 0.</summary>
        public int WasAutoRotated
        {
            get
            {
                const int orientationTag = 0x0112;
                if (!bitmap.PropertyIdList.Contains(orientationTag))
                {
                    return 0;
                }
                switch (bitmap.GetPropertyItem(orientationTag).Value[0])
                {
                    case 6: return 90;
                    case 3: return 180;
                    case 8: return -90;
                    default: return 0;
                }
            }
        }

        public void Dispose()
        {
            bitmap.Dispose();
        }
    }
}
