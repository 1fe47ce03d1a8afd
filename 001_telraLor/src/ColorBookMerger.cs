using System;
using System.Collections.Generic;
using System.Linq;
using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// Records what the user changed in the open colour book since it was loaded (colours changed
    /// or deleted, their field and sample changes, the book's field names), so that a save can
    /// tell local edits from what others changed meanwhile. ClearLocalLists starts over when a
    /// book is loaded or unloaded.
    /// </summary>
    public class ColorBookMerger
    {
        private readonly List<ColorObject> m_changedColors = new List<ColorObject>();
        private readonly List<ColorObject> m_deletedColors = new List<ColorObject>();
        private readonly Dictionary<int, List<Tuple<int, string>>> m_addedFieldsByColor = new Dictionary<int, List<Tuple<int, string>>>();
        private readonly Dictionary<int, List<Tuple<int, string>>> m_editedFieldsByColor = new Dictionary<int, List<Tuple<int, string>>>();
        private readonly Dictionary<int, List<Tuple<int, string>>> m_deletedFieldsByColor = new Dictionary<int, List<Tuple<int, string>>>();
        private readonly Dictionary<int, Tuple<List<string>, List<string>, List<string>>> m_drawDownChanges = new Dictionary<int, Tuple<List<string>, List<string>, List<string>>>();
        private readonly List<Tuple<int, string>> m_addedBookFields = new List<Tuple<int, string>>();
        private readonly List<Tuple<int, string>> m_editedBookFields = new List<Tuple<int, string>>();
        private readonly List<Tuple<int, string>> m_deletedBookFields = new List<Tuple<int, string>>();

        public IReadOnlyList<ColorObject> ChangedColors { get { return m_changedColors; } }
        public IReadOnlyList<ColorObject> DeletedColors { get { return m_deletedColors; } }

        public void ClearLocalLists()
        {
            m_changedColors.Clear();
            m_deletedColors.Clear();
            m_addedFieldsByColor.Clear();
            m_editedFieldsByColor.Clear();
            m_deletedFieldsByColor.Clear();
            m_drawDownChanges.Clear();
            m_addedBookFields.Clear();
            m_editedBookFields.Clear();
            m_deletedBookFields.Clear();
        }

        /// <summary>
        /// The colour was changed; a colour is listed once, with its latest state.
        /// </summary>
        public void AddColorToLocalChangeList(ColorObject color)
        {
            if (color == null) return;
            int index = m_changedColors.FindIndex(c => sameColor(c, color));
            if (index >= 0) m_changedColors[index] = color;
            else m_changedColors.Add(color);
        }

        /// <summary>
        /// The colour was deleted; it no longer counts as changed.
        /// </summary>
        public void AddColorToLocalDeleteList(ColorObject color)
        {
            if (color == null) return;
            m_changedColors.RemoveAll(c => sameColor(c, color));
            if (!m_deletedColors.Any(c => sameColor(c, color)))
                m_deletedColors.Add(color);
        }

        /// <summary>
        /// The colour's field sets were changed: the fields added, edited and deleted (set index and
        /// field name).
        /// </summary>
        public void AddColorAndFieldNamesToLocalChangeList(ColorObject color, List<Tuple<int, string>> added, List<Tuple<int, string>> edited, List<Tuple<int, string>> deleted)
        {
            AddColorToLocalChangeList(color);
            int key = colorKey(color);
            append(m_addedFieldsByColor, key, added);
            append(m_editedFieldsByColor, key, edited);
            append(m_deletedFieldsByColor, key, deleted);
        }

        /// <summary>
        /// The colour's samples (draw-downs) were changed: the names added, edited and deleted.
        /// </summary>
        public void AddColorAndDrawDownsToLocalChangeList(ColorObject color, IEnumerable<string> added, IEnumerable<string> edited, IEnumerable<string> deleted)
        {
            AddColorToLocalChangeList(color);
            int key = colorKey(color);
            Tuple<List<string>, List<string>, List<string>> changes;
            if (!m_drawDownChanges.TryGetValue(key, out changes))
                m_drawDownChanges[key] = changes = Tuple.Create(new List<string>(), new List<string>(), new List<string>());
            changes.Item1.AddRange(added ?? new string[0]);
            changes.Item2.AddRange(edited ?? new string[0]);
            changes.Item3.AddRange(deleted ?? new string[0]);
        }

        /// <summary>
        /// The book's field names were changed.
        /// </summary>
        public void AddBookFieldNamesToLocalChangeList(List<Tuple<int, string>> added, List<Tuple<int, string>> edited, List<Tuple<int, string>> deleted)
        {
            m_addedBookFields.AddRange(added ?? new List<Tuple<int, string>>());
            m_editedBookFields.AddRange(edited ?? new List<Tuple<int, string>>());
            m_deletedBookFields.AddRange(deleted ?? new List<Tuple<int, string>>());
        }

        /// <summary>
        /// The field sets the user added to the colour with this original id, or null when none.
        /// </summary>
        public List<int> FindAddedColorFieldSets(int origId)
        {
            List<Tuple<int, string>> added;
            if (!m_addedFieldsByColor.TryGetValue(origId, out added) || added.Count == 0) return null;
            return added.Select(t => t.Item1).Distinct().ToList();
        }

        /// <summary>
        /// Colours are known by their original id once stored, and by their id before.
        /// </summary>
        private static int colorKey(ColorObject color)
        {
            return color.OrigId ?? color.Id;
        }

        private static bool sameColor(ColorObject a, ColorObject b)
        {
            return ReferenceEquals(a, b) || colorKey(a) == colorKey(b) && (a.OrigId.HasValue || a.Id > 0);
        }

        private static void append(Dictionary<int, List<Tuple<int, string>>> dict, int key, List<Tuple<int, string>> items)
        {
            if (items == null || items.Count == 0) return;
            List<Tuple<int, string>> list;
            if (!dict.TryGetValue(key, out list)) dict[key] = list = new List<Tuple<int, string>>();
            list.AddRange(items);
        }
    }
}
