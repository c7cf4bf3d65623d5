/*
 * Data contracts for the subscription service reply: a nullable error code plus an Info payload
 * with activation, renewal, removal and parent-license data. Helper methods on the reply classify
 * the optional InternalLicenseType against the LicenseType enum.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace QUALARA.Fennozo.Subscription
{
    /// <summary>
    /// The class has attributes for both DataContractSerializer and XmlSerializer. The XmlRoot
    /// attribute names the SubscriptionReply element and its namespace for XML deserialization.
    /// </summary>
    [DataContract]
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SubscriptionReply", Namespace = "https://wws.vendor.example/webservices/", IsNullable = false)]
    public class SubscriptionServiceReply
    {
        public SubscriptionServiceReply()
        {
        }

        public Info SubscriptionInfo { get; set; }

        [DataMember]
        public int? error { get; set; }

        /// <summary>
        /// Requires SubscriptionInfo to be set. The other helpers call this method, so they share
        /// that precondition.
        /// </summary>
        public bool HasValueInternalLicenseType()
        {
            return (this.SubscriptionInfo.InternalLicenseType.HasValue);
        }

        /// <summary>
        /// Nullable Value throws InvalidOperationException when InternalLicenseType is null, so
        /// check HasValueInternalLicenseType first.
        /// </summary>
        public uint GetValueInternalLicenseType()
        {
            return (uint)(SubscriptionInfo.InternalLicenseType.Value);
        }

        /// <summary>
        /// Example: InternalLicenseType 1 returns true, while 2 or null returns false.
        /// </summary>
        public bool IsSingleInternalLicenseType()
        {
            if (HasValueInternalLicenseType())
            {
                if (SubscriptionInfo.InternalLicenseType.Value == (uint)Enums.LicenseType.SINGLESEAT)
                    return true;
            }
            return false;
        }

        public bool IsSiteInternalLicenseType()
        {
            if (HasValueInternalLicenseType())
            {
                if (SubscriptionInfo.InternalLicenseType.Value == (uint)Enums.LicenseType.SITE)
                    return true;
            }
            return false;
        }


    }

    [DataContract(Name = "SubscriptionInfo")]
    public class Info
    {
        [DataMember]
        public bool HasPreConfig { get; set; }

        [DataMember]
        public string ActivationCode { get; set; }

        [DataMember]
        public int ProductID { get; set; }

        [DataMember]
        public System.DateTime NewEndDate { get; set; }

        [DataMember]
        public uint RenewalCounter { get; set; }

        [DataMember]
        public string RemovalCode { get; set; }

        [DataMember]
        public uint LicenseType { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string ParentLicenseCode { get; set; }

        [DataMember]
        public int ParentProductID { get; set; }

        [DataMember]
        public System.DateTime ParentNewEndDate { get; set; }

        [DataMember]
        public uint? ParentRenewalCounter { get; set; }
        

        /// <summary>
        /// When serialized, a null value is still written as an element. When deserialized, a
        /// missing element is accepted and leaves the property null.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public uint? InternalLicenseType { get; set; }
    }
}
