/*
 * Maps the disk-remove request, whose single disk string is omitted when null, and its member-less
 * results reply.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Disk
	    {
	        [XmlRoot("disk-remove")]
	        public class DiskRemove : NaApi<DiskRemoveResult>
	        {
	    		[XmlElement("disk")]
	    		public string Disk
	    		{
	    			get { return _disk; }
	    			set
                    { 
                        _disk = value; 
                    }
                }
                private string _disk;

			    public DiskRemove() : base() { }
			}
			#region Result
			[XmlRoot("results")]
			public class DiskRemoveResult : ApiResult {}
			#endregion
	    }
	}
}
