/*
 * Builds a dialog that lists colorants one row each: a color swatch, a name, a whole-number
 * reduction percentage, an optional cup weight and cup size, and a radio button that marks one
 * colorant as clear. Rows are added with AddRowData. The Get methods then read each row back by
 * zero-based index. Row 0 fills the designer's controls. Each later row copies their layout into
 * scrollPanel under names that end in the one-based row number, and every lookup finds a row's
 * controls again by that name. Cup sizes and weight units are read from the chroma database with
 * the first row and cached for later rows and conversions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
   public class ImportColorantsDlg : Form
   {
      /// <summary>
      /// hideClear removes the clear-colorant column and its check for the dialog's whole lifetime,
      /// because later rows read m_hideClearControls to decide whether to create a radio button.
      /// </summary>
      public ImportColorantsDlg(bool hideClear = false)
      {
         InitializeComponent();

         // Only the row-1 designer controls are wired here; AddRowData attaches the same handlers
         // to each row it creates.
         reductionTextBox1.LostFocus     += new EventHandler(reductionTextBox_LostFocus);
         reductionTextBox1.KeyPress      += new KeyPressEventHandler(handleIntegerKeyPress);
         weightTextBox1   .LostFocus     += new EventHandler(weightTextBox_LostFocus);
         weightTextBox1   .KeyPress      += new KeyPressEventHandler(handleFloatKeyPress);
         okButton.Click                  += new EventHandler(OkButton_Click);

         m_hideClearControls = hideClear;
         if (m_hideClearControls)
         {
            hideClearControls();
         }

         // Set after hideClearControls so the wording matches the visible columns; AddRowData may
         // append a sentence to it later.
         descriptionLabel.Text = (m_hideClearControls) ? Strings.MasterLocalizationList.ImportColorantsNoClearDescription : Strings.MasterLocalizationList.ImportColorantsDescription;

         Width = Int32.MaxValue;
      }

      /// <summary>
      /// Fills one cup combo box with a leading None entry followed by each cached cup. It selects
      /// the cup whose volume rounds to the same whole millilitre as cupSize_ml, and otherwise
      /// selects None at index 0.
      /// </summary>
      private void loadCupsMenu(ComboBox comboBox, double? cupSize_ml = null)
      {
         // Loaded once and cached; a null result becomes an empty array so later code can test
         // Length instead of null.
         if (m_cupSizes == null)
         {
            m_cupSizes = ChromaDatabase.GlobalChromaDatabase.SelectSmartInkCupSizes();

            if (m_cupSizes == null)
               m_cupSizes = new InkCupSize[0];
         }

         comboBox.Items.Clear();

         comboBox.Items.Add(Strings.StringConstants.None2);
         int selected = 0;
         // With no cups, nothing is selected, so the box holds only None with no selection and
         // GetCupVolumeML returns null for it.
         if (m_cupSizes.Length > 0)
         {
            foreach (InkCupSize cup in m_cupSizes)
            {
               if (cupSize_ml.HasValue)
               {
                  if (Math.Round(cup.VolumeMilliliters, 0) == Math.Round(cupSize_ml.Value, 0))
                  {
                     // Items.Count before the Add equals the index this cup is about to get, since
                     // None sits at 0. For cups 100, 250 and 500 with cupSize_ml 249.6, 250 goes
                     // in at index 2. If several cups round alike, the last one wins.
                     selected = comboBox.Items.Count;
                  }
               }

               comboBox.Items.Add(cup.ToString());
            }

            if (selected != -1)
            {
               comboBox.SelectedIndex = selected;
            }
         }
      }

      private void hideClearControls()
      {
         clearLabel.Hide();
         radioButton1.Hide();

         // Prevent the form from shrinking smaller than the horizontal-most control on the form
         MinimumSize = new Size(percentLabel.Right + 40, MinimumSize.Height);
         Width = MinimumSize.Width;
      }

      /// <summary>
      /// okButton has DialogResult OK from the designer, so the button already asks the dialog to
      /// close before this handler runs. Each failed check sets DialogResult back to None to keep
      /// the dialog open, then shows a warning.
      /// </summary>
      private void OkButton_Click(object sender, EventArgs e)
      {
         for (int i = 0; i < NumRows; i++)
         {
            // A row passes only with a whole-number reduction; blank or non-integer text gives
            // null here.
            if (!GetReductionPercent(i).HasValue)
            {
               DialogResult = DialogResult.None;
               MessageBox.Show(this, Strings.MasterLocalizationList.PleaseEnterReductionPercentage, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
               return;
            }

            var weightGrams = GetCupWeightGrams(i);
            var cupSize = GetCupVolumeML(i);
            // Weight and cup size must be both given or both empty, so a weight of 12 with None
            // selected is rejected. Rows that have no weight or cup controls return null for both
            // and pass.
            if (!(((weightGrams.HasValue == false) && (cupSize.HasValue == false)) ||
                  ((weightGrams.HasValue == true) && (cupSize.HasValue == true))))
            {
               DialogResult = DialogResult.None;
               MessageBox.Show(this, Strings.MasterLocalizationList.CupSizeAndWeightWarning, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
               return;
            }
         }

         // A clear row is required only when the clear column is shown.
         if ((!m_hideClearControls) && (GetIsClearIndex() == -1))
         {
            DialogResult = DialogResult.None;
            MessageBox.Show(this, Strings.MasterLocalizationList.PleaseMarkAColorant, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
         }

         DialogResult = DialogResult.OK;
      }

      /// <summary>
      /// Runs on every activation, so coming back to the dialog moves focus to the first reduction
      /// box and selects its text.
      /// </summary>
      protected override void OnActivated(EventArgs e)
      {
         base.OnActivated(e);

         reductionTextBox1.Focus();
         reductionTextBox1.SelectAll();
      }

      /// <summary>
      /// Appends one row. reductionPercent is a fraction (0.85 shows as 85), weight_grams is shown
      /// in the database's weight units, and cupSize_ml is matched to the nearest whole millilitre.
      /// NumRows drives names, positions and tab order, so rows appear in call order.
      /// </summary>
      public void AddRowData(Color color, string name, decimal? reductionPercent, double? weight_grams, double? cupSize_ml, bool isClear = false)
      {
         int vertSpacing;
         Label swatch;
         Label label;
         TextBox reductionTextBox;

         if (NumRows == 0)
         {
            swatch1.BackColor = color;
            label1.Text = name;
            setReductionPercent(NumRows, reductionPercent);
            radioButton1.Checked = isClear;
            reductionTextBox1.TabIndex = NumRows;

            // The first row loads the cup sizes, and only then is the optional-entry sentence
            // appended, so it is added at most once.
            if (m_cupSizes == null)
            {
               m_cupSizes = ChromaDatabase.GlobalChromaDatabase.SelectSmartInkCupSizes();

               if (m_cupSizes == null)
                  m_cupSizes = new InkCupSize[0];

               if (m_cupSizes.Length > 0)
               {
                  descriptionLabel.Text += " " + Strings.MasterLocalizationList.ImportColorantsOptionEnterWeightAndCupSize;
               }
            }

            // Fetched once and reused by setWeight and GetCupWeightGrams for every row.
            if (m_weightUnits == null)
            {
               m_weightUnits = ChromaDatabase.GlobalChromaDatabase.SelectSmartInkStandardWeightUnits(false);
               cupSizeAndWeightLabel.Text = String.Format(Strings.MasterLocalizationList.CupSizeAndWeightHeader + "*", m_weightUnits);
            }

            // Without cup sizes, the row-1 weight and cup controls are hidden, and later rows
            // never create them.
            if (m_cupSizes.Length == 0)
            {
               cupSizeAndWeightLabel.Hide();
               weightTextBox1.Hide();
               cupComboBox1.Hide();
               cupSizeAndWeightFootNote.Hide();
            }
            else
            {
               cupSizeAndWeightLabel.Show();
               weightTextBox1.Show();
               cupComboBox1.Show();
               cupSizeAndWeightFootNote.Show();

               loadCupsMenu(cupComboBox1, cupSize_ml);
               setWeight(NumRows, weight_grams);
            }
         }
         else
         {
            // Each row sits one swatch height plus its vertical margin below the previous one.
            // With a 20-pixel swatch and 3-pixel top and bottom margins, the third row (NumRows 2)
            // starts at 52.
            vertSpacing = swatch1.Height +
            // Previous row:
            swatch1.Margin.Vertical;

            // Add swatch:
            {
               swatch = new Label();
               // This one-based suffix is the only link between a control and its row: the find
               // helpers and GetIsClearIndex rebuild the row index from it.
               swatch.Name = "swatch" + (NumRows + 1);
               swatch.AutoSize = swatch1.AutoSize;
               swatch.Size = swatch1.Size;
               swatch.Left = swatch1.Left;
               swatch.Top = NumRows * vertSpacing;
               scrollPanel.Controls.Add(swatch);

               swatch.BackColor = color;
            }

            // Add label:
            {
               label = new Label();
               label.Name = "label" + (NumRows + 1);
               label.AutoSize = label1.AutoSize;
               label.Left = label1.Left;
               // Center against swatch:
               label.Top = swatch.Top + swatch.Height / 2 - label.Height / 2;
               label.Anchor = label1.Anchor;
               label.Width = label1.Width;
               scrollPanel.Controls.Add(label);

               label.Text = name;
            }

            //Add reduction:
            {
               reductionTextBox = new TextBox();
               reductionTextBox.Name = "reductionTextBox"  + (NumRows + 1);
               reductionTextBox.Size = reductionTextBox1.Size;
               // Vertical centering uses integer halves: a 23-pixel box beside a 20-pixel swatch
               // at Top 52 lands at 52 + 10 - 11 = 51.
               reductionTextBox.Left = reductionTextBox1.Left;
               // Center against swatch
               reductionTextBox.Top = swatch.Top + swatch.Height / 2 - reductionTextBox.Height / 2;
               reductionTextBox.Anchor = reductionTextBox1.Anchor;
               reductionTextBox.LostFocus += new EventHandler(reductionTextBox_LostFocus);
               reductionTextBox.KeyPress  += new KeyPressEventHandler(handleIntegerKeyPress);
               scrollPanel.Controls.Add(reductionTextBox);

               // Must follow the Add above, because setReductionPercent finds the box by name
               // inside scrollPanel.
               setReductionPercent(NumRows, reductionPercent);
            }

            if (m_cupSizes.Length > 0)
            {
               // Add weight
               {
                  TextBox weightTextBox = new TextBox();
                  weightTextBox.Name = "weightTextBox" + (NumRows + 1);
                  weightTextBox.Size = weightTextBox1.Size;
                  weightTextBox.Left = weightTextBox1.Left;
                  weightTextBox.Top = swatch.Top + swatch.Height / 2 - weightTextBox.Height / 2;
                  weightTextBox.Anchor = weightTextBox1.Anchor;
                  weightTextBox.LostFocus += new EventHandler(weightTextBox_LostFocus);
                  weightTextBox.KeyPress  += new KeyPressEventHandler(handleFloatKeyPress);
                  scrollPanel.Controls.Add(weightTextBox);

                  // Also follows its Add, so that setWeight can find the box by name.
                  setWeight(NumRows, weight_grams);
               }

               // Add cup size
               {
                  ComboBox comboBox = new ComboBox();
                  comboBox.Cursor = cupComboBox1.Cursor;
                  comboBox.DropDownStyle = cupComboBox1.DropDownStyle;
                  comboBox.Name = "cupComboBox" + (NumRows + 1);
                  comboBox.Size = cupComboBox1.Size;
                  comboBox.Left = cupComboBox1.Left;
                  comboBox.Top = swatch.Top + swatch.Height / 2 - comboBox.Height / 2;
                  comboBox.Anchor = cupComboBox1.Anchor;

                  // Filled before it is added, since loadCupsMenu works on the control passed in
                  // rather than looking it up by name.
                  loadCupsMenu(comboBox, cupSize_ml);

                  scrollPanel.Controls.Add(comboBox);
               }
            }

            if (!m_hideClearControls)
            {
               // Add radioButton:
               {
                  // All radio buttons share scrollPanel as their parent, so WinForms treats them
                  // as one group and checking one unchecks the others. If several rows pass
                  // isClear true, the last one added stays checked.
                  RadioButton radioButton = new RadioButton();
                  radioButton.Name = "radioButton" + (NumRows + 1);
                  radioButton.Cursor = this.radioButton1.Cursor;
                  radioButton.Size = radioButton1.Size;
                  radioButton.Left = radioButton1.Left;
                  // Center against swatch
                  radioButton.Top = swatch.Top + swatch.Height / 2 - radioButton.Height / 2;
                  scrollPanel.Controls.Add(radioButton);

                  radioButton.Checked = isClear;
               }
            }

            // Tab order follows row order through the reduction boxes.
            reductionTextBox.TabIndex = NumRows;
         }
         // Incremented last, so everything above uses the old count as the new row's zero-based
         // index.
         ++NumRows;
      }

      /// <summary>
      /// Valid row indexes for the Get methods run from 0 to NumRows - 1.
      /// </summary>
      public int NumRows
      {
         get;
         private set;
      }

      /// <summary>
      /// Returns null when no row with this index exists.
      /// </summary>
      public string GetColorName(int rowIndex)
      {
         Label label = findNameAtRow(rowIndex);
         if (label == null)
            return null;
         else
            return label.Text;
      }

      /// <summary>
      /// Turns the typed whole percentage into a fraction capped at 1: "85" gives 0.85 and "150"
      /// gives 1. Blank or non-integer text, or a missing box, gives null. Only the upper bound is
      /// applied, so "-5" gives -0.05.
      /// </summary>
      public decimal? GetReductionPercent(int rowIndex)
      {
         int pctPerDecimal = 100;
         TextBox textBox = findReductionTextBoxAtRow(rowIndex);
         if (textBox == null)
            return null;
         else
         {
            decimal? value = null;

            int intValue;
            string text = textBox.Text.Trim();
            if (!String.IsNullOrEmpty(text))
            {
               if (Int32.TryParse(text, out intValue))
               {
                  value = ((decimal)Math.Min(100, intValue)) / (decimal)pctPerDecimal;
               }
            }

            return value;
         }
      }

      /// <summary>
      /// Parses the typed weight with the current culture and converts it from the display units to
      /// grams. Blank or unparsable text, or a missing box, gives null.
      /// </summary>
      public double? GetCupWeightGrams(int rowIndex)
      {
         TextBox textBox = findWeightTextBoxAtRow(rowIndex);
         if (textBox == null)
            return null;
         else
         {
            string text = textBox.Text.Trim();
            if (!string.IsNullOrEmpty(text))
            {
               double value;
               if (Double.TryParse(text, out value))
               {
                  return InkCupSize.ConvertWeightToGrams(value, m_weightUnits);
               }
            }
            return null;
         }
      }

      /// <summary>
      /// Maps the selected text back to a cup by comparing it with each cup's ToString, and the
      /// first match wins. It returns null when the row has no combo box, nothing is selected, or
      /// no cup's text matches.
      /// </summary>
      public double? GetCupVolumeML(int rowIndex)
      {
         ComboBox comboBox = findCupComboBoxAtRow(rowIndex);
         if ((comboBox != null) && (comboBox.Items.Count > 0) && (comboBox.SelectedItem != null))
         {
            string text = comboBox.SelectedItem as string;
            foreach (InkCupSize cup in m_cupSizes)
            {
               if (cup.ToString() == text)
               {
                  return cup.VolumeMilliliters;
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Returns the zero-based row of the checked radio button by parsing its name suffix, so
      /// "radioButton3" gives 2. It returns -1 when the clear column is hidden or nothing is
      /// checked.
      /// </summary>
      public int GetIsClearIndex()
      {
         if (m_hideClearControls)
            return -1;

         foreach (Control control in scrollPanel.Controls)
         {
            if (control is RadioButton)
            {
               RadioButton radioButton = control as RadioButton;
               if (radioButton.Checked)
               {
                  int index = -1;
                  string rowIndexText = radioButton.Name.Remove(0, "radioButton".Length);
                  // If the suffix fails to parse, TryParse leaves 0 and the decrement gives -1,
                  // the same as no selection.
                  Int32.TryParse(rowIndexText, out index);
                  index--;

                  return index;
               }
            }
         }

         return -1;
      }

      /// <summary>
      /// Shows a fraction as a whole percentage clamped to 0–100: 0.857 shows "86" and 1.2 shows
      /// "100". Null empties the box.
      /// </summary>
      private void setReductionPercent(int rowIndex, decimal? percent)
      {
         TextBox textBox = findReductionTextBoxAtRow(rowIndex);
         if (textBox != null)
         {
            if (!percent.HasValue)
               textBox.Text = String.Empty;
            else
               textBox.Text = Math.Max(0, Math.Min((decimal)100 * percent.Value, 100)).ToString("0");
         }
      }

      /// <summary>
      /// Searches only scrollPanel's direct children for the one-based name and returns null for a
      /// row that was never created; the other find helpers follow the same pattern.
      /// </summary>
      private TextBox findReductionTextBoxAtRow(int rowIndex)
      {
         string name = "reductionTextBox" + (rowIndex + 1);
         Control[] controls = scrollPanel.Controls.Find(name, false);
         if (controls.Length > 0)
            return controls[0] as TextBox;
         else
            return null;
      }

      /// <summary>
      /// Shows grams in the database's weight units, rounded to two decimals.
      /// </summary>
      private void setWeight(int rowIndex, double? weight_grams)
      {
         TextBox textBox = findWeightTextBoxAtRow(rowIndex);
         if (textBox != null)
         {
            if (!weight_grams.HasValue)
            {
               textBox.Text = String.Empty;
            }
            else
            {
               double weightValue = InkCupSize.ConvertWeightFromGrams(weight_grams.Value, m_weightUnits);
               textBox.Text = Math.Round(weightValue, 2).ToString();
            }
         }
      }

      private TextBox findWeightTextBoxAtRow(int rowIndex)
      {
         string name = "weightTextBox" + (rowIndex + 1);
         Control[] controls = scrollPanel.Controls.Find(name, false);
         if (controls.Length > 0)
            return controls[0] as TextBox;
         else
            return null;
      }

      private ComboBox findCupComboBoxAtRow(int rowIndex)
      {
         string name = "cupComboBox" + (rowIndex + 1);
         Control[] controls = scrollPanel.Controls.Find(name, false);
         if (controls.Length > 0)
            return controls[0] as ComboBox;
         else
            return null;
      }

      private Label findNameAtRow(int rowIndex)
      {
         string name = "label" + (rowIndex + 1);
         Control[] controls = scrollPanel.Controls.Find(name, false);
         if (controls.Length > 0)
            return controls[0] as Label;
         else
            return null;
      }

      /// <summary>
      /// On leaving the box, values above 100 become "100" and negatives are blanked. Text that is
      /// not an integer stays as typed, and GetReductionPercent then returns null for it.
      /// </summary>
      private void reductionTextBox_LostFocus(object sender, EventArgs e)
      {
         int value;
         TextBox textBox = sender as TextBox;
         if (Int32.TryParse(textBox.Text.Trim(), out value))
         {
            if (value > 100)
               textBox.Text = "100";
            else if(value < 0)
               textBox.Text = "";
         }
      }

      /// <summary>
      /// Only text that parses as a whole number is checked; negatives are blanked, and any other
      /// text stays unchanged.
      /// </summary>
      private void weightTextBox_LostFocus(object sender, EventArgs e)
      {
         int value;
         TextBox textBox = sender as TextBox;
         if (Int32.TryParse(textBox.Text.Trim(), out value))
         {
            if (value < 0)
               textBox.Text = "";
         }
      }

      /// <summary>
      /// Lets digits and control keys such as Backspace through and swallows everything else, so a
      /// minus sign or decimal point cannot be typed. The back color is reset to white whether or
      /// not the key is accepted.
      /// </summary>
      private void handleIntegerKeyPress(object sender, KeyPressEventArgs e)
      {
         if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
         {
            e.Handled = true;
         }

         TextBox textBox = sender as TextBox;
         textBox.BackColor = Color.White;
      }

      /// <summary>
      /// Same filter, but it also allows the first character of the input language's decimal
      /// separator. Nothing stops a second separator from being typed; GetCupWeightGrams then fails
      /// to parse the text and returns null.
      /// </summary>
      private void handleFloatKeyPress(object sender, KeyPressEventArgs e)
      {
         char decimalSeparator = Application.CurrentInputLanguage.Culture.NumberFormat.NumberDecimalSeparator[0];

         if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != decimalSeparator))
         {
            e.Handled = true;
         }

         TextBox textBox = sender as TextBox;
         textBox.BackColor = Color.White;
      }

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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportColorantsDlg));
         this.scrollPanel = new System.Windows.Forms.Panel();
         this.cupComboBox1 = new System.Windows.Forms.ComboBox();
         this.weightTextBox1 = new System.Windows.Forms.TextBox();
         this.radioButton1 = new System.Windows.Forms.RadioButton();
         this.reductionTextBox1 = new System.Windows.Forms.TextBox();
         this.label1 = new System.Windows.Forms.Label();
         this.swatch1 = new System.Windows.Forms.Label();
         this.percentLabel = new System.Windows.Forms.Label();
         this.clearLabel = new System.Windows.Forms.Label();
         this.okButton = new System.Windows.Forms.Button();
         this.cancelButton = new System.Windows.Forms.Button();
         this.descriptionLabel = new System.Windows.Forms.Label();
         this.borderPanel = new System.Windows.Forms.Panel();
         this.cupSizeAndWeightLabel = new System.Windows.Forms.Label();
         this.cupSizeAndWeightFootNote = new System.Windows.Forms.Label();
         this.scrollPanel.SuspendLayout();
         this.borderPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // scrollPanel
         // 
         resources.ApplyResources(this.scrollPanel, "scrollPanel");
         this.scrollPanel.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
         this.scrollPanel.Controls.Add(this.cupComboBox1);
         this.scrollPanel.Controls.Add(this.weightTextBox1);
         this.scrollPanel.Controls.Add(this.radioButton1);
         this.scrollPanel.Controls.Add(this.reductionTextBox1);
         this.scrollPanel.Controls.Add(this.label1);
         this.scrollPanel.Controls.Add(this.swatch1);
         this.scrollPanel.Name = "scrollPanel";
         // 
         // cupComboBox1
         // 
         this.cupComboBox1.Cursor = System.Windows.Forms.Cursors.Hand;
         this.cupComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cupComboBox1.FormattingEnabled = true;
         resources.ApplyResources(this.cupComboBox1, "cupComboBox1");
         this.cupComboBox1.Name = "cupComboBox1";
         // 
         // weightTextBox1
         // 
         this.weightTextBox1.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.weightTextBox1, "weightTextBox1");
         this.weightTextBox1.Name = "weightTextBox1";
         // 
         // radioButton1
         // 
         resources.ApplyResources(this.radioButton1, "radioButton1");
         this.radioButton1.Cursor = System.Windows.Forms.Cursors.Hand;
         this.radioButton1.Name = "radioButton1";
         this.radioButton1.TabStop = true;
         this.radioButton1.UseVisualStyleBackColor = true;
         // 
         // reductionTextBox1
         // 
         this.reductionTextBox1.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(this.reductionTextBox1, "reductionTextBox1");
         this.reductionTextBox1.Name = "reductionTextBox1";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // swatch1
         // 
         this.swatch1.BackColor = System.Drawing.Color.Red;
         resources.ApplyResources(this.swatch1, "swatch1");
         this.swatch1.Name = "swatch1";
         // 
         // percentLabel
         // 
         resources.ApplyResources(this.percentLabel, "percentLabel");
         this.percentLabel.Name = "percentLabel";
         // 
         // clearLabel
         // 
         resources.ApplyResources(this.clearLabel, "clearLabel");
         this.clearLabel.Name = "clearLabel";
         // 
         // okButton
         // 
         resources.ApplyResources(this.okButton, "okButton");
         this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.okButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
         this.okButton.Name = "okButton";
         this.okButton.UseVisualStyleBackColor = true;
         // 
         // cancelButton
         // 
         resources.ApplyResources(this.cancelButton, "cancelButton");
         this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.UseVisualStyleBackColor = true;
         // 
         // descriptionLabel
         // 
         resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
         this.descriptionLabel.Name = "descriptionLabel";
         // 
         // borderPanel
         // 
         resources.ApplyResources(this.borderPanel, "borderPanel");
         this.borderPanel.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
         this.borderPanel.Controls.Add(this.scrollPanel);
         this.borderPanel.Name = "borderPanel";
         // 
         // cupSizeAndWeightLabel
         // 
         resources.ApplyResources(this.cupSizeAndWeightLabel, "cupSizeAndWeightLabel");
         this.cupSizeAndWeightLabel.Name = "cupSizeAndWeightLabel";
         // 
         // cupSizeAndWeightFootNote
         // 
         resources.ApplyResources(this.cupSizeAndWeightFootNote, "cupSizeAndWeightFootNote");
         this.cupSizeAndWeightFootNote.Name = "cupSizeAndWeightFootNote";
         // 
         // ImportColorantsDlg
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
         this.Controls.Add(this.cupSizeAndWeightFootNote);
         this.Controls.Add(this.cupSizeAndWeightLabel);
         this.Controls.Add(this.clearLabel);
         this.Controls.Add(this.percentLabel);
         this.Controls.Add(this.borderPanel);
         this.Controls.Add(this.descriptionLabel);
         this.Controls.Add(this.cancelButton);
         this.Controls.Add(this.okButton);
         this.ForeColor = System.Drawing.Color.FromArgb(28, 28, 28);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ImportColorantsDlg";
         this.ShowIcon = false;
         this.scrollPanel.ResumeLayout(false);
         this.scrollPanel.PerformLayout();
         this.borderPanel.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      /// <summary>
      /// Set once in the constructor; it decides whether radio buttons are created and whether a
      /// clear row is required.
      /// </summary>
      private bool m_hideClearControls;
      /// <summary>
      /// Cup list shared by every row's combo box and by GetCupVolumeML; null until the first row
      /// is built, never null afterwards.
      /// </summary>
      private InkCupSize[] m_cupSizes;
      /// <summary>
      /// Null until the first AddRowData call.
      /// </summary>
      private string m_weightUnits;

      /// <summary>
      /// Holds every row's controls; all name lookups search only its direct children.
      /// </summary>
      private System.Windows.Forms.Panel scrollPanel;
      /// <summary>
      /// Row-1 controls placed by the designer; later rows copy their size, left position and
      /// anchor.
      /// </summary>
      private System.Windows.Forms.RadioButton radioButton1;
      private System.Windows.Forms.TextBox reductionTextBox1;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label swatch1;
      private System.Windows.Forms.Label percentLabel;
      private System.Windows.Forms.Label clearLabel;
      private System.Windows.Forms.Button okButton;
      private System.Windows.Forms.Button cancelButton;
      private System.Windows.Forms.Label descriptionLabel;
      private System.Windows.Forms.Panel borderPanel;
      private System.Windows.Forms.Label cupSizeAndWeightLabel;
      private System.Windows.Forms.ComboBox cupComboBox1;
      private System.Windows.Forms.TextBox weightTextBox1;
      private System.Windows.Forms.Label cupSizeAndWeightFootNote;
      private System.ComponentModel.IContainer components = null;
   }
}
