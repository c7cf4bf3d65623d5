/*
 * An observable collection of VRS selection items that carries header texts, an id, two status
 * strings and a flag for showing an information mark.
 */
using System.Collections.ObjectModel;
namespace QUALARA.Mobile.App.Models
{
    public class GroupedVRSSelectionItems : ObservableCollection<VRSSelectionItem>
    {
        public string LongHeader { get; set; }
        public string ShortHeader { get; set; }
        public string Id { get; set; }
        public string GroupedStatus { get; set; }
        public string GroupedExtendedStatus { get; set; }
        public bool ShowInformationMark { get; set; }
    }
}
