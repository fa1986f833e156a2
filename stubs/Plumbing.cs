// Stand-in for the SolidFramework plumbing: file copy, logging, the installed word processor.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SolidFramework
{
    public static class SolidEnvironment
    {
        public static string Word => (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator)
            .SelectMany(folder => new[] { "lowriter", "libreoffice", "soffice", "abiword" }.Select(name => Path.Combine(folder, name)))
            .FirstOrDefault(File.Exists) ?? "";
    }
}

namespace SolidFramework.Plumbing
{
    public static class Utilities
    {
        public static void FileCopy(string source, string target, bool overwrite) => File.Copy(source, target, overwrite);
    }

    public class Logging
    {
        public static Logging Instance { get; } = new Logging();

        public void WriteLine(string message) => Trace.WriteLine(message);
    }
}
