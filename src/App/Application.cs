using System;
using System.IO;

namespace SolidDocuments.App;

public enum OfficeCalledType
{
    None,
    Word
}

public class Application
{
    public Application(string userPath = null)
    {
        UserPath = userPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Program");
        Directory.CreateDirectory(UserPath);
    }

    public string UserPath { get; }

    public string ProductName => Program.Properties.Resources.AppTitle;

    /// <summary>The licence check: nothing in this build can verify a licence, so it refuses.</summary>
    public bool VerifyUser()
    {
        return false;
    }
}
