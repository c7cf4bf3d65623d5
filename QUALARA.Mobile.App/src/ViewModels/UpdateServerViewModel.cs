/*
 * Edits the update server's address, port, username and password, loading them from the
 * SystemSettings singleton and writing them back. onAppearing copies the stored values in only
 * while Initialized is false, so edits survive the page reappearing. onDefaultsettings swaps in
 * fixed defaults and marks the form modified. saveCustomServerSettings writes all four values,
 * saves the settings and clears Initialized, so the next appearance reloads the stored values.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using QUALARA.Fennozo.Resources.Mobile;

namespace QUALARA.Mobile.App.ViewModels
{
	public class UpdateServerViewModel : CustomServerViewModel
	{

		public UpdateServerViewModel() : base()
		{
			_customServerCountry = Fennozo.Globals.Enums.QUALARACountry.CNTR_OTHER;
			_customServerType = Models.Enums.QUALARAServerType.UPDATE;
			Title = ResourceMobile.SETTINGS_UPDATE_SERVER_LABEL;
			ShowDefaultSettingsButton = true;
		} //..end constructor



		protected override void onAppearing()
		{
			if (!Initialized)
			{
				BaseAddress = Models.SystemSettings.Instance.UpdateServerAddress;
				Port = Models.SystemSettings.Instance.UpdateServerPort;
				Username = Models.SystemSettings.Instance.UpdateServerUsername;
				Password = Models.SystemSettings.Instance.UpdateServerPassword;

				// Modified is cleared after the assignments so that freshly loaded values count as
				// unchanged.
				Modified = false;
				Initialized = true;
			}

		}


		protected override void onDefaultsettings()
		{
			BaseAddress = "http://www.update-server.example";
			Port = 80;
			Username = "";
			Password = "";
			Modified = true;
		}

		protected override async Task saveCustomServerSettings(bool pop = true)
		{
			Models.SystemSettings.Instance.UpdateServerAddress = BaseAddress;
			Models.SystemSettings.Instance.UpdateServerPort = Port;
			Models.SystemSettings.Instance.UpdateServerUsername = Username;
			Models.SystemSettings.Instance.UpdateServerPassword = Password;
			Models.SystemSettings.Instance.SaveSystemSettings();
			Initialized = false;
			Modified = false;
			if (pop)
				await Application.Current.MainPage.Navigation.PopAsync().ConfigureAwait(false);
		}
	} //..end class
}
