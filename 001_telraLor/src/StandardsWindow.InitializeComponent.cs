using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using Zalterix;
using Zalterix.ColorLibrary;
using DaldaVex.OmniConnect;
using DaldaVex.OmniConnect.Devices;
using Zalterix.Object;
using telraLor.Properties;
using telraLor.Common;
using Zalterix.CommonControls;
using Zalterix.DradeVio;
using Zalterix.BarCode;
using FilterType = Zalterix.ColorLibrary.FilterType;
using Zalterix.Extensions;

namespace telraLor
{
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public partial class StandardsWindow : System.Windows.Forms.Form
    {
        #region Designer created code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardsWindow));
            Zalterix.Object.ColorObject colorObject2 = new Zalterix.Object.ColorObject();
            Zalterix.Object.ColorValue colorValue2 = new Zalterix.Object.ColorValue();
            Zalterix.Object.ColorCIELab colorCIELab2 = new Zalterix.Object.ColorCIELab();
            Zalterix.Object.ColorCMYKPlusN colorCMYKPlusN2 = new Zalterix.Object.ColorCMYKPlusN();
            Zalterix.Object.ColorDensity colorDensity2 = new Zalterix.Object.ColorDensity();
            Zalterix.Object.ColorHTML colorHTML2 = new Zalterix.Object.ColorHTML();
            Zalterix.Object.ColorSpecification colorSpecification2 = new Zalterix.Object.ColorSpecification();
            Zalterix.Object.Device device2 = new Zalterix.Object.Device();
            Zalterix.Object.ColorTVI colorTVI2 = new Zalterix.Object.ColorTVI();
            Zalterix.Object.ReflectanceSpectrum reflectanceSpectrum2 = new Zalterix.Object.ReflectanceSpectrum();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            MainWorkbenchContainer = new System.Windows.Forms.SplitContainer();
            buttonBar1 = new System.Windows.Forms.Panel();
            refreshButton = new System.Windows.Forms.Button();
            importButton = new Common.MenuButton();
            importContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
            importBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            importColorantSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            importTagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exportButton = new System.Windows.Forms.Button();
            delButton = new System.Windows.Forms.Button();
            dupButton = new System.Windows.Forms.Button();
            addButton = new Common.MenuButton();
            addContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
            addBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            addColorantSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            libAddButton = new System.Windows.Forms.Button();
            tabBar2 = new Zalterix.CommonControls.TabBar();
            explorePanel = new System.Windows.Forms.Panel();
            propertiesPanel = new System.Windows.Forms.Panel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            editPropertyButton2 = new System.Windows.Forms.Button();
            propertiesValue4 = new System.Windows.Forms.Label();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            editPropertyButton1 = new System.Windows.Forms.Button();
            propertiesLabel1 = new System.Windows.Forms.Label();
            propertiesLabel4 = new System.Windows.Forms.Label();
            propertiesValue1 = new System.Windows.Forms.Label();
            propertiesValue3 = new System.Windows.Forms.Label();
            propertiesLabel2 = new System.Windows.Forms.Label();
            propertiesValue2 = new System.Windows.Forms.Label();
            propertiesLabel3 = new System.Windows.Forms.Label();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            nameTextBox = new System.Windows.Forms.Label();
            propertiesImage = new System.Windows.Forms.PictureBox();
            propertiesLabel = new System.Windows.Forms.Label();
            propertyNameLabel = new System.Windows.Forms.Label();
            typeTextBox = new System.Windows.Forms.Label();
            colorTreeView = new System.Windows.Forms.TreeView();
            treeViewImageList = new System.Windows.Forms.ImageList(components);
            standardsSearchPanel1 = new StandardsSearchPanel();
            bookPanel = new System.Windows.Forms.Panel();
            colorDetailsPanel = new System.Windows.Forms.Panel();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            panel12 = new System.Windows.Forms.Panel();
            bookIcon = new System.Windows.Forms.Label();
            colorBookNameTextBox = new System.Windows.Forms.Label();
            buttonBar2 = new System.Windows.Forms.Panel();
            validateButton = new System.Windows.Forms.Button();
            saveAsButton = new System.Windows.Forms.Button();
            importColorsButton = new Common.MenuButton();
            importColorsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
            importFromFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            importFromOpenColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deleteColorButton = new System.Windows.Forms.Button();
            duplicateColorButton = new System.Windows.Forms.Button();
            addColorButton = new System.Windows.Forms.Button();
            inkGridView = new System.Windows.Forms.DataGridView();
            Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            IsSpectral = new System.Windows.Forms.DataGridViewImageColumn();
            HasNote = new System.Windows.Forms.DataGridViewImageColumn();
            HasSamples = new System.Windows.Forms.DataGridViewImageColumn();
            IsSubstrate = new System.Windows.Forms.DataGridViewImageColumn();
            isVerified = new System.Windows.Forms.DataGridViewImageColumn();
            Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            duplicateToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            exportToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            exportToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            markAsClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            generateSpectralDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            panel11 = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            searchColorsLabel = new System.Windows.Forms.Label();
            resetSearchButton = new System.Windows.Forms.Button();
            searchTextBox = new System.Windows.Forms.TextBox();
            colorTabBorderPanel = new System.Windows.Forms.Panel();
            panel13 = new System.Windows.Forms.Panel();
            colorDetailsView2 = new ColorDetailsView();
            colorFieldsPanel1 = new ColorFieldsPanel();
            colorCompareList1 = new ColorCompareList();
            notesPanel = new System.Windows.Forms.Panel();
            notesButtonBar = new System.Windows.Forms.Panel();
            lockNoteButton = new System.Windows.Forms.Button();
            panel5 = new System.Windows.Forms.Panel();
            stdNotes = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            createUser = new System.Windows.Forms.Label();
            createUserLabel = new System.Windows.Forms.Label();
            lastModifiedUser = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            tabBar3 = new TabBar();
            libraryListPanel = new System.Windows.Forms.Panel();
            bookGridView = new System.Windows.Forms.DataGridView();
            typeColumn = new System.Windows.Forms.DataGridViewImageColumn();
            nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colorsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            lastModColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dateCreatedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            treeNode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            rootBrowserPanel = new System.Windows.Forms.Panel();
            panel4 = new System.Windows.Forms.Panel();
            panel14 = new System.Windows.Forms.Panel();
            label5 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            panel8 = new System.Windows.Forms.Panel();
            moreInfoButton = new System.Windows.Forms.Button();
            panel7 = new System.Windows.Forms.Panel();
            label6 = new System.Windows.Forms.Label();
            panel6 = new System.Windows.Forms.Panel();
            label7 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            deltaEDetailsView = new StandardsDetailsView();
            showDeltaEDetailsButton = new System.Windows.Forms.Button();
            searchButton = new System.Windows.Forms.Button();
            colorBookNameLabel = new System.Windows.Forms.Label();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            propertiesImageList = new System.Windows.Forms.ImageList(components);
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            editColorButton = new System.Windows.Forms.Button();
            pantoneLiveStandards1 = new PantoneLiveStandards();
            panel1 = new System.Windows.Forms.Panel();
            navBar1 = new NavBar();
            moduleTitle = new System.Windows.Forms.Label();
            statusStrip1 = new StatusStrip();
            chromaStandardsTabPanel = new System.Windows.Forms.Panel();
            pantoneTabPanel = new System.Windows.Forms.Panel();
            label2 = new System.Windows.Forms.Label();
            tabBar1 = new Zalterix.CommonControls.TabBar();
            label4 = new System.Windows.Forms.Label();
            chromaLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(MainWorkbenchContainer)).BeginInit();
            MainWorkbenchContainer.Panel1.SuspendLayout();
            MainWorkbenchContainer.Panel2.SuspendLayout();
            MainWorkbenchContainer.SuspendLayout();
            buttonBar1.SuspendLayout();
            importContextMenuStrip.SuspendLayout();
            addContextMenuStrip.SuspendLayout();
            explorePanel.SuspendLayout();
            propertiesPanel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(propertiesImage)).BeginInit();
            bookPanel.SuspendLayout();
            colorDetailsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panel12.SuspendLayout();
            buttonBar2.SuspendLayout();
            importColorsContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(inkGridView)).BeginInit();
            contextMenuStrip1.SuspendLayout();
            panel11.SuspendLayout();
            panel2.SuspendLayout();
            colorTabBorderPanel.SuspendLayout();
            panel13.SuspendLayout();
            notesPanel.SuspendLayout();
            notesButtonBar.SuspendLayout();
            panel5.SuspendLayout();
            libraryListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(bookGridView)).BeginInit();
            rootBrowserPanel.SuspendLayout();
            panel4.SuspendLayout();
            panel1.SuspendLayout();
            chromaStandardsTabPanel.SuspendLayout();
            pantoneTabPanel.SuspendLayout();
            SuspendLayout();
            // 
            // MainWorkbenchContainer
            // 
            MainWorkbenchContainer.AllowDrop = true;
            MainWorkbenchContainer.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(MainWorkbenchContainer, "MainWorkbenchContainer");
            MainWorkbenchContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            MainWorkbenchContainer.Name = "MainWorkbenchContainer";
            // 
            // MainWorkbenchContainer.Panel1
            // 
            MainWorkbenchContainer.Panel1.AllowDrop = true;
            MainWorkbenchContainer.Panel1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            MainWorkbenchContainer.Panel1.Controls.Add(buttonBar1);
            MainWorkbenchContainer.Panel1.Controls.Add(tabBar2);
            MainWorkbenchContainer.Panel1.Controls.Add(explorePanel);
            MainWorkbenchContainer.Panel1.Controls.Add(standardsSearchPanel1);
            resources.ApplyResources(MainWorkbenchContainer.Panel1, "MainWorkbenchContainer.Panel1");
            // 
            // MainWorkbenchContainer.Panel2
            // 
            MainWorkbenchContainer.Panel2.AllowDrop = true;
            MainWorkbenchContainer.Panel2.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            MainWorkbenchContainer.Panel2.Controls.Add(bookPanel);
            MainWorkbenchContainer.Panel2.Controls.Add(libraryListPanel);
            MainWorkbenchContainer.Panel2.Controls.Add(rootBrowserPanel);
            MainWorkbenchContainer.Panel2.Controls.Add(deltaEDetailsView);
            resources.ApplyResources(MainWorkbenchContainer.Panel2, "MainWorkbenchContainer.Panel2");
            // 
            // buttonBar1
            // 
            buttonBar1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            buttonBar1.Controls.Add(refreshButton);
            buttonBar1.Controls.Add(importButton);
            buttonBar1.Controls.Add(exportButton);
            buttonBar1.Controls.Add(delButton);
            buttonBar1.Controls.Add(dupButton);
            buttonBar1.Controls.Add(addButton);
            buttonBar1.Controls.Add(libAddButton);
            resources.ApplyResources(buttonBar1, "buttonBar1");
            buttonBar1.Name = "buttonBar1";
            // 
            // refreshButton
            // 
            resources.ApplyResources(refreshButton, "refreshButton");
            refreshButton.Cursor = System.Windows.Forms.Cursors.Hand;
            refreshButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            refreshButton.FlatAppearance.BorderSize = 0;
            refreshButton.Image = global::telraLor.Properties.Resources.lucide_refresh_cw;
            refreshButton.Name = "refreshButton";
            toolTip1.SetToolTip(refreshButton, resources.GetString("refreshButton.ToolTip"));
            refreshButton.UseVisualStyleBackColor = true;
            // 
            // importButton
            // 
            resources.ApplyResources(importButton, "importButton");
            importButton.Cursor = System.Windows.Forms.Cursors.Hand;
            importButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            importButton.FlatAppearance.BorderSize = 0;
            importButton.Image = global::telraLor.Properties.Resources.lucide_file_input;
            importButton.Menu = importContextMenuStrip;
            importButton.Name = "importButton";
            toolTip1.SetToolTip(importButton, resources.GetString("importButton.ToolTip"));
            importButton.UseVisualStyleBackColor = true;
            // 
            // importContextMenuStrip
            // 
            importContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { importBookToolStripMenuItem, importColorantSetToolStripMenuItem, importTagsToolStripMenuItem });
            importContextMenuStrip.Name = "importContextMenuStrip";
            resources.ApplyResources(importContextMenuStrip, "importContextMenuStrip");
            // 
            // importBookToolStripMenuItem
            // 
            importBookToolStripMenuItem.Image = global::telraLor.Properties.Resources.color_book_icon_40x40;
            importBookToolStripMenuItem.Name = "importBookToolStripMenuItem";
            resources.ApplyResources(importBookToolStripMenuItem, "importBookToolStripMenuItem");
            // 
            // importColorantSetToolStripMenuItem
            // 
            importColorantSetToolStripMenuItem.Image = global::telraLor.Properties.Resources.lucide_droplets;
            importColorantSetToolStripMenuItem.Name = "importColorantSetToolStripMenuItem";
            resources.ApplyResources(importColorantSetToolStripMenuItem, "importColorantSetToolStripMenuItem");
            // 
            // importTagsToolStripMenuItem
            // 
            importTagsToolStripMenuItem.Image = global::telraLor.Properties.Resources.lucide_tag;
            importTagsToolStripMenuItem.Name = "importTagsToolStripMenuItem";
            resources.ApplyResources(importTagsToolStripMenuItem, "importTagsToolStripMenuItem");
            // 
            // exportButton
            // 
            resources.ApplyResources(exportButton, "exportButton");
            exportButton.Cursor = System.Windows.Forms.Cursors.Hand;
            exportButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            exportButton.FlatAppearance.BorderSize = 0;
            exportButton.Image = global::telraLor.Properties.Resources.lucide_file_output;
            exportButton.Name = "exportButton";
            toolTip1.SetToolTip(exportButton, resources.GetString("exportButton.ToolTip"));
            exportButton.UseVisualStyleBackColor = true;
            // 
            // delButton
            // 
            resources.ApplyResources(delButton, "delButton");
            delButton.Cursor = System.Windows.Forms.Cursors.Hand;
            delButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            delButton.FlatAppearance.BorderSize = 0;
            delButton.Image = global::telraLor.Properties.Resources.lucide_trash;
            delButton.Name = "delButton";
            toolTip1.SetToolTip(delButton, resources.GetString("delButton.ToolTip"));
            delButton.UseVisualStyleBackColor = true;
            // 
            // dupButton
            // 
            resources.ApplyResources(dupButton, "dupButton");
            dupButton.Cursor = System.Windows.Forms.Cursors.Hand;
            dupButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            dupButton.FlatAppearance.BorderSize = 0;
            dupButton.Image = global::telraLor.Properties.Resources.lucide_copy;
            dupButton.Name = "dupButton";
            toolTip1.SetToolTip(dupButton, resources.GetString("dupButton.ToolTip"));
            dupButton.UseVisualStyleBackColor = true;
            // 
            // addButton
            // 
            resources.ApplyResources(addButton, "addButton");
            addButton.Cursor = System.Windows.Forms.Cursors.Hand;
            addButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            addButton.FlatAppearance.BorderSize = 0;
            addButton.Image = global::telraLor.Properties.Resources.lucide_plus;
            addButton.Menu = addContextMenuStrip;
            addButton.Name = "addButton";
            toolTip1.SetToolTip(addButton, resources.GetString("addButton.ToolTip"));
            addButton.UseVisualStyleBackColor = true;
            // 
            // addContextMenuStrip
            // 
            addContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { addBookToolStripMenuItem, addColorantSetToolStripMenuItem });
            addContextMenuStrip.Name = "addContextMenuStrip";
            resources.ApplyResources(addContextMenuStrip, "addContextMenuStrip");
            // 
            // addBookToolStripMenuItem
            // 
            addBookToolStripMenuItem.Image = global::telraLor.Properties.Resources.color_book_icon_40x40;
            addBookToolStripMenuItem.Name = "addBookToolStripMenuItem";
            resources.ApplyResources(addBookToolStripMenuItem, "addBookToolStripMenuItem");
            addBookToolStripMenuItem.Click += addBookToolStripMenuItem_Click;
            // 
            // addColorantSetToolStripMenuItem
            // 
            addColorantSetToolStripMenuItem.Image = global::telraLor.Properties.Resources.lucide_droplets;
            addColorantSetToolStripMenuItem.Name = "addColorantSetToolStripMenuItem";
            resources.ApplyResources(addColorantSetToolStripMenuItem, "addColorantSetToolStripMenuItem");
            // 
            // libAddButton
            // 
            resources.ApplyResources(libAddButton, "libAddButton");
            libAddButton.Cursor = System.Windows.Forms.Cursors.Hand;
            libAddButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            libAddButton.FlatAppearance.BorderSize = 0;
            libAddButton.Image = global::telraLor.Properties.Resources.libraryButton;
            libAddButton.Name = "libAddButton";
            toolTip1.SetToolTip(libAddButton, resources.GetString("libAddButton.ToolTip"));
            libAddButton.UseVisualStyleBackColor = true;
            // 
            // tabBar2
            // 
            tabBar2.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(tabBar2, "tabBar2");
            tabBar2.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            tabBar2.IsVertical = false;
            tabBar2.Name = "tabBar2";
            tabBar2.SelectedIndex = 0;
            tabBar2.TabTitles = new string[] { telraLor.Strings.MasterLocalizationList.Explore, telraLor.Strings.MasterLocalizationList.Search };
            // 
            // explorePanel
            // 
            resources.ApplyResources(explorePanel, "explorePanel");
            explorePanel.Controls.Add(propertiesPanel);
            explorePanel.Controls.Add(colorTreeView);
            explorePanel.Name = "explorePanel";
            // 
            // propertiesPanel
            // 
            propertiesPanel.BackColor = System.Drawing.Color.White;
            propertiesPanel.Controls.Add(tableLayoutPanel1);
            propertiesPanel.Controls.Add(tableLayoutPanel2);
            propertiesPanel.Controls.Add(propertiesLabel);
            propertiesPanel.Controls.Add(propertyNameLabel);
            propertiesPanel.Controls.Add(typeTextBox);
            resources.ApplyResources(propertiesPanel, "propertiesPanel");
            propertiesPanel.Name = "propertiesPanel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(tableLayoutPanel4, 2, 2);
            tableLayoutPanel1.Controls.Add(propertiesValue4, 1, 3);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 2, 1);
            tableLayoutPanel1.Controls.Add(propertiesLabel1, 0, 0);
            tableLayoutPanel1.Controls.Add(propertiesLabel4, 0, 3);
            tableLayoutPanel1.Controls.Add(propertiesValue1, 1, 0);
            tableLayoutPanel1.Controls.Add(propertiesValue3, 1, 2);
            tableLayoutPanel1.Controls.Add(propertiesLabel2, 0, 1);
            tableLayoutPanel1.Controls.Add(propertiesValue2, 1, 1);
            tableLayoutPanel1.Controls.Add(propertiesLabel3, 0, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
            tableLayoutPanel4.BackColor = System.Drawing.Color.White;
            tableLayoutPanel4.Controls.Add(editPropertyButton2, 1, 1);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel1.SetRowSpan(tableLayoutPanel4, 2);
            // 
            // editPropertyButton2
            // 
            resources.ApplyResources(editPropertyButton2, "editPropertyButton2");
            editPropertyButton2.BackColor = System.Drawing.Color.White;
            editPropertyButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            editPropertyButton2.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            editPropertyButton2.FlatAppearance.BorderSize = 0;
            editPropertyButton2.Image = global::telraLor.Properties.Resources.lucide_pencil;
            editPropertyButton2.Name = "editPropertyButton2";
            toolTip1.SetToolTip(editPropertyButton2, resources.GetString("editPropertyButton2.ToolTip"));
            editPropertyButton2.UseVisualStyleBackColor = false;
            editPropertyButton2.Click += editPropertyButton2_Click;
            // 
            // propertiesValue4
            // 
            propertiesValue4.AutoEllipsis = true;
            resources.ApplyResources(propertiesValue4, "propertiesValue4");
            propertiesValue4.Name = "propertiesValue4";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            tableLayoutPanel3.Controls.Add(editPropertyButton1, 1, 1);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // editPropertyButton1
            // 
            resources.ApplyResources(editPropertyButton1, "editPropertyButton1");
            editPropertyButton1.BackColor = System.Drawing.Color.White;
            editPropertyButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            editPropertyButton1.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            editPropertyButton1.FlatAppearance.BorderSize = 0;
            editPropertyButton1.Image = global::telraLor.Properties.Resources.lucide_pencil;
            editPropertyButton1.Name = "editPropertyButton1";
            editPropertyButton1.UseVisualStyleBackColor = false;
            editPropertyButton1.Click += editPropertyButton1_Click;
            // 
            // propertiesLabel1
            // 
            resources.ApplyResources(propertiesLabel1, "propertiesLabel1");
            propertiesLabel1.Name = "propertiesLabel1";
            // 
            // propertiesLabel4
            // 
            resources.ApplyResources(propertiesLabel4, "propertiesLabel4");
            propertiesLabel4.Name = "propertiesLabel4";
            // 
            // propertiesValue1
            // 
            propertiesValue1.AutoEllipsis = true;
            resources.ApplyResources(propertiesValue1, "propertiesValue1");
            propertiesValue1.Name = "propertiesValue1";
            // 
            // propertiesValue3
            // 
            propertiesValue3.AutoEllipsis = true;
            resources.ApplyResources(propertiesValue3, "propertiesValue3");
            propertiesValue3.Name = "propertiesValue3";
            // 
            // propertiesLabel2
            // 
            resources.ApplyResources(propertiesLabel2, "propertiesLabel2");
            propertiesLabel2.Name = "propertiesLabel2";
            // 
            // propertiesValue2
            // 
            propertiesValue2.AutoEllipsis = true;
            resources.ApplyResources(propertiesValue2, "propertiesValue2");
            propertiesValue2.Name = "propertiesValue2";
            // 
            // propertiesLabel3
            // 
            resources.ApplyResources(propertiesLabel3, "propertiesLabel3");
            propertiesLabel3.Name = "propertiesLabel3";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(nameTextBox, 1, 0);
            tableLayoutPanel2.Controls.Add(propertiesImage, 0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // nameTextBox
            // 
            nameTextBox.AutoEllipsis = true;
            resources.ApplyResources(nameTextBox, "nameTextBox");
            nameTextBox.Name = "nameTextBox";
            // 
            // propertiesImage
            // 
            propertiesImage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(propertiesImage, "propertiesImage");
            propertiesImage.Name = "propertiesImage";
            propertiesImage.TabStop = false;
            // 
            // propertiesLabel
            // 
            propertiesLabel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(propertiesLabel, "propertiesLabel");
            propertiesLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            propertiesLabel.Name = "propertiesLabel";
            // 
            // propertyNameLabel
            // 
            resources.ApplyResources(propertyNameLabel, "propertyNameLabel");
            propertyNameLabel.Name = "propertyNameLabel";
            // 
            // typeTextBox
            // 
            resources.ApplyResources(typeTextBox, "typeTextBox");
            typeTextBox.AutoEllipsis = true;
            typeTextBox.Name = "typeTextBox";
            // 
            // colorTreeView
            // 
            colorTreeView.AllowDrop = true;
            resources.ApplyResources(colorTreeView, "colorTreeView");
            colorTreeView.BackColor = System.Drawing.Color.White;
            colorTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            colorTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            colorTreeView.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            colorTreeView.HideSelection = false;
            colorTreeView.ImageList = treeViewImageList;
            colorTreeView.ItemHeight = MOUSEEVENTF_MIDDLEDOWN;
            colorTreeView.Name = "colorTreeView";
            colorTreeView.ShowLines = false;
            colorTreeView.BeforeLabelEdit += colorTreeView_beforeLabelEdit;
            colorTreeView.AfterLabelEdit += colorTreeView_AfterLabelEdit;
            colorTreeView.BeforeCollapse += colorTreeView_beforeNodeCollapse;
            colorTreeView.AfterCollapse += colorTreeView_afterNodeCollapse;
            colorTreeView.BeforeExpand += colorTreeView_beforeNodeExpand;
            colorTreeView.AfterExpand += colorTreeView_afterNodeExpand;
            colorTreeView.DrawNode += colorTreeView_DrawNode;
            colorTreeView.ItemDrag += treeView_ItemDrag;
            colorTreeView.BeforeSelect += colorTreeView_BeforeSelect;
            colorTreeView.AfterSelect += colorTreeView_afterSelect;
            colorTreeView.NodeMouseClick += colorTreeView_NodeMouseClick;
            colorTreeView.NodeMouseDoubleClick += colorTreeView_NodeMouseDoubleClick;
            colorTreeView.Click += colorTreeView_Click;
            colorTreeView.DragDrop += colorTreeView_DragDrop;
            colorTreeView.DragOver += colorTreeView_DragOver;
            colorTreeView.GiveFeedback += colorTreeView_giveFeedback;
            colorTreeView.MouseDown += colorTreeView_mouseDown;
            colorTreeView.MouseMove += colorTreeView_MouseMove;
            // 
            // treeViewImageList
            // 
            treeViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)resources.GetObject("treeViewImageList.ImageStream"));
            treeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            treeViewImageList.Images.SetKeyName(0, "fandeck_sm.png");
            treeViewImageList.Images.SetKeyName(1, "lucide_landmark.png");
            treeViewImageList.Images.SetKeyName(2, "color_book_icon_20x20.png");
            treeViewImageList.Images.SetKeyName(3, "colorItem_treeView.png");
            treeViewImageList.Images.SetKeyName(4, "book lock 16x16.png");
            treeViewImageList.Images.SetKeyName(5, "lucide_droplets.png");
            treeViewImageList.Images.SetKeyName(6, "lucide_droplets-alert.png");
            // 
            // standardsSearchPanel1
            // 
            resources.ApplyResources(standardsSearchPanel1, "standardsSearchPanel1");
            ((Control)(standardsSearchPanel1)).BackColor = System.Drawing.Color.White;
            ((StandardsSearchPanel)(standardsSearchPanel1)).DeltaEFormula = (DeltaEFormulaType)(0);
            ((StandardsSearchPanel)(standardsSearchPanel1)).DeltaEFormulaLCHFactors = new double[] { 1d, 1d, 1d };
            ((StandardsSearchPanel)(standardsSearchPanel1)).DeltaETolerance = 0d;
            ((Control)(standardsSearchPanel1)).ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            ((StandardsSearchPanel)(standardsSearchPanel1)).MeasurementCondition = (MeasurementConditionType)(0);
            ((Control)(standardsSearchPanel1)).Name = "standardsSearchPanel1";
            colorObject2.ColorantCupVolumeML = default(double?);
            colorObject2.ColorantCupWeightGrams = default(double?);
            colorObject2.ColorDifferenceValues = new Zalterix.Object.ColorDifferenceValue[0];
            colorObject2.ColorFields = new Zalterix.Object.ColorField[0];
            colorObject2.ColorFieldSetArray = new Zalterix.Object.ColorFieldSet[0];
            colorCIELab2.A = 0d;
            colorCIELab2.B = 0d;
            colorCIELab2.CreateDate = new System.DateTime(0L);
            colorCIELab2.Id = -1;
            colorCIELab2.L = 100d;
            colorCIELab2.ModifiedDate = default(DateTime?);
            colorCIELab2.StatusTypeId = 0;
            colorValue2.ColorCIELab = colorCIELab2;
            colorCMYKPlusN2.Black = 0d;
            colorCMYKPlusN2.CreateDate = new System.DateTime(0L);
            colorCMYKPlusN2.Cyan = 0d;
            colorCMYKPlusN2.Id = -1;
            colorCMYKPlusN2.Magenta = 0d;
            colorCMYKPlusN2.ModifiedDate = default(DateTime?);
            colorCMYKPlusN2.SpotColors = new Zalterix.Object.ColorCMYKPlusNSpotColor[0];
            colorCMYKPlusN2.StatusTypeId = 0;
            colorCMYKPlusN2.Yellow = 0d;
            colorValue2.ColorCMYKPlusN = colorCMYKPlusN2;
            colorDensity2.CreateDate = new System.DateTime(0L);
            colorDensity2.Density = 0d;
            colorDensity2.Filter = FilterType.NONE_FILTER;
            colorDensity2.Id = -1;
            colorDensity2.ModifiedDate = default(DateTime?);
            colorDensity2.StatusTypeId = 0;
            colorValue2.ColorDensity = colorDensity2;
            colorHTML2.Color = System.Drawing.Color.Empty;
            colorHTML2.CreateDate = new System.DateTime(0L);
            colorHTML2.Id = -1;
            colorHTML2.ModifiedDate = default(DateTime?);
            colorHTML2.StatusTypeId = 0;
            colorValue2.ColorHTML = colorHTML2;
            colorSpecification2.CreateDate = new System.DateTime(0L);
            device2.CreateDate = new System.DateTime(0L);
            device2.Id = 1;
            device2.ModifiedDate = default(DateTime?);
            device2.Name = "SpectroDens";
            device2.StatusTypeId = 0;
            colorSpecification2.Device = device2;
            colorSpecification2.Id = -1;
            colorSpecification2.Identifier = 638960503199667545L;
            colorSpecification2.IlluminantType = IlluminantType.D50;
            colorSpecification2.MeasurementConditionType = (MeasurementConditionType)(0);
            colorSpecification2.ModifiedDate = default(DateTime?);
            colorSpecification2.ObserverType = ObserverType.CIE_1931;
            colorSpecification2.PolarizationFilterType = PolarizationFilterType.AutoPol;
            colorSpecification2.StatusTypeId = 0;
            colorValue2.ColorSpecification = colorSpecification2;
            colorValue2.ColorTrap = 0d;
            colorTVI2.CreateDate = new System.DateTime(0L);
            colorTVI2.CurveType = (TintFormulaType)(-1);
            colorTVI2.Id = 0;
            colorTVI2.ModifiedDate = default(DateTime?);
            colorTVI2.Name = "";
            colorTVI2.Points = new Zalterix.Object.ColorTVI.TVIPoint[0];
            colorTVI2.StatusTypeId = 0;
            colorValue2.ColorTVI = colorTVI2;
            colorValue2.ColorValueType = Zalterix.Object.ColorValueType.Lab;
            colorValue2.CreateDate = new System.DateTime(0L);
            colorValue2.Id = -1;
            colorValue2.ModifiedDate = default(DateTime?);
            reflectanceSpectrum2.CreateDate = new System.DateTime(0L);
            reflectanceSpectrum2.Id = -1;
            reflectanceSpectrum2.ModifiedDate = default(DateTime?);
            reflectanceSpectrum2.StatusTypeId = 0;
            reflectanceSpectrum2.Value1 = 0d;
            reflectanceSpectrum2.Value10 = 0d;
            reflectanceSpectrum2.Value11 = 0d;
            reflectanceSpectrum2.Value12 = 0d;
            reflectanceSpectrum2.Value13 = 0d;
            reflectanceSpectrum2.Value14 = 0d;
            reflectanceSpectrum2.Value15 = 0d;
            reflectanceSpectrum2.Value16 = 0d;
            reflectanceSpectrum2.Value17 = 0d;
            reflectanceSpectrum2.Value18 = 0d;
            reflectanceSpectrum2.Value19 = 0d;
            reflectanceSpectrum2.Value2 = 0d;
            reflectanceSpectrum2.Value20 = 0d;
            reflectanceSpectrum2.Value21 = 0d;
            reflectanceSpectrum2.Value22 = 0d;
            reflectanceSpectrum2.Value23 = 0d;
            reflectanceSpectrum2.Value24 = 0d;
            reflectanceSpectrum2.Value25 = 0d;
            reflectanceSpectrum2.Value26 = 0d;
            reflectanceSpectrum2.Value27 = 0d;
            reflectanceSpectrum2.Value28 = 0d;
            reflectanceSpectrum2.Value29 = 0d;
            reflectanceSpectrum2.Value3 = 0d;
            reflectanceSpectrum2.Value30 = 0d;
            reflectanceSpectrum2.Value31 = 0d;
            reflectanceSpectrum2.Value4 = 0d;
            reflectanceSpectrum2.Value5 = 0d;
            reflectanceSpectrum2.Value6 = 0d;
            reflectanceSpectrum2.Value7 = 0d;
            reflectanceSpectrum2.Value8 = 0d;
            reflectanceSpectrum2.Value9 = 0d;
            colorValue2.ReflectanceSpectrum = reflectanceSpectrum2;
            colorValue2.StatusTypeId = 0;
            colorObject2.ColorValues = new Zalterix.Object.ColorValue[] { colorValue2 };
            colorObject2.CreateDate = new System.DateTime(0L);
            colorObject2.CreateUserName = "";
            colorObject2.DrawDownValues = new Zalterix.Object.ColorDrawDown[0];
            colorObject2.Id = -1;
            colorObject2.IsClear = false;
            colorObject2.IsValidated = false;
            colorObject2.LastModified = default(DateTime?);
            colorObject2.Measurements = new Zalterix.Object.ReflectanceSpectrum[0];
            colorObject2.ModifiedDate = default(DateTime?);
            colorObject2.Name = "";
            colorObject2.Notes = "";
            colorObject2.ObjectType = (ColorObjectType)(-1);
            colorObject2.OrigDate = default(DateTime?);
            colorObject2.OrigId = default(int?);
            colorObject2.PantoneColorID = default(string);
            colorObject2.PantonePaletteID = "";
            colorObject2.PigmentLoad = default(decimal?);
            colorObject2.Reduction = default(decimal?);
            colorObject2.RGB = default(Zalterix.ColorLibrary.RGB);
            colorObject2.SpectralGenerationColorantSetId = -1;
            colorObject2.SpectralGenerationOrigLab = default(double[]);
            colorObject2.StatusTypeId = 0;
            colorObject2.UserName = "";
            ((StandardsSearchPanel)(standardsSearchPanel1)).ReferenceColor = colorObject2;
            ((StandardsSearchPanel)(standardsSearchPanel1)).SelectAllMode = false;
            ((StandardsSearchPanel)(standardsSearchPanel1)).SelectedColorPath = null;
            ((StandardsSearchPanel)(standardsSearchPanel1)).SelectedRowIndex = 0;
            // 
            // bookPanel
            // 
            bookPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            bookPanel.Controls.Add(colorDetailsPanel);
            resources.ApplyResources(bookPanel, "bookPanel");
            bookPanel.Name = "bookPanel";
            // 
            // colorDetailsPanel
            // 
            colorDetailsPanel.Controls.Add(splitContainer1);
            resources.ApplyResources(colorDetailsPanel, "colorDetailsPanel");
            colorDetailsPanel.Name = "colorDetailsPanel";
            // 
            // splitContainer1
            // 
            splitContainer1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            splitContainer1.Panel1.Controls.Add(panel12);
            splitContainer1.Panel1.Controls.Add(buttonBar2);
            splitContainer1.Panel1.Controls.Add(inkGridView);
            splitContainer1.Panel1.Controls.Add(panel11);
            resources.ApplyResources(splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            splitContainer1.Panel2.Controls.Add(colorTabBorderPanel);
            // 
            // panel12
            // 
            panel12.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            panel12.Controls.Add(bookIcon);
            panel12.Controls.Add(colorBookNameTextBox);
            resources.ApplyResources(panel12, "panel12");
            panel12.Name = "panel12";
            // 
            // bookIcon
            // 
            bookIcon.AutoEllipsis = true;
            bookIcon.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(bookIcon, "bookIcon");
            bookIcon.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            bookIcon.ImageList = treeViewImageList;
            bookIcon.Name = "bookIcon";
            // 
            // colorBookNameTextBox
            // 
            resources.ApplyResources(colorBookNameTextBox, "colorBookNameTextBox");
            colorBookNameTextBox.AutoEllipsis = true;
            colorBookNameTextBox.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            colorBookNameTextBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            colorBookNameTextBox.Name = "colorBookNameTextBox";
            // 
            // buttonBar2
            // 
            buttonBar2.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            buttonBar2.Controls.Add(validateButton);
            buttonBar2.Controls.Add(saveAsButton);
            buttonBar2.Controls.Add(importColorsButton);
            buttonBar2.Controls.Add(deleteColorButton);
            buttonBar2.Controls.Add(duplicateColorButton);
            buttonBar2.Controls.Add(addColorButton);
            resources.ApplyResources(buttonBar2, "buttonBar2");
            buttonBar2.Name = "buttonBar2";
            // 
            // validateButton
            // 
            resources.ApplyResources(validateButton, "validateButton");
            validateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            validateButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            validateButton.FlatAppearance.BorderSize = 0;
            validateButton.Image = global::telraLor.Properties.Resources.lucide_circle_check;
            validateButton.Name = "validateButton";
            validateButton.TabStop = false;
            toolTip1.SetToolTip(validateButton, resources.GetString("validateButton.ToolTip"));
            validateButton.UseVisualStyleBackColor = true;
            validateButton.Click += validateButton_Click;
            // 
            // saveAsButton
            // 
            resources.ApplyResources(saveAsButton, "saveAsButton");
            saveAsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            saveAsButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            saveAsButton.FlatAppearance.BorderSize = 0;
            saveAsButton.Image = global::telraLor.Properties.Resources.lucide_floppy_disk;
            saveAsButton.Name = "saveAsButton";
            saveAsButton.TabStop = false;
            toolTip1.SetToolTip(saveAsButton, resources.GetString("saveAsButton.ToolTip"));
            saveAsButton.UseVisualStyleBackColor = true;
            // 
            // importColorsButton
            // 
            resources.ApplyResources(importColorsButton, "importColorsButton");
            importColorsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            importColorsButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            importColorsButton.FlatAppearance.BorderSize = 0;
            importColorsButton.Image = global::telraLor.Properties.Resources.lucide_file_input;
            importColorsButton.Menu = importColorsContextMenuStrip;
            importColorsButton.Name = "importColorsButton";
            toolTip1.SetToolTip(importColorsButton, resources.GetString("importColorsButton.ToolTip"));
            importColorsButton.UseVisualStyleBackColor = true;
            // 
            // importColorsContextMenuStrip
            // 
            importColorsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { importFromFileMenuItem, importFromOpenColorMenuItem });
            importColorsContextMenuStrip.Name = "importColorsContextMenuStrip";
            resources.ApplyResources(importColorsContextMenuStrip, "importColorsContextMenuStrip");
            // 
            // importFromFileMenuItem
            // 
            importFromFileMenuItem.Name = "importFromFileMenuItem";
            resources.ApplyResources(importFromFileMenuItem, "importFromFileMenuItem");
            // 
            // importFromOpenColorMenuItem
            // 
            importFromOpenColorMenuItem.Name = "importFromOpenColorMenuItem";
            resources.ApplyResources(importFromOpenColorMenuItem, "importFromOpenColorMenuItem");
            // 
            // deleteColorButton
            // 
            resources.ApplyResources(deleteColorButton, "deleteColorButton");
            deleteColorButton.Cursor = System.Windows.Forms.Cursors.Hand;
            deleteColorButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            deleteColorButton.FlatAppearance.BorderSize = 0;
            deleteColorButton.Image = global::telraLor.Properties.Resources.lucide_trash;
            deleteColorButton.Name = "deleteColorButton";
            deleteColorButton.TabStop = false;
            toolTip1.SetToolTip(deleteColorButton, resources.GetString("deleteColorButton.ToolTip"));
            deleteColorButton.UseVisualStyleBackColor = true;
            // 
            // duplicateColorButton
            // 
            resources.ApplyResources(duplicateColorButton, "duplicateColorButton");
            duplicateColorButton.Cursor = System.Windows.Forms.Cursors.Hand;
            duplicateColorButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            duplicateColorButton.FlatAppearance.BorderSize = 0;
            duplicateColorButton.Image = global::telraLor.Properties.Resources.lucide_copy;
            duplicateColorButton.Name = "duplicateColorButton";
            duplicateColorButton.TabStop = false;
            toolTip1.SetToolTip(duplicateColorButton, resources.GetString("duplicateColorButton.ToolTip"));
            duplicateColorButton.UseVisualStyleBackColor = true;
            // 
            // addColorButton
            // 
            resources.ApplyResources(addColorButton, "addColorButton");
            addColorButton.Cursor = System.Windows.Forms.Cursors.Hand;
            addColorButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            addColorButton.FlatAppearance.BorderSize = 0;
            addColorButton.Image = global::telraLor.Properties.Resources.lucide_plus;
            addColorButton.Name = "addColorButton";
            addColorButton.TabStop = false;
            toolTip1.SetToolTip(addColorButton, resources.GetString("addColorButton.ToolTip"));
            addColorButton.UseVisualStyleBackColor = true;
            // 
            // inkGridView
            // 
            inkGridView.AllowDrop = true;
            inkGridView.AllowUserToAddRows = false;
            inkGridView.AllowUserToDeleteRows = false;
            inkGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            inkGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(inkGridView, "inkGridView");
            inkGridView.BackgroundColor = System.Drawing.Color.White;
            inkGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            inkGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            inkGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            inkGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            inkGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            inkGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column3, Column1, Column2, IsSpectral, HasNote, HasSamples, IsSubstrate, isVerified, Column4, Column5, Column6 });
            inkGridView.ContextMenuStrip = contextMenuStrip1;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            inkGridView.DefaultCellStyle = dataGridViewCellStyle4;
            inkGridView.EnableHeadersVisualStyles = false;
            inkGridView.GridColor = System.Drawing.Color.FromArgb(240, 240, 240);
            inkGridView.Name = "inkGridView";
            inkGridView.ReadOnly = true;
            inkGridView.RowHeadersVisible = false;
            inkGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            inkGridView.RowTemplate.Height = MOUSEEVENTF_MIDDLEDOWN;
            inkGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            inkGridView.StandardTab = true;
            inkGridView.TabStop = false;
            // 
            // Column3
            // 
            Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(Column3, "Column3");
            Column3.Name = "Column3";
            Column3.ReadOnly = true;
            Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column1
            // 
            Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(Column1, "Column1");
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(Column2, "Column2");
            Column2.MaxInputLength = 100;
            Column2.Name = "Column2";
            Column2.ReadOnly = true;
            Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // IsSpectral
            // 
            IsSpectral.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.NullValue = null;
            IsSpectral.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(IsSpectral, "IsSpectral");
            IsSpectral.Name = "IsSpectral";
            IsSpectral.ReadOnly = true;
            IsSpectral.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // HasNote
            // 
            HasNote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = null;
            HasNote.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(HasNote, "HasNote");
            HasNote.Name = "HasNote";
            HasNote.ReadOnly = true;
            HasNote.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // HasSamples
            // 
            HasSamples.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.NullValue = null;
            HasSamples.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(HasSamples, "HasSamples");
            HasSamples.Name = "HasSamples";
            HasSamples.ReadOnly = true;
            HasSamples.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // IsSubstrate
            // 
            IsSubstrate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.NullValue = null;
            IsSubstrate.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(IsSubstrate, "IsSubstrate");
            IsSubstrate.Name = "IsSubstrate";
            IsSubstrate.ReadOnly = true;
            IsSubstrate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // isVerified
            // 
            isVerified.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(isVerified, "isVerified");
            isVerified.Name = "isVerified";
            isVerified.ReadOnly = true;
            isVerified.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column4
            // 
            resources.ApplyResources(Column4, "Column4");
            Column4.Name = "Column4";
            Column4.ReadOnly = true;
            Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column5
            // 
            resources.ApplyResources(Column5, "Column5");
            Column5.Name = "Column5";
            Column5.ReadOnly = true;
            Column5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column6
            // 
            resources.ApplyResources(Column6, "Column6");
            Column6.Name = "Column6";
            Column6.ReadOnly = true;
            Column6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { editToolStripMenuItem, deleteToolStripMenuItem1, duplicateToolStripMenuItem1, exportToolStripMenuItem1, exportToCSVToolStripMenuItem, markAsClearToolStripMenuItem, generateSpectralDataToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Opening += contextMenuStrip1_Opening;
            // 
            // editToolStripMenuItem
            // 
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(editToolStripMenuItem, "editToolStripMenuItem");
            editToolStripMenuItem.Click += editToolStripMenuItem_Click;
            // 
            // deleteToolStripMenuItem1
            // 
            deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            resources.ApplyResources(deleteToolStripMenuItem1, "deleteToolStripMenuItem1");
            deleteToolStripMenuItem1.Click += deleteToolStripMenuItem1_Click;
            // 
            // duplicateToolStripMenuItem1
            // 
            duplicateToolStripMenuItem1.Name = "duplicateToolStripMenuItem1";
            resources.ApplyResources(duplicateToolStripMenuItem1, "duplicateToolStripMenuItem1");
            duplicateToolStripMenuItem1.Click += duplicateToolStripMenuItem1_Click;
            // 
            // exportToolStripMenuItem1
            // 
            exportToolStripMenuItem1.Name = "exportToolStripMenuItem1";
            resources.ApplyResources(exportToolStripMenuItem1, "exportToolStripMenuItem1");
            exportToolStripMenuItem1.Click += exportToolStripMenuItem1_Click;
            // 
            // exportToCSVToolStripMenuItem
            // 
            exportToCSVToolStripMenuItem.Name = "exportToCSVToolStripMenuItem";
            resources.ApplyResources(exportToCSVToolStripMenuItem, "exportToCSVToolStripMenuItem");
            exportToCSVToolStripMenuItem.Click += exportToCSVToolStripMenuItem_Click;
            // 
            // markAsClearToolStripMenuItem
            // 
            markAsClearToolStripMenuItem.Name = "markAsClearToolStripMenuItem";
            resources.ApplyResources(markAsClearToolStripMenuItem, "markAsClearToolStripMenuItem");
            // 
            // generateSpectralDataToolStripMenuItem
            // 
            generateSpectralDataToolStripMenuItem.Name = "generateSpectralDataToolStripMenuItem";
            resources.ApplyResources(generateSpectralDataToolStripMenuItem, "generateSpectralDataToolStripMenuItem");
            generateSpectralDataToolStripMenuItem.Click += generateSpectralDataToolStripMenuItem_Click;
            // 
            // panel11
            // 
            resources.ApplyResources(panel11, "panel11");
            panel11.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            panel11.Controls.Add(panel2);
            panel11.Name = "panel11";
            // 
            // panel2
            // 
            resources.ApplyResources(panel2, "panel2");
            panel2.BackColor = System.Drawing.Color.Silver;
            panel2.Controls.Add(searchColorsLabel);
            panel2.Controls.Add(resetSearchButton);
            panel2.Controls.Add(searchTextBox);
            panel2.Name = "panel2";
            // 
            // searchColorsLabel
            // 
            resources.ApplyResources(searchColorsLabel, "searchColorsLabel");
            searchColorsLabel.BackColor = System.Drawing.Color.White;
            searchColorsLabel.Cursor = System.Windows.Forms.Cursors.IBeam;
            searchColorsLabel.ForeColor = System.Drawing.Color.Gray;
            searchColorsLabel.Name = "searchColorsLabel";
            // 
            // resetSearchButton
            // 
            resources.ApplyResources(resetSearchButton, "resetSearchButton");
            resetSearchButton.BackColor = System.Drawing.Color.White;
            resetSearchButton.BackgroundImage = global::telraLor.Properties.Resources.lucide_x;
            resetSearchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resetSearchButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            resetSearchButton.FlatAppearance.BorderSize = 0;
            resetSearchButton.ForeColor = System.Drawing.Color.White;
            resetSearchButton.Name = "resetSearchButton";
            resetSearchButton.TabStop = false;
            resetSearchButton.UseVisualStyleBackColor = false;
            // 
            // searchTextBox
            // 
            resources.ApplyResources(searchTextBox, "searchTextBox");
            searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            searchTextBox.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            searchTextBox.Name = "searchTextBox";
            searchTextBox.TabStop = false;
            // 
            // colorTabBorderPanel
            // 
            colorTabBorderPanel.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            colorTabBorderPanel.Controls.Add(panel13);
            colorTabBorderPanel.Controls.Add(tabBar3);
            resources.ApplyResources(colorTabBorderPanel, "colorTabBorderPanel");
            colorTabBorderPanel.Name = "colorTabBorderPanel";
            // 
            // panel13
            // 
            panel13.BackColor = System.Drawing.Color.White;
            panel13.Controls.Add(colorDetailsView2);
            panel13.Controls.Add(colorFieldsPanel1);
            panel13.Controls.Add(colorCompareList1);
            panel13.Controls.Add(notesPanel);
            resources.ApplyResources(panel13, "panel13");
            panel13.Name = "panel13";
            // 
            // colorDetailsView2
            // 
            colorDetailsView2.BackColor = System.Drawing.Color.White;
            colorDetailsView2.CanEdit = false;
            colorDetailsView2.ColorObj = null;
            resources.ApplyResources(colorDetailsView2, "colorDetailsView2");
            colorDetailsView2.ForeColor = System.Drawing.Color.LightGray;
            colorDetailsView2.MeasurementConditionValue = (Zalterix.ColorLibrary.MeasurementConditionType)(0);
            colorDetailsView2.Name = "colorDetailsView2";
            colorDetailsView2.NotesBox = null;
            // 
            // colorFieldsPanel1
            // 
            colorFieldsPanel1.AllowAdd = true;
            colorFieldsPanel1.AllowDelete = true;
            colorFieldsPanel1.AllowEdit = true;
            colorFieldsPanel1.AllowEmptyFieldSets = true;
            resources.ApplyResources(colorFieldsPanel1, "colorFieldsPanel1");
            colorFieldsPanel1.BackColor = System.Drawing.Color.White;
            colorFieldsPanel1.Lock = true;
            colorFieldsPanel1.Name = "colorFieldsPanel1";
            // 
            // colorCompareList1
            // 
            colorCompareList1.BackColor = System.Drawing.Color.White;
            colorCompareList1.BookToReload = null;
            resources.ApplyResources(colorCompareList1, "colorCompareList1");
            colorCompareList1.GlobalPrefs = null;
            colorCompareList1.isPantoneLive = false;
            colorCompareList1.MeasurementConditionValue = (Zalterix.ColorLibrary.MeasurementConditionType)(1);
            colorCompareList1.Name = "colorCompareList1";
            colorCompareList1.Paper = null;
            colorCompareList1.Ref = null;
            colorCompareList1.RefBook = null;
            colorCompareList1.StdFromSample = null;
            // 
            // notesPanel
            // 
            notesPanel.BackColor = System.Drawing.Color.White;
            notesPanel.Controls.Add(notesButtonBar);
            notesPanel.Controls.Add(panel5);
            notesPanel.Controls.Add(label15);
            notesPanel.Controls.Add(createUser);
            notesPanel.Controls.Add(createUserLabel);
            notesPanel.Controls.Add(lastModifiedUser);
            notesPanel.Controls.Add(label3);
            resources.ApplyResources(notesPanel, "notesPanel");
            notesPanel.Name = "notesPanel";
            // 
            // notesButtonBar
            // 
            notesButtonBar.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            notesButtonBar.Controls.Add(lockNoteButton);
            resources.ApplyResources(notesButtonBar, "notesButtonBar");
            notesButtonBar.Name = "notesButtonBar";
            // 
            // lockNoteButton
            // 
            resources.ApplyResources(lockNoteButton, "lockNoteButton");
            lockNoteButton.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            lockNoteButton.Cursor = System.Windows.Forms.Cursors.Hand;
            lockNoteButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            lockNoteButton.FlatAppearance.BorderSize = 0;
            lockNoteButton.Name = "lockNoteButton";
            lockNoteButton.TabStop = false;
            lockNoteButton.UseVisualStyleBackColor = false;
            // 
            // panel5
            // 
            resources.ApplyResources(panel5, "panel5");
            panel5.BackColor = System.Drawing.Color.Silver;
            panel5.Controls.Add(stdNotes);
            panel5.Name = "panel5";
            // 
            // stdNotes
            // 
            stdNotes.AcceptsReturn = true;
            stdNotes.BackColor = System.Drawing.Color.White;
            stdNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(stdNotes, "stdNotes");
            stdNotes.Name = "stdNotes";
            stdNotes.TextChanged += stdNotes_TextChanged;
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            // 
            // createUser
            // 
            resources.ApplyResources(createUser, "createUser");
            createUser.AutoEllipsis = true;
            createUser.BackColor = System.Drawing.Color.White;
            createUser.Name = "createUser";
            // 
            // createUserLabel
            // 
            resources.ApplyResources(createUserLabel, "createUserLabel");
            createUserLabel.Name = "createUserLabel";
            // 
            // lastModifiedUser
            // 
            resources.ApplyResources(lastModifiedUser, "lastModifiedUser");
            lastModifiedUser.AutoEllipsis = true;
            lastModifiedUser.BackColor = System.Drawing.Color.White;
            lastModifiedUser.Name = "lastModifiedUser";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // tabBar3
            // 
            tabBar3.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(tabBar3, "tabBar3");
            tabBar3.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            tabBar3.IsVertical = false;
            tabBar3.Name = "tabBar3";
            tabBar3.SelectedIndex = 0;
            tabBar3.TabTitles = new string[] { telraLor.Strings.MasterLocalizationList.ColorDetails, telraLor.Strings.MasterLocalizationList.Tags, telraLor.Strings.MasterLocalizationList.Info, telraLor.Strings.MasterLocalizationList.SamplesCapital };
            // 
            // libraryListPanel
            // 
            libraryListPanel.AllowDrop = true;
            resources.ApplyResources(libraryListPanel, "libraryListPanel");
            libraryListPanel.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            libraryListPanel.Controls.Add(bookGridView);
            libraryListPanel.Name = "libraryListPanel";
            // 
            // bookGridView
            // 
            bookGridView.AllowUserToAddRows = false;
            bookGridView.AllowUserToDeleteRows = false;
            bookGridView.AllowUserToResizeRows = false;
            bookGridView.BackgroundColor = System.Drawing.Color.White;
            bookGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            bookGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            bookGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(bookGridView, "bookGridView");
            bookGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            bookGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { typeColumn, nameColumn, colorsColumn, lastModColumn, dateCreatedColumn, treeNode });
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.FromArgb(204, 232, 255);
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            bookGridView.DefaultCellStyle = dataGridViewCellStyle11;
            bookGridView.EnableHeadersVisualStyles = false;
            bookGridView.GridColor = System.Drawing.Color.FromArgb(240, 240, 240);
            bookGridView.MultiSelect = false;
            bookGridView.Name = "bookGridView";
            bookGridView.ReadOnly = true;
            bookGridView.RowHeadersVisible = false;
            bookGridView.RowTemplate.Height = MOUSEEVENTF_MIDDLEDOWN;
            bookGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // typeColumn
            // 
            typeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(typeColumn, "typeColumn");
            typeColumn.Name = "typeColumn";
            typeColumn.ReadOnly = true;
            typeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // nameColumn
            // 
            nameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(nameColumn, "nameColumn");
            nameColumn.Name = "nameColumn";
            nameColumn.ReadOnly = true;
            // 
            // colorsColumn
            // 
            colorsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(colorsColumn, "colorsColumn");
            colorsColumn.Name = "colorsColumn";
            colorsColumn.ReadOnly = true;
            // 
            // lastModColumn
            // 
            lastModColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(lastModColumn, "lastModColumn");
            lastModColumn.Name = "lastModColumn";
            lastModColumn.ReadOnly = true;
            // 
            // dateCreatedColumn
            // 
            dateCreatedColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(dateCreatedColumn, "dateCreatedColumn");
            dateCreatedColumn.Name = "dateCreatedColumn";
            dateCreatedColumn.ReadOnly = true;
            // 
            // treeNode
            // 
            resources.ApplyResources(treeNode, "treeNode");
            treeNode.Name = "treeNode";
            treeNode.ReadOnly = true;
            // 
            // rootBrowserPanel
            // 
            rootBrowserPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(rootBrowserPanel, "rootBrowserPanel");
            rootBrowserPanel.Controls.Add(panel4);
            rootBrowserPanel.Name = "rootBrowserPanel";
            // 
            // panel4
            // 
            resources.ApplyResources(panel4, "panel4");
            panel4.Controls.Add(panel14);
            panel4.Controls.Add(label5);
            panel4.Controls.Add(label10);
            panel4.Controls.Add(panel8);
            panel4.Controls.Add(moreInfoButton);
            panel4.Controls.Add(panel7);
            panel4.Controls.Add(label6);
            panel4.Controls.Add(panel6);
            panel4.Controls.Add(label7);
            panel4.Controls.Add(label13);
            panel4.Controls.Add(label8);
            panel4.Controls.Add(label12);
            panel4.Controls.Add(label9);
            panel4.Controls.Add(label11);
            panel4.Name = "panel4";
            // 
            // panel14
            // 
            panel14.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(panel14, "panel14");
            panel14.Name = "panel14";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.ForeColor = System.Drawing.Color.Gray;
            label5.Name = "label5";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.ForeColor = System.Drawing.Color.Gray;
            label10.Name = "label10";
            // 
            // panel8
            // 
            panel8.BackgroundImage = global::telraLor.Properties.Resources.color_book_icon_40x40;
            resources.ApplyResources(panel8, "panel8");
            panel8.Name = "panel8";
            // 
            // moreInfoButton
            // 
            resources.ApplyResources(moreInfoButton, "moreInfoButton");
            moreInfoButton.Cursor = System.Windows.Forms.Cursors.Hand;
            moreInfoButton.FlatAppearance.BorderSize = 0;
            moreInfoButton.ForeColor = System.Drawing.Color.Blue;
            moreInfoButton.Name = "moreInfoButton";
            moreInfoButton.UseVisualStyleBackColor = true;
            // 
            // panel7
            // 
            panel7.BackgroundImage = global::telraLor.Properties.Resources.standards_library_icon_36x36;
            resources.ApplyResources(panel7, "panel7");
            panel7.Name = "panel7";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.ForeColor = System.Drawing.Color.Gray;
            label6.Name = "label6";
            // 
            // panel6
            // 
            panel6.BackgroundImage = global::telraLor.Properties.Resources.fandeck_sm;
            resources.ApplyResources(panel6, "panel6");
            panel6.Name = "panel6";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.ForeColor = System.Drawing.Color.Gray;
            label7.Name = "label7";
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.ForeColor = System.Drawing.Color.Gray;
            label13.Name = "label13";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.ForeColor = System.Drawing.Color.Gray;
            label8.Name = "label8";
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.ForeColor = System.Drawing.Color.Gray;
            label12.Name = "label12";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.ForeColor = System.Drawing.Color.Gray;
            label9.Name = "label9";
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.ForeColor = System.Drawing.Color.Gray;
            label11.Name = "label11";
            // 
            // deltaEDetailsView
            // 
            deltaEDetailsView.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(deltaEDetailsView, "deltaEDetailsView");
            deltaEDetailsView.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            deltaEDetailsView.Name = "deltaEDetailsView";
            deltaEDetailsView.StdToDelete = null;
            // 
            // showDeltaEDetailsButton
            // 
            resources.ApplyResources(showDeltaEDetailsButton, "showDeltaEDetailsButton");
            showDeltaEDetailsButton.BackColor = System.Drawing.Color.Transparent;
            showDeltaEDetailsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            showDeltaEDetailsButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            showDeltaEDetailsButton.FlatAppearance.BorderSize = 0;
            showDeltaEDetailsButton.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            showDeltaEDetailsButton.Name = "showDeltaEDetailsButton";
            showDeltaEDetailsButton.UseVisualStyleBackColor = false;
            showDeltaEDetailsButton.Click += showDeltaEDetailsButton_Click;
            // 
            // searchButton
            // 
            resources.ApplyResources(searchButton, "searchButton");
            searchButton.Name = "searchButton";
            searchButton.UseVisualStyleBackColor = true;
            // 
            // colorBookNameLabel
            // 
            resources.ApplyResources(colorBookNameLabel, "colorBookNameLabel");
            colorBookNameLabel.Name = "colorBookNameLabel";
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // propertiesImageList
            // 
            propertiesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)resources.GetObject("propertiesImageList.ImageStream"));
            propertiesImageList.TransparentColor = System.Drawing.Color.Transparent;
            propertiesImageList.Images.SetKeyName(0, "fandeck_sm.png");
            propertiesImageList.Images.SetKeyName(1, "lucide_landmark.png");
            propertiesImageList.Images.SetKeyName(2, "color_book_icon_40x40.png");
            propertiesImageList.Images.SetKeyName(3, "colorItem_treeView.png");
            propertiesImageList.Images.SetKeyName(4, "book lock 32x32.png");
            propertiesImageList.Images.SetKeyName(5, "lucide_droplets.png");
            propertiesImageList.Images.SetKeyName(6, "lucide_droplets-alert.png");
            // 
            // editColorButton
            // 
            resources.ApplyResources(editColorButton, "editColorButton");
            editColorButton.Cursor = System.Windows.Forms.Cursors.Hand;
            editColorButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            editColorButton.FlatAppearance.BorderSize = 0;
            editColorButton.Name = "editColorButton";
            editColorButton.TabStop = false;
            toolTip1.SetToolTip(editColorButton, resources.GetString("editColorButton.ToolTip"));
            editColorButton.UseVisualStyleBackColor = true;
            // 
            // pantoneLiveStandards1
            // 
            pantoneLiveStandards1.BackColor = System.Drawing.Color.White;
            pantoneLiveStandards1.CanEdit = false;
            pantoneLiveStandards1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(pantoneLiveStandards1, "pantoneLiveStandards1");
            pantoneLiveStandards1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            pantoneLiveStandards1.InkGridView2 = null;
            pantoneLiveStandards1.Name = "pantoneLiveStandards1";
            pantoneLiveStandards1.StandardsWindowHasFocus = false;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(panel1, "panel1");
            panel1.Controls.Add(navBar1);
            panel1.Controls.Add(moduleTitle);
            panel1.Name = "panel1";
            // 
            // navBar1
            // 
            resources.ApplyResources(navBar1, "navBar1");
            navBar1.BackColor = System.Drawing.Color.Transparent;
            navBar1.Name = "navBar1";
            // 
            // moduleTitle
            // 
            resources.ApplyResources(moduleTitle, "moduleTitle");
            moduleTitle.BackColor = System.Drawing.Color.Transparent;
            moduleTitle.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            moduleTitle.Name = "moduleTitle";
            // 
            // statusStrip1
            // 
            statusStrip1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            statusStrip1.Job = null;
            statusStrip1.Name = "statusStrip1";
            // 
            // chromaStandardsTabPanel
            // 
            resources.ApplyResources(chromaStandardsTabPanel, "chromaStandardsTabPanel");
            chromaStandardsTabPanel.Controls.Add(MainWorkbenchContainer);
            chromaStandardsTabPanel.Name = "chromaStandardsTabPanel";
            // 
            // pantoneTabPanel
            // 
            resources.ApplyResources(pantoneTabPanel, "pantoneTabPanel");
            pantoneTabPanel.Controls.Add(pantoneLiveStandards1);
            pantoneTabPanel.Name = "pantoneTabPanel";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.AutoEllipsis = true;
            label2.Name = "label2";
            // 
            // tabBar1
            // 
            resources.ApplyResources(tabBar1, "tabBar1");
            tabBar1.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            tabBar1.IsVertical = false;
            tabBar1.Name = "tabBar1";
            tabBar1.SelectedIndex = 0;
            tabBar1.TabTitles = new string[] { telraLor.Strings.MasterLocalizationList.ChromaStandards, telraLor.Strings.MasterLocalizationList.PantoneLiveStandards };
            // 
            // label4
            // 
            label4.AutoEllipsis = true;
            label4.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(label4, "label4");
            label4.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            label4.ImageList = treeViewImageList;
            label4.Name = "label4";
            // 
            // chromaLabel
            // 
            resources.ApplyResources(chromaLabel, "chromaLabel");
            chromaLabel.BackColor = System.Drawing.Color.Transparent;
            chromaLabel.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            chromaLabel.Name = "chromaLabel";
            // 
            // StandardsWindow
            // 
            AllowDrop = true;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this, "$this");
            Controls.Add(showDeltaEDetailsButton);
            Controls.Add(tabBar1);
            Controls.Add(statusStrip1);
            Controls.Add(panel1);
            Controls.Add(chromaStandardsTabPanel);
            Controls.Add(pantoneTabPanel);
            ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
            Name = "StandardsWindow";
            ShowIcon = false;
            FormClosing += StandardsWindow_FormClosing;
            VisibleChanged += StandardsWindow_VisibleChanged;
            MainWorkbenchContainer.Panel1.ResumeLayout(false);
            MainWorkbenchContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(MainWorkbenchContainer)).EndInit();
            MainWorkbenchContainer.ResumeLayout(false);
            buttonBar1.ResumeLayout(false);
            importContextMenuStrip.ResumeLayout(false);
            addContextMenuStrip.ResumeLayout(false);
            explorePanel.ResumeLayout(false);
            propertiesPanel.ResumeLayout(false);
            propertiesPanel.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(propertiesImage)).EndInit();
            bookPanel.ResumeLayout(false);
            colorDetailsPanel.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            panel12.ResumeLayout(false);
            buttonBar2.ResumeLayout(false);
            importColorsContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(inkGridView)).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            panel11.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            colorTabBorderPanel.ResumeLayout(false);
            panel13.ResumeLayout(false);
            notesPanel.ResumeLayout(false);
            notesPanel.PerformLayout();
            notesButtonBar.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            libraryListPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(bookGridView)).EndInit();
            rootBrowserPanel.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            chromaStandardsTabPanel.ResumeLayout(false);
            pantoneTabPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
