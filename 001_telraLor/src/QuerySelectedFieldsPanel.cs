using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// The output fields of a query, in the order of the result columns. Each entry holds its
    /// field and the name of the criteria panel it came from (empty when the user picked it as an
    /// output only). The user can move an entry up or down; FieldMoveEvent tells the query window
    /// so it can store the new order.
    /// </summary>
    public class QuerySelectedFieldsPanel : UserControl
    {
        private class Entry
        {
            public string Name;
            public QueryFieldInfo FieldInfo;
            public override string ToString() { return FieldInfo?.FieldName ?? string.Empty; }
        }

        private readonly ListBox fieldsListBox;
        private readonly Button upButton;
        private readonly Button downButton;

        public event FieldMoveHandler FieldMoveEvent;

        public QuerySelectedFieldsPanel()
        {
            fieldsListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, BorderStyle = BorderStyle.None };
            fieldsListBox.SelectedIndexChanged += (s, e) => updateControls();
            upButton = new Button { Text = "▲", Width = 32, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            upButton.Click += (s, e) => moveSelected(-1);
            downButton = new Button { Text = "▼", Width = 32, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            downButton.Click += (s, e) => moveSelected(1);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 40, FlowDirection = FlowDirection.TopDown };
            buttons.Controls.Add(upButton);
            buttons.Controls.Add(downButton);
            Controls.Add(fieldsListBox);
            Controls.Add(buttons);
            QueryMode = QueryMode.Advanced;
            updateControls();
        }

        /// <summary>
        /// The query mode the fields are chosen for.
        /// </summary>
        public QueryMode QueryMode { get; set; }

        public int FieldCount
        {
            get { return fieldsListBox.Items.Count; }
        }

        public void AddField(string name, QueryFieldInfo fieldInfo)
        {
            fieldsListBox.Items.Add(new Entry { Name = name ?? string.Empty, FieldInfo = fieldInfo });
            updateControls();
        }

        public void RemoveField(int index)
        {
            if (index < 0 || index >= FieldCount) return;
            fieldsListBox.Items.RemoveAt(index);
            updateControls();
        }

        public void Clear()
        {
            fieldsListBox.Items.Clear();
            updateControls();
        }

        /// <summary>
        /// Name of the criteria panel the entry came from; empty for a field picked as output only.
        /// </summary>
        public string GetFieldName(int index)
        {
            return entry(index)?.Name ?? string.Empty;
        }

        public QueryFieldInfo GetFieldInfo(int index)
        {
            return entry(index)?.FieldInfo;
        }

        public void SetFieldInfo(int index, QueryFieldInfo fieldInfo)
        {
            Entry e = entry(index);
            if (e == null) return;
            e.FieldInfo = fieldInfo;
            fieldsListBox.Items[index] = e;
        }

        /// <summary>
        /// The field of the entry that came from the named criteria panel, or null.
        /// </summary>
        public QueryFieldInfo FindFieldByName(string name)
        {
            foreach (Entry e in fieldsListBox.Items)
                if (e.Name.Length > 0 && e.Name == name)
                    return e.FieldInfo;
            return null;
        }

        /// <summary>
        /// True when an entry shows the same field (by field name).
        /// </summary>
        public bool HasField(QueryFieldInfo fieldInfo)
        {
            if (fieldInfo == null) return false;
            foreach (Entry e in fieldsListBox.Items)
                if (e.FieldInfo != null && e.FieldInfo.FieldName == fieldInfo.FieldName)
                    return true;
            return false;
        }

        private Entry entry(int index)
        {
            return index >= 0 && index < FieldCount ? (Entry)fieldsListBox.Items[index] : null;
        }

        private void moveSelected(int step)
        {
            int index = fieldsListBox.SelectedIndex;
            int target = index + step;
            if (index < 0 || target < 0 || target >= FieldCount) return;
            object item = fieldsListBox.Items[index];
            fieldsListBox.Items.RemoveAt(index);
            fieldsListBox.Items.Insert(target, item);
            fieldsListBox.SelectedIndex = target;
            FieldMoveEvent?.Invoke();
        }

        private void updateControls()
        {
            int index = fieldsListBox.SelectedIndex;
            upButton.Enabled = index > 0;
            downButton.Enabled = index >= 0 && index < FieldCount - 1;
        }
    }
}
