/*
 * A settings page that switches between a basic and an advanced view by removing or reinserting
 * four table sections. The advanced view can be locked by presets read from an embedded config
 * file. The button handler flips advMode first and then calls showAdvancedSections, which reads
 * advMode and sets it back to false whenever access is refused. _accessGranted is kept for the
 * page's lifetime, so after one successful unlock, later switches skip the lock checks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using QUALARA.Mobile.App.Data;
using com.fennozo.StringCrypto;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Mobile.App.Models.Configurations;
using QUALARA.Mobile.App.Models;
using static QUALARA.Mobile.App.Models.IdentificationCode;
using Xamarin.Essentials;
using com.fennozo.DrasaZo;

namespace QUALARA.Mobile.App.Views
{
    public partial class SettingsPage : ContentPage
    {
        /// <summary>
        /// True while the advanced view is requested or shown; showAdvancedSections resets it to
        /// false when access is refused.
        /// </summary>
        private bool advMode;
        /// <summary>
        /// Once true it is never reset, so the confirm dialog and password prompt only appear until
        /// the first successful unlock.
        /// </summary>
        private bool _accessGranted;

        public SettingsPage()
        {
            InitializeComponent();
            advMode = false;
            _accessGranted = false;

            // The button text names the mode the button switches to, not the current mode.
            SettingsMode.Text = ResourceMobile.SETTINGS_ADVANCED;
            // With advMode false, this removes the four advanced sections, so the page always
            // opens in the basic view.
            showAdvancedSections();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// The mode is flipped before access is checked, so a refused request is undone inside
        /// showAdvancedSections rather than here.
        /// </summary>
        private void SettingsMode_Clicked(object sender, EventArgs e)
        {
            if (advMode == true)
            {
                advMode = false;
            }
            else
            {
                advMode = true;
            }

            showAdvancedSections();
        }

        private async void showAdvancedSections()
        {
            string unlockPass = string.Empty;
            string insertedPassword = string.Empty;

            ExtraSettings extraSettingsPresets = null;

            EmbeddedConfigFile localConfigFile = null;

            if (advMode == false)
            {
                SettingsMode.Text = ResourceMobile.SETTINGS_ADVANCED;

                // The title gets a mode suffix only on non-phone idioms.
                if (Device.Idiom != TargetIdiom.Phone) Title = ResourceMobile.CRSMNGT_MENU_ITEM_PREFERENCES + " (" + ResourceMobile.SETTINGS_BASIC + ")";

                // These four sections are put back at indexes 2 to 5 in the advanced branch, so
                // the sections ahead of them keep their places.
                Settings.Root.Remove(RemoteServices);
                Settings.Root.Remove(KnowledgeBase);
                Settings.Root.Remove(UpdateManagement);
                Settings.Root.Remove(Diagnostics);
            }
            else
            {
                // Without an embedded config file there is no lock, and access is granted at once.
                if (QUALARAFunctions.EmbeddedConfigFileExist())
                {
                    EmbeddedConfigService e = new EmbeddedConfigService(new LocalConfigReader(QUALARAFunctions.EmbeddedConfigFilePath));
                    localConfigFile = e.Read();

                    // Null presets also mean no lock; see the else branch below.
                    extraSettingsPresets = localConfigFile.GetExtraSettings(localConfigFile.Presets);

                    if (extraSettingsPresets != null)
                    {
                        if (!_accessGranted)
                        {
                            // If AllowAdvancedSettings is null, neither branch grants access, so
                            // the check after this block silently returns to the basic view.
                            if (extraSettingsPresets.AllowAdvancedSettings != null)
                            {
                                if (extraSettingsPresets.AllowAdvancedSettings == false)
                                {
                                    // Choosing Cancel here keeps the basic view.
                                    if (!await Application.Current.MainPage.DisplayAlert(ResourceMobile.NOT_ALLOWED, ResourceMobile.MESSAGE_SETTINGS_ADVANCED_NOT_ALLOWED + Environment.NewLine + ResourceMobile.MESSAGE_QUESTION_UNLOCK_ADVANCED_SETTINGS, ResourceMobile.OK, ResourceMobile.CANCEL))
                                    {
                                        advMode = false;
                                        return;
                                    }

                                    unlockPass = extraSettingsPresets.UnlockPass;
                                    // If UnlockPass is empty or whitespace, access stays ungranted
                                    // even after the user confirms, so the view silently stays
                                    // basic.
                                    if (!string.IsNullOrWhiteSpace(unlockPass))
                                    {
                                        //ask for unlock password
                                        try
                                        {
                                            // Cancelling the input box surfaces as
                                            // TaskCanceledException and is treated as a refusal.
                                            insertedPassword = await QUALARAFunctions.InputBox(Application.Current.MainPage.Navigation, ResourceMobile.UNLOCK_ADVANCED_SETTINGS, ResourceMobile.ENTER_PASSWORD, true);
                                        }
                                        catch (TaskCanceledException)
                                        {
                                            //user canceled password input
                                            advMode = false;
                                            return;
                                        }

                                        // The preset stores the encrypted form, so the typed
                                        // password is encrypted and compared as a string; it
                                        // matches only if encrypting it yields exactly the stored
                                        // value.
                                        if (string.IsNullOrWhiteSpace(insertedPassword) || (unlockPass != StringCryptoFunctions.Default.EncryptString(insertedPassword)))
                                        {
                                            await Application.Current.MainPage.DisplayAlert(ResourceMobile.NOT_ALLOWED, ResourceMobile.INVALID_PASSWORD, ResourceMobile.OK);
                                            advMode = false;
                                            return;
                                        }

                                        _accessGranted = true;
                                    }
                                }
                                else
                                if (extraSettingsPresets.AllowAdvancedSettings == true)
                                {
                                    _accessGranted = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        //no lock
                        _accessGranted = true;
                    }

                    //access was not granted
                    if (!_accessGranted)
                    {
                        advMode = false;
                        return;
                    }
                }
                else
                {
                    //no lock configured
                    _accessGranted = true;
                }

                // The button now offers the way back to the basic view.
                SettingsMode.Text = ResourceMobile.SETTINGS_BASIC;

                if (Device.Idiom != TargetIdiom.Phone) Title = ResourceMobile.CRSMNGT_MENU_ITEM_PREFERENCES + " (" + ResourceMobile.SETTINGS_ADVANCED + ")";

                Settings.Root.Insert(2, RemoteServices);
                Settings.Root.Insert(3, KnowledgeBase);
                Settings.Root.Insert(4, UpdateManagement);
                Settings.Root.Insert(5, Diagnostics);
            }
        }
    }
}
