/*
 * Maps the disk-unfail request and its empty results reply. The disk name is sent when non-null,
 * and make-spare only after MakeSpare has been assigned.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Disk
	    {
	        [XmlRoot("disk-unfail")]
	        public partial class DiskUnfail : NaApi<DiskUnfailResult>
	        {
	    		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MakeSpareSpecified;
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

                [XmlElement("make-spare")]
	    		public bool?  MakeSpare
	    		{
	    			get { return _makeSpare; }
	    			set
                    { 
                        _makeSpare = value; 
                        // Setting MakeSpare = false raises the flag, so
                        // <make-spare>false</make-spare> is sent. Leaving it unset sends no
                        // make-spare element.
                        MakeSpareSpecified = true;
                    }
                }
                private bool? _makeSpare;

			    public DiskUnfail() : base() { }
			}
			#region Result
			[XmlRoot("results")]
			public class DiskUnfailResult : ApiResult {}
			#endregion
	    }
	}
}
