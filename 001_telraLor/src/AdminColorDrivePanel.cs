/*
 * Admin panel that lists the job, product, measurement and custom fields sent to ColorDrive in
 * four read-only grids, lets permitted users edit them, and edits the ColorDrive enable flag and
 * server settings kept in the global preference. LoadFromDatabase or LoadFromJobCustomFieldData
 * must run before the handlers that use m_database, because only they set m_database and
 * m_canEdit. Each grid row keeps its FieldType object in column COLUMN_OBJ, so the handlers read
 * the field straight from the selected row. Every successful edit, add or delete writes through
 * m_database, reloads all four grids, and then reselects the affected row. updateControls works
 * out each button's and menu item's enabled state from m_canEdit and the current selections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Zalterix.Object;
using telraLor;
using telraLor.Strings;

namespace telraLor
{
    public class AdminColorDrivePanel : UserControl
    {
        /// <summary>
        /// Set on each load from the current user's rights; false until then, so every edit control
        /// stays disabled until data has been loaded.
        /// </summary>
        bool m_canEdit = false;
        /// <summary>
        /// True only while LoadFromJobCustomFieldData fills the controls, so that setting
        /// enableCheckBox.Checked from the stored preference does not write the same value straight
        /// back to the database.
        /// </summary>
        bool m_isLoading = false;

        /// <summary>
        /// Database that edits, adds and deletes are written to; taken from
        /// ChromaDatabase.GlobalChromaDatabase on each load rather than from the argument passed to
        /// LoadFromDatabase.
        /// </summary>
        ChromaDatabase  m_database;

        /// <summary>
        /// Column layout shared by all four grids: 0 holds the FieldType object, 1 the send icon, 2
        /// the display name, 3 the comma-joined values, 4 the default, 5 the editable icon. Rows
        /// are built in this order in LoadFromJobCustomFieldData, so the two must change together.
        /// </summary>
        const int COLUMN_OBJ       = 0;
        const int COLUMN_SEND      = 1;
        const int COLUMN_NAME      = 2;
        const int COLUMN_VALUES    = 3;
        const int COLUMN_DEFAULT   = 4;
        const int COLUMN_EDITABLE  = 5;

        /// <summary>
        /// Holds the context menus and tooltip created in InitializeComponent; Dispose releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Constructor / Dispose

        /// <summary>
        /// Principle constructor
        /// </summary>
        public AdminColorDrivePanel()
        {
            //  Initialize all of the form's controls (they're created in InitializeComponent)
            InitializeComponent();

            //  Associate some event handlers with controls
            this.enableCheckBox.CheckedChanged += new System.EventHandler(this.EnableCheckBox_CheckedChanged);
            // Handlers for the controls' events are attached here; the context-menu items and the
            // custom-tab buttons get theirs inside InitializeComponent instead.
            this.validateButton.Click += new System.EventHandler(this.validateButton_Click);

            //  Job Info Controls
            this.jobEditButton.Click += new System.EventHandler(this.JobEditButton_Click);
            // A double-click on a row sends the user to the same code path as that grid's edit
            // button.
            this.jobInfoGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.JobInfoGridView_CellDoubleClick);
            // All four grids share one selection handler, so any selection change re-runs
            // updateControls and updates the edit buttons that depend on a row being selected.
            this.jobInfoGridView.SelectionChanged += new EventHandler(this.GridView_SelectionChanged);
            // All four grids share one painter that draws separator lines over the standard cell
            // painting.
            this.jobInfoGridView.CellPainting += new DataGridViewCellPaintingEventHandler(GridView_CellPainting);

            //  Product Info controls
            this.productEditButton.Click += new System.EventHandler(this.ProductEditButton_Click);
            this.productInfoGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.ProductInfoGridView_CellDoubleClick);
            this.productInfoGridView.SelectionChanged += new EventHandler(this.GridView_SelectionChanged);
            this.productInfoGridView.CellPainting += new DataGridViewCellPaintingEventHandler(GridView_CellPainting);

            //  Meas Info controls
            this.measEditButton.Click += new System.EventHandler(this.MeasEditButton_Click);
            this.measInfoGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.MeasInfoGridView_CellDoubleClick);
            this.measInfoGridView.SelectionChanged += new EventHandler(this.GridView_SelectionChanged);
            this.measInfoGridView.CellPainting += new DataGridViewCellPaintingEventHandler(GridView_CellPainting);

            //  Custom Info controls
            this.customInfoGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.CustomInfoGridView_CellDoubleClick);
            this.customInfoGridView.SelectionChanged += new EventHandler(this.GridView_SelectionChanged);
            this.customInfoGridView.CellPainting += new DataGridViewCellPaintingEventHandler(GridView_CellPainting);

            this.advancedEditButton.Click += new System.EventHandler(this.advancedEditButton_Click);
        }
        #endregion 

        /// <summary>
        /// Takes over painting of every cell, header cells included. For a cell with Left 10, Right
        /// 110 and Bottom 42, it draws a line from (10, 41) to (109, 41), just inside the cell, so
        /// it is not painted over by the next row.
        /// </summary>
        private void GridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //  Mark that we're taking care of painting in this function
            e.Handled = true;

            //  Get the cell to paint itself
            e.Paint(e.ClipBounds, e.PaintParts);

            //  Draw a line beneath each cell
            Point pt1 = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
            // The -1 keeps both ends inside the cell bounds, whose Right and Bottom edges lie one
            // pixel beyond the cell.
            Point pt2 = new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            // The pen comes from a shared utilities class; it is not created here, so it is not
            // disposed here.
            e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, pt1, pt2);

            // Draw a line next to the column heading
            if ((e.RowIndex == -1) && e.ColumnIndex > 1)
            {
                // Header cells only (RowIndex -1), from column 2 onward, get a vertical divider on
                // their left edge; columns 0 and 1 get no divider.
                pt1 = new Point(e.CellBounds.Left, e.CellBounds.Top);
                pt2 = new Point(e.CellBounds.Left, e.CellBounds.Bottom - 1);
                e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, pt1, pt2);
            }
        }

        /// <summary>
        /// Shows the server settings dialog prefilled from the stored preference, and on OK saves
        /// the new type and address. It then reads them back from the database, so the labels and
        /// the ColorDrive static settings show the stored values rather than the dialog's.
        /// </summary>
        private void advancedEditButton_Click(object sender, EventArgs e)
        {
            AdminColorDriveAdvancedDlg dlg = new AdminColorDriveAdvancedDlg();

            string serverType = string.Empty;
            string serverAddress = string.Empty;

            GlobalPreference globals = m_database.GetGlobalPreference(false, false);
            // Both values start as empty strings and are filled through ref by the preference
            // object.
            globals.GetColorDriveServerTypeAndAddress(ref serverType, ref serverAddress);

            dlg.ServerType = serverType;
            dlg.ServerAddress = serverAddress;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                globals.SetColorDriveServerTypeAndAddress(dlg.ServerType, dlg.ServerAddress);
                // The result of the update is not checked here; the re-read below shows whatever
                // the database now holds.
                m_database.UpdateGlobalPreference(globals);

                globals = m_database.GetGlobalPreference(false, false);
                globals.GetColorDriveServerTypeAndAddress(ref serverType, ref serverAddress);
                this.serverType.Text = serverType;
                this.serverAddress.Text = serverAddress;

                // Pushes the settings into the process-wide ColorDrive properties so later
                // ColorDrive calls use them without a reload.
                ColorDrive.ServerType = serverType;
                ColorDrive.ServerAddr = serverAddress;
            }
        }

        #region Database Interation

        /// <summary>
        /// Checks the brand, printer and location lists held in the job grid. A missing list is
        /// reported first, in that order of precedence; otherwise every value is passed to its
        /// ColorDriveUtils validator and the first error stops the run.
        /// </summary>
        void validateButton_Click(object sender, EventArgs e)
        {
            // getValues looks rows up by the raw field Name in the FieldType object, not by the
            // localized text shown in the grid.
            string[] brands = this.getValues(this.jobInfoGridView, ChromaDatabase.ColorDriveKey_Brand);
            string[] printers = this.getValues(this.jobInfoGridView, ChromaDatabase.ColorDriveKey_Printer);
            string[] locations = this.getValues(this.jobInfoGridView, ChromaDatabase.ColorDriveKey_Location);

            // Check to see that we have at least one value in each of the lists.
            if (brands.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show(MessageBoxStrings.BrandValue);
            }
            else if (printers.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show(MessageBoxStrings.PrinterValue);
            }
            else if (locations.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show(MessageBoxStrings.LocationValue);
            }
            else
            {
                // The wait dialog is shown modeless with its progress bar hidden, and only its
                // message changes between the three stages.
                this.Cursor = Cursors.WaitCursor;

                WaitDlg waitDlg = new WaitDlg();
                waitDlg.ProgressBar.Hide();
                waitDlg.Show();
                waitDlg.Message = WaitMessageStrings.ValidatingBrands;

                foreach (string brand in brands)
                {
                    // An empty string means the brand was accepted; any other text is the message
                    // shown to the user.
                    string error = ColorDriveUtils.ValidateBrandName(brand);
                    if (error != string.Empty)
                    {
                        // The wait dialog is closed and the cursor restored before the error box
                        // appears, and the method returns at once, so later brands, printers and
                        // locations are not checked.
                        waitDlg.Close();
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(error);
                        return;
                    }
                }

                waitDlg.Message = WaitMessageStrings.ValidatingPrinters;

                foreach (string printer in printers)
                {
                    string error = ColorDriveUtils.ValidatePrinterName(printer);
                    if (error != string.Empty)
                    {
                        waitDlg.Close();
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(error);
                        return;
                    }
                }

                waitDlg.Message = WaitMessageStrings.ValidatingLocations;

                foreach (string location in locations)
                {
                    // Locations are checked together with the whole printer list from the same
                    // grid, not one at a time.
                    string error = ColorDriveUtils.ValidateLocationName(location, printers);
                    if (error != string.Empty)
                    {
                        waitDlg.Close();
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(error);
                        return;
                    }
                }

                waitDlg.Close();
                this.Cursor = Cursors.Default;

                //  If we got this far, then the all the values are already approved by ColorDrive
                MessageBox.Show(MessageBoxStrings.ColorDriveAprroval);
            }
        }

        /// <summary>
        /// Writes the check box state into the global preference and then refreshes the controls;
        /// updateControls also shows or hides the tab control to match the new state.
        /// </summary>
        void EnableCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Skip the write when the change comes from loading the stored value.
            if (m_isLoading)
                return;

            GlobalPreference prefs = m_database.GetGlobalPreference(false, false);
            // If no preference object is returned, nothing is saved, but the controls are still
            // refreshed.
            if (null != prefs)
            {
                prefs.EnableColorDrive = enableCheckBox.Checked;
                if (!m_database.UpdateGlobalPreference(prefs))
                {
                    // On failure the check box keeps its new state even though the database was
                    // not updated.
                    System.Windows.Forms.MessageBox.Show(m_database.LastError);
                }
            }

            this.updateControls();
        }

        void GridView_SelectionChanged(object sender, System.EventArgs e)
        {
            this.updateControls();
        }

        void JobInfoGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The edit button is disabled for users without edit rights or with no selection, so
            // this check also blocks view-only users from opening the dialog with a double-click.
            if (!jobEditButton.Enabled) return;

            // RowIndex -1 is the column header row; double-clicking it does nothing.
            if (e.RowIndex != -1)
            {
                // The row is selected first because the edit handler reads SelectedRows[0], not
                // the clicked row.
                jobInfoGridView.Rows[e.RowIndex].Selected = true;
                this.JobEditButton_Click(this.jobEditButton, new System.EventArgs());
            }
        }

        void ProductInfoGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!productEditButton.Enabled) return;

            if (e.RowIndex != -1)
            {
                productInfoGridView.Rows[e.RowIndex].Selected = true;
                this.ProductEditButton_Click(this.productEditButton, new System.EventArgs());
            }
        }

        void MeasInfoGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!measEditButton.Enabled) return;

            if (e.RowIndex != -1)
            {
                measInfoGridView.Rows[e.RowIndex].Selected = true;
                this.MeasEditButton_Click(this.measEditButton, new System.EventArgs());
            }
        }

        void CustomInfoGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!customEditButton.Enabled) return;

            if (e.RowIndex != -1)
            {
                customInfoGridView.Rows[e.RowIndex].Selected = true;
                this.customEditButton_Click(this.measEditButton, new System.EventArgs());
            }
        }

        /// <summary>
        /// Opens the field dialog for the selected job row, saves the result, reloads all grids and
        /// reselects the edited field. Returns at once when no row is selected.
        /// </summary>
        void JobEditButton_Click(object sender, System.EventArgs e)
        {
            if (jobInfoGridView.SelectedRows.Count < 1) return;

            int selectedRowIndex = jobInfoGridView.SelectedRows[0].Index;
            // Column COLUMN_OBJ holds the FieldType that was stored when the row was built, so the
            // dialog edits that object directly.
            FieldType fieldType = (FieldType)jobInfoGridView[COLUMN_OBJ, selectedRowIndex].Value;

            AdminJobInfoDlg dlg = new AdminJobInfoDlg();
            dlg.Text = StringConstants.JobInfoField;
            dlg.JobField = fieldType;

            bool isDateField = ChromaDatabase.IsColorDriveDateField(fieldType.Name);
            // Date fields get a dialog that shows only the ColorDrive check box.
            dlg.ShowColorDriveCheckBoxOnly = isDateField;

            //  We must send brands and printers to ColorDrive
            dlg.EnableColorDriveCheckBox = !ChromaDatabase.ColorDrive_MandatoryJobInfoNames.Contains(fieldType.Name);
            // Both check boxes are locked for fields in
            // ChromaDatabase.ColorDrive_MandatoryJobInfoNames, so those fields stay sent and their
            // editable setting cannot be changed here.
            dlg.EnableEditableCheckBox   = !ChromaDatabase.ColorDrive_MandatoryJobInfoNames.Contains(fieldType.Name);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                bool success = m_database.UpdateCustomJobField(dlg.JobField);
                this.Cursor = Cursors.Default;

                if (success)
                {
                    // The reload rebuilds every grid and selects row 0 in each, which loses the
                    // user's selection; the lines below restore it.
                    this.LoadFromDatabase(m_database);

                    // Attempt to reselect the selected item.
                    int rowIndex = this.rowIndexFromFieldName(this.jobInfoGridView, dlg.JobField.Name);
                    // rowIndexFromFieldName returns -1 when no row matches; the selection then
                    // stays on row 0 from the reload.
                    if (rowIndex != -1)
                    {
                        this.jobInfoGridView.ClearSelection();
                        this.jobInfoGridView.Rows[rowIndex].Selected = true;
                        // Scrolls the reselected row to the top so it is visible after the reload.
                        this.jobInfoGridView.FirstDisplayedScrollingRowIndex = rowIndex;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(m_database.LastError);
                }
            }
       }

        /// <summary>
        /// Same flow as the job edit, with the product grid, its own dialog title and no locked
        /// check boxes. Unlike the job handler, it first returns when its button is disabled, so a
        /// call from the context menu is ignored for view-only users.
        /// </summary>
        void ProductEditButton_Click(object sender, System.EventArgs e)
        {
            if (!productEditButton.Enabled) return;

            if (productInfoGridView.SelectedRows.Count < 1) return;

            int selectedRowIndex = productInfoGridView.SelectedRows[0].Index;
            FieldType fieldType = (FieldType)productInfoGridView[COLUMN_OBJ, selectedRowIndex].Value;

            AdminJobInfoDlg dlg = new AdminJobInfoDlg();
            dlg.Text = StringConstants.ProductionInfoField;
            dlg.JobField = fieldType;

            bool isDateField = ChromaDatabase.IsColorDriveDateField(fieldType.Name);
            dlg.ShowColorDriveCheckBoxOnly = isDateField;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                bool success = m_database.UpdateCustomJobField(dlg.JobField);
                this.Cursor = Cursors.Default;

                if (success)
                {
                    this.LoadFromDatabase(m_database);

                    //  Attempt to reselect what was selected before
                    int rowIndex = this.rowIndexFromFieldName(this.productInfoGridView, dlg.JobField.Name);
                    if (rowIndex != -1)
                    {
                        this.productInfoGridView.ClearSelection();
                        this.productInfoGridView.Rows[rowIndex].Selected = true;
                        this.productInfoGridView.FirstDisplayedScrollingRowIndex = rowIndex;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(m_database.LastError);
                }
            }
        }

        /// <summary>
        /// Same flow as the product edit for the measurement grid; the enabled check is left to the
        /// double-click handler and the context-menu item, which updateControls disables together
        /// with the button.
        /// </summary>
        void MeasEditButton_Click(object sender, System.EventArgs e)
        {
            if (measInfoGridView.SelectedRows.Count < 1) return;

            int selectedRowIndex = measInfoGridView.SelectedRows[0].Index;
            FieldType fieldType = (FieldType)measInfoGridView[COLUMN_OBJ, selectedRowIndex].Value;

            AdminJobInfoDlg dlg = new AdminJobInfoDlg();
            dlg.Text = StringConstants.MeasurementInfoField;
            dlg.JobField = fieldType;

            bool isDateField = ChromaDatabase.IsColorDriveDateField(fieldType.Name);
            dlg.ShowColorDriveCheckBoxOnly = isDateField;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                bool success = m_database.UpdateCustomJobField(dlg.JobField);
                this.Cursor = Cursors.Default;

                if (success)
                {
                    this.LoadFromDatabase(m_database);

                    //  Attempt to reselect the selected item after the database load
                    int rowIndex = this.rowIndexFromFieldName(this.measInfoGridView, dlg.JobField.Name);
                    if (rowIndex != -1)
                    {
                        this.measInfoGridView.ClearSelection();
                        this.measInfoGridView.Rows[rowIndex].Selected = true;
                        this.measInfoGridView.FirstDisplayedScrollingRowIndex = rowIndex;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(m_database.LastError);
                }
            }
        }

        /// <summary>
        /// Linear search of column COLUMN_NAME, which holds the text from localizedFieldName. The
        /// first exact, case-sensitive match wins: with rows "Brand", "Printer" and the name
        /// "Printer" it returns 1, and with no match it returns -1.
        /// </summary>
        int rowIndexFromFieldName(DataGridView gridView, string name)
        {
            for (int i = 0; i < gridView.RowCount; i++)
            {
                if ((string)gridView[COLUMN_NAME, i].Value == name)
                {
                    return i;
                }
            }

            return -1;
        }

        #endregion

        /// <summary>
        /// Recomputes every control's enabled state from m_canEdit and the current selections; it
        /// keeps no state of its own, so calling it repeatedly is harmless.
        /// </summary>
        void updateControls()
        {
            // With m_canEdit false (view-only user or no load yet), every button, the check box
            // and every menu item end up disabled.
            enableCheckBox.Enabled = m_canEdit;

            jobEditButton.Enabled =
                m_canEdit && (jobInfoGridView.SelectedRows.Count > 0);

            // Validation needs edit rights and at least three job rows; it does not check which
            // fields those rows are.
            validateButton.Enabled =
                (m_canEdit && jobInfoGridView.RowCount >= 3);

            productEditButton.Enabled =
                m_canEdit && (productInfoGridView.SelectedRows.Count > 0);

            measEditButton.Enabled =
                m_canEdit && (measInfoGridView.SelectedRows.Count > 0);

            customAddButton.Enabled = m_canEdit;
            customDeleteButton.Enabled = m_canEdit && (customInfoGridView.SelectedRows.Count > 0);
            customEditButton.Enabled = m_canEdit && (customInfoGridView.SelectedRows.Count > 0);

            advancedEditButton.Enabled = m_canEdit;

            // The tabs are hidden entirely while ColorDrive is disabled.
            tabControl1.Visible = enableCheckBox.Checked;

            // Because the context menu is created programatically, all of its items
            // need to be kept in the in the same index as the previous enable property above.
            jobInfoContextMenu.Items[0].Enabled = jobEditButton.Enabled;
            productInfoContextMenu.Items[0].Enabled = productEditButton.Enabled;
            measInfoContextMenu.Items[0].Enabled = measEditButton.Enabled;

            // custom field context menu
            customInfoContextMenu.Items[0].Enabled = customAddButton.Enabled;
            customInfoContextMenu.Items[1].Enabled = customDeleteButton.Enabled;
            customInfoContextMenu.Items[2].Enabled = customEditButton.Enabled;
        }

        /// <summary>
        /// Looks the field name up as a resource key; ResourceManager.GetString returns null for an
        /// unknown key, and then the raw name is shown. For example, a field named "Brand" with no
        /// resource entry is shown as "Brand".
        /// </summary>
        string localizedFieldName(string fieldName)
        {
            string localizedFieldName = ColorDriveStrings.ResourceManager.GetString(fieldName);

            if (string.IsNullOrEmpty(localizedFieldName)) localizedFieldName = fieldName;

            return localizedFieldName;
        }

        /// <summary>
        /// Loads the custom field data and the global preference from the given database and hands
        /// both to LoadFromJobCustomFieldData; the result is that method's result.
        /// </summary>
        public bool LoadFromDatabase(ChromaDatabase dbase)
        {
            return this.LoadFromJobCustomFieldData(
                dbase.SelectJobCustomFieldData(false, 0),
                dbase.GetGlobalPreference(false, true));
        }

        /// <summary>
        /// Rebuilds the whole panel from the given data: clears and refills all four grids, selects
        /// their first rows, copies the enable flag and server settings from prefs, and refreshes
        /// the controls. Returns true when the data contained a field type array, even an empty
        /// one, and false when it or its array was null, in which case the grids are left empty.
        /// </summary>
        public bool LoadFromJobCustomFieldData(
            JobCustomFieldData jobCustomFieldData,
            GlobalPreference prefs)
        {
            m_isLoading = true;

            m_database = ChromaDatabase.GlobalChromaDatabase;
            // Edit rights are read again on every load, so a change of user takes effect at the
            // next reload.
            m_canEdit = UserUtils.CanEditAdminColorDrive(m_database.User);
            this.viewOnlyLabel.Visible = !m_canEdit;

            // Setting RowCount to 0 removes all rows, so a reload never appends to the old rows.
            jobInfoGridView.RowCount = 0;
            productInfoGridView.RowCount = 0;
            measInfoGridView.RowCount = 0;
            customInfoGridView.RowCount = 0;

            FieldType[] fieldTypes = null;
            // Fields whose JobFieldType matches none of the four branches below are not shown
            // anywhere.
            if ((null != jobCustomFieldData) && (null != jobCustomFieldData.FieldTypes))
            {
                fieldTypes = jobCustomFieldData.FieldTypes;

                foreach (FieldType fieldType in fieldTypes)
                {
                    if (fieldType.JobFieldType == JobFieldType.COLORDRIVE_JOBINFO)
                    {
                        // Row values follow the COLUMN_ order. The values are joined with ", ", so
                        // a field with values "A" and "B" shows "A, B"; the two icon columns show
                        // a send or pencil image when the flag is set, and an empty image
                        // otherwise.
                        jobInfoGridView.Rows.Add(new Object[] { 
                            fieldType,
                            fieldType.SendToColorDrive ? telraLor.Properties.Resources.send : telraLor.Properties.Resources.empty,
                            this.localizedFieldName(fieldType.Name),
                            String.Join(", ", fieldType.Values),
                            fieldType.Default,
                            fieldType.Editable ? telraLor.Properties.Resources.pencil : telraLor.Properties.Resources.empty
                        });
                    }
                    else if (fieldType.JobFieldType == JobFieldType.COLORDRIVE_PRODUCTINFO)
                    {
                        // Product fields, built the same way as the job rows.
                        productInfoGridView.Rows.Add(new Object[] { 
                            fieldType,
                            fieldType.SendToColorDrive ? telraLor.Properties.Resources.send : telraLor.Properties.Resources.empty,
                            this.localizedFieldName(fieldType.Name),
                            String.Join(", ", fieldType.Values),
                            fieldType.Default,
                            fieldType.Editable ? telraLor.Properties.Resources.pencil : telraLor.Properties.Resources.empty
                        });
                    }
                    else if (fieldType.JobFieldType == JobFieldType.COLORDRIVE_MEASINFO)
                    {
                        // Measurement fields, built the same way as the job rows.
                        measInfoGridView.Rows.Add(new Object[] { 
                            fieldType,
                            fieldType.SendToColorDrive ? telraLor.Properties.Resources.send : telraLor.Properties.Resources.empty,
                            this.localizedFieldName(fieldType.Name),
                            String.Join(", ", fieldType.Values),
                            fieldType.Default,
                            fieldType.Editable ? telraLor.Properties.Resources.pencil : telraLor.Properties.Resources.empty
                        });
                    }
                    else if (fieldType.JobFieldType == JobFieldType.CUSTOM)
                    {
                        // show only if enabled for ColorDrive
                        if (fieldType.SendToColorDrive)
                        {
                            // Only custom fields with SendToColorDrive set reach this line, so
                            // every row in this grid shows the send icon.
                            customInfoGridView.Rows.Add(new Object[] { 
                                fieldType,
                                fieldType.SendToColorDrive ? telraLor.Properties.Resources.send : telraLor.Properties.Resources.empty,
                                this.localizedFieldName(fieldType.Name),
                                String.Join(", ", fieldType.Values),
                                fieldType.Default,
                                fieldType.Editable ? telraLor.Properties.Resources.pencil : telraLor.Properties.Resources.empty
                            });
                        }
                    }
                }
            }

            //  Select the first row in each. Mono keeps this row selected beside another row
            //  selected later (MultiSelect off), so the handlers that reselect after a reload
            //  clear the selection first.
            if (jobInfoGridView.RowCount > 0) jobInfoGridView.Rows[0].Selected = true;
            // Each grid gets its first row selected only when it has rows, so an empty grid has no
            // selection and its edit buttons stay disabled.
            if (productInfoGridView.RowCount > 0) productInfoGridView.Rows[0].Selected = true;
            if (measInfoGridView.RowCount > 0) measInfoGridView.Rows[0].Selected = true;
            if (customInfoGridView.RowCount > 0) customInfoGridView.Rows[0].Selected = true;

            // With a null preference, the check box and the server labels keep whatever they
            // showed before.
            if (null != prefs)
            {
                enableCheckBox.Checked = prefs.EnableColorDrive;
                string serverType = string.Empty;
                string serverAddress = string.Empty;
                prefs.GetColorDriveServerTypeAndAddress(ref serverType, ref serverAddress);
                this.serverType.Text = serverType;
                this.serverAddress.Text = serverAddress;
            }

            // Runs while m_isLoading is still true, after the check box holds the stored value, so
            // the tabs' visibility matches it.
            this.updateControls();

            m_isLoading = false;

            // The flag is cleared only at the end, after every control has been set.
            return (fieldTypes != null);
        }

        /// <summary>
        /// Context-menu items reuse the button handlers, passing the matching button as sender.
        /// </summary>
        void editJobMenuItem_Click(object sender, EventArgs e)
        {
            this.JobEditButton_Click(this.jobEditButton, new System.EventArgs());
        }

        void editProductInfo_Click(object sender, EventArgs e)
        {
            this.ProductEditButton_Click(this.productEditButton, new System.EventArgs());
        }

        void editMeasInfoItem_Click(object sender, EventArgs e)
        {
            this.MeasEditButton_Click(this.measEditButton, new System.EventArgs());
        }

        /// <summary>
        /// Scans column 0 for a FieldType whose raw Name equals the given name and returns that
        /// field's Values array itself, not a copy. Rows holding anything else are skipped, and
        /// with no match an empty array is returned, which validateButton_Click treats as a missing
        /// list.
        /// </summary>
        string[] getValues(DataGridView grid, string name)
        {
            for (int i = 0; i < grid.RowCount; i++)
            {
                // verify this row is the name we're looking for
                if (grid[0, i].Value is FieldType)
                {
                    FieldType fieldType = (FieldType)grid[COLUMN_OBJ, i].Value;
                    if (fieldType.Name == name)
                    {
                        return fieldType.Values;
                    }
                }
            }
            return new string[0];
        }

        /// <summary>
        /// Display names of all custom rows, in grid order, built fresh on each read; these are the
        /// localized texts from column COLUMN_NAME.
        /// </summary>
        StringCollection CustomFieldNames
        {
            get
            {
                StringCollection names = new StringCollection();

                for (int i = 0; i < customInfoGridView.RowCount; i++)
                {
                    names.Add((string)customInfoGridView[COLUMN_NAME, i].Value);
                }
                return names;
            }
        }

        /// <summary>
        /// Same search as rowIndexFromFieldName, fixed to the custom grid.
        /// </summary>
        int rowIndexFromCustomFieldName(string name)
        {
            for (int i = 0; i < customInfoGridView.RowCount; i++)
            {
                if ((string)customInfoGridView[COLUMN_NAME, i].Value == name)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Adds a new custom field sent to ColorDrive. It first asks freshly loaded field data how
        /// many free ColorDrive custom columns remain, and stops with a message when fewer than 1
        /// is left.
        /// </summary>
        private void customAddButton_Click(object sender, EventArgs e)
        {
            JobCustomFieldData jcfd = m_database.SelectJobCustomFieldData(false, 0);
            if (jcfd.GetFreeColorDriveCustomFieldCols() < 1)
            {
                MessageBox.Show(MasterLocalizationList.MaxNumberofCustomFields + 
                    40.ToString() +
                    MasterLocalizationList.HasBeenReached);
                return;
            }

            // The dialog receives the current custom display names.
            AdminJobInfoDlg dlg = new AdminJobInfoDlg(CustomFieldNames, true);
            dlg.HideColorDriveCheckBox();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                FieldType fieldType = dlg.JobField;
                // The ColorDrive check box is hidden and the flag is forced on here, because the
                // load only lists custom fields with SendToColorDrive set; without this the new
                // field would not appear in this grid.
                fieldType.SendToColorDrive = true;

                this.Cursor = Cursors.WaitCursor;
                bool success = m_database.AddCustomJobField(fieldType);
                this.Cursor = Cursors.Default;

                if (success)
                {
                    // After the reload, the new field is looked up by name and selected, just as
                    // the edit handlers do.
                    this.LoadFromDatabase(m_database);

                    // Attempt to reselect the selected item.
                    int rowIndex = this.rowIndexFromCustomFieldName(dlg.JobField.Name);
                    if (rowIndex != -1)
                    {
                        this.customInfoGridView.ClearSelection();
                        this.customInfoGridView.Rows[rowIndex].Selected = true;
                        this.customInfoGridView.FirstDisplayedScrollingRowIndex = rowIndex;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(m_database.LastError);
                }
            }
        }

        /// <summary>
        /// Deletes the selected custom field after an OK/Cancel confirmation, then reloads and
        /// keeps the selection near where the deleted row was.
        /// </summary>
        private void customDeleteButton_Click(object sender, EventArgs e)
        {
            int selectedRowIndex = this.customInfoGridView.SelectedRows[0].Index;
            if (selectedRowIndex == -1) return;

            DialogResult result = MessageBox.Show(MessageBoxStrings.AreYouSure,
                                                    "",
                                                    MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Warning);

            if (result == DialogResult.OK)
            {

                // get a reference to the field to be deleted 
                FieldType fieldType = (FieldType)this.customInfoGridView[COLUMN_OBJ, selectedRowIndex].Value;
                
                // remove it from the database
                this.Cursor = Cursors.WaitCursor;
                // Deletion goes by the field's Id, not by its name or row.
                bool success = m_database.DeleteCustomJobField(fieldType.Id);
                this.Cursor = Cursors.Default;

                if (success)
                {
                    LoadFromDatabase(m_database);

                    //  Ensure that there's not an out-of-bounds exception
                    //  when reselecting
                    selectedRowIndex = Math.Min(selectedRowIndex, this.customInfoGridView.RowCount - 1);

                    // reselect wherever the objects was removed from
                    if (selectedRowIndex >= 0)
                    {
                        this.customInfoGridView.ClearSelection();
                        this.customInfoGridView.Rows[selectedRowIndex].Selected = true;
                        this.customInfoGridView.FirstDisplayedScrollingRowIndex = selectedRowIndex;
                    }
                }
                else
                {
                    // Otherwise show error from DB.
                    System.Windows.Forms.MessageBox.Show(m_database.LastError);
                }
            }
        }

        /// <summary>
        /// Edits the selected custom field through the same dialog, with the ColorDrive check box
        /// hidden so the field stays listed here, and with the editable check box always enabled.
        /// </summary>
        private void customEditButton_Click(object sender, EventArgs e)
        {
            if (this.customInfoGridView.SelectedRows.Count < 1) return;

            int selectedRowIndex = customInfoGridView.SelectedRows[0].Index;
            FieldType fieldType  = (FieldType)customInfoGridView[COLUMN_OBJ, selectedRowIndex].Value;

            AdminJobInfoDlg dlg = new AdminJobInfoDlg();
            dlg.Text            = StringConstants.CustomInfofield;
            dlg.JobField        = fieldType;

            dlg.HideColorDriveCheckBox();
            dlg.EnableEditableCheckBox = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                bool success = m_database.UpdateCustomJobField(dlg.JobField);
                this.Cursor = Cursors.Default;

                if (success)
                {
                    this.LoadFromDatabase(m_database);

                    // Attempt to reselect the selected item.
                    int rowIndex = this.rowIndexFromFieldName(this.customInfoGridView, dlg.JobField.Name);
                    if (rowIndex != -1)
                    {
                        this.customInfoGridView.ClearSelection();
                        this.customInfoGridView.Rows[rowIndex].Selected = true;
                        this.customInfoGridView.FirstDisplayedScrollingRowIndex = rowIndex;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(m_database.LastError);
                }
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so it is null only if that method
            // never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        ///
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminColorDrivePanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.enableCheckBox = new System.Windows.Forms.CheckBox();
            this.productInfoGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.productInfoContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editProductInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.productEditButton = new System.Windows.Forms.Button();
            this.measInfoGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.measInfoContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editMeasInfoItem = new System.Windows.Forms.ToolStripMenuItem();
            this.measEditButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.jobInfoTab = new System.Windows.Forms.TabPage();
            this.jobInfoBorderPanel = new System.Windows.Forms.Panel();
            this.jobInfoGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.jobInfoContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editJobInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.validateButton = new System.Windows.Forms.Button();
            this.jobEditButton = new System.Windows.Forms.Button();
            this.productInfoTab = new System.Windows.Forms.TabPage();
            this.productionBorderPanel = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.measInfoTab = new System.Windows.Forms.TabPage();
            this.measInfoBorderPanel = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.customPage = new System.Windows.Forms.TabPage();
            this.customInfoBorderPanel = new System.Windows.Forms.Panel();
            this.customInfoGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.customInfoContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.customDeleteButton = new System.Windows.Forms.Button();
            this.customAddButton = new System.Windows.Forms.Button();
            this.customEditButton = new System.Windows.Forms.Button();
            this.advancedPage = new System.Windows.Forms.TabPage();
            this.serverType = new System.Windows.Forms.Label();
            this.advancedEditButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.serverAddress = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.viewOnlyLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.productInfoGridView)).BeginInit();
            this.productInfoContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.measInfoGridView)).BeginInit();
            this.measInfoContextMenu.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.jobInfoTab.SuspendLayout();
            this.jobInfoBorderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jobInfoGridView)).BeginInit();
            this.jobInfoContextMenu.SuspendLayout();
            this.productInfoTab.SuspendLayout();
            this.productionBorderPanel.SuspendLayout();
            this.measInfoTab.SuspendLayout();
            this.measInfoBorderPanel.SuspendLayout();
            this.customPage.SuspendLayout();
            this.customInfoBorderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customInfoGridView)).BeginInit();
            this.customInfoContextMenu.SuspendLayout();
            this.advancedPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = global::telraLor.Properties.Resources.ColorDriveLogo;
            this.panel1.Name = "panel1";
            // 
            // enableCheckBox
            // 
            resources.ApplyResources(this.enableCheckBox, "enableCheckBox");
            this.enableCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.enableCheckBox.Name = "enableCheckBox";
            this.enableCheckBox.UseVisualStyleBackColor = true;
            // 
            // productInfoGridView
            // 
            this.productInfoGridView.AllowUserToAddRows = false;
            this.productInfoGridView.AllowUserToDeleteRows = false;
            this.productInfoGridView.AllowUserToResizeRows = false;
            this.productInfoGridView.BackgroundColor = System.Drawing.Color.White;
            this.productInfoGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.productInfoGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.productInfoGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.productInfoGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.productInfoGridView, "productInfoGridView");
            this.productInfoGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.productInfoGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewImageColumn1});
            this.productInfoGridView.ContextMenuStrip = this.productInfoContextMenu;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.productInfoGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.productInfoGridView.EnableHeadersVisualStyles = false;
            this.productInfoGridView.GridColor = System.Drawing.Color.LightGray;
            this.productInfoGridView.MultiSelect = false;
            this.productInfoGridView.Name = "productInfoGridView";
            this.productInfoGridView.ReadOnly = true;
            this.productInfoGridView.RowHeadersVisible = false;
            this.productInfoGridView.RowTemplate.Height = 32;
            this.productInfoGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewCheckBoxColumn1, "dataGridViewCheckBoxColumn1");
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.ReadOnly = true;
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn10
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10");
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn11
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn11, "dataGridViewTextBoxColumn11");
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn12
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn12, "dataGridViewTextBoxColumn12");
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            // 
            // productInfoContextMenu
            // 
            this.productInfoContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editProductInfo});
            this.productInfoContextMenu.Name = "productInfoContextMenu";
            resources.ApplyResources(this.productInfoContextMenu, "productInfoContextMenu");
            // 
            // editProductInfo
            // 
            this.editProductInfo.Name = "editProductInfo";
            resources.ApplyResources(this.editProductInfo, "editProductInfo");
            this.editProductInfo.Click += new System.EventHandler(this.editProductInfo_Click);
            // 
            // productEditButton
            // 
            resources.ApplyResources(this.productEditButton, "productEditButton");
            this.productEditButton.BackColor = System.Drawing.Color.Transparent;
            this.productEditButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.productEditButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.productEditButton.FlatAppearance.BorderSize = 0;
            this.productEditButton.Image = global::telraLor.Properties.Resources.edit_22x22;
            this.productEditButton.Name = "productEditButton";
            this.toolTip1.SetToolTip(this.productEditButton, resources.GetString("productEditButton.ToolTip"));
            this.productEditButton.UseVisualStyleBackColor = false;
            // 
            // measInfoGridView
            // 
            this.measInfoGridView.AllowUserToAddRows = false;
            this.measInfoGridView.AllowUserToDeleteRows = false;
            this.measInfoGridView.AllowUserToResizeRows = false;
            this.measInfoGridView.BackgroundColor = System.Drawing.Color.White;
            this.measInfoGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.measInfoGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.measInfoGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.measInfoGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.measInfoGridView, "measInfoGridView");
            this.measInfoGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.measInfoGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewCheckBoxColumn2,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewImageColumn2});
            this.measInfoGridView.ContextMenuStrip = this.measInfoContextMenu;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.measInfoGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.measInfoGridView.EnableHeadersVisualStyles = false;
            this.measInfoGridView.GridColor = System.Drawing.Color.LightGray;
            this.measInfoGridView.MultiSelect = false;
            this.measInfoGridView.Name = "measInfoGridView";
            this.measInfoGridView.ReadOnly = true;
            this.measInfoGridView.RowHeadersVisible = false;
            this.measInfoGridView.RowTemplate.Height = 32;
            this.measInfoGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewCheckBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewCheckBoxColumn2, "dataGridViewCheckBoxColumn2");
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            this.dataGridViewCheckBoxColumn2.ReadOnly = true;
            this.dataGridViewCheckBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn5
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn6
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn14
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn14, "dataGridViewTextBoxColumn14");
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewImageColumn2, "dataGridViewImageColumn2");
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            // 
            // measInfoContextMenu
            // 
            this.measInfoContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editMeasInfoItem});
            this.measInfoContextMenu.Name = "measInfoContextMenu";
            resources.ApplyResources(this.measInfoContextMenu, "measInfoContextMenu");
            // 
            // editMeasInfoItem
            // 
            this.editMeasInfoItem.Name = "editMeasInfoItem";
            resources.ApplyResources(this.editMeasInfoItem, "editMeasInfoItem");
            this.editMeasInfoItem.Click += new System.EventHandler(this.editMeasInfoItem_Click);
            // 
            // measEditButton
            // 
            resources.ApplyResources(this.measEditButton, "measEditButton");
            this.measEditButton.BackColor = System.Drawing.Color.Transparent;
            this.measEditButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.measEditButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.measEditButton.FlatAppearance.BorderSize = 0;
            this.measEditButton.Image = global::telraLor.Properties.Resources.edit_22x22;
            this.measEditButton.Name = "measEditButton";
            this.toolTip1.SetToolTip(this.measEditButton, resources.GetString("measEditButton.ToolTip"));
            this.measEditButton.UseVisualStyleBackColor = false;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.jobInfoTab);
            this.tabControl1.Controls.Add(this.productInfoTab);
            this.tabControl1.Controls.Add(this.measInfoTab);
            this.tabControl1.Controls.Add(this.customPage);
            this.tabControl1.Controls.Add(this.advancedPage);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            // 
            // jobInfoTab
            // 
            this.jobInfoTab.Controls.Add(this.jobInfoBorderPanel);
            this.jobInfoTab.Controls.Add(this.label4);
            this.jobInfoTab.Controls.Add(this.validateButton);
            this.jobInfoTab.Controls.Add(this.jobEditButton);
            resources.ApplyResources(this.jobInfoTab, "jobInfoTab");
            this.jobInfoTab.Name = "jobInfoTab";
            this.jobInfoTab.UseVisualStyleBackColor = true;
            // 
            // jobInfoBorderPanel
            // 
            resources.ApplyResources(this.jobInfoBorderPanel, "jobInfoBorderPanel");
            this.jobInfoBorderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.jobInfoBorderPanel.Controls.Add(this.jobInfoGridView);
            this.jobInfoBorderPanel.Name = "jobInfoBorderPanel";
            // 
            // jobInfoGridView
            // 
            this.jobInfoGridView.AllowUserToAddRows = false;
            this.jobInfoGridView.AllowUserToDeleteRows = false;
            this.jobInfoGridView.AllowUserToResizeRows = false;
            this.jobInfoGridView.BackgroundColor = System.Drawing.Color.White;
            this.jobInfoGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.jobInfoGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.jobInfoGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.jobInfoGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.jobInfoGridView, "jobInfoGridView");
            this.jobInfoGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.jobInfoGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn7,
            this.Column3});
            this.jobInfoGridView.ContextMenuStrip = this.jobInfoContextMenu;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.jobInfoGridView.DefaultCellStyle = dataGridViewCellStyle6;
            this.jobInfoGridView.EnableHeadersVisualStyles = false;
            this.jobInfoGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.jobInfoGridView.MultiSelect = false;
            this.jobInfoGridView.Name = "jobInfoGridView";
            this.jobInfoGridView.ReadOnly = true;
            this.jobInfoGridView.RowHeadersVisible = false;
            this.jobInfoGridView.RowTemplate.Height = 32;
            this.jobInfoGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn7
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // jobInfoContextMenu
            // 
            this.jobInfoContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editJobInfo});
            this.jobInfoContextMenu.Name = "jobInfoContextMenu";
            resources.ApplyResources(this.jobInfoContextMenu, "jobInfoContextMenu");
            // 
            // editJobInfo
            // 
            this.editJobInfo.Name = "editJobInfo";
            resources.ApplyResources(this.editJobInfo, "editJobInfo");
            this.editJobInfo.Click += new System.EventHandler(this.editJobMenuItem_Click);
            // 
            // label4
            // 
            this.label4.AutoEllipsis = true;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // validateButton
            // 
            resources.ApplyResources(this.validateButton, "validateButton");
            this.validateButton.BackColor = System.Drawing.Color.Transparent;
            this.validateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.validateButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.validateButton.FlatAppearance.BorderSize = 0;
            this.validateButton.Image = global::telraLor.Properties.Resources.check;
            this.validateButton.Name = "validateButton";
            this.toolTip1.SetToolTip(this.validateButton, resources.GetString("validateButton.ToolTip"));
            this.validateButton.UseVisualStyleBackColor = false;
            // 
            // jobEditButton
            // 
            resources.ApplyResources(this.jobEditButton, "jobEditButton");
            this.jobEditButton.BackColor = System.Drawing.Color.Transparent;
            this.jobEditButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jobEditButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.jobEditButton.FlatAppearance.BorderSize = 0;
            this.jobEditButton.Image = global::telraLor.Properties.Resources.edit_22x22;
            this.jobEditButton.Name = "jobEditButton";
            this.toolTip1.SetToolTip(this.jobEditButton, resources.GetString("jobEditButton.ToolTip"));
            this.jobEditButton.UseVisualStyleBackColor = false;
            // 
            // productInfoTab
            // 
            this.productInfoTab.Controls.Add(this.productionBorderPanel);
            this.productInfoTab.Controls.Add(this.label6);
            this.productInfoTab.Controls.Add(this.productEditButton);
            resources.ApplyResources(this.productInfoTab, "productInfoTab");
            this.productInfoTab.Name = "productInfoTab";
            this.productInfoTab.UseVisualStyleBackColor = true;
            // 
            // productionBorderPanel
            // 
            resources.ApplyResources(this.productionBorderPanel, "productionBorderPanel");
            this.productionBorderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.productionBorderPanel.Controls.Add(this.productInfoGridView);
            this.productionBorderPanel.Name = "productionBorderPanel";
            // 
            // label6
            // 
            this.label6.AutoEllipsis = true;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // measInfoTab
            // 
            this.measInfoTab.Controls.Add(this.measInfoBorderPanel);
            this.measInfoTab.Controls.Add(this.label7);
            this.measInfoTab.Controls.Add(this.measEditButton);
            resources.ApplyResources(this.measInfoTab, "measInfoTab");
            this.measInfoTab.Name = "measInfoTab";
            this.measInfoTab.UseVisualStyleBackColor = true;
            // 
            // measInfoBorderPanel
            // 
            resources.ApplyResources(this.measInfoBorderPanel, "measInfoBorderPanel");
            this.measInfoBorderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.measInfoBorderPanel.Controls.Add(this.measInfoGridView);
            this.measInfoBorderPanel.Name = "measInfoBorderPanel";
            // 
            // label7
            // 
            this.label7.AutoEllipsis = true;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // customPage
            // 
            this.customPage.Controls.Add(this.customInfoBorderPanel);
            this.customPage.Controls.Add(this.label2);
            this.customPage.Controls.Add(this.customDeleteButton);
            this.customPage.Controls.Add(this.customAddButton);
            this.customPage.Controls.Add(this.customEditButton);
            resources.ApplyResources(this.customPage, "customPage");
            this.customPage.Name = "customPage";
            this.customPage.UseVisualStyleBackColor = true;
            // 
            // customInfoBorderPanel
            // 
            resources.ApplyResources(this.customInfoBorderPanel, "customInfoBorderPanel");
            this.customInfoBorderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.customInfoBorderPanel.Controls.Add(this.customInfoGridView);
            this.customInfoBorderPanel.Name = "customInfoBorderPanel";
            // 
            // customInfoGridView
            // 
            this.customInfoGridView.AllowUserToAddRows = false;
            this.customInfoGridView.AllowUserToDeleteRows = false;
            this.customInfoGridView.AllowUserToResizeRows = false;
            this.customInfoGridView.BackgroundColor = System.Drawing.Color.White;
            this.customInfoGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customInfoGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.customInfoGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.customInfoGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.customInfoGridView, "customInfoGridView");
            this.customInfoGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.customInfoGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewImageColumn3,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewImageColumn4});
            this.customInfoGridView.ContextMenuStrip = this.customInfoContextMenu;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.customInfoGridView.DefaultCellStyle = dataGridViewCellStyle8;
            this.customInfoGridView.EnableHeadersVisualStyles = false;
            this.customInfoGridView.GridColor = System.Drawing.Color.LightGray;
            this.customInfoGridView.MultiSelect = false;
            this.customInfoGridView.Name = "customInfoGridView";
            this.customInfoGridView.ReadOnly = true;
            this.customInfoGridView.RowHeadersVisible = false;
            this.customInfoGridView.RowTemplate.Height = 32;
            this.customInfoGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            // 
            // dataGridViewImageColumn3
            // 
            resources.ApplyResources(this.dataGridViewImageColumn3, "dataGridViewImageColumn3");
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.ReadOnly = true;
            this.dataGridViewImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn9
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn13
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn13, "dataGridViewTextBoxColumn13");
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn15
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn15, "dataGridViewTextBoxColumn15");
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            // 
            // dataGridViewImageColumn4
            // 
            this.dataGridViewImageColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewImageColumn4, "dataGridViewImageColumn4");
            this.dataGridViewImageColumn4.Name = "dataGridViewImageColumn4";
            this.dataGridViewImageColumn4.ReadOnly = true;
            // 
            // customInfoContextMenu
            // 
            this.customInfoContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.deleteMenuItem,
            this.editMenuItem});
            this.customInfoContextMenu.Name = "measInfoContextMenu";
            resources.ApplyResources(this.customInfoContextMenu, "customInfoContextMenu");
            // 
            // newMenuItem
            // 
            this.newMenuItem.Name = "newMenuItem";
            resources.ApplyResources(this.newMenuItem, "newMenuItem");
            this.newMenuItem.Click += new System.EventHandler(this.customAddButton_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = "deleteMenuItem";
            resources.ApplyResources(this.deleteMenuItem, "deleteMenuItem");
            this.deleteMenuItem.Click += new System.EventHandler(this.customDeleteButton_Click);
            // 
            // editMenuItem
            // 
            this.editMenuItem.Name = "editMenuItem";
            resources.ApplyResources(this.editMenuItem, "editMenuItem");
            this.editMenuItem.Click += new System.EventHandler(this.customEditButton_Click);
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // customDeleteButton
            // 
            resources.ApplyResources(this.customDeleteButton, "customDeleteButton");
            this.customDeleteButton.BackColor = System.Drawing.Color.Transparent;
            this.customDeleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.customDeleteButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.customDeleteButton.FlatAppearance.BorderSize = 0;
            this.customDeleteButton.Image = global::telraLor.Properties.Resources.delete_icon_18x18;
            this.customDeleteButton.Name = "customDeleteButton";
            this.toolTip1.SetToolTip(this.customDeleteButton, resources.GetString("customDeleteButton.ToolTip"));
            this.customDeleteButton.UseVisualStyleBackColor = false;
            this.customDeleteButton.Click += new System.EventHandler(this.customDeleteButton_Click);
            // 
            // customAddButton
            // 
            resources.ApplyResources(this.customAddButton, "customAddButton");
            this.customAddButton.BackColor = System.Drawing.Color.Transparent;
            this.customAddButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.customAddButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.customAddButton.FlatAppearance.BorderSize = 0;
            this.customAddButton.Image = global::telraLor.Properties.Resources.addJob;
            this.customAddButton.Name = "customAddButton";
            this.toolTip1.SetToolTip(this.customAddButton, resources.GetString("customAddButton.ToolTip"));
            this.customAddButton.UseVisualStyleBackColor = false;
            this.customAddButton.Click += new System.EventHandler(this.customAddButton_Click);
            // 
            // customEditButton
            // 
            resources.ApplyResources(this.customEditButton, "customEditButton");
            this.customEditButton.BackColor = System.Drawing.Color.Transparent;
            this.customEditButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.customEditButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.customEditButton.FlatAppearance.BorderSize = 0;
            this.customEditButton.Image = global::telraLor.Properties.Resources.edit_22x22;
            this.customEditButton.Name = "customEditButton";
            this.toolTip1.SetToolTip(this.customEditButton, resources.GetString("customEditButton.ToolTip"));
            this.customEditButton.UseVisualStyleBackColor = false;
            this.customEditButton.Click += new System.EventHandler(this.customEditButton_Click);
            // 
            // advancedPage
            // 
            this.advancedPage.Controls.Add(this.serverType);
            this.advancedPage.Controls.Add(this.advancedEditButton);
            this.advancedPage.Controls.Add(this.label3);
            this.advancedPage.Controls.Add(this.serverAddress);
            this.advancedPage.Controls.Add(this.label1);
            resources.ApplyResources(this.advancedPage, "advancedPage");
            this.advancedPage.Name = "advancedPage";
            this.advancedPage.UseVisualStyleBackColor = true;
            // 
            // serverType
            // 
            this.serverType.AutoEllipsis = true;
            resources.ApplyResources(this.serverType, "serverType");
            this.serverType.Name = "serverType";
            // 
            // advancedEditButton
            // 
            resources.ApplyResources(this.advancedEditButton, "advancedEditButton");
            this.advancedEditButton.BackColor = System.Drawing.Color.Transparent;
            this.advancedEditButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.advancedEditButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.advancedEditButton.FlatAppearance.BorderSize = 0;
            this.advancedEditButton.Image = global::telraLor.Properties.Resources.edit_22x22;
            this.advancedEditButton.Name = "advancedEditButton";
            this.toolTip1.SetToolTip(this.advancedEditButton, resources.GetString("advancedEditButton.ToolTip"));
            this.advancedEditButton.UseVisualStyleBackColor = false;
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // serverAddress
            // 
            this.serverAddress.AutoEllipsis = true;
            resources.ApplyResources(this.serverAddress, "serverAddress");
            this.serverAddress.Name = "serverAddress";
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // viewOnlyLabel
            // 
            resources.ApplyResources(this.viewOnlyLabel, "viewOnlyLabel");
            this.viewOnlyLabel.AutoEllipsis = true;
            this.viewOnlyLabel.Name = "viewOnlyLabel";
            // 
            // AdminColorDrivePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.viewOnlyLabel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.enableCheckBox);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Name = "AdminColorDrivePanel";
            ((System.ComponentModel.ISupportInitialize)(this.productInfoGridView)).EndInit();
            this.productInfoContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.measInfoGridView)).EndInit();
            this.measInfoContextMenu.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.jobInfoTab.ResumeLayout(false);
            this.jobInfoBorderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.jobInfoGridView)).EndInit();
            this.jobInfoContextMenu.ResumeLayout(false);
            this.productInfoTab.ResumeLayout(false);
            this.productInfoTab.PerformLayout();
            this.productionBorderPanel.ResumeLayout(false);
            this.measInfoTab.ResumeLayout(false);
            this.measInfoTab.PerformLayout();
            this.measInfoBorderPanel.ResumeLayout(false);
            this.customPage.ResumeLayout(false);
            this.customPage.PerformLayout();
            this.customInfoBorderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.customInfoGridView)).EndInit();
            this.customInfoContextMenu.ResumeLayout(false);
            this.advancedPage.ResumeLayout(false);
            this.advancedPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The fields below are created, laid out and partly wired in InitializeComponent; each
        /// grid sits inside its own border panel on its tab.
        /// </summary>
        private Panel panel1;
        private CheckBox enableCheckBox;
        private DataGridView productInfoGridView;
        private Button productEditButton;
        private DataGridView measInfoGridView;
        private Button measEditButton;
        
        private TabControl tabControl1;
        private TabPage jobInfoTab;
        private DataGridView jobInfoGridView;
        private Button jobEditButton;
        private TabPage productInfoTab;
        private TabPage measInfoTab;
        private Label viewOnlyLabel;
        private ToolTip toolTip1;

        /// <summary>
        /// Menu item order in these menus is what updateControls relies on when it enables items by
        /// index.
        /// </summary>
        private ContextMenuStrip jobInfoContextMenu;
        private ToolStripMenuItem editJobInfo;
        private ContextMenuStrip productInfoContextMenu;
        private ContextMenuStrip measInfoContextMenu;
        private ToolStripMenuItem editProductInfo;
        private ToolStripMenuItem editMeasInfoItem;
        private Button validateButton;
        private TabPage advancedPage;
        private Label serverAddress;
        private Label label1;
        private Label serverType;
        private Button advancedEditButton;
        private Label label3;
        private TabPage customPage;
        private Button customDeleteButton;
        private Button customAddButton;
        private DataGridView customInfoGridView;
        private Button customEditButton;
        private ContextMenuStrip customInfoContextMenu;
        private ToolStripMenuItem newMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem editMenuItem;
        private Label label2;
        private Label label4;
        private Label label6;
        private Label label7;
        /// <summary>
        /// Product grid columns in COLUMN_ order; the first column holds the FieldType object.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewImageColumn dataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        /// <summary>
        /// Measurement grid columns in COLUMN_ order.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewImageColumn dataGridViewCheckBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        /// <summary>
        /// Job grid columns in COLUMN_ order; Column1 holds the FieldType object and Column2 and
        /// Column3 hold the send and editable icons.
        /// </summary>
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewImageColumn Column2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewImageColumn Column3;
        /// <summary>
        /// Custom grid columns in COLUMN_ order.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewImageColumn dataGridViewImageColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewImageColumn dataGridViewImageColumn4;
        /// <summary>
        /// Border panels wrapping each grid with a light gray background.
        /// </summary>
        private Panel jobInfoBorderPanel;
        private Panel productionBorderPanel;
        private Panel measInfoBorderPanel;
        private Panel customInfoBorderPanel;
    }
}
