/*
 * Saves a newly created color standard into a color book that the user picks, through a form built
 * around a color book selection panel. The caller passes the standard to the constructor, then
 * calls LoadColorLibraries to fill the panel. The panel's ClickedNext event starts the save: the
 * chosen book is fetched again from the global database, the standard is added to it and the book
 * is written back. A shared flag lets the form's own closes pass through, while any other close
 * asks the user to confirm losing the unsaved standard.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    public class AddNewStandardDlg : Form
    {
        private ColorObject     m_newStandard;
        /// <summary>
        /// Set to true before each close the form starts itself, so that the FormClosing handler
        /// skips its discard prompt.
        /// </summary>
        private bool            m_formClosing;
        private SelectColorBookPanel selectColorBookPanel1;
        private System.ComponentModel.IContainer components = null;
        public AddNewStandardDlg(ColorObject newStandard)
        {
            InitializeComponent();
            m_newStandard = newStandard;
            // The panel's ClickedNext event is the dialog's only route to saving the standard.
            selectColorBookPanel1.ClickedNext += new EventHandler(this.SelectColorBookPanel1_ClickedOk);
            m_formClosing = false;
        }
        /// <summary>
        /// Load the specified ColorLibrary objects into the color book selection panel.
        /// </summary>
        /// <param name="clibList">The list containing the ColorLibrary objects to populate the panel.</param>
        public void LoadColorLibraries(List<ColorLibrary> clibList)
        {
            selectColorBookPanel1.LoadColorLibraries(clibList);
        }
        private void SelectColorBookPanel1_ClickedOk(object sender, EventArgs e)
        {
            ColorBook tempCb = selectColorBookPanel1.GetSelectedColorBook();
            // Fetches the selected book from the database rather than using the panel's copy; a
            // null result is treated as an error.
            ColorBook selectedCb = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBook(tempCb.Id, tempCb.Name, false, true, false);
            WaitDlg waitDlg = new WaitDlg();
            waitDlg.Show(this);
            // Uses the panel's name when the fetch failed, because selectedCb is null in that
            // case.
            waitDlg.Message = string.Format("Saving {0} to {1}", m_newStandard.Name, selectedCb != null ? selectedCb.Name : tempCb.Name);
            this.Cursor = Cursors.WaitCursor;
            // In every outcome the flag is set first, then the wait dialog closes and the cursor
            // is restored before the message box, and only then does the form close.
            if(selectedCb == null)
            {
                m_formClosing               = true;
                waitDlg.Close();
                this.Cursor                 = Cursors.Default;
                MessageBox.Show(Strings.MasterLocalizationList.ErrorUnableToAddNewStandToSelCb);
                Close();
            }
            else
            {
                selectedCb.AddColorObject(m_newStandard);
                // AddColorObject changes only the in-memory book, and UpdateColorBook writes it
                // back; a false return shows the same error as a failed fetch.
                if(!ChromaDatabase.GlobalChromaDatabase.UpdateColorBook(selectedCb, true))
                {
                    m_formClosing           = true;
                    waitDlg.Close();
                    this.Cursor             = Cursors.Default;
                    MessageBox.Show(Strings.MasterLocalizationList.ErrorUnableToAddNewStandToSelCb);
                    Close();
                }
                else
                {
                    m_formClosing           = true;
                    waitDlg.Close();
                    this.Cursor             = Cursors.Default;
                    MessageBox.Show(Strings.MasterLocalizationList.SaveSuccessfulMsg);
                    Close();
                }
            }
        }
        /// <summary>
        /// Respond to the FormClosing event by confirming the user wants to exit this dialog at this time without saving the standard.
        /// </summary>
        /// <param name="sender">unused (required by the FormClosing event).</param>
        /// <param name="e">Used to cancel the closing when the user declines to exit.</param>
        private void AddNewStandardDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes that this form's own code did not start reach this prompt.
            if(!m_formClosing)
            {
                // Give the user a warning that the standard has not been saved yet and the standard will be lost if he continues.
                DialogResult result = MessageBox.Show(string.Format(Strings.MasterLocalizationList.AreYouSureYouWantToExitNoSave, m_newStandard.Name), "", MessageBoxButtons.OKCancel);
                if(result == DialogResult.OK)
                {
                    m_formClosing       = true;
                    // The flag is set before Close is called again, so the nested FormClosing does
                    // not prompt a second time.
                    Close();
                }
                else if(result == DialogResult.Cancel)
                {
                    e.Cancel            = true;
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Layout comes from the form's resources, and FormClosing is hooked here, so the confirm
        /// prompt depends on the constructor running this method.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNewStandardDlg));
            this.selectColorBookPanel1 = new SelectColorBookPanel();
            this.SuspendLayout();
            resources.ApplyResources(this.selectColorBookPanel1, "selectColorBookPanel1");
            this.selectColorBookPanel1.IsTouchScreen = false;
            this.selectColorBookPanel1.Name = "selectColorBookPanel1";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.selectColorBookPanel1);
            this.Name = "AddNewStandardDlg";
            this.ShowIcon = false;
            this.FormClosing += new FormClosingEventHandler(this.AddNewStandardDlg_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
