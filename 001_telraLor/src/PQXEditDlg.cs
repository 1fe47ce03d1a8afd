/*
 * A dialog that collects report, printer, press-run and customer-item details, and hands each
 * group back through a getter that builds a new object from the current control values on every
 * read. The constructor fills the three drop-downs with enum member names, and the getters parse
 * the shown text back into those enums. Customer-item panels are kept in m_customerItemPanelList
 * in on-screen order. Add and delete act only on the last panel, then move the add/delete buttons
 * and the required label to sit below it. The OK handler validates the required fields and keeps
 * the dialog open by resetting DialogResult when a field is missing.
 */
namespace telraLor
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using SelmeRia;
    using telraLor.Properties;
    using telraLor.Strings;
    public partial class PQXEditDlg : Form
    {
        /// <summary>
        /// Panels in display order, starting with the designer's pqxCustomerItemPanel1;
        /// updateControls hides the delete button whenever an add or delete leaves only one panel.
        /// </summary>
        List<PQXCustomerItemPanel> m_customerItemPanelList;
        /// <summary>
        /// Starts as the user's Personal folder and is replaced by the folder of each file chosen
        /// in BrowseButton_Click, so a later JobName set builds its path there.
        /// </summary>
        String m_saveToDirectory;

        public PQXEditDlg()
        {
            InitializeComponent();

            m_saveToDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // The designer panel is number 1, and addCustomerItem numbers each new panel Count +
            // 1, so the next one becomes 2.
            pqxCustomerItemPanel1.Number = 1;
            m_customerItemPanelList = new List<PQXCustomerItemPanel>();
            m_customerItemPanelList.Add(pqxCustomerItemPanel1);

            priPrintMethod.Items.Clear();
            // The items are the enum's member names, which PressRunInfo passes back to Enum.Parse.
            priPrintMethod.Items.AddRange(Enum.GetNames(typeof(PrintMethodType)));

            priPrintSide.Items.Clear();
            priPrintSide.Items.AddRange(Enum.GetNames(typeof(PrintSideType)));

            priUofM.Items.Clear();
            priUofM.Items.AddRange(Enum.GetNames(typeof(MeterageUofMType)));

            cicAddButton.Click += new EventHandler(CicAddButton_Click);
            cicDeleteButton.Click += new EventHandler(CicDeleteButton_Click);
            okButton.Click += new EventHandler(OkButton_Click);
            browseButton.Click += new EventHandler(BrowseButton_Click);
            // Both count boxes drop typed keys other than digits and control keys such as
            // backspace; pasted text is not filtered, so PressRunInfo reads them with TryParse.
            priTotalRolls.KeyPress += new KeyPressEventHandler(handleIntegerKeyPress);
            priTotalMeterage.KeyPress += new KeyPressEventHandler(handleIntegerKeyPress);
        }

        #region Properties

        /// <summary>
        /// Holds whichever was set last: the JobName-derived path or the path picked in the browse
        /// dialog.
        /// </summary>
        public String SaveToPath { get { return savePathLabel.Text; } }
        public string JobName
        {
            set 
            {
                m_jobName = value;
                // For example, with directory C:\Docs and job name "Run7", the label shows
                // C:\Docs\Run7.pqx.
                savePathLabel.Text = Path.Combine(m_saveToDirectory, m_jobName + ".pqx");
            }
            get { return m_jobName; }
        }
        string m_jobName;

        public string[] InkNames
        {
            set 
            { 
                inkListBox.Items.Clear();
                inkListBox.Items.AddRange(value);
                // Selecting the first ink gives upButton_Click and downButton_Click an item to
                // move right away.
                if (inkListBox.Items.Count > 0)
                    inkListBox.SelectedIndex = 0;
            }
            get
            {
                // Returns the names in their current list order, including any reordering done
                // with the up/down buttons.
                string[] tempArray = new string[inkListBox.Items.Count];
                inkListBox.Items.CopyTo(tempArray, 0);
                return tempArray;
            }
        }

        public DateTime DatePrinted { set { priDatePrinted.Value = value; } }

        public PQXInfo PQXInfo
        {
            get 
            {
                PQXInfo pqxInfo = new PQXInfo();
                pqxInfo.Id = pqxId.Text;
                // The date is stored as the string PQXFile.DateTimeString produces, not as a
                // DateTime.
                pqxInfo.Date = PQXFile.DateTimeString(pqxReportDate.Value);
                return pqxInfo;
            }
        }

        public PQXPrinterInfo PrinterInfo
        {
            get
            {
                PQXPrinterInfo printerInfo = new PQXPrinterInfo();
                printerInfo.Printer = piPrinter.Text;
                printerInfo.LocationDesignator = piLocation.Text;
                printerInfo.ContactDesignator = piContact.Text;
                printerInfo.ParentCompany = piParentCompany.Text;
                return printerInfo;
            }
        }

        public PQXPressRunInfo PressRunInfo
        {
            get
            {
                PQXPressRunInfo pressRunInfo = new PQXPressRunInfo();
                pressRunInfo.DatePrinted = PQXFile.DateTimeString(priDatePrinted.Value);
                pressRunInfo.PressLine = priPrintLine.Text;
                pressRunInfo.PressOperator = priPressOperator.Text;
                pressRunInfo.PrinterJobDescription = priJobDescription.Text;
                pressRunInfo.PrinterJobNumber = priJobNumber.Text;
                pressRunInfo.PrinterLotId = priPrinterLotId.Text;
                // SelectedIndex -1 means nothing was chosen, and the property keeps its default
                // value.
                if (priPrintMethod.SelectedIndex > -1)
                    pressRunInfo.PrintMethod = (PrintMethodType)Enum.Parse(typeof(PrintMethodType), priPrintMethod.Text);
                if (priPrintSide.SelectedIndex > -1)
                    pressRunInfo.PrintSide = (PrintSideType)Enum.Parse(typeof(PrintSideType), priPrintSide.Text);

                Int32 TotalRolls = 0;
                // TryParse leaves 0 on empty or unparsable text; "99999999999" overflows Int32 and
                // also gives 0.
                Int32.TryParse(priTotalRolls.Text, out TotalRolls);
                Int32 TotalMeterage = 0;
                Int32.TryParse(priTotalMeterage.Text, out TotalMeterage);
                // -1 stands for "no unit selected" in the check below.
                MeterageUofMType UoM = (MeterageUofMType)(-1);
                if (priUofM.SelectedIndex > -1)
                    UoM = (MeterageUofMType)Enum.Parse(typeof(MeterageUofMType), priUofM.Text);
                // RunLength is created only when a unit is selected and at least one count is
                // positive. For example, rolls "12", meterage empty and a unit chosen give
                // TotalRolls 12 and TotalMeterage 0. The same counts with no unit leave RunLength
                // unset.
                if ((TotalRolls > 0 || TotalMeterage > 0) && UoM != (MeterageUofMType)(-1))
                {
                    pressRunInfo.RunLength = new PQXRunLength();
                    pressRunInfo.RunLength.TotalRolls = TotalRolls;
                    pressRunInfo.RunLength.TotalMeterage = TotalMeterage;
                    pressRunInfo.RunLength.UoM = UoM;
                }
                return pressRunInfo;
            }
        }

        public List<PQXCustomerItem> CustomerItemCollection
        {
            get
            {
                List<PQXCustomerItem> cicList = new List<PQXCustomerItem>();

                // Builds one item per panel, in panel order.
                foreach (PQXCustomerItemPanel panel in m_customerItemPanelList)
                {
                    PQXCustomerItem item = new PQXCustomerItem();
                    item.Customer = new PQXCustomer();

                    item.Id = panel.ID;
                    // An empty display name leaves IdDisplayName at its default, since Enum.Parse
                    // would throw on an empty string.
                    if (!String.IsNullOrEmpty(panel.IDDisplayName))
                        item.IdDisplayName = (CustomerItemIdType)Enum.Parse(typeof(CustomerItemIdType),
                            panel.IDDisplayName);
                    item.Customer.ParentCompany = panel.CustomerParentCompany;
                    item.Customer.CompanyName = panel.CustomerCompanyName;
                    item.Customer.Location = panel.CustomerLocation;
                    item.Customer.Contact = panel.CustomerContact;
                    item.Brand = panel.Brand;
                    item.Product = panel.Product;
                    item.ItemDescription = panel.ItemDescription;

                    cicList.Add(item);
                }

                return cicList;
            }
        }
 
        #endregion

        #region Events

        void BrowseButton_Click(object sender, EventArgs e)
        {
            string path = string.Empty;
            // If the dialog is cancelled, both the label and the directory stay as they were.
            if (GUITools.ShowSavePQXFileDialog(this, m_saveToDirectory, JobName + ".pqx", out path))
            {
                savePathLabel.Text = path;
                // Later JobName assignments use this directory.
                m_saveToDirectory = Path.GetDirectoryName(path);
            }
        }

        void handleIntegerKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar))
            {
                    // Marking the event handled discards the keystroke, so the character never
                    // reaches the text box.
                    e.Handled = true;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (!checkAllRequiredFields())
            {
                // The designer gives okButton DialogResult.OK, which would close the form; setting
                // None here keeps the dialog open after a failed check.
                DialogResult = DialogResult.None;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void CicDeleteButton_Click(object sender, EventArgs e)
        {
            // Only the last panel is ever removed, so only its HasChanges decides whether to ask
            // for confirmation.
            if (m_customerItemPanelList[m_customerItemPanelList.Count - 1].HasChanges)
            {
                DialogResult result = MessageBox.Show(
                    MasterLocalizationList.AreYouSureYouWantToDeleteCustomerItem,
                    "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                if (result != DialogResult.OK)
                    return;
            }
            deleteCustomerItem();
        }

        private void CicAddButton_Click(object sender, EventArgs e)
        {
            // Validates every panel, not only the last one, before another panel may be added.
            string errorMsg = checkCustomerItemRequiredFields();
            if (errorMsg != String.Empty)
            {
                string dlgText = MasterLocalizationList.PleaseEnterRequiredFields + "\n";
                MessageBox.Show(dlgText + errorMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                addCustomerItem();
            }
        }
        #endregion

        #region Methods

        //Add Customer Item
        private void addCustomerItem()
        {
            //Create new Panel
            PQXCustomerItemPanel newPanel = new PQXCustomerItemPanel();
            newPanel.Left = pqxCustomerItemPanel1.Left;
            // Each new panel is stacked directly under the current last panel.
            newPanel.Top = m_customerItemPanelList[m_customerItemPanelList.Count-1].Bottom;
            newPanel.Number = m_customerItemPanelList.Count + 1;
            //Add to List
            m_customerItemPanelList.Add(newPanel);
            //Add to Parent control
            scrollPanel.Controls.Add(newPanel);
            //Place the remaining controls at the bottom of the newly added Panel
            cicAddButton.Top = newPanel.Bottom + cicAddButton.Margin.Vertical;
            cicDeleteButton.Top = cicAddButton.Top;
            // The required label goes no higher than the job-number label, even when few panels
            // are shown.
            requiredLabel.Top = Math.Max(cicAddButton.Top, priJobNumber_label.Top);
            scrollPanel.ScrollControlIntoView(cicAddButton);
            //Update controls
            updateControls();
        }
        //Delete Customer Item
        private void deleteCustomerItem()
        {
            //Remove the final item from parent control
            scrollPanel.Controls.Remove(m_customerItemPanelList[m_customerItemPanelList.Count - 1]);
            //Remove the final item from  List
            m_customerItemPanelList.RemoveAt(m_customerItemPanelList.Count - 1);
            //Place the remaining controls at the bottom of the last Panel
            cicAddButton.Top = m_customerItemPanelList[m_customerItemPanelList.Count - 1].Bottom
                               + cicAddButton.Margin.Vertical;
            cicDeleteButton.Top = cicAddButton.Top;
            requiredLabel.Top = Math.Max(cicAddButton.Top, priJobNumber_label.Top);
            //Scroll to add button
            scrollPanel.ScrollControlIntoView(cicAddButton);
            //Update controls
            updateControls();
        }

        private void updateControls()
        {
            // Hiding the button while one panel remains keeps deleteCustomerItem from emptying the
            // list and then reading index Count - 1.
            cicDeleteButton.Visible = m_customerItemPanelList.Count > 1;
        }

        private string checkCustomerItemRequiredFields()
        {
            string errorMsg = String.Empty;
            foreach (PQXCustomerItemPanel panel in m_customerItemPanelList)
            {
                // Joins each panel's messages; an empty result means every panel passed.
                errorMsg += panel.CheckRequiredFields();
            }
            return errorMsg;
        }

        private Boolean checkAllRequiredFields()
        {
            string dlgText = "Please enter the required fields:\n";
            string errorMsg = String.Empty;
            //reportInfoRequiredFields
            if (String.IsNullOrWhiteSpace(pqxId.Text))
            {
                // Each missing field adds one line made of its section label and field label.
                errorMsg += printReportInfoLabel.Text + " " + pqxid_label.Text + "\n";
            }
            //printerInfoRequiredFields
            if (String.IsNullOrWhiteSpace(piPrinter.Text))
            {
                errorMsg += printerInfoLabel.Text + " " + piPrinter_label.Text + "\n";
            }
            if (String.IsNullOrWhiteSpace(piLocation.Text))
            {
                errorMsg += printerInfoLabel.Text + " " + piLocation_label.Text + "\n";
            }
            //pressRunInfoRequiredFields
            if (String.IsNullOrWhiteSpace(priPrinterLotId.Text))
            {
                errorMsg += pressRunInfoLabel.Text + " " + priPrinterLotId_label.Text + "\n";
            }
            //customerItemCollectionRequiredFields
            errorMsg += checkCustomerItemRequiredFields();

            // Panel messages count as missing fields here too, so any failing panel also blocks
            // OK.
            if (!String.IsNullOrWhiteSpace(errorMsg))
            {
                MessageBox.Show(dlgText + errorMsg, "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private void upButton_Click(object sender, EventArgs e)
        {
            int selectedIndex = inkListBox.SelectedIndex;
            int targetIndex = selectedIndex - 1;

            // With no selection, selectedIndex is -1 and targetIndex is -2. At the top, targetIndex is -1. Both
            // cases return here.
            if (targetIndex < 0)
                return;

            // The displaced item is saved first so the two entries can be swapped without losing
            // one.
            string swap = inkListBox.Items[targetIndex] as string;

            inkListBox.Items[targetIndex] = inkListBox.Items[selectedIndex];
            inkListBox.Items[selectedIndex] = swap;

            // The selection moves with the item, so repeated clicks keep carrying the same ink
            // upward.
            inkListBox.SelectedIndex = targetIndex;
        }

        private void downButton_Click(object sender, EventArgs e)
        {
            int selectedIndex = inkListBox.SelectedIndex;
            int targetIndex = selectedIndex + 1;

            // Both ends are checked, since selectedIndex + 1 is 0 when nothing is selected.
            if (selectedIndex < 0 || targetIndex >= inkListBox.Items.Count)
                return;

            // The item below is saved before the selected item is copied over it.
            string swap = inkListBox.Items[targetIndex] as string;

            inkListBox.Items[targetIndex] = inkListBox.Items[selectedIndex];
            inkListBox.Items[selectedIndex] = swap;

            // The selection follows the moved item, so each click pushes it one more row down.
            inkListBox.SelectedIndex = targetIndex;
        }
        #endregion
    }
}
