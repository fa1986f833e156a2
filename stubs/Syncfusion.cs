// Stand-in for the Syncfusion ribbon library: a form with a help button, a ribbon of tabs, and
// groups whose launcher button raises LauncherClick.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools;

public class RibbonForm : Form
{
    protected override void OnLoad(EventArgs e)
    {
        // The caption's help button, drawn by the ribbon form itself.
        if (HelpButton)
        {
            var help = new Button { Text = "?", Size = new Size(24, 22), Location = new Point(ClientSize.Width - 24, 0), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            help.Click += (s, a) => OnHelpButtonClicked(new CancelEventArgs());
            Controls.Add(help);
            help.BringToFront();
        }
        base.OnLoad(e);
    }

    protected override void WndProc(ref Message m)
    {
        // Close() closes a disabled form, as on Windows: Mono drops WM_CLOSE for a disabled form.
        var disabled = m.Msg == 0x0010 && !Enabled;
        if (disabled) Enabled = true;
        base.WndProc(ref m);
        if (disabled && !IsDisposed) Enabled = false;
    }
}

public class RibbonControlAdv : TabControl
{
}

public class ToolStripTabItem : TabPage
{
}

public class ToolStripEx : ToolStrip
{
    private readonly ToolStripButton launcher = new ToolStripButton("\u2198") { Visible = false };

    public event EventHandler LauncherClick;

    public ToolStripEx()
    {
        Dock = DockStyle.Left;
        GripStyle = ToolStripGripStyle.Hidden;
        LayoutStyle = ToolStripLayoutStyle.Flow;
        AutoSize = false;
        launcher.Click += (s, e) => LauncherClick?.Invoke(this, e);
        Items.Add(launcher);
    }

    public bool ShowLauncher { set { launcher.Visible = value; } }
}
