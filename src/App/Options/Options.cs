/*
 * Keeps the program's settings in two XML files and gives the dialog that edits them.
 * OptionsStorage and AppDataStorage each hold one static Current instance. Load reads that
 * instance from a file in the given folder, or builds a default one when the file is absent, and
 * Save writes it back to the path Load remembered, so Load has to run first. OptionsForm edits a
 * memberwise copy of OptionsStorage.Current, one tab per requested category. Only on OK does it
 * replace Current with the copy and save it. AppDataStorage writes only when its IsModified flag
 * has been set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using SolidFramework.Converters.Plumbing;

namespace SolidDocuments.App.Options;

// Each panel of the options dialog is a category of OptionsStorage.
[Flags]
public enum OptionPanels { None = 0, Layout = 1, TextRecovery = 2, Saving = 4, Scanning = 8 }

public enum TargetFolder { ImportFolder, Documents, SelectedFolder }

/// <summary>
/// Reads and writes a whole object with XmlSerializer, so only public read/write properties and
/// fields reach the file.
/// </summary>
internal static class XmlStore
{
    public static T Load<T>(string path) where T : new()
    {
        // A missing file gives a fresh instance with the property initializers' defaults, such as
        // DetectLists true and OcrLanguageID "en". Properties absent from an existing file keep
        // those defaults too, since the serializer starts from the parameterless constructor.
        if (!File.Exists(path)) return new T();
        using var stream = File.OpenRead(path);
        return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
    }

    public static void Save(object value, string path)
    {
        // File.Create truncates an existing file, so the new XML replaces the old content
        // entirely.
        using var stream = File.Create(path);
        // The runtime type is used, so the serializer matches the actual class of the object
        // passed.
        new XmlSerializer(value.GetType()).Serialize(stream, value);
    }
}

public class OptionsStorage
{
    /// <summary>
    /// The category names are the OptionPanels member names, because OptionsForm picks a tab's
    /// properties by comparing each category with the panel's ToString(). Renaming an enum member
    /// therefore changes which properties its tab shows.
    /// </summary>
    private const string Layout = nameof(OptionPanels.Layout), Recovery = nameof(OptionPanels.TextRecovery),
        Saving = nameof(OptionPanels.Saving), Scanning = nameof(OptionPanels.Scanning);
    /// <summary>
    /// Set by Load and reused by Save.
    /// </summary>
    private static string path;

    /// <summary>
    /// This is publicly settable so that OptionsForm can swap in its edited copy.
    /// </summary>
    public static OptionsStorage Current { get; set; } = new OptionsStorage();

    [Category(Layout)] public ReconstructionMode ReconstructionMode { get; set; }
    [Category(Layout)] public HeaderAndFooterMode HeaderAndFooterMode { get; set; }
    [Category(Layout)] public bool DetectLists { get; set; } = true;
    [Category(Layout)] public bool DetectTables { get; set; } = true;
    [Category(Layout)] public bool Annotations { get; set; }
    [Category(Layout)] public bool VectorsAsImages { get; set; }
    [Category(Layout)] public bool AutoRotate { get; set; } = true;
    [Category(Layout)] public bool KeepBackgroundColorText { get; set; }
    [Category(Layout)] public bool KeepInvisibleText { get; set; }
    [Category(Recovery)] public TextRecovery TextRecovery { get; set; }
    [Category(Recovery)] public TextRecovery TextRecoveryNSE { get; set; }
    [Category(Recovery)] public TextRecoveryEngine RecoveryEngine { get; set; }
    [Category(Recovery)] public string OcrLanguageID { get; set; } = "en";
    [Category(Saving)] public WordDocumentType WordDocType { get; set; }
    [Category(Saving)] public TargetFolder TargetFolderList { get; set; }
    [Category(Saving)] public string CurrentSelectedFolder { get; set; } = "";
    [Category(Saving)] public bool OverwriteFile { get; set; }
    [Category(Saving)] public bool LaunchAssociated { get; set; } = true;
    [Category(Scanning)] public bool PdfACreateAlways { get; set; }

    public static void Load(string folder)
    {
        path = Path.Combine(folder, "options.xml");
        Current = XmlStore.Load<OptionsStorage>(path);
    }

    public static void Save()
    {
        XmlStore.Save(Current, path);
    }

    /// <summary>The save dialog's starting folder; Documents where the chosen one is unset.</summary>
    public static string GetOutputDirectory(TargetFolder target, string selectedFolder, string importFolder, bool create)
    {
        // Documents, or any other value, leaves folder null. An ImportFolder target with an empty
        // importFolder falls back to MyDocuments in the same way.
        var folder = target == TargetFolder.SelectedFolder ? selectedFolder : target == TargetFolder.ImportFolder ? importFolder : null;
        if (string.IsNullOrEmpty(folder)) folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        // CreateDirectory succeeds quietly when the folder already exists.
        if (create) Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// The copy is shallow, but every property is an enum, a bool or an immutable string, so edits
    /// to the copy leave the original untouched.
    /// </summary>
    internal OptionsStorage Clone() => (OptionsStorage)MemberwiseClone();
}

public class AppDataStorage
{
    /// <summary>
    /// XmlSerializer stores the member name, for example Medium, not its number 150.
    /// </summary>
    public enum Iconsize { Large = 256, Medium = 150, Small = 100 }

    private static string path;

    /// <summary>
    /// Only Load replaces this instance.
    /// </summary>
    public static AppDataStorage Current { get; private set; } = new AppDataStorage();

    public Iconsize IconSize { get; set; } = Iconsize.Medium;

    /// <summary>
    /// Kept out of the file. The IconSize setter does not raise it, so whoever changes a value has
    /// to set it.
    /// </summary>
    [XmlIgnore] public bool IsModified { get; set; }

    public static void Load(string folder)
    {
        path = Path.Combine(folder, "appdata.xml");
        Current = XmlStore.Load<AppDataStorage>(path);
    }

    public static void Save()
    {
        // Writes only when flagged, then clears the flag, so a second Save in a row writes
        // nothing.
        if (Current.IsModified)
        {
            XmlStore.Save(Current, path);
            Current.IsModified = false;
        }
    }
}

// A tab a panel, each editing its category of a copy of the options.
public class OptionsForm : Form
{
    /// <summary>
    /// Taken when the form is built, so closing without OK discards every edit.
    /// </summary>
    private readonly OptionsStorage options = OptionsStorage.Current.Clone();

    public OptionsForm(OptionPanels defaultPanel, OptionPanels visiblePanels)
    {
        Text = Program.Properties.Resources.AppTitle;
        ClientSize = new Size(420, 360);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        var tabs = new TabControl { Location = new Point(8, 8), Size = new Size(404, 310) };
        // A tab is shown for each flag in defaultPanel or visiblePanels, in enum order, and None
        // is skipped. For example, defaultPanel Saving with visiblePanels Layout gives a Layout
        // tab and a Saving tab.
        foreach (var panel in Enum.GetValues(typeof(OptionPanels)).Cast<OptionPanels>().Where(panel => panel != OptionPanels.None && (defaultPanel | visiblePanels).HasFlag(panel)))
        {
            // The Name is the key by which the default tab is selected below.
            var page = new TabPage(panel.ToString()) { Name = panel.ToString() };
            // All tabs edit the same options copy, each through a view limited to its own
            // category.
            page.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, SelectedObject = new PanelView(options, panel.ToString()) });
            tabs.TabPages.Add(page);
        }
        tabs.SelectedTab = tabs.TabPages[defaultPanel.ToString()];
        // A button with a DialogResult closes the modal form with that result. AcceptButton and
        // CancelButton bind those buttons to Enter and Esc.
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(256, 326) };
        var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(337, 326) };
        Controls.AddRange(new Control[] { tabs, ok, cancel });
        AcceptButton = ok;
        CancelButton = cancel;
    }

    // One panel's category of the options: Mono's grid ignores BrowsableAttributes.
    private class PanelView : CustomTypeDescriptor
    {
        private readonly object options;
        private readonly string panel;

        /// <summary>
        /// Built on the options object's own descriptor, so everything except the property list
        /// comes from the options object itself.
        /// </summary>
        public PanelView(object options, string panel) : base(TypeDescriptor.GetProvider(options).GetTypeDescriptor(options))
        {
            this.options = options;
            this.panel = panel;
        }

        /// <summary>
        /// The attributes passed in are ignored, and the list is always filtered by this panel's
        /// category. The descriptors belong to the options object, so grid edits write into it.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) => TypeDescriptor.GetProperties(options, new Attribute[] { new CategoryAttribute(panel) });

        public override PropertyDescriptorCollection GetProperties() => GetProperties(null);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        // Only OK commits. Closing through the title bar leaves the result at Cancel.
        if (DialogResult == DialogResult.OK)
        {
            // Current is replaced before Save, because Save writes whatever Current holds to the
            // path Load set.
            OptionsStorage.Current = options;
            OptionsStorage.Save();
        }
        base.OnFormClosed(e);
    }
}
