using System.Drawing;
using System.Windows.Forms;
using SolidFramework.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace SolidDocuments.Program
{
    partial class MainForm
    {
        private readonly System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        private RibbonControlAdv ribbonControlAdv1;
        private ToolStripTabItem ribbonTabWord, ribbonTabPdf;
        private ToolStripEx ToolStripScanToWord, toolStripImport, toolStripEdit, ToolStripScanConvert, ToolStripScan, ToolStripConvert, toolStripRotate;
        private ToolStripSplitButton ToolStripSplitButtonScan, toolStripSavetoWord, toolStripSplitButtonStartScan;
        private ToolStripMenuItem ToolStripMenuItemScanWithOptions, saveWithOptionsToolStripMenuItem, scanWithOptionsToolStripMenuItem;
        private ToolStripComboBox ToolStripComboBoxScanners, toolStripScannersComboBox;
        private ToolStripButton toolStripButtonImportPDF, toolStripButtonImportImage, ToolStripButtonScanCopy, ToolStripButtonScanCut, ToolStripButtonScanPaste,
            ToolStripButtonScanSelectAll, toolStripButtonCancel, ToolStripButtonSelectAll, ToolStripButtonRotateLeft, ToolStripButtonRotateRight;
        private Panel dockControl;
        private ThumbnailsView thumbnailsView;
        private PdfViewer pdfViewer1;
        private Label startupControl;
        private Button surrogateHelpButton, surrogateConvertOptionsLauncherButton, surrogateConvertToWordOptionsLauncherButton,
            surrogateScanToPDFOptionsLauncherButton, surrogateScanToWordOptionsLauncherButton;

        private void InitializeComponent()
        {
            SuspendLayout();
            ToolStripSplitButtonScan = new ToolStripSplitButton("Scan", null, ToolStripMenuItemScanWithOptions = new ToolStripMenuItem("Scan with options...", null, ToolStripMenuItemScanWithOptions_Click));
            ToolStripSplitButtonScan.ButtonClick += ToolStripSplitButtonScan_ButtonClick;
            ToolStripComboBoxScanners = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            ToolStripComboBoxScanners.SelectedIndexChanged += ToolStripComboBoxScanners_SelectedIndexChanged;
            ToolStripScanToWord = new ToolStripEx { Text = "Scan", ShowLauncher = true };
            ToolStripScanToWord.Items.AddRange(new ToolStripItem[] { ToolStripSplitButtonScan, ToolStripComboBoxScanners });
            ToolStripScanToWord.LauncherClick += ToolStripScanToWord_LauncherClick;

            toolStripButtonImportPDF = new ToolStripButton("Import PDF", null, toolStripButtonImportPDF_Click);
            toolStripButtonImportImage = new ToolStripButton("Import image", null, toolStripButtonImportImage_Click);
            toolStripImport = new ToolStripEx { Text = "Import", Width = 110 };
            toolStripImport.Items.AddRange(new ToolStripItem[] { toolStripButtonImportPDF, toolStripButtonImportImage });

            ToolStripButtonScanCopy = new ToolStripButton("Copy", null, ToolStripButtonScanCopy_Click);
            ToolStripButtonScanCut = new ToolStripButton("Cut", null, ToolStripButtonScanCut_Click);
            ToolStripButtonScanPaste = new ToolStripButton("Paste", null, ToolStripButtonScanPaste_Click) { Enabled = false };
            ToolStripButtonScanSelectAll = new ToolStripButton("Select all", null, ToolStripButtonScanSelectAll_Click);
            toolStripEdit = new ToolStripEx { Text = "Edit", Width = 130 };
            toolStripEdit.Items.AddRange(new ToolStripItem[] { ToolStripButtonScanCopy, ToolStripButtonScanCut, ToolStripButtonScanPaste, ToolStripButtonScanSelectAll });

            toolStripSavetoWord = new ToolStripSplitButton("Save to Word", null, saveWithOptionsToolStripMenuItem = new ToolStripMenuItem("Save with options...", null, saveWithOptionsToolStripMenuItem_Click));
            toolStripSavetoWord.ButtonClick += toolStripSavetoWord_Click;
            toolStripButtonCancel = new ToolStripButton("Cancel", null, toolStripButtonCancel_Click);
            ToolStripScanConvert = new ToolStripEx { Text = "Save", Width = 140, ShowLauncher = true };
            ToolStripScanConvert.Items.AddRange(new ToolStripItem[] { toolStripSavetoWord, toolStripButtonCancel });
            ToolStripScanConvert.LauncherClick += ToolStripScanConvert_LauncherClick;

            toolStripSplitButtonStartScan = new ToolStripSplitButton("Scan", null, scanWithOptionsToolStripMenuItem = new ToolStripMenuItem("Scan with options...", null, scanWithOptionsToolStripMenuItem_Click));
            toolStripSplitButtonStartScan.ButtonClick += toolStripSplitButtonStartScan_ButtonClick;
            toolStripScannersComboBox = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            toolStripScannersComboBox.SelectedIndexChanged += toolStripScannersComboBox_SelectedIndexChanged;
            ToolStripScan = new ToolStripEx { Text = "Scan", ShowLauncher = true };
            ToolStripScan.Items.AddRange(new ToolStripItem[] { toolStripSplitButtonStartScan, toolStripScannersComboBox });
            ToolStripScan.LauncherClick += ToolStripScan_LauncherClick;

            ToolStripButtonSelectAll = new ToolStripButton("Select all", null, ToolStripButtonSelectAll_Click);
            ToolStripConvert = new ToolStripEx { Text = "Convert", Width = 110, ShowLauncher = true };
            ToolStripConvert.Items.Add(ToolStripButtonSelectAll);
            ToolStripConvert.LauncherClick += ToolStripConvert_LauncherClick;

            // The rotate group moves to the selected tab, as it serves both workspaces.
            ToolStripButtonRotateLeft = new ToolStripButton("Rotate left", null, ToolStripButtonRotateLeft_Click);
            ToolStripButtonRotateRight = new ToolStripButton("Rotate right", null, ToolStripButtonRotateRight_Click);
            toolStripRotate = new ToolStripEx { Text = "Rotate", Width = 100 };
            toolStripRotate.Items.AddRange(new ToolStripItem[] { ToolStripButtonRotateLeft, ToolStripButtonRotateRight });

            // The group added last stands leftmost.
            ribbonTabWord = new ToolStripTabItem { Text = "Word" };
            ribbonTabWord.Controls.AddRange(new Control[] { toolStripRotate, ToolStripScanConvert, toolStripEdit, toolStripImport, ToolStripScanToWord });
            ribbonTabPdf = new ToolStripTabItem { Text = "PDF" };
            ribbonTabPdf.Controls.AddRange(new Control[] { ToolStripConvert, ToolStripScan });
            ribbonControlAdv1 = new RibbonControlAdv { Dock = DockStyle.Top, Height = 96 };
            ribbonControlAdv1.Controls.AddRange(new Control[] { ribbonTabWord, ribbonTabPdf });
            ribbonControlAdv1.SelectedIndexChanged += ribbonControlAdv1_SelectedIndexChanged;

            thumbnailsView = new ThumbnailsView { Dock = DockStyle.Fill };
            thumbnailsView.SelectedIndexChanged += thumbnailsView_SelectedIndexChanged;
            thumbnailsView.ContextMenuItemClicked += thumbnailsView_ContextMenuItemClicked;
            thumbnailsView.ClipboardChanged += thumbnailsView_ClipboardChanged;
            thumbnailsView.Model.Changed += thumbnailsModel_Changed;
            pdfViewer1 = new PdfViewer { Dock = DockStyle.Fill, Visible = false };
            pdfViewer1.Thumbnails.SelectedIndexChanged += thumbnailsView_SelectedIndexChanged;
            pdfViewer1.Thumbnails.ContextMenuItemClicked += thumbnailsView_ContextMenuItemClicked;
            startupControl = new Label { Dock = DockStyle.Fill, BackColor = SystemColors.Window, TextAlign = ContentAlignment.MiddleCenter, Text = "Scan pages, or import PDF and image files, or drop them here." };
            dockControl = new Panel { Dock = DockStyle.Fill };
            dockControl.Controls.AddRange(new Control[] { startupControl, thumbnailsView, pdfViewer1 });

            // The surrogate buttons are empty, so that they are not seen, yet still able to PerformClick.
            surrogateHelpButton = new Button { Size = Size.Empty };
            surrogateHelpButton.Click += surrogateHelpButton_Click;
            surrogateConvertOptionsLauncherButton = new Button { Size = Size.Empty };
            surrogateConvertOptionsLauncherButton.Click += surrogateConvertOptionsLauncherButton_Click;
            surrogateConvertToWordOptionsLauncherButton = new Button { Size = Size.Empty };
            surrogateConvertToWordOptionsLauncherButton.Click += surrogateConvertToWordOptionsLauncherButton_Click;
            surrogateScanToPDFOptionsLauncherButton = new Button { Size = Size.Empty };
            surrogateScanToPDFOptionsLauncherButton.Click += surrogateScanToPDFOptionsLauncherButton_Click;
            surrogateScanToWordOptionsLauncherButton = new Button { Size = Size.Empty };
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
