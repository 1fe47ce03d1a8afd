/*
 * Lets the user edit the default field sets of the color book built from the ink grid, then
 * records and applies the changes. The before and after arrays from the dialog are compared into
 * (set index, field name) pairs. These pairs go to the merger's local change list and also decide
 * which field values are removed from the currently selected color. The edited sets are copied
 * into m_bookFieldSetArray, which then feeds the fields panel and the field-name text shown in the
 * properties. The file also gets and sets the tree node of the loaded color book, and releases
 * designer components on disposal.
 */
using System;
using System.Windows.Forms;
using telraLor.Strings;
using Zalterix.Object;
using Zalterix.BarCode;
using System.Security.Permissions;
using System.Collections.Generic;

namespace telraLor
{
    public partial class StandardsWindow : System.Windows.Forms.Form
    {
        #region event handling

        private void colorFieldsButton_Click(object sender, EventArgs e)
        {
            // With no book from the grid there is nothing to edit, so the handler stops before
            // opening the dialog.
            ColorBook book = this.colorBookFromInkGridView(false);
            if (book == null) return;

            Zalterix.Object.ColorFieldSet[] existingColorFieldSetArray = ColorFieldSet.CleanColorFieldSets(book.ColorFieldSetArray);

            ColorFieldsDlg dlg = new ColorFieldsDlg();
            dlg.Text = MasterLocalizationList.DefaultTagsFor + " " + book.Name;
            dlg.LoadFromAdmin(ChromaDatabase.GlobalChromaDatabase);
            dlg.FieldSets = existingColorFieldSetArray;
            // Each dialog permission needs its own right and is turned off whenever the window is
            // view-only.
            dlg.AllowEdit = m_canEdit && !m_isViewOnly;
            dlg.AllowAdd = m_canAddTags && !m_isViewOnly;
            dlg.AllowDelete = m_canDelete && !m_isViewOnly;
            Zalterix.Object.ColorFieldSet[] colorFieldSetBeforeArray = existingColorFieldSetArray;

            List<ColorFieldSet> colorDeletedItemSet = new List<ColorFieldSet>();

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                Zalterix.Object.ColorFieldSet[] colorFieldSetAfterArray = dlg.FieldSets;

                // Each tuple pairs a set index with a field name, so a name is matched only within
                // its own set.
                List<Tuple<int, string>> addedFieldNames = Zalterix.Object.ColorFieldSet.FindAddedFields(colorFieldSetBeforeArray, dlg.FieldSets);
                List<Tuple<int, string>> editedFieldNames = Zalterix.Object.ColorFieldSet.FindEditedFields(colorFieldSetBeforeArray, dlg.FieldSets);
                List<Tuple<int, string>> deletedFieldNames = Zalterix.Object.ColorFieldSet.FindDeletedFields(colorFieldSetBeforeArray, dlg.FieldSets);

                m_colorBookMerger.AddBookFieldNamesToLocalChangeList(addedFieldNames, editedFieldNames, deletedFieldNames);

                // The handler copies the dialog's array into a new one rather than keeping a
                // reference to the dialog's array.
                this.m_bookFieldSetArray = new ColorFieldSet[dlg.FieldSets.Length];
                dlg.FieldSets.CopyTo(this.m_bookFieldSetArray, 0);

                Zalterix.Object.ColorObject color = this.selectedColor();

                if (color != null)
                {
                    // A color with no selection skips the value pruning and the panel shows only
                    // the book's fields.
                    Zalterix.Object.ColorFieldSet[] colorFieldSet = ColorFieldSet.CleanColorFieldSets(color.ColorFieldSetArray);
                    List<Zalterix.Object.ColorFieldSet> colorDeletedItemSetList = new List<ColorFieldSet>();

                    // Removed fields are gathered into one holder set per set index, in the same
                    // order as the color's sets. If nothing was deleted, the list stays empty and
                    // the panel gets an empty array.
                    if (deletedFieldNames.Count != 0)
                    {
                        for (int setIndex = 0; setIndex < colorFieldSet.Length; setIndex++)
                        {
                            // This is the set index that the deletion predicate compares against
                            // the first item of each tuple.
                            int nIndex = setIndex;

                            List<Zalterix.Object.ColorField> colorFieldNew = new List<ColorField>();
                            List<Zalterix.Object.ColorField> colorDeletedItemSetListSub = new List<ColorField>();
                            for (int fieldIndex = 0; fieldIndex < colorFieldSet[setIndex].ColorFields.Length; fieldIndex++)
                            {
                                Zalterix.Object.ColorField field = colorFieldSet[setIndex].ColorFields[fieldIndex];
                                // For example, if the deleted list holds (1, "A") and set 1 has
                                // fields "A" and "B", then "A" moves to the removed list and "B"
                                // is kept.
                                int nItemFound = deletedFieldNames.FindIndex(f => f.Item1 == nIndex && f.Item2 == field.Name);
                                if (nItemFound != -1)
                                {
                                    colorDeletedItemSetListSub.Add(field);
                                }
                                else
                                    colorFieldNew.Add(field);
                            }
                            colorFieldSet[setIndex].ColorFields = colorFieldNew.ToArray();

                            Zalterix.Object.ColorFieldSet tempColor = new ColorFieldSet();
                            tempColor.ColorFields = colorDeletedItemSetListSub.ToArray();
                            colorDeletedItemSetList.Add(tempColor);
                        }
                    }

                    // Delete the field values that are removed.

                    color.ColorFieldSetArray = colorFieldSet;
                    colorFieldsPanel1.LoadFields(this.m_bookFieldSetArray, color.ColorFieldSetArray, colorDeletedItemSetList.ToArray(), null, false);
                }
                else
                {
                    colorFieldsPanel1.LoadFields(this.m_bookFieldSetArray, null, null, null, false);
                }

                // The properties text is rebuilt from the edited book sets, so it matches the
                // dialog result.
                this.propertiesValue2.Text = this.makeFieldNamesCSVString(this.m_bookFieldSetArray);

                // Controls are refreshed after the panel and text are reloaded.
                this.updateControls(false, false);
            }
        }


        #endregion      


        #region Tree view

        private void colorTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)

        {
        }

        public TreeNode getSelectedColorBookTN()
        {
            return loadedColorBookNodeEx;
        }
        public void setSelectedColorBookTN(TreeNode tn)
        {
            loadedColorBookNodeEx = tn;
        }

        public ColorBranchTreeNode getSelectedCBTN()
        {
            // This returns null when no node is loaded or when the node's Tag is not a
            // ColorBranchTreeNode.
            return loadedColorBookNodeEx?.Tag as ColorBranchTreeNode;
        }

        #endregion
        
        #region clean up

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, not from a finalizer,
        /// before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion


    }
}
