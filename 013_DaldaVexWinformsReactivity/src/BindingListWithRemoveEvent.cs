/*
 * Extends BindingList so subscribers see each item through BeforeRemove while it is still in the
 * list, for single removals and for Clear.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DaldaVex.WinformsReactivity
{
    public class BindingListWithRemoveEvent<T> : BindingList<T>
    {
        public event System.EventHandler<T> BeforeRemove;

        public BindingListWithRemoveEvent() : base()
        {

        }

        public BindingListWithRemoveEvent(IList<T> list) : base(list)
        {
        }

        protected override void RemoveItem(int itemIndex)
        {
            var item = Items[itemIndex];
            BeforeRemove?.Invoke(this, item);
            
            base.RemoveItem(itemIndex);
        }

        protected override void ClearItems()
        {
            // Iterates a copy so a handler that changes the list cannot break the enumeration.
            foreach (var item in new List<T>(Items))
                BeforeRemove?.Invoke(this, item);

            base.ClearItems();
        }
    }
}
