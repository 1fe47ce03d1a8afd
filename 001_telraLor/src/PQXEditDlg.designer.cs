namespace telraLor
{
    partial class PQXEditDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PQXEditDlg));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.scrollPanel = new System.Windows.Forms.Panel();
            this.downButton = new System.Windows.Forms.Button();
            this.upButton = new System.Windows.Forms.Button();
            this.inkListBox = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pqxCustomerItemPanel1 = new telraLor.PQXCustomerItemPanel();
            this.priUofM = new System.Windows.Forms.ComboBox();
            this.priTotalMeterage = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.requiredLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cicDeleteButton = new System.Windows.Forms.Button();
            this.priPrintSide = new System.Windows.Forms.ComboBox();
            this.priPrintMethod = new System.Windows.Forms.ComboBox();
            this.cicAddButton = new System.Windows.Forms.Button();
            this.priJobNumber_label = new System.Windows.Forms.Label();
            this.priJobNumber = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.priJobDescription = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.priShift = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.priPrinterComments = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.priPressOperator = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.priPrintLine = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.priTotalRolls = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.priDatePrinted = new System.Windows.Forms.DateTimePicker();
            this.priPrinterLotId_label = new System.Windows.Forms.Label();
            this.priPrinterLotId = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.pressRunInfoLabel = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.piContact = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.piParentCompany = new System.Windows.Forms.TextBox();
            this.piLocation_label = new System.Windows.Forms.Label();
            this.piLocation = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.piPrinter_label = new System.Windows.Forms.Label();
            this.piPrinter = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.printerInfoLabel = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.pqxSoftwareVersion = new System.Windows.Forms.TextBox();
            this.printReportInfoLabel = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.pqxid_label = new System.Windows.Forms.Label();
            this.pqxId = new System.Windows.Forms.TextBox();
            this.pqxReportDate = new System.Windows.Forms.DateTimePicker();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.savePathLabel = new System.Windows.Forms.Label();
            this.browseButton = new System.Windows.Forms.Button();
            this.scrollPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.toolTip1.SetToolTip(this.okButton, resources.GetString("okButton.ToolTip"));
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // scrollPanel
            // 
            resources.ApplyResources(this.scrollPanel, "scrollPanel");
            this.scrollPanel.BackColor = System.Drawing.Color.White;
            this.scrollPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scrollPanel.Controls.Add(this.downButton);
            this.scrollPanel.Controls.Add(this.upButton);
            this.scrollPanel.Controls.Add(this.inkListBox);
            this.scrollPanel.Controls.Add(this.label4);
            this.scrollPanel.Controls.Add(this.pqxCustomerItemPanel1);
            this.scrollPanel.Controls.Add(this.priUofM);
            this.scrollPanel.Controls.Add(this.priTotalMeterage);
            this.scrollPanel.Controls.Add(this.label3);
            this.scrollPanel.Controls.Add(this.requiredLabel);
            this.scrollPanel.Controls.Add(this.label2);
            this.scrollPanel.Controls.Add(this.cicDeleteButton);
            this.scrollPanel.Controls.Add(this.priPrintSide);
            this.scrollPanel.Controls.Add(this.priPrintMethod);
            this.scrollPanel.Controls.Add(this.cicAddButton);
            this.scrollPanel.Controls.Add(this.priJobNumber_label);
            this.scrollPanel.Controls.Add(this.priJobNumber);
            this.scrollPanel.Controls.Add(this.label43);
            this.scrollPanel.Controls.Add(this.priJobDescription);
            this.scrollPanel.Controls.Add(this.label42);
            this.scrollPanel.Controls.Add(this.priShift);
            this.scrollPanel.Controls.Add(this.label41);
            this.scrollPanel.Controls.Add(this.priPrinterComments);
            this.scrollPanel.Controls.Add(this.label40);
            this.scrollPanel.Controls.Add(this.priPressOperator);
            this.scrollPanel.Controls.Add(this.label39);
            this.scrollPanel.Controls.Add(this.priPrintLine);
            this.scrollPanel.Controls.Add(this.label38);
            this.scrollPanel.Controls.Add(this.label37);
            this.scrollPanel.Controls.Add(this.label36);
            this.scrollPanel.Controls.Add(this.priTotalRolls);
            this.scrollPanel.Controls.Add(this.label35);
            this.scrollPanel.Controls.Add(this.priDatePrinted);
            this.scrollPanel.Controls.Add(this.priPrinterLotId_label);
            this.scrollPanel.Controls.Add(this.priPrinterLotId);
            this.scrollPanel.Controls.Add(this.label34);
            this.scrollPanel.Controls.Add(this.pressRunInfoLabel);
            this.scrollPanel.Controls.Add(this.label16);
            this.scrollPanel.Controls.Add(this.piContact);
            this.scrollPanel.Controls.Add(this.label19);
            this.scrollPanel.Controls.Add(this.piParentCompany);
            this.scrollPanel.Controls.Add(this.piLocation_label);
            this.scrollPanel.Controls.Add(this.piLocation);
            this.scrollPanel.Controls.Add(this.label21);
            this.scrollPanel.Controls.Add(this.piPrinter_label);
            this.scrollPanel.Controls.Add(this.piPrinter);
            this.scrollPanel.Controls.Add(this.label23);
            this.scrollPanel.Controls.Add(this.printerInfoLabel);
            this.scrollPanel.Controls.Add(this.label25);
            this.scrollPanel.Controls.Add(this.pqxSoftwareVersion);
            this.scrollPanel.Controls.Add(this.printReportInfoLabel);
            this.scrollPanel.Controls.Add(this.label27);
            this.scrollPanel.Controls.Add(this.pqxid_label);
            this.scrollPanel.Controls.Add(this.pqxId);
            this.scrollPanel.Controls.Add(this.pqxReportDate);
            this.scrollPanel.Controls.Add(this.label29);
            this.scrollPanel.Controls.Add(this.label30);
            this.scrollPanel.Name = "scrollPanel";
            this.toolTip1.SetToolTip(this.scrollPanel, resources.GetString("scrollPanel.ToolTip"));
            // 
            // downButton
            // 
            resources.ApplyResources(this.downButton, "downButton");
            this.downButton.Image = global::telraLor.Properties.Resources.down_arrow_sm;
            this.downButton.Name = "downButton";
            this.toolTip1.SetToolTip(this.downButton, resources.GetString("downButton.ToolTip"));
            this.downButton.UseVisualStyleBackColor = true;
            this.downButton.Click += new System.EventHandler(this.downButton_Click);
            // 
            // upButton
            // 
            resources.ApplyResources(this.upButton, "upButton");
            this.upButton.Image = global::telraLor.Properties.Resources.up_arrow_sm;
            this.upButton.Name = "upButton";
            this.toolTip1.SetToolTip(this.upButton, resources.GetString("upButton.ToolTip"));
            this.upButton.UseVisualStyleBackColor = true;
            this.upButton.Click += new System.EventHandler(this.upButton_Click);
            // 
            // inkListBox
            // 
            resources.ApplyResources(this.inkListBox, "inkListBox");
            this.inkListBox.FormattingEnabled = true;
            this.inkListBox.Items.AddRange(new object[] {
            resources.GetString("inkListBox.Items"),
            resources.GetString("inkListBox.Items1"),
            resources.GetString("inkListBox.Items2"),
            resources.GetString("inkListBox.Items3"),
            resources.GetString("inkListBox.Items4"),
            resources.GetString("inkListBox.Items5"),
            resources.GetString("inkListBox.Items6")});
            this.inkListBox.Name = "inkListBox";
            this.toolTip1.SetToolTip(this.inkListBox, resources.GetString("inkListBox.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // pqxCustomerItemPanel1
            // 
            resources.ApplyResources(this.pqxCustomerItemPanel1, "pqxCustomerItemPanel1");
            this.pqxCustomerItemPanel1.BackColor = System.Drawing.Color.White;
            this.pqxCustomerItemPanel1.Name = "pqxCustomerItemPanel1";
            this.toolTip1.SetToolTip(this.pqxCustomerItemPanel1, resources.GetString("pqxCustomerItemPanel1.ToolTip"));
            // 
            // priUofM
            // 
            resources.ApplyResources(this.priUofM, "priUofM");
            this.priUofM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.priUofM.FormattingEnabled = true;
            this.priUofM.Name = "priUofM";
            this.toolTip1.SetToolTip(this.priUofM, resources.GetString("priUofM.ToolTip"));
            // 
            // priTotalMeterage
            // 
            resources.ApplyResources(this.priTotalMeterage, "priTotalMeterage");
            this.priTotalMeterage.Name = "priTotalMeterage";
            this.toolTip1.SetToolTip(this.priTotalMeterage, resources.GetString("priTotalMeterage.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // requiredLabel
            // 
            resources.ApplyResources(this.requiredLabel, "requiredLabel");
            this.requiredLabel.ForeColor = System.Drawing.Color.Red;
            this.requiredLabel.Name = "requiredLabel";
            this.toolTip1.SetToolTip(this.requiredLabel, resources.GetString("requiredLabel.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // cicDeleteButton
            // 
            resources.ApplyResources(this.cicDeleteButton, "cicDeleteButton");
            this.cicDeleteButton.Image = global::telraLor.Properties.Resources.deleteJob;
            this.cicDeleteButton.Name = "cicDeleteButton";
            this.toolTip1.SetToolTip(this.cicDeleteButton, resources.GetString("cicDeleteButton.ToolTip"));
            this.cicDeleteButton.UseVisualStyleBackColor = true;
            // 
            // priPrintSide
            // 
            resources.ApplyResources(this.priPrintSide, "priPrintSide");
            this.priPrintSide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.priPrintSide.FormattingEnabled = true;
            this.priPrintSide.Name = "priPrintSide";
            this.toolTip1.SetToolTip(this.priPrintSide, resources.GetString("priPrintSide.ToolTip"));
            // 
            // priPrintMethod
            // 
            resources.ApplyResources(this.priPrintMethod, "priPrintMethod");
            this.priPrintMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.priPrintMethod.FormattingEnabled = true;
            this.priPrintMethod.Name = "priPrintMethod";
            this.toolTip1.SetToolTip(this.priPrintMethod, resources.GetString("priPrintMethod.ToolTip"));
            // 
            // cicAddButton
            // 
            resources.ApplyResources(this.cicAddButton, "cicAddButton");
            this.cicAddButton.Image = global::telraLor.Properties.Resources.addJob;
            this.cicAddButton.Name = "cicAddButton";
            this.toolTip1.SetToolTip(this.cicAddButton, resources.GetString("cicAddButton.ToolTip"));
            this.cicAddButton.UseVisualStyleBackColor = true;
            // 
            // priJobNumber_label
            // 
            resources.ApplyResources(this.priJobNumber_label, "priJobNumber_label");
            this.priJobNumber_label.Name = "priJobNumber_label";
            this.toolTip1.SetToolTip(this.priJobNumber_label, resources.GetString("priJobNumber_label.ToolTip"));
            // 
            // priJobNumber
            // 
            resources.ApplyResources(this.priJobNumber, "priJobNumber");
            this.priJobNumber.Name = "priJobNumber";
            this.toolTip1.SetToolTip(this.priJobNumber, resources.GetString("priJobNumber.ToolTip"));
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            this.toolTip1.SetToolTip(this.label43, resources.GetString("label43.ToolTip"));
            // 
            // priJobDescription
            // 
            resources.ApplyResources(this.priJobDescription, "priJobDescription");
            this.priJobDescription.Name = "priJobDescription";
            this.toolTip1.SetToolTip(this.priJobDescription, resources.GetString("priJobDescription.ToolTip"));
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            this.toolTip1.SetToolTip(this.label42, resources.GetString("label42.ToolTip"));
            // 
            // priShift
            // 
            resources.ApplyResources(this.priShift, "priShift");
            this.priShift.Name = "priShift";
            this.toolTip1.SetToolTip(this.priShift, resources.GetString("priShift.ToolTip"));
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            this.toolTip1.SetToolTip(this.label41, resources.GetString("label41.ToolTip"));
            // 
            // priPrinterComments
            // 
            resources.ApplyResources(this.priPrinterComments, "priPrinterComments");
            this.priPrinterComments.Name = "priPrinterComments";
            this.toolTip1.SetToolTip(this.priPrinterComments, resources.GetString("priPrinterComments.ToolTip"));
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            this.toolTip1.SetToolTip(this.label40, resources.GetString("label40.ToolTip"));
            // 
            // priPressOperator
            // 
            resources.ApplyResources(this.priPressOperator, "priPressOperator");
            this.priPressOperator.Name = "priPressOperator";
            this.toolTip1.SetToolTip(this.priPressOperator, resources.GetString("priPressOperator.ToolTip"));
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            this.toolTip1.SetToolTip(this.label39, resources.GetString("label39.ToolTip"));
            // 
            // priPrintLine
            // 
            resources.ApplyResources(this.priPrintLine, "priPrintLine");
            this.priPrintLine.Name = "priPrintLine";
            this.toolTip1.SetToolTip(this.priPrintLine, resources.GetString("priPrintLine.ToolTip"));
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            this.toolTip1.SetToolTip(this.label38, resources.GetString("label38.ToolTip"));
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            this.toolTip1.SetToolTip(this.label37, resources.GetString("label37.ToolTip"));
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            this.toolTip1.SetToolTip(this.label36, resources.GetString("label36.ToolTip"));
            // 
            // priTotalRolls
            // 
            resources.ApplyResources(this.priTotalRolls, "priTotalRolls");
            this.priTotalRolls.Name = "priTotalRolls";
            this.toolTip1.SetToolTip(this.priTotalRolls, resources.GetString("priTotalRolls.ToolTip"));
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            this.toolTip1.SetToolTip(this.label35, resources.GetString("label35.ToolTip"));
            // 
            // priDatePrinted
            // 
            resources.ApplyResources(this.priDatePrinted, "priDatePrinted");
            this.priDatePrinted.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.priDatePrinted.Name = "priDatePrinted";
            this.toolTip1.SetToolTip(this.priDatePrinted, resources.GetString("priDatePrinted.ToolTip"));
            // 
            // priPrinterLotId_label
            // 
            resources.ApplyResources(this.priPrinterLotId_label, "priPrinterLotId_label");
            this.priPrinterLotId_label.Name = "priPrinterLotId_label";
            this.toolTip1.SetToolTip(this.priPrinterLotId_label, resources.GetString("priPrinterLotId_label.ToolTip"));
            // 
            // priPrinterLotId
            // 
            resources.ApplyResources(this.priPrinterLotId, "priPrinterLotId");
            this.priPrinterLotId.Name = "priPrinterLotId";
            this.toolTip1.SetToolTip(this.priPrinterLotId, resources.GetString("priPrinterLotId.ToolTip"));
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.ForeColor = System.Drawing.Color.Red;
            this.label34.Name = "label34";
            this.toolTip1.SetToolTip(this.label34, resources.GetString("label34.ToolTip"));
            // 
            // pressRunInfoLabel
            // 
            resources.ApplyResources(this.pressRunInfoLabel, "pressRunInfoLabel");
            this.pressRunInfoLabel.BackColor = System.Drawing.Color.White;
            this.pressRunInfoLabel.Name = "pressRunInfoLabel";
            this.toolTip1.SetToolTip(this.pressRunInfoLabel, resources.GetString("pressRunInfoLabel.ToolTip"));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.toolTip1.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            // 
            // piContact
            // 
            resources.ApplyResources(this.piContact, "piContact");
            this.piContact.Name = "piContact";
            this.toolTip1.SetToolTip(this.piContact, resources.GetString("piContact.ToolTip"));
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            this.toolTip1.SetToolTip(this.label19, resources.GetString("label19.ToolTip"));
            // 
            // piParentCompany
            // 
            resources.ApplyResources(this.piParentCompany, "piParentCompany");
            this.piParentCompany.Name = "piParentCompany";
            this.toolTip1.SetToolTip(this.piParentCompany, resources.GetString("piParentCompany.ToolTip"));
            // 
            // piLocation_label
            // 
            resources.ApplyResources(this.piLocation_label, "piLocation_label");
            this.piLocation_label.Name = "piLocation_label";
            this.toolTip1.SetToolTip(this.piLocation_label, resources.GetString("piLocation_label.ToolTip"));
            // 
            // piLocation
            // 
            resources.ApplyResources(this.piLocation, "piLocation");
            this.piLocation.Name = "piLocation";
            this.toolTip1.SetToolTip(this.piLocation, resources.GetString("piLocation.ToolTip"));
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.ForeColor = System.Drawing.Color.Red;
            this.label21.Name = "label21";
            this.toolTip1.SetToolTip(this.label21, resources.GetString("label21.ToolTip"));
            // 
            // piPrinter_label
            // 
            resources.ApplyResources(this.piPrinter_label, "piPrinter_label");
            this.piPrinter_label.Name = "piPrinter_label";
            this.toolTip1.SetToolTip(this.piPrinter_label, resources.GetString("piPrinter_label.ToolTip"));
            // 
            // piPrinter
            // 
            resources.ApplyResources(this.piPrinter, "piPrinter");
            this.piPrinter.Name = "piPrinter";
            this.toolTip1.SetToolTip(this.piPrinter, resources.GetString("piPrinter.ToolTip"));
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.ForeColor = System.Drawing.Color.Red;
            this.label23.Name = "label23";
            this.toolTip1.SetToolTip(this.label23, resources.GetString("label23.ToolTip"));
            // 
            // printerInfoLabel
            // 
            resources.ApplyResources(this.printerInfoLabel, "printerInfoLabel");
            this.printerInfoLabel.BackColor = System.Drawing.Color.White;
            this.printerInfoLabel.Name = "printerInfoLabel";
            this.toolTip1.SetToolTip(this.printerInfoLabel, resources.GetString("printerInfoLabel.ToolTip"));
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            this.toolTip1.SetToolTip(this.label25, resources.GetString("label25.ToolTip"));
            // 
            // pqxSoftwareVersion
            // 
            resources.ApplyResources(this.pqxSoftwareVersion, "pqxSoftwareVersion");
            this.pqxSoftwareVersion.Name = "pqxSoftwareVersion";
            this.toolTip1.SetToolTip(this.pqxSoftwareVersion, resources.GetString("pqxSoftwareVersion.ToolTip"));
            // 
            // printReportInfoLabel
            // 
            resources.ApplyResources(this.printReportInfoLabel, "printReportInfoLabel");
            this.printReportInfoLabel.BackColor = System.Drawing.Color.White;
            this.printReportInfoLabel.Name = "printReportInfoLabel";
            this.toolTip1.SetToolTip(this.printReportInfoLabel, resources.GetString("printReportInfoLabel.ToolTip"));
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            this.toolTip1.SetToolTip(this.label27, resources.GetString("label27.ToolTip"));
            // 
            // pqxid_label
            // 
            resources.ApplyResources(this.pqxid_label, "pqxid_label");
            this.pqxid_label.Name = "pqxid_label";
            this.toolTip1.SetToolTip(this.pqxid_label, resources.GetString("pqxid_label.ToolTip"));
            // 
            // pqxId
            // 
            resources.ApplyResources(this.pqxId, "pqxId");
            this.pqxId.Name = "pqxId";
            this.toolTip1.SetToolTip(this.pqxId, resources.GetString("pqxId.ToolTip"));
            // 
            // pqxReportDate
            // 
            resources.ApplyResources(this.pqxReportDate, "pqxReportDate");
            this.pqxReportDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pqxReportDate.Name = "pqxReportDate";
            this.toolTip1.SetToolTip(this.pqxReportDate, resources.GetString("pqxReportDate.ToolTip"));
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.ForeColor = System.Drawing.Color.Red;
            this.label29.Name = "label29";
            this.toolTip1.SetToolTip(this.label29, resources.GetString("label29.ToolTip"));
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.ForeColor = System.Drawing.Color.Red;
            this.label30.Name = "label30";
            this.toolTip1.SetToolTip(this.label30, resources.GetString("label30.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // savePathLabel
            // 
            resources.ApplyResources(this.savePathLabel, "savePathLabel");
            this.savePathLabel.AutoEllipsis = true;
            this.savePathLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.savePathLabel.Name = "savePathLabel";
            this.toolTip1.SetToolTip(this.savePathLabel, resources.GetString("savePathLabel.ToolTip"));
            // 
            // browseButton
            // 
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.toolTip1.SetToolTip(this.browseButton, resources.GetString("browseButton.ToolTip"));
            this.browseButton.UseVisualStyleBackColor = true;
            // 
            // PQXEditDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.savePathLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.scrollPanel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Name = "PQXEditDlg";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.scrollPanel.ResumeLayout(false);
            this.scrollPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Panel scrollPanel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox piContact;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox piParentCompany;
        private System.Windows.Forms.Label piLocation_label;
        private System.Windows.Forms.TextBox piLocation;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label piPrinter_label;
        private System.Windows.Forms.TextBox piPrinter;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label printerInfoLabel;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox pqxSoftwareVersion;
        private System.Windows.Forms.Label printReportInfoLabel;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label pqxid_label;
        private System.Windows.Forms.TextBox pqxId;
        private System.Windows.Forms.DateTimePicker pqxReportDate;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label priJobNumber_label;
        private System.Windows.Forms.TextBox priJobNumber;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox priJobDescription;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox priShift;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox priPrinterComments;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox priPressOperator;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox priPrintLine;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox priTotalRolls;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.DateTimePicker priDatePrinted;
        private System.Windows.Forms.Label priPrinterLotId_label;
        private System.Windows.Forms.TextBox priPrinterLotId;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label pressRunInfoLabel;
        private System.Windows.Forms.Label requiredLabel;
        private System.Windows.Forms.Button cicAddButton;
        private System.Windows.Forms.ComboBox priPrintMethod;
        private System.Windows.Forms.ComboBox priPrintSide;
        private System.Windows.Forms.Button cicDeleteButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox priTotalMeterage;
        private System.Windows.Forms.ComboBox priUofM;
        private PQXCustomerItemPanel pqxCustomerItemPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label savePathLabel;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Button downButton;
        private System.Windows.Forms.Button upButton;
        private System.Windows.Forms.ListBox inkListBox;
        private System.Windows.Forms.Label label4;
    }
}
