using System;
using SolidDocuments.App;
using SolidDocuments.App.Options;

namespace SolidDocuments.Program;

internal static class Program
{
    /// <summary>Started with a file name, an office application wants that file back as a Word document.</summary>
    [STAThread]
    private static void Main(string[] args)
    {
        System.Windows.Forms.Application.EnableVisualStyles();
        var app = new App.Application();
        OptionsStorage.Load(app.UserPath);
        AppDataStorage.Load(app.UserPath);
        var officeFileName = args.Length > 0 ? args[0] : null;
        System.Windows.Forms.Application.Run(new MainForm(app, officeFileName == null ? OfficeCalledType.None : OfficeCalledType.Word, officeFileName));
        AppDataStorage.Save();
    }
}
