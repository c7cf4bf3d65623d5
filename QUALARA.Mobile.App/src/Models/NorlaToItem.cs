/*
 * A bindable list item that raises PropertyChanged for its description and selection state, and
 * lets subclasses react to selection changes through a protected callback.
 */
using System;
using Xamarin.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace QUALARA.Mobile.App.Models
{
    public class NorlaToItem : INotifyPropertyChanged
    {
        public object ItemObject { get; set; }
        private string _itemDescription;
        public string ItemDescription
        {
            set
            {
                if (value != _itemDescription)
                {
                    _itemDescription = value;
                    OnPropertyChanged("ItemDescription");
                }
            }
            get
            {
                return _itemDescription;
            }
        }

        /// <summary>
        /// Subclasses set this callback; while it is null, selection changes only raise
        /// PropertyChanged.
        /// </summary>
        protected Action<NorlaToItem> selectionItemAction = null;
        bool _isSelected = false;
        public bool IsSelected
        {
            set
            {
                // Only a real change notifies and runs the callback, so setting the same value
                // again does nothing. The callback runs after PropertyChanged and sees the new
                // value.
                if (value != _isSelected)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                    selectionItemAction?.Invoke(this);
                }
            }
            get
            {
                return _isSelected;
            }
        }

        public string ItemDetails { get; set; }
        /// <summary>
        /// Defaults to true, so an item counts as included unless a caller sets it to false.
        /// </summary>
        public bool IsIncludedInLicense { get; set; } = true;


        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
