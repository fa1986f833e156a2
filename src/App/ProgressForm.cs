/*
 * Shows progress in one of two modes. In the first, it polls a JobProcessor every 100 ms, shows
 * the finished share as a percentage and closes with OK once every job is done. In marquee mode it
 * waits for the caller to call CloseWithResult. Cancel sets Cancelled, cancels any processor and
 * closes with Cancel. A close requested before the form is visible is stored in closeResult and
 * applied in OnShown. When DockControl is set, the form is centred over it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolidFramework.Services;

namespace SolidDocuments.App;

// The progress of conversion jobs, or a running bar while a scan goes on.
public class ProgressForm : Form
{
    private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(12, 12), Size = new Size(296, 23) };
    private readonly Button cancelButton = new Button { Text = "Cancel", Location = new Point(233, 45) };
    /// <summary>
    /// This resolves to the Windows Forms timer, whose ticks run on the UI thread, so ShowJobs can
    /// touch controls.
    /// </summary>
    private readonly Timer timer = new Timer { Interval = 100 };
    private JobProcessor processor;
    private DialogResult closeResult = DialogResult.None;

    public ProgressForm()
    {
        Text = Program.Properties.Resources.AppTitle;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        ControlBox = false;
        StartPosition = FormStartPosition.Manual;
        ClientSize = new Size(320, 80);
        Controls.Add(progressBar);
        Controls.Add(cancelButton);
        cancelButton.Click += (s, e) =>
        {
            Cancelled = true;
            // There is no processor in marquee mode, hence the null check.
            processor?.Cancel();
            CloseWithResult(DialogResult.Cancel);
        };
        timer.Tick += (s, e) => ShowJobs();
    }

    public Control DockControl { get; set; }

    public bool Cancelled { get; private set; }

    public void SetProgressByMultipleJobs(JobProcessor jobs)
    {
        processor = jobs;
        timer.Start();
    }

    public void SetCylonMode()
    {
        // A marquee bar shows no value, and with Cancel hidden only CloseWithResult ends the form.
        progressBar.Style = ProgressBarStyle.Marquee;
        cancelButton.Visible = false;
    }

    /// <summary>Closes the form with result; before it is shown, as soon as it is.</summary>
    public void CloseWithResult(DialogResult result)
    {
        closeResult = result;
        if (Visible) DialogResult = result;
    }

    private void ShowJobs()
    {
        // Multiplying before dividing keeps the integer result meaningful: 3 of 8 jobs gives 300 /
        // 8 = 37, not 0.
        progressBar.Value = 100 * processor.FinishedCount / processor.JobCount;
        if (processor.FinishedCount == processor.JobCount)
        {
            // The timer stops here, so OK is set only once.
            timer.Stop();
            CloseWithResult(DialogResult.OK);
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        if (DockControl != null)
        {
            // This is the control's centre in screen coordinates. With the centre at (550, 350)
            // and a form Width of W, the left edge becomes 550 − W/2. StartPosition Manual keeps
            // this Location.
            var centre = DockControl.PointToScreen(new Point(DockControl.Width / 2, DockControl.Height / 2));
            Location = new Point(centre.X - Width / 2, centre.Y - Height / 2);
        }
        base.OnLoad(e);
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        // Runs after base.OnShown and applies a close that was requested before showing, so the
        // form closes as soon as it appears.
        if (closeResult != DialogResult.None) DialogResult = closeResult;
    }
}
