using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace SolidDocuments.Tests
{
    /// <summary>Makes the files that the tests import and scan.</summary>
    public static class Data
    {
        /// <summary>A PDF with a page for each text.</summary>
        public static string Pdf(string folder, string name, params string[] pages)
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            foreach (var text in pages)
            {
                builder.AddPage(PageSize.A4).AddText(text, 12, new PdfPoint(50, 700), font);
            }
            var path = Path.Combine(folder, name);
            File.WriteAllBytes(path, builder.Build());
            return path;
        }

        /// <summary>An image of width by height pixels; a JPEG carries the EXIF orientation given.</summary>
        public static string Image(string folder, string name, int width, int height, byte orientation = 0)
        {
            var path = Path.Combine(folder, name);
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, path.EndsWith(".jpg") ? ImageFormat.Jpeg : ImageFormat.Png);
                var bytes = stream.ToArray();
                if (orientation != 0)
                {
                    // An APP1 segment after the start marker: "Exif", a little-endian TIFF header and one IFD entry.
                    var exif = new byte[] { 0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0, (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0,
                        1, 0, 0x12, 0x01, 3, 0, 1, 0, 0, 0, orientation, 0, 0, 0, 0, 0, 0, 0 };
                    bytes = bytes.Take(2).Concat(exif).Concat(bytes.Skip(2)).ToArray();
                }
                File.WriteAllBytes(path, bytes);
            }
            return path;
        }
    }
}
