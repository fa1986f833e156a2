/*
 * Drives the real MainForm from the test thread by pumping the WinForms message loop by hand. Each
 * step queues dialog answers and then runs a command. A timer finds the newest modal dialog and,
 * once that dialog has stayed the same across two ticks, runs the next queued answer on it.
 * MainForm's private fields and methods are reached by name through reflection. Any unhandled UI
 * exception or unanswered dialog is recorded, and it fails the test on Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolidDocuments.App;
using SolidDocuments.App.Options;
using SolidDocuments.Program;
using SolidFramework.Forms;
using Xunit;
using Application = System.Windows.Forms.Application;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolidDocuments.Tests;

public class Ui : IDisposable
{
    /// <summary>
    /// A fresh temp folder for each Ui; it holds the test data copies, serves as the
    /// App.Application folder, and is not deleted afterwards.
    /// </summary>
    public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
    public MainForm Form;
    private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
    /// <summary>
    /// Dialogs that already have an answer, so one that is still closing is not given a second
    /// answer.
    /// </summary>
    private readonly List<Form> answered = new List<Form>();
    /// <summary>
    /// A WinForms timer: it ticks only while messages are pumped, that is, inside Pump or a
    /// dialog's modal loop.
    /// </summary>
    private readonly Timer timer = new Timer { Interval = 100, Enabled = true };
    private Form seen;
    /// <summary>
    /// Ticks spent with a dialog open and no answers left; past 30 ticks (about 3 s at 100 ms) the
    /// dialog counts as unanswered.
    /// </summary>
    private int idle;
    private object failure;

    private Ui(OfficeCalledType type, string officeFileName)
    {
        // Only the first exception is kept; later ones cannot replace it.
        Application.ThreadException += (s, e) => failure = failure ?? e.Exception;
        Start(type, officeFileName);
        // A dialog is answered once settled (seen twice), after the tick; one that no step answers fails.
        timer.Tick += (s, e) =>
        {
            // OpenForms lists forms in the order they opened, so the last match is the newest
            // unanswered modal dialog.
            var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
            if (dialog != null && dialog == seen && answers.Count > 0)
            {
                answered.Add(dialog);
                idle = 0;
                var answer = answers.Dequeue();
                // BeginInvoke defers the answer to the dialog's message loop, so the buttons are
                // pressed only after this tick handler has returned.
                dialog.BeginInvoke(new Action(() => answer(dialog)));
            }
            else if (dialog != null && answers.Count == 0 && ++idle > 30)
            {
                // The dialog's caption becomes the failure, and the dialog is closed so the test
                // does not hang in its modal loop.
                failure = failure ?? dialog.Text;
                dialog.Close();
            }
            seen = dialog;
        };
    }

    public ThumbnailsView View => Get<ThumbnailsView>("thumbnailsView");

    public PdfViewer Viewer => Get<PdfViewer>("pdfViewer1");

    public static void Run(Action<Ui> test, OfficeCalledType type = OfficeCalledType.None, string officeFileName = null)
    {
        using var ui = new Ui(type, officeFileName);
        test(ui);
    }

    public void Start(OfficeCalledType type = OfficeCalledType.None, string officeFileName = null)
    {
        // The old form is disposed first; the new App.Application uses the same Folder, so stored
        // options and app data come back.
        Form?.Dispose();
        var app = new App.Application(Folder);
        OptionsStorage.Load(app.UserPath);
        AppDataStorage.Load(app.UserPath);
        Form = new MainForm(app, type, officeFileName);
        Form.Show();
        // Lets the shown form load and settle before the test acts on it.
        Pump(100);
    }

    public static void Pump(int milliseconds)
    {
        for (var end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end;)
        {
            // DoEvents runs the timer ticks and posted answers during the busy wait.
            Application.DoEvents();
        }
    }

    /// <summary>
    /// A wrong name makes GetField return null, so the call throws a NullReferenceException instead
    /// of returning a default value.
    /// </summary>
    public T Get<T>(string name) => (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);

    /// <summary>
    /// Exceptions thrown inside the method surface wrapped in a TargetInvocationException.
    /// </summary>
    public object Call(string name, params object[] args) => typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, args);

    /// <summary>
    /// Inserts at the current page count, so each file goes after the pages already there.
    /// </summary>
    public void Open(string path) => Call("OpenThumbnailsFile", path, View.Model.Count, true);

    public void Click(string name, params Action<Form>[] dialogs)
    {
        // A name can refer to an item or to a whole ToolStrip; for a ToolStripEx stub, Items[0] is
        // its launcher button.
        var item = Get<object>(name) as ToolStripItem ?? Get<ToolStrip>(name).Items[0];
        // A split button is pressed on its button part, not on its drop-down.
        Do(item is ToolStripSplitButton split ? (Action)split.PerformButtonClick : item.PerformClick, dialogs);
    }

    public void Do(Action step, params Action<Form>[] dialogs)
    {
        // Answers are queued before the step runs, because a modal dialog blocks step() until it
        // closes; leftover answers after 20 s fail the test.
        dialogs.ToList().ForEach(answers.Enqueue);
        step();
        for (var end = DateTime.Now.AddSeconds(20); answers.Count > 0 && DateTime.Now < end;)
        {
            Pump(100);
        }
        Pump(300);
        Assert.Empty(answers);
    }

    /// <summary>
    /// Depth-first, with each control coming before its children.
    /// </summary>
    public static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));

    /// <summary>
    /// Ampersands are dropped so that a caption such as &amp;OK matches OK; the first matching
    /// button is pressed.
    /// </summary>
    public static Action<Form> Press(string text) => dialog => All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();

    public static Action<Form> File(string path) => dialog =>
    {
        // The first editable combo takes the path, and then Save or Open is pressed.
        All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
        All(dialog).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
    };

    public static int[] Rotations(PagesModel model) => Enumerable.Range(0, model.Count).Select(i => model.GetPageHolder(i).ViewRotate).ToArray();

    public string Data(string file, string name = null)
    {
        // Without a name the copy gets a random name with the same extension; a name with a
        // folder, such as sheets/a.png, needs that folder to exist, and File.Copy throws if the
        // name is taken.
        var path = Path.Combine(Folder, name ?? Guid.NewGuid() + Path.GetExtension(file));
        System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", file), path);
        return path;
    }

    public void Dispose()
    {
        timer.Dispose();
        Form.Dispose();
        // The failure is checked last, after the form is gone, so a recorded exception or dialog
        // caption fails the test.
        Assert.Null(failure);
    }
}
