/*
 * Request under the root element fileservice-audit-enable whose only parameter is an optional
 * Force flag. Force is serialized only once assigned, since its setter raises ForceSpecified, so
 * an untouched request adds no force child. The result type declares nothing beyond ApiResult.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.FileserviceAudit {
    [XmlRoot("fileservice-audit-enable")]
    public class FileserviceAuditEnable: NaApi<FileserviceAuditEnableResult> {
        private Nullable<bool> _force;
        [XmlElement("force")]
        public Nullable<bool> Force { get { return _force; } set { _force = value; ForceSpecified = true; } } public bool ForceSpecified = false;
    }

    [XmlRoot("results")]
    public class FileserviceAuditEnableResult: ApiResult {
    }
}
