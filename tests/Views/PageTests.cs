using System;
using System.Collections.Generic;
using System.Linq;
using QUALARA.Mobile.App.ViewModels.Locator;
using QUALARA.Mobile.App.Views;
using Xamarin.Forms;
using Xunit;

namespace QUALARA.Tests.Views
{
    [Collection("DeviceFolder")]
    public class PageTests
    {
        public PageTests() => ViewsFixture.Init();

        /// <summary>
        /// Every page loads its XAML and binds the view model the locator gives it; the message
        /// names each page whose XAML, types or view model construction failed.
        /// </summary>
        [Fact]
        public void EveryPageConstructsWithItsLocatorViewModel()
        {
            var pages = new List<(string name, Func<Page> create, Func<object> viewModel)>
            {
                (nameof(MainPage), () => new MainPage(), () => ViewModelLocator.MainViewModel),
                (nameof(ManualSelectionPage), () => new ManualSelectionPage(), () => ViewModelLocator.ManualSelection),
                (nameof(SearchPage), () => new SearchPage(), () => ViewModelLocator.Search),
                (nameof(QRCodeSelectionPage), () => new QRCodeSelectionPage(), () => ViewModelLocator.QRCodeSelection),
                (nameof(CRSIDSelectionPage), () => new CRSIDSelectionPage(), () => ViewModelLocator.CRSIDSelection),
                (nameof(OEMIDSelectionPage), () => new OEMIDSelectionPage(), () => ViewModelLocator.OEMIDSelection),
                (nameof(LicensePlateSelectionPage), () => new LicensePlateSelectionPage(), () => ViewModelLocator.LicensePlateSelection),
                (nameof(LicensePlateSelectionResultsPage), () => new LicensePlateSelectionResultsPage(ViewModelLocator.LicensePlateSelection), () => ViewModelLocator.LicensePlateSelection),
                (nameof(VINCodeSelectionPage), () => new VINCodeSelectionPage(), () => ViewModelLocator.VINCodeSelection),
                (nameof(VINCodeSelectionResultsPage), () => new VINCodeSelectionResultsPage(ViewModelLocator.VINCodeSelection), () => ViewModelLocator.VINCodeSelection),
                (nameof(DispatchCenterResultsPage), () => new DispatchCenterResultsPage(), () => ViewModelLocator.DispatchCenterResults),
                (nameof(VrsResultPage), () => new VrsResultPage(), () => ViewModelLocator.VrsResult),
                (nameof(RegisterDataPage), () => new RegisterDataPage(), () => ViewModelLocator.RegisterData),
                (nameof(VehicleGraphicPage), () => new VehicleGraphicPage(), () => ViewModelLocator.VehicleGraphic),
                (nameof(KBItemsPage), () => new KBItemsPage(), () => ViewModelLocator.VehicleGraphic),
                (nameof(VehicleFavouritesListPage), () => new VehicleFavouritesListPage(), () => ViewModelLocator.VehicleFavouritesList),
                (nameof(UpdateManagementPage), () => new UpdateManagementPage(), () => ViewModelLocator.UpdateManagement),
                (nameof(DownloadUpdatePage), () => new DownloadUpdatePage(), () => ViewModelLocator.DownloadUpdate),
                (nameof(DownloadFileDetailsPage), () => new DownloadFileDetailsPage(), () => ViewModelLocator.DownloadFileDetails),
                (nameof(DocumentWebViewPage), () => new DocumentWebViewPage(), () => ViewModelLocator.DocumentViewer),
                (nameof(PDFViewerPage), () => new PDFViewerPage(), () => ViewModelLocator.PDFDocumentViewer),
                (nameof(DiagInfoPage), () => new DiagInfoPage(), () => ViewModelLocator.DiagInfo),
                (nameof(QUALARAManagementPage), () => new QUALARAManagementPage(), () => ViewModelLocator.QUALARAManagement),
                (nameof(ActivationPage), () => new ActivationPage(), () => ViewModelLocator.Activation),
                (nameof(SettingsPage), () => new SettingsPage(), () => ViewModelLocator.Settings),
                (nameof(StoreSignInLandingPage), () => new StoreSignInLandingPage(), () => ViewModelLocator.StoreSignInLanding),
                (nameof(StoreSignInPage), () => new StoreSignInPage(), () => ViewModelLocator.StoreSignIn),
                (nameof(StoreSignUpStartPage), () => new StoreSignUpStartPage(), () => ViewModelLocator.StoreSignUpStart),
                (nameof(StoreSignUpCreateAccountPage), () => new StoreSignUpCreateAccountPage(), () => ViewModelLocator.StoreSignUpCreateAccount),
                (nameof(StoreHelpPage), () => new StoreHelpPage(), () => ViewModelLocator.StoreHelp),
                (nameof(UpdateServerPage), () => new UpdateServerPage(), () => ViewModelLocator.UpdateServer),
                (nameof(QualaraGatewayPage), () => new QualaraGatewayPage(), () => ViewModelLocator.QualaraGateway),
                (nameof(ProxyServerPage), () => new ProxyServerPage(), () => ViewModelLocator.ProxyServer),
                (nameof(VrsServerGermanyPage), () => new VrsServerGermanyPage(), () => ViewModelLocator.VrsGermany),
                (nameof(VrsServerBelgiumPage), () => new VrsServerBelgiumPage(), () => ViewModelLocator.VrsBelgium),
                (nameof(CustomSettingsBelgiumPage), () => new CustomSettingsBelgiumPage(), () => ViewModelLocator.CustomSettingsBelgium),
                (nameof(OverlayPermissionMissingPage), () => new OverlayPermissionMissingPage(), () => ViewModelLocator.OverlayPermissionMissing),
            };

            var failures = new List<string>();
            foreach (var (name, create, viewModel) in pages)
            {
                try
                {
                    var page = create();
                    if (!ReferenceEquals(page.BindingContext, viewModel()))
                        failures.Add($"{name}: bound to {page.BindingContext?.GetType().Name ?? "nothing"}");
                }
                catch (Exception ex)
                {
                    failures.Add($"{name}: {ex.GetBaseException().GetType().Name}: {ex.GetBaseException().Message} {ex.GetBaseException().StackTrace?.Split('\n').FirstOrDefault()}");
                }
            }

            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        }
    }
}
