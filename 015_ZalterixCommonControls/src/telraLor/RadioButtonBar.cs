/*
 * Acts as a single-choice selector made of flat buttons placed side by side, or stacked when
 * IsVertical is set. Assigning ButtonTitles or ButtonImages removes the old buttons and builds new
 * ones. Each button's Tag holds its index. A click stores that index, restyles every button, and
 * raises SelectedIndexChanged. Resizing lays the buttons out again so they fill the control. Next
 * to each other the buttons overlap by one pixel so they share a single border line. Each button
 * paints itself in Button_Paint, and lighter colors are used while the control is disabled.
 * IsVertical and BorderColor are read when buttons are created, so set them before assigning
 * titles or images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;

using Zalterix.Object;

namespace telraLor
{
  public class RadioButtonBar : UserControl
  {
    private IContainer components = null;
    /// <summary>
    /// Starts at 0, so the first button looks selected as soon as buttons exist.
    /// </summary>
    private int m_selectedIndex;
    /// <summary>
    /// Size of one button along the layout axis, recomputed whenever buttons are built or the
    /// control is resized.
    /// </summary>
    private int m_buttonWidth;
    private int m_buttonHeight;
    private Font m_normalFont;
    private Font m_selectedFont;

    private List<Button> m_buttonList = new List<Button>();

    public event EventHandler SelectedIndexChanged;

    /// <summary>
    /// Copied into each button only when it is created.
    /// </summary>
    public Color BorderColor { get; set; }
    public Color SelectedBackColor { get; set; }
    public Color SelectedForeColor { get; set; }
    public bool IsVertical { get; set; }

    public RadioButtonBar()
    {
      SelectedBackColor = Color.FromArgb(204, 232, 255);
      SelectedForeColor = Color.FromArgb(28, 28, 28);
      BorderColor = Color.LightGray;
      IsVertical = false;
      m_buttonHeight = 25;

      InitializeComponent();

      // Handlers are attached after InitializeComponent so its own size setup does not trigger a
      // layout.
      this.SizeChanged += new EventHandler(RadioButtonBar_SizeChanged);
      this.EnabledChanged += new EventHandler(RadioButtonBar_EnabledChanged);

      // Read after InitializeComponent has set the Segoe UI font. The selected font is the
      // Semibold face of the same size, or a bold copy of the font for other families.
      m_normalFont = this.Font;
      if (m_normalFont.Name.Contains("Segoe UI"))
      {
        m_selectedFont = new Font("Segoe UI Semibold", m_normalFont.Size);
      }
      else
      {
        m_selectedFont = new Font(m_normalFont, FontStyle.Bold);
      }

      updateButtonsToShowSelection();
    }

    /// <summary>
    /// Repaints so that Button_Paint switches to or from the lighter disabled colors.
    /// </summary>
    private void RadioButtonBar_EnabledChanged(object sender, EventArgs e)
    {
      this.Refresh();
    }

    /// <summary>
    /// Splits the control evenly and pulls each button back one pixel onto the previous one. The
    /// last button takes whatever space remains. For example, a width of 189 with 3 buttons gives a
    /// width of 63 each, Lefts of 0, 62 and 124, and a last width of 65.
    /// </summary>
    private void RadioButtonBar_SizeChanged(object sender, EventArgs e)
    {
      if (m_buttonList.Count > 0)
      {
        if (IsVertical)
        {
          m_buttonWidth = this.Width;
          m_buttonHeight = this.Height / m_buttonList.Count;
        }
        else
        {
          m_buttonWidth = this.Width / m_buttonList.Count;
          m_buttonHeight = this.Height;
        }

        for (int i = 0; i < m_buttonList.Count; i++)
        {
          m_buttonList[i].Width = m_buttonWidth;
          m_buttonList[i].Height = m_buttonHeight;
          if (IsVertical)
          {
            if (i > 0)
            {
              // draw overlapping edges
              m_buttonList[i].Top = m_buttonList[i-1].Bottom - 1;
            }

            if (i == m_buttonList.Count - 1)
            {
              m_buttonList[i].Height = this.Height - m_buttonList[i].Top;
            }
          }
          else
          {
            if (i > 0)
            {
              // draw overlapping edges
              m_buttonList[i].Left = m_buttonList[i-1].Right - 1;
            }

            if (i == m_buttonList.Count - 1)
            {
              m_buttonList[i].Width = this.Width - m_buttonList[i].Left;
            }
          }
        }
      }
    }

    /// <summary>
    /// Clicking the button that is already selected neither restyles nor raises the event.
    /// </summary>
    private void Button_Click(object sender, EventArgs e)
    {
      int index = (int)((Button)sender).Tag;
      if (index != m_selectedIndex)
      {
        m_selectedIndex = index;
        updateButtonsToShowSelection();
        if (SelectedIndexChanged != null)
        {
          SelectedIndexChanged(this, new EventArgs());
        }
      }
    }

    /// <summary>
    /// Keeps hue and saturation and doubles the third HSB component, capped at 1.0. For example,
    /// 0.3 becomes 0.6 and 0.7 becomes 1.0.
    /// </summary>
    private Color makeDisabledColor(Color color)
    {
      var HSB = Zalterix.Object.ColorLib.ColorToHSB(color);
      HSB[2] = Math.Min(1.0, 2.0 * HSB[2]);
      return ColorLib.HSBToColor(HSB[0], HSB[1], HSB[2]);
    }

    /// <summary>
    /// Buttons other than the selected one take the control's own BackColor and ForeColor.
    /// </summary>
    private void updateButtonsToShowSelection()
    {
      for (int i = 0; i < m_buttonList.Count; i++)
      {
        if (i == m_selectedIndex)
        {
          m_buttonList[i].BackColor = SelectedBackColor;
          m_buttonList[i].ForeColor = SelectedForeColor;
          m_buttonList[i].Font = m_selectedFont;
        }
        else
        {
          m_buttonList[i].BackColor = this.BackColor;
          m_buttonList[i].ForeColor = this.ForeColor;
          m_buttonList[i].Font = m_normalFont;
        }
      }
    }

    public string[] ButtonTitles
    {
      get
      {
        string[] titles = new string[m_buttonList.Count];
        for (int i = 0; i < titles.Length; i++)
        {
          titles[i] = m_buttonList[i].Text;
        }
        return titles;
      }

      // The value must hold at least one title, because the button size divides by its length.
      set
      {
        clearButtons();
        if (IsVertical)
        {
          m_buttonHeight = this.Height / value.Length;
        }
        else
        {
          m_buttonWidth = this.Width / value.Length;
        }

        for (int i = 0; i < value.Length; i++)
        {
          bool isLast = (i == value.Length - 1);
          addButton(value[i], isLast);
        }

        updateButtonsToShowSelection();
      }
    }

    public Image[] ButtonImages
    {
      // A null value leaves the bar with no buttons.
      set
      {
        clearButtons();
        if (value != null)
        {
          if (IsVertical)
          {
            m_buttonHeight = this.Height / value.Length;
          }
          else
          {
            m_buttonWidth = this.Width / value.Length;
          }

          for (int i = 0; i < value.Length; i++)
          {
            bool isLast = (i == value.Length - 1);
            addButton(value[i], isLast);
          }

          updateButtonsToShowSelection();
        }
      }
    }

    public int SelectedIndex
    {
      get
      {
        return m_selectedIndex;
      }

      // Restyles only. No range check is made and SelectedIndexChanged is not raised, so an index
      // outside the list leaves every button unselected.
      set
      {
        m_selectedIndex = value;
        updateButtonsToShowSelection();
      }
    }

    /// <summary>
    /// Walks backwards so that RemoveAt does not shift the controls not yet visited. Only Button
    /// controls are removed.
    /// </summary>
    private void clearButtons()
    {
      for (int i = this.Controls.Count - 1; i >= 0; i--)
      {
        if (this.Controls[i] is Button)
        {
          this.Controls.RemoveAt(i);
        }
      }

      m_buttonList.Clear();
    }

    /// <summary>
    /// The button's index is the list count before it is added. Each button is shifted back by its
    /// index to overlap the previous border, and the last one gets the control size minus the
    /// earlier full sizes. For example, a width of 189 with 3 titles gives Lefts of 0, 62 and 124.
    /// </summary>
    private void addButton(string title, bool isLast)
    {
      Button button = new Button();
      button.Tag = m_buttonList.Count;
      button.Text = title;
      button.Cursor = Cursors.Hand;
      button.BackColor = this.BackColor;
      button.ForeColor = Color.Black;
      button.FlatStyle = FlatStyle.Flat;
      button.FlatAppearance.BorderColor = BorderColor;
      button.FlatAppearance.BorderSize = 1;
      button.UseVisualStyleBackColor = false;
      if (IsVertical)
      {
        button.Width = this.Width;
        button.Height = isLast ? this.Height - (m_buttonList.Count * m_buttonHeight) : m_buttonHeight;
        button.Left = 0;
        button.Top = (m_buttonList.Count * m_buttonHeight) - m_buttonList.Count;
      }
      else
      {
        button.Width = isLast ? this.Width - (m_buttonList.Count * m_buttonWidth) : m_buttonWidth;
        button.Height = this.Height;
        button.Left = (m_buttonList.Count * m_buttonWidth) - m_buttonList.Count;
        button.Top = 0;
      }
      button.Font = this.Font;
      button.TabStop = false;
      button.Paint += new PaintEventHandler(Button_Paint);
      button.Click += new EventHandler(Button_Click);
      this.Controls.Add(button);
      m_buttonList.Add(button);
    }

    private void addButton(Image image, bool isLast)
    {
      Button button = new Button();
      button.Tag = m_buttonList.Count;
      button.Image = image;
      button.ImageAlign = ContentAlignment.MiddleCenter;
      button.Cursor = Cursors.Hand;
      button.BackColor = this.BackColor;
      button.ForeColor = Color.Black;
      button.FlatStyle = FlatStyle.Flat;
      button.FlatAppearance.BorderColor = BorderColor;
      button.FlatAppearance.BorderSize = 1;
      button.UseVisualStyleBackColor = false;
      if (IsVertical)
      {
        button.Width = this.Width;
        button.Height = isLast ? this.Height - (m_buttonList.Count * m_buttonHeight) : m_buttonHeight;
        button.Left = 0;
        button.Top = (m_buttonList.Count * m_buttonHeight) - m_buttonList.Count;
      }
      else
      {
        button.Width = isLast ? this.Width - (m_buttonList.Count * m_buttonWidth) : m_buttonWidth;
        button.Height = this.Height;
        button.Left = (m_buttonList.Count * m_buttonWidth) - m_buttonList.Count;
        button.Top = 0;
      }
      button.Font = this.Font;
      button.TabStop = false;
      button.Paint += new PaintEventHandler(Button_Paint);
      button.Click += new EventHandler(Button_Click);
      this.Controls.Add(button);
      m_buttonList.Add(button);
    }

    /// <summary>
    /// Paints the whole button, including fill, a one-pixel border inside the bounds, and a
    /// centered image or text. In the disabled state all three colors pass through
    /// makeDisabledColor.
    /// </summary>
    private void Button_Paint(object sender, PaintEventArgs e)
    {
      Button button = sender as Button;
      Rectangle buttonBounds = new Rectangle(0, 0, button.Width - 1, button.Height - 1);
      Color backColor = (this.Enabled) ? button.BackColor : makeDisabledColor(button.BackColor);
      Color foreColor = (this.Enabled) ? button.ForeColor : makeDisabledColor(button.ForeColor);
      Color borderColor = (this.Enabled) ? button.FlatAppearance.BorderColor : makeDisabledColor(button.FlatAppearance.BorderColor);
      e.Graphics.FillRectangle(new SolidBrush(backColor), buttonBounds);
      e.Graphics.DrawRectangle(new Pen(borderColor), buttonBounds);

      if (button.Image != null)
      {
        Rectangle destRect = new Rectangle();
        destRect.X = buttonBounds.Width / 2 - button.Image.Width / 2;
        destRect.Y = buttonBounds.Height / 2 - button.Image.Height / 2;
        destRect.Width = button.Image.Width;
        destRect.Height = button.Image.Height;
        e.Graphics.DrawImage(button.Image, destRect);
      }
      else
      {
        // Draw string center justified
        StringFormat stringFormat = new StringFormat();
        stringFormat.Alignment = StringAlignment.Center;
        var size = e.Graphics.MeasureString(button.Text, button.Font);
        // A negative inflate shrinks the rectangle to center the text vertically. For example, a
        // height of 25 with text height 17 gives Round(-4) = -4, so the 24 px bounds become 16 px.
        buttonBounds.Inflate(0, (int)Math.Round((size.Height - button.Height) / 2.0F));
        e.Graphics.DrawString(button.Text, button.Font, new SolidBrush(foreColor), buttonBounds, stringFormat);
      }
    }

    /// <summary>
    /// Sets the size across the layout axis (Width when vertical, Height otherwise). It then
    /// reassigns the saved titles so the buttons are rebuilt at the new size. An empty bar is left
    /// untouched.
    /// </summary>
    public void AdjustForWindowState(int height)
    {
      if ((m_buttonList == null) || (m_buttonList.Count < 1))
      {
        return;
      }
      string[] savedButtonTitles = new string[this.ButtonTitles.Length];
      this.ButtonTitles.CopyTo(savedButtonTitles, 0);
      if (IsVertical)
      {
        this.Width = height;
      }
      else
      {
        this.Height = height;
      }
      this.ButtonTitles = savedButtonTitles;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets the Segoe UI font that the constructor reads afterwards to derive the normal and
    /// selected fonts.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleMode = AutoScaleMode.None;
      this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.Name = "RadioButtonBar";
      this.Size = new Size(189, 25);
      this.ResumeLayout(false);
    }
  }
}
