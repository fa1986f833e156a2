// Stand-in for the SolidFramework page model interface that the thumbnails view's pages implement.
namespace SolidFramework.Model.Pdf.Pages;

public interface IPageHolder
{
    int ViewRotate { get; set; }

    void GenerateThumbnail();
}
