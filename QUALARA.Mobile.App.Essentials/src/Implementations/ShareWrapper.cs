/*
 * Opens the platform share sheet for text, passing the message argument as the request's Uri and
 * the title as its Subject.
 */
using System.Threading.Tasks;
using QUALARA.Mobile.App.Essentials.Interfaces;
using JetBrains.Annotations;
using Xamarin.Essentials;

namespace QUALARA.Mobile.App.Essentials.Implementations
{
    public class ShareWrapper : IShareWrapper
    {
        public async Task ShareRequestAsync([NotNull] string title, string message, string text)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Text = text,
                Uri = message,
                Subject = title
            });
        }
    }
}
