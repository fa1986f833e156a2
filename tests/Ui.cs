using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using SolidDocuments.App;
using SolidDocuments.App.Options;
using SolidDocuments.Program;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolidDocuments.Tests
{
    /// <summary>Starts the main window as the program does, in a fresh user folder, and works it.</summary>
    public class Ui : IDisposable
    {
        public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        public MainForm Form;
        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly List<Form> answered = new List<Form>();
        private Form seen;
        private int idle;
        public string Unexpected;

        public static Exception Error;
        private static readonly BlockingCollection<Action> tests = new BlockingCollection<Action>();

        static Ui()
        {
            System.Windows.Forms.Application.ThreadException += (s, e) => Error = e.Exception;
            // Every window lives on this one thread, as in the program.
            new Thread(() =>
            {
                foreach (var test in tests.GetConsumingEnumerable())
                {
                    test();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>Runs a test on the window thread with a main window of its own.</summary>
        public static void Run(Action<Ui> test, OfficeCalledType type = OfficeCalledType.None, string officeFileName = null)
        {
            ExceptionDispatchInfo error = null;
            var done = new ManualResetEventSlim();
            tests.Add(() =>
            {
                try
                {
                    using (var ui = new Ui(type, officeFileName))
                    {
                        test(ui);
                    }
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
                done.Set();
            });
            done.Wait();
            error?.Throw();
        }

        private Ui(OfficeCalledType type = OfficeCalledType.None, string officeFileName = null)
        {
            Start(type, officeFileName);
            timer.Tick += (s, e) =>
            {
                var dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                // A dialog is answered once it was seen on two ticks, when it has settled.
                if (dialog != null && dialog == seen && answers.Count > 0)
                {
                    answered.Add(dialog);
                    idle = 0;
                    // Answered after this tick, as an answer may open a dialog of its own.
                    var answer = answers.Dequeue();
                    dialog.BeginInvoke(new Action(() => answer(dialog)));
                }
                else if (dialog != null && answers.Count == 0 && ++idle > 30)
                {
                    // A dialog that no test step answers is closed, and fails the test.
                    Unexpected = dialog.Text;
                    dialog.Close();
                }
                seen = dialog;
            };
            timer.Start();
        }

        public void Start(OfficeCalledType type = OfficeCalledType.None, string officeFileName = null)
        {
            Form?.Dispose();
            var app = new App.Application(Folder);
            OptionsStorage.Load(app.UserPath);
            AppDataStorage.Load(app.UserPath);
            Form = new MainForm(app, type, officeFileName);
            Form.Show();
            Pump();
        }

        public static void Pump(int milliseconds = 100)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                System.Windows.Forms.Application.DoEvents();
            }
            while (DateTime.Now < end);
        }

        public T Get<T>(string name) => (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);

        public object Call(string name, params object[] args) => typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, args);

        /// <summary>Clicks a ribbon item or a group's launcher, answering the dialogs that it opens in turn.</summary>
        public void Click(string name, params Action<Form>[] dialogs)
        {
            var item = Get<object>(name) as ToolStripItem ?? Get<ToolStrip>(name).Items[0];
            Do(item is ToolStripSplitButton split ? (Action)split.PerformButtonClick : item.PerformClick, dialogs);
        }

        /// <summary>Does a step, answering the dialogs that it opens in turn.</summary>
        public void Do(Action step, params Action<Form>[] dialogs)
        {
            foreach (var dialog in dialogs)
            {
                answers.Enqueue(dialog);
            }
            step();
            var end = DateTime.Now.AddSeconds(20);
            while (answers.Count > 0 && DateTime.Now < end)
            {
                Pump();
            }
            Pump(300);
            Assert.Empty(answers);
        }

        public static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>Answers a file dialog with a path.</summary>
        public static Action<Form> File(string path) => dialog =>
        {
            All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            All(dialog).OfType<Button>().First(b => new[] { "Save", "Open" }.Contains(b.Text.Replace("&", ""))).PerformClick();
        };

        /// <summary>Presses a dialog's button.</summary>
        public static Action<Form> Press(string text) => dialog => All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();

        public void Dispose()
        {
            Assert.Null(Interlocked.Exchange(ref Error, null));
            Assert.Null(Unexpected);
            timer.Dispose();
            Form.Dispose();
        }
    }
}
