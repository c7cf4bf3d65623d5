/*
 * Fills a vehicle registration-data page from a message that other pages send through the MVVM
 * Light messenger. The constructor subscribes the instance, and each received VrdDataMessage goes
 * to ShowRegistrationData. That method copies the plate and description, then parses the reply's
 * JSON result into seven string properties. Every property is reassigned on every call, so a
 * missing or unparsable result clears the previous vehicle's values instead of leaving them on
 * screen.
 */
using System;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.VRS.Models.VRSReply;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// What the licence plate and VIN searches send to the registration data page.
    /// </summary>
    public class VrdDataMessage
    {
        /// <summary>
        /// Shown as the page's description line; ShowRegistrationData turns null into an empty
        /// string.
        /// </summary>
        public string VehicleDescription { get; set; }
        public string VehicleRegistration { get; set; }
        /// <summary>
        /// Its VrdDataInfo.VrdResult carries the JSON text, and any link of that chain may be null.
        /// </summary>
        public IVrdDataReply VrdDataReply { get; set; }
    }

    /// <summary>
    /// Registration data of one vehicle (transmission, propulsion, weights, dimensions). The VRS
    /// reply's vrd_result holds them as a JSON object with these property names.
    /// </summary>
    public class RegisterDataViewModel : ViewModelBase
    {
        #region private members...

        /// <summary>
        /// All fields start empty, and ShowRegistrationData coalesces every value to an empty
        /// string, so bindings see blanks rather than null.
        /// </summary>
        private string _title = string.Empty;
        private string _vehicleDescription = string.Empty;
        private string _vehicleRegistration = string.Empty;
        private string _transmission = string.Empty;
        private string _propulsion = string.Empty;
        private string _emptyWeight = string.Empty;
        private string _totalWeight = string.Empty;
        private string _length = string.Empty;
        private string _width = string.Empty;
        private string _height = string.Empty;

        #endregion

        #region Logger members...

        /// <summary>
        /// The field is static, so each new instance overwrites it in its constructor and all
        /// instances share the latest log.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;

        #endregion

        #region public members...

        public string Title
        {
            get { return _title; }
            set
            {
                // Assigning the same text again raises no PropertyChanged event, for example when
                // the same plate is shown twice.
                if (value != _title)
                {
                    _title = value;
                    RaisePropertyChanged("Title");
                }
            }
        }

        public string VehicleDescription
        {
            get { return _vehicleDescription; }
            set
            {
                if (value != _vehicleDescription)
                {
                    _vehicleDescription = value;
                    RaisePropertyChanged("VehicleDescription");
                }
            }
        }

        public string VehicleRegistration
        {
            get { return _vehicleRegistration; }
            set
            {
                if (value != _vehicleRegistration)
                {
                    _vehicleRegistration = value;
                    RaisePropertyChanged("VehicleRegistration");
                }
            }
        }

        public string Transmission
        {
            get { return _transmission; }
            set
            {
                if (value != _transmission)
                {
                    _transmission = value;
                    RaisePropertyChanged("Transmission");
                }
            }
        }

        public string Propulsion
        {
            get { return _propulsion; }
            set
            {
                if (value != _propulsion)
                {
                    _propulsion = value;
                    RaisePropertyChanged("Propulsion");
                }
            }
        }

        public string EmptyWeight
        {
            get { return _emptyWeight; }
            set
            {
                if (value != _emptyWeight)
                {
                    _emptyWeight = value;
                    RaisePropertyChanged("EmptyWeight");
                }
            }
        }

        public string TotalWeight
        {
            get { return _totalWeight; }
            set
            {
                if (value != _totalWeight)
                {
                    _totalWeight = value;
                    RaisePropertyChanged("TotalWeight");
                }
            }
        }

        public string Length
        {
            get { return _length; }
            set
            {
                if (value != _length)
                {
                    _length = value;
                    RaisePropertyChanged("Length");
                }
            }
        }

        public string Width
        {
            get { return _width; }
            set
            {
                if (value != _width)
                {
                    _width = value;
                    RaisePropertyChanged("Width");
                }
            }
        }

        public string Height
        {
            get { return _height; }
            set
            {
                if (value != _height)
                {
                    _height = value;
                    RaisePropertyChanged("Height");
                }
            }
        }

        #endregion

        public RegisterDataViewModel()
        {
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
            // Each instance registers itself as a recipient. The lambda passes
            // GenericMessage.Content on unchanged, and ShowRegistrationData copes with it being
            // null.
            MessengerInstance.Register<GenericMessage<VrdDataMessage>>(this, (message) => ShowRegistrationData(message.Content));
        }

        public void ShowRegistrationData(VrdDataMessage message)
        {
            // The title repeats the registration plate. With no message, all three header fields
            // become empty.
            Title = message?.VehicleRegistration ?? string.Empty;
            VehicleDescription = message?.VehicleDescription ?? string.Empty;
            VehicleRegistration = message?.VehicleRegistration ?? string.Empty;

            JObject data = null;
            try
            {
                // Any missing link yields null, which the whitespace check skips, so data stays
                // null and no parse is attempted.
                var vrdResult = message?.VrdDataReply?.VrdDataInfo?.VrdResult;
                if (!string.IsNullOrWhiteSpace(vrdResult))
                    data = JObject.Parse(vrdResult);
            }
            catch (Exception ex)
            {
                // Malformed JSON, or JSON that is not an object, is only logged. Data stays null,
                // so the assignments below clear every field.
                _qualaraLogger.Error(ex, ex.Message);
            }

            // The lookup keys are the property names given by nameof. For example, "Transmission"
            // finds {"transmission":"manual"} and yields "manual", because the lookup ignores
            // case.
            Transmission = value(data, nameof(Transmission));
            Propulsion = value(data, nameof(Propulsion));
            EmptyWeight = value(data, nameof(EmptyWeight));
            TotalWeight = value(data, nameof(TotalWeight));
            Length = value(data, nameof(Length));
            Width = value(data, nameof(Width));
            Height = value(data, nameof(Height));
        }

        /// <summary>
        /// The token's ToString is used, so a number such as 1450 becomes "1450" and a nested
        /// object becomes its JSON text. A missing key or null data gives an empty string.
        /// </summary>
        private static string value(JObject data, string name) => data?.GetValue(name, StringComparison.OrdinalIgnoreCase)?.ToString() ?? string.Empty;
    }
}
