/*
 * Supplies the help page with a bindable list of subjects, each pairing a description with a link
 * that the base class's OpenUrlCommand can open. The constructor fixes both entries, and both
 * point to the same link.
 */
using System.Collections.ObjectModel;
using QUALARA.Mobile.App.Models;

namespace QUALARA.Mobile.App.ViewModels
{
    public class StoreHelpViewModel : StoreViewModel
    {
        public StoreHelpViewModel()
        {
            HelpSubjects = new ObservableCollection<StoreHelpSubject>
            {
                new StoreHelpSubject
                {
                    Description = "Helpcentre", Url = "https://www.fennozo.com"
                },
                new StoreHelpSubject
                {
                    Description = "Disable account", Url = "https://www.fennozo.com"
                }
            };
        }

        /// <summary>
        /// Getter-only, so the collection instance is set once in the constructor; only its
        /// contents could change later.
        /// </summary>
        public ObservableCollection<StoreHelpSubject> HelpSubjects { get; }
    }
}
