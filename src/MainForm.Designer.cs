using System;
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

        private static ToolStripEx Group(string text, int width, EventHandler launcherClick, params ToolStripItem[] items)
        {
            var group = new ToolStripEx { Text = text, Width = width, ShowLauncher = launcherClick != null };
            group.Items.AddRange(items);
            group.LauncherClick += launcherClick;
            return group;
        }

        private static ToolStripSplitButton SplitButton(string text, EventHandler buttonClick, ToolStripMenuItem item)
        {
            var button = new ToolStripSplitButton(text, null, item);
            button.ButtonClick += buttonClick;
            return button;
        }

        private static Button Surrogate(EventHandler click)
        {
            // Empty, so that it is not seen, yet still able to PerformClick.
        var button = new Button { Size = Size.Empty };
            button.Click += click;
            return button;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            ToolStripSplitButtonScan = SplitButton("Scan", ToolStripSplitButtonScan_ButtonClick,
                ToolStripMenuItemScanWithOptions = new ToolStripMenuItem("Scan with options...", null, ToolStripMenuItemScanWithOptions_Click));
            ToolStripComboBoxScanners = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            ToolStripComboBoxScanners.SelectedIndexChanged += ToolStripComboBoxScanners_SelectedIndexChanged;
            ToolStripScanToWord = Group("Scan", 200, ToolStripScanToWord_LauncherClick, ToolStripSplitButtonScan, ToolStripComboBoxScanners);
            toolStripImport = Group("Import", 110, null,
                toolStripButtonImportPDF = new ToolStripButton("Import PDF", null, toolStripButtonImportPDF_Click),
                toolStripButtonImportImage = new ToolStripButton("Import image", null, toolStripButtonImportImage_Click));
            toolStripEdit = Group("Edit", 130, null,
                ToolStripButtonScanCopy = new ToolStripButton("Copy", null, ToolStripButtonScanCopy_Click),
                ToolStripButtonScanCut = new ToolStripButton("Cut", null, ToolStripButtonScanCut_Click),
                ToolStripButtonScanPaste = new ToolStripButton("Paste", null, ToolStripButtonScanPaste_Click) { Enabled = false },
                ToolStripButtonScanSelectAll = new ToolStripButton("Select all", null, ToolStripButtonScanSelectAll_Click));
            ToolStripScanConvert = Group("Save", 140, ToolStripScanConvert_LauncherClick,
                toolStripSavetoWord = SplitButton("Save to Word", toolStripSavetoWord_Click,
                    saveWithOptionsToolStripMenuItem = new ToolStripMenuItem("Save with options...", null, saveWithOptionsToolStripMenuItem_Click)),
                toolStripButtonCancel = new ToolStripButton("Cancel", null, toolStripButtonCancel_Click));

            toolStripSplitButtonStartScan = SplitButton("Scan", toolStripSplitButtonStartScan_ButtonClick,
                scanWithOptionsToolStripMenuItem = new ToolStripMenuItem("Scan with options...", null, scanWithOptionsToolStripMenuItem_Click));
            toolStripScannersComboBox = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            toolStripScannersComboBox.SelectedIndexChanged += toolStripScannersComboBox_SelectedIndexChanged;
            ToolStripScan = Group("Scan", 200, ToolStripScan_LauncherClick, toolStripSplitButtonStartScan, toolStripScannersComboBox);
            ToolStripConvert = Group("Convert", 110, ToolStripConvert_LauncherClick,
                ToolStripButtonSelectAll = new ToolStripButton("Select all", null, ToolStripButtonSelectAll_Click));
            toolStripRotate = Group("Rotate", 100, null,
                ToolStripButtonRotateLeft = new ToolStripButton("Rotate left", null, ToolStripButtonRotateLeft_Click),
                ToolStripButtonRotateRight = new ToolStripButton("Rotate right", null, ToolStripButtonRotateRight_Click));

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
            startupControl = new Label { Dock = DockStyle.Fill, BackColor = SystemColors.Window, TextAlign = ContentAlignment.MiddleCenter, Text = "Scan, import or drop pages here." };
            dockControl = new Panel { Dock = DockStyle.Fill };
            dockControl.Controls.AddRange(new Control[] { startupControl, thumbnailsView, pdfViewer1 });

            ClientSize = new Size(900, 600);
            Controls.AddRange(new Control[] { dockControl, ribbonControlAdv1,
                surrogateHelpButton = Surrogate(surrogateHelpButton_Click),
                surrogateConvertOptionsLauncherButton = Surrogate(surrogateConvertOptionsLauncherButton_Click),
                surrogateConvertToWordOptionsLauncherButton = Surrogate(surrogateConvertToWordOptionsLauncherButton_Click),
                surrogateScanToPDFOptionsLauncherButton = Surrogate(surrogateScanToPDFOptionsLauncherButton_Click),
                surrogateScanToWordOptionsLauncherButton = Surrogate(surrogateScanToWordOptionsLauncherButton_Click) });
            HelpButton = true;
            Text = Properties.Resources.AppTitle;
            HelpButtonClicked += MainForm_HelpButtonClicked;
            FormClosing += MainForm_FormClosing;
            ResumeLayout(false);
        }
    }
}
