/*
 * A selectable item whose second constructor registers a callback that NorlaToItem invokes
 * whenever IsSelected actually changes.
 */
using System;

namespace QUALARA.Mobile.App.Models
{
    public class ManualSelectionItem : NorlaToItem
    {
        public ManualSelectionItem()
        {
        }

        public ManualSelectionItem(Action<NorlaToItem> onSelectionChange)
        {
            selectionItemAction = onSelectionChange;
        }
    }
}
