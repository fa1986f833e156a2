// Stand-in for the SolidFramework types that the program names: the page interface, the job status,
// and the option and output types of the PDF-to-Word engine.
namespace SolidFramework.Model.Pdf.Pages
{
    public interface IPageHolder
    {
        int ViewRotate { get; set; }

        void GenerateThumbnail();
    }
}

namespace SolidFramework.Services.Plumbing
{
    public enum JobStatus { Pending, Okay, Cancelled, Failed }
}

namespace SolidFramework.Converters.Plumbing
{
    public enum WordDocumentType { Docx, Rtf }

    public enum MarkupAnnotConversionType { None, Word }

    public enum ReconstructionMode { Flowing, Continuous, Exact }

    public enum HeaderAndFooterMode { Detect, Remove, Ignore }

    public enum TextRecovery { Automatic, Always, Never }

    public enum TextRecoveryEngine { Default, Alternative }
}
