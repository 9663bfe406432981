using System.Xml.Serialization;

namespace GaldaLor.Filer.Qtree
{
    /// <summary>
    /// Initiate listing of all the qtree objects that meet the specified criteria.
    /// </summary>
    [XmlRoot("qtree-list-iter-start")]
    public class QtreeListIterStart : NaApi<QtreeListIterStartResult>
    {
    }
}
