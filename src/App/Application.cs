using System;
using System.IO;

namespace SolidDocuments.App;

/// <summary>How the program was started: on its own, or by an office application that wants a document back.</summary>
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

    /// <summary>
    /// The licence check. Nothing in this build can verify a licence, so it refuses, and every
    /// converted document carries the watermark.
    /// </summary>
    public bool VerifyUser()
    {
        return false;
    }
}
