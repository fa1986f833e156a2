// Stand-in for the Syncfusion ribbon library, which no registry serves here: a form with a help
// button, a ribbon of tabs, and tool strip groups whose launcher button raises LauncherClick.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class RibbonForm : Form
    {
        protected override void OnLoad(EventArgs e)
        {
            // The caption's help button, drawn by the ribbon form itself.
            if (HelpButton)
            {
                var help = new Button { Text = "?", Size = new Size(24, 22), Anchor = AnchorStyles.Top | AnchorStyles.Right };
                help.Location = new Point(ClientSize.Width - help.Width, 0);
                help.Click += (s, a) => OnHelpButtonClicked(new CancelEventArgs());
                Controls.Add(help);
                help.BringToFront();
            }
            base.OnLoad(e);
        }

        protected override void WndProc(ref Message m)
        {
            // Close() closes a disabled form, as on Windows: Mono drops WM_CLOSE for a disabled form.
            if (m.Msg == 0x0010 && !Enabled)
            {
                Enabled = true;
                base.WndProc(ref m);
                Enabled = IsDisposed;
                return;
            }
            base.WndProc(ref m);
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
        private readonly ToolStripButton launcher = new ToolStripButton("\u2198") { Alignment = ToolStripItemAlignment.Right, Visible = false };

        public event EventHandler LauncherClick;

        public ToolStripEx()
        {
            Dock = DockStyle.Left;
            GripStyle = ToolStripGripStyle.Hidden;
            LayoutStyle = ToolStripLayoutStyle.Flow;
            AutoSize = false;
            Width = 200;
            launcher.Click += (s, e) => LauncherClick?.Invoke(this, e);
            Items.Add(launcher);
        }

        public bool ShowLauncher
        {
            get { return launcher.Visible; }
            set { launcher.Visible = value; }
        }
    }
}

namespace Syncfusion.Drawing
{
    internal static class NamespaceHolder
    {
    }
}
