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
        public string VehicleDescription { get; set; }
        public string VehicleRegistration { get; set; }
        public IVrdDataReply VrdDataReply { get; set; }
    }

    /// <summary>
    /// Registration data of one vehicle (transmission, propulsion, weights, dimensions). The VRS
    /// reply's vrd_result holds them as a JSON object with these property names.
    /// </summary>
    public class RegisterDataViewModel : ViewModelBase
    {
        private static IQualaraLogger _qualaraLogger;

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

        public string Title { get => _title; set => Set(ref _title, value); }
        public string VehicleDescription { get => _vehicleDescription; set => Set(ref _vehicleDescription, value); }
        public string VehicleRegistration { get => _vehicleRegistration; set => Set(ref _vehicleRegistration, value); }
        public string Transmission { get => _transmission; set => Set(ref _transmission, value); }
        public string Propulsion { get => _propulsion; set => Set(ref _propulsion, value); }
        public string EmptyWeight { get => _emptyWeight; set => Set(ref _emptyWeight, value); }
        public string TotalWeight { get => _totalWeight; set => Set(ref _totalWeight, value); }
        public string Length { get => _length; set => Set(ref _length, value); }
        public string Width { get => _width; set => Set(ref _width, value); }
        public string Height { get => _height; set => Set(ref _height, value); }

        public RegisterDataViewModel()
        {
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
            MessengerInstance.Register<GenericMessage<VrdDataMessage>>(this, (message) => ShowRegistrationData(message.Content));
        }

        public void ShowRegistrationData(VrdDataMessage message)
        {
            Title = message?.VehicleRegistration ?? string.Empty;
            VehicleDescription = message?.VehicleDescription ?? string.Empty;
            VehicleRegistration = message?.VehicleRegistration ?? string.Empty;

            JObject data = null;
            try
            {
                var vrdResult = message?.VrdDataReply?.VrdDataInfo?.VrdResult;
                if (!string.IsNullOrWhiteSpace(vrdResult))
                    data = JObject.Parse(vrdResult);
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error(ex, ex.Message);
            }

            Transmission = value(data, nameof(Transmission));
            Propulsion = value(data, nameof(Propulsion));
            EmptyWeight = value(data, nameof(EmptyWeight));
            TotalWeight = value(data, nameof(TotalWeight));
            Length = value(data, nameof(Length));
            Width = value(data, nameof(Width));
            Height = value(data, nameof(Height));
        }

        private static string value(JObject data, string name) => data?.GetValue(name, StringComparison.OrdinalIgnoreCase)?.ToString() ?? string.Empty;
    }
}
