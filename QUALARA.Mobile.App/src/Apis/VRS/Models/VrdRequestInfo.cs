/*
 * Carries the registration id and version for a VRD data request, under a vrd_request_info root.
 * Both properties carry DataMember and XmlElement names from Constants. The id maps to reg_id, the
 * same element name XE_REG_ID uses. Values come either directly or from a builder's getters, and
 * cannot change after construction.
 */
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Serialization;
using QUALARA.Mobile.App.Apis.VRS;
using QUALARA.Mobile.App.Apis.VRS.Models.Builders;
using QUALARA.Mobile.App.Apis.VRS.Models.Extensions;

namespace QUALARA.Mobile.App.Apis.VRS.Models
{
    [XmlRoot(ElementName = Constants.XE_VRD_DATA_INFO, Namespace = Constants.XNAMESPACE)]
    public class VrdRequestInfo
    {
        [DataMember(Name = Constants.XE_VRD_ID)]
        [XmlElement(ElementName = Constants.XE_VRD_ID)]
        public string RegistrationId { get; }

        [DataMember(Name = Constants.XE_VRD_VERSION)]
        [XmlElement(ElementName = Constants.XE_VRD_VERSION)]
        public string VrdVersion { get; }

        /// <summary>
        /// Vrd data request.
        /// </summary>
        /// <param name="regId">Registration id</param>
        /// <param name="vrdVersion">Vrd version</param>
        public VrdRequestInfo(string regId, string vrdVersion)
        {
            this.RegistrationId = regId;
            this.VrdVersion = vrdVersion;
        }

        /// <summary>
        /// The builder's values are copied once, so later changes to the builder do not affect this
        /// object.
        /// </summary>
        public VrdRequestInfo(VrdRequestInfoBuilder vrdRequestInfoBuilder)
        {
            this.RegistrationId = vrdRequestInfoBuilder.GetRegistrationId();
            this.VrdVersion = vrdRequestInfoBuilder.GetVrdVersion();
        }

        /// <summary>
        /// Returns the element produced by the ToXElement extension for this object.
        /// </summary>
        public XElement GenerateXElement()
        {
            return this.ToXElement();
        }
    }
}
