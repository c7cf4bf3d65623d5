/*
 * Holds a knowledge base lookup result: a status, a contact and its documents.
 */
namespace QUALARA.Mobile.App.Models
{
    using System.Collections.Generic;
    using System.Linq;

    public class QUALARAVehicleKBResult
    {
        public string Status { get; set; }

        public string Contact { get; set; }

        public IEnumerable<QUALARAVehicleKBDocument> KBDocuments { get; set; }

        /// <summary>
        /// False for a null or empty document sequence; Count() enumerates the whole sequence.
        /// </summary>
        public bool HasKBDocuments =>  KBDocuments != null && KBDocuments.Count() > 0;

        public bool HasContact => !string.IsNullOrWhiteSpace(this.Contact) ? true : false;
    }
}
