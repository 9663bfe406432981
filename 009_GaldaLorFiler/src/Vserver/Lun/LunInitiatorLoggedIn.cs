/*
 * Request carrying one initiator string, whose reply is a single nullable boolean read from
 * is-logged-in; it stays null when the reply has no such element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Lun {
    [XmlRoot("lun-initiator-logged-in")]
    public class LunInitiatorLoggedIn: NaApi<LunInitiatorLoggedInResult> {
        [XmlElement("initiator")]
        public string Initiator { get; set; }
    }

    [XmlRoot("results")]
    public class LunInitiatorLoggedInResult: ApiResult {
        [XmlElement("is-logged-in")]
        public Nullable<bool> IsLoggedIn { get; set; }
    }
}
