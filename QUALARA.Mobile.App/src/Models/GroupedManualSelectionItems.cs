/*
 * An observable collection of manual selection items that carries a long and a short header text.
 */
using System.Collections.ObjectModel;


namespace QUALARA.Mobile.App.Models
{
    public class GroupedManualSelectionItems : ObservableCollection<ManualSelectionItem>
    {
        public string LongHeader { get; set; }
        public string ShortHeader { get; set; }
    }
}
