/*
 * A store view model that adds nothing to what it inherits.
 */
namespace QUALARA.Mobile.App.ViewModels
{
    public class StoreSignUpCreateAccountViewModel : StoreViewModel
    {
        public StoreSignUpCreateAccountViewModel()
        {
        }
    }
}
