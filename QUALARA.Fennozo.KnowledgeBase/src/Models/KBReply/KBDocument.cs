/*
 * One document element; the numeric FileGroup element passes through FileGroupID into the enum.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.KnowledgeBase.Models.KBReply
{
    public class KBDocument : IKBDocument
    {
        [XmlIgnore]
        public KBGroup FileGroup { get; set; }

        [XmlElement("FileGroup")]
        public UInt32? FileGroupID
        {
            get { return (UInt32?)FileGroup; }

            // A null value maps to Unknown (0) and 3 maps to Engine; numbers with no matching
            // member pass through unchecked.
            set { FileGroup = (KBGroup)value.GetValueOrDefault(); }
        }

        [DataMember(Name = "URL")]
        [XmlElement(ElementName = "URL")]
        public string Url { get; set; }

    }
}
