using System.Drawing;
using System.Windows.Forms;
using SolidFramework.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace SolidDocuments.Program
{
    partial class MainForm
    {
        private readonly System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        private readonly RibbonControlAdv ribbonControlAdv1 = new RibbonControlAdv { Dock = DockStyle.Top, Height = 96 };
        private readonly ToolStripTabItem ribbonTabWord = new ToolStripTabItem { Text = "Word" };
        private readonly ToolStripTabItem ribbonTabPdf = new ToolStripTabItem { Text = "PDF" };
        private readonly ToolStripEx ToolStripScanToWord = new ToolStripEx { Text = "Scan", ShowLauncher = true };
        private readonly ToolStripSplitButton ToolStripSplitButtonScan = new ToolStripSplitButton("Scan");
        private readonly ToolStripMenuItem ToolStripMenuItemScanWithOptions = new ToolStripMenuItem("Scan with options...");
        private readonly ToolStripComboBox ToolStripComboBoxScanners = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ToolStripEx toolStripImport = new ToolStripEx { Text = "Import", Width = 110 };
        private readonly ToolStripButton toolStripButtonImportPDF = new ToolStripButton("Import PDF");
        private readonly ToolStripButton toolStripButtonImportImage = new ToolStripButton("Import image");
        private readonly ToolStripEx toolStripEdit = new ToolStripEx { Text = "Edit", Width = 130 };
        private readonly ToolStripButton ToolStripButtonScanCopy = new ToolStripButton("Copy");
        private readonly ToolStripButton ToolStripButtonScanCut = new ToolStripButton("Cut");
        private readonly ToolStripButton ToolStripButtonScanPaste = new ToolStripButton("Paste") { Enabled = false };
        private readonly ToolStripButton ToolStripButtonScanSelectAll = new ToolStripButton("Select all");
        private readonly ToolStripEx ToolStripScanConvert = new ToolStripEx { Text = "Save", Width = 140, ShowLauncher = true };
        private readonly ToolStripSplitButton toolStripSavetoWord = new ToolStripSplitButton("Save to Word");
        private readonly ToolStripMenuItem saveWithOptionsToolStripMenuItem = new ToolStripMenuItem("Save with options...");
        private readonly ToolStripButton toolStripButtonCancel = new ToolStripButton("Cancel");
        private readonly ToolStripEx ToolStripScan = new ToolStripEx { Text = "Scan", ShowLauncher = true };
        private readonly ToolStripSplitButton toolStripSplitButtonStartScan = new ToolStripSplitButton("Scan");
        private readonly ToolStripMenuItem scanWithOptionsToolStripMenuItem = new ToolStripMenuItem("Scan with options...");
        private readonly ToolStripComboBox toolStripScannersComboBox = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ToolStripEx ToolStripConvert = new ToolStripEx { Text = "Convert", Width = 110, ShowLauncher = true };
        private readonly ToolStripButton ToolStripButtonSelectAll = new ToolStripButton("Select all");
        private readonly ToolStripEx toolStripRotate = new ToolStripEx { Text = "Rotate", Width = 100 };
        private readonly ToolStripButton ToolStripButtonRotateLeft = new ToolStripButton("Rotate left");
        private readonly ToolStripButton ToolStripButtonRotateRight = new ToolStripButton("Rotate right");
        private readonly Panel dockControl = new Panel { Dock = DockStyle.Fill };
        private readonly ThumbnailsView thumbnailsView = new ThumbnailsView { Dock = DockStyle.Fill };
        private readonly PdfViewer pdfViewer1 = new PdfViewer { Dock = DockStyle.Fill, Visible = false };
        private readonly Label startupControl = new Label { Dock = DockStyle.Fill, BackColor = SystemColors.Window, TextAlign = ContentAlignment.MiddleCenter, Text = "Scan pages, or import PDF and image files, or drop them here." };
        // The surrogate buttons are empty, so that they are not seen, yet still able to PerformClick.
        private readonly Button surrogateHelpButton = new Button { Size = Size.Empty };
        private readonly Button surrogateConvertOptionsLauncherButton = new Button { Size = Size.Empty };
        private readonly Button surrogateConvertToWordOptionsLauncherButton = new Button { Size = Size.Empty };
        private readonly Button surrogateScanToPDFOptionsLauncherButton = new Button { Size = Size.Empty };
        private readonly Button surrogateScanToWordOptionsLauncherButton = new Button { Size = Size.Empty };

        private void InitializeComponent()
        {
            SuspendLayout();
            ribbonControlAdv1.Controls.AddRange(new Control[] { ribbonTabWord, ribbonTabPdf });
            ribbonControlAdv1.SelectedIndexChanged += ribbonControlAdv1_SelectedIndexChanged;
            // The group added last stands leftmost.
            ribbonTabWord.Controls.AddRange(new Control[] { toolStripRotate, ToolStripScanConvert, toolStripEdit, toolStripImport, ToolStripScanToWord });
            ribbonTabPdf.Controls.AddRange(new Control[] { ToolStripConvert, ToolStripScan });

            ToolStripScanToWord.Items.AddRange(new ToolStripItem[] { ToolStripSplitButtonScan, ToolStripComboBoxScanners });
            ToolStripScanToWord.LauncherClick += ToolStripScanToWord_LauncherClick;
            ToolStripSplitButtonScan.DropDownItems.Add(ToolStripMenuItemScanWithOptions);
            ToolStripSplitButtonScan.ButtonClick += ToolStripSplitButtonScan_ButtonClick;
            ToolStripMenuItemScanWithOptions.Click += ToolStripMenuItemScanWithOptions_Click;
            ToolStripComboBoxScanners.SelectedIndexChanged += ToolStripComboBoxScanners_SelectedIndexChanged;

            toolStripImport.Items.AddRange(new ToolStripItem[] { toolStripButtonImportPDF, toolStripButtonImportImage });
            toolStripButtonImportPDF.Click += toolStripButtonImportPDF_Click;
            toolStripButtonImportImage.Click += toolStripButtonImportImage_Click;

            toolStripEdit.Items.AddRange(new ToolStripItem[] { ToolStripButtonScanCopy, ToolStripButtonScanCut, ToolStripButtonScanPaste, ToolStripButtonScanSelectAll });
            ToolStripButtonScanCopy.Click += ToolStripButtonScanCopy_Click;
            ToolStripButtonScanCut.Click += ToolStripButtonScanCut_Click;
            ToolStripButtonScanPaste.Click += ToolStripButtonScanPaste_Click;
            ToolStripButtonScanSelectAll.Click += ToolStripButtonScanSelectAll_Click;

            ToolStripScanConvert.Items.AddRange(new ToolStripItem[] { toolStripSavetoWord, toolStripButtonCancel });
            ToolStripScanConvert.LauncherClick += ToolStripScanConvert_LauncherClick;
            toolStripSavetoWord.DropDownItems.Add(saveWithOptionsToolStripMenuItem);
            toolStripSavetoWord.ButtonClick += toolStripSavetoWord_Click;
            saveWithOptionsToolStripMenuItem.Click += saveWithOptionsToolStripMenuItem_Click;
            toolStripButtonCancel.Click += toolStripButtonCancel_Click;

            ToolStripScan.Items.AddRange(new ToolStripItem[] { toolStripSplitButtonStartScan, toolStripScannersComboBox });
            ToolStripScan.LauncherClick += ToolStripScan_LauncherClick;
            toolStripSplitButtonStartScan.DropDownItems.Add(scanWithOptionsToolStripMenuItem);
            toolStripSplitButtonStartScan.ButtonClick += toolStripSplitButtonStartScan_ButtonClick;
            scanWithOptionsToolStripMenuItem.Click += scanWithOptionsToolStripMenuItem_Click;
            toolStripScannersComboBox.SelectedIndexChanged += toolStripScannersComboBox_SelectedIndexChanged;

            ToolStripConvert.Items.Add(ToolStripButtonSelectAll);
            ToolStripConvert.LauncherClick += ToolStripConvert_LauncherClick;
            ToolStripButtonSelectAll.Click += ToolStripButtonSelectAll_Click;

            // The rotate group moves to the selected tab, as it serves both workspaces.
            toolStripRotate.Items.AddRange(new ToolStripItem[] { ToolStripButtonRotateLeft, ToolStripButtonRotateRight });
            ToolStripButtonRotateLeft.Click += ToolStripButtonRotateLeft_Click;
            ToolStripButtonRotateRight.Click += ToolStripButtonRotateRight_Click;

            dockControl.Controls.AddRange(new Control[] { startupControl, thumbnailsView, pdfViewer1 });
            thumbnailsView.SelectedIndexChanged += thumbnailsView_SelectedIndexChanged;
            thumbnailsView.ContextMenuItemClicked += thumbnailsView_ContextMenuItemClicked;
            thumbnailsView.ClipboardChanged += thumbnailsView_ClipboardChanged;
            thumbnailsView.Model.Changed += thumbnailsModel_Changed;
            pdfViewer1.Thumbnails.SelectedIndexChanged += thumbnailsView_SelectedIndexChanged;
            pdfViewer1.Thumbnails.ContextMenuItemClicked += thumbnailsView_ContextMenuItemClicked;

            surrogateHelpButton.Click += surrogateHelpButton_Click;
            surrogateConvertOptionsLauncherButton.Click += surrogateConvertOptionsLauncherButton_Click;
            surrogateConvertToWordOptionsLauncherButton.Click += surrogateConvertToWordOptionsLauncherButton_Click;
            surrogateScanToPDFOptionsLauncherButton.Click += surrogateScanToPDFOptionsLauncherButton_Click;
            surrogateScanToWordOptionsLauncherButton.Click += surrogateScanToWordOptionsLauncherButton_Click;

            ClientSize = new Size(900, 600);
            Controls.AddRange(new Control[] { dockControl, ribbonControlAdv1, surrogateHelpButton, surrogateConvertOptionsLauncherButton,
                surrogateConvertToWordOptionsLauncherButton, surrogateScanToPDFOptionsLauncherButton, surrogateScanToWordOptionsLauncherButton });
            HelpButton = true;
            Text = Properties.Resources.AppTitle;
            HelpButtonClicked += MainForm_HelpButtonClicked;
            FormClosing += MainForm_FormClosing;
            ResumeLayout(false);
        }
    }
}
