/*
 * Declares PathErrorInfo, a two-string path-error-info record. It also declares the
 * cifs-share-acl-list-iter-start request, which takes a share name, and its results reply. The
 * reply carries a record count and a tag string. All members are plain get/set pairs over private
 * fields with no Specified flags.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Cifs
	    {
	        /// <summary>
	        /// PathErrorInfo derives from NaSerializable rather than NaApi, so it serializes as a
	        /// data element, not as a request.
	        /// </summary>
	        [XmlRoot("path-error-info")]
	        public class PathErrorInfo : NaSerializable
	        {
	    		[XmlElement("error-path")]
	    		public string ErrorPath
	    		{
	    			get { return _errorPath; }
	    			set
                    { 
                        _errorPath = value; 
                    }
                }
                private string _errorPath;

                [XmlElement("error-path-desc")]
	    		public string ErrorPathDesc
	    		{
	    			get { return _errorPathDesc; }
	    			set
                    { 
                        _errorPathDesc = value; 
                    }
                }
                private string _errorPathDesc;

			    public PathErrorInfo() : base() { }
			}
	        [XmlRoot("cifs-share-acl-list-iter-start")]
	        public class CifsShareAclListIterStart : NaApi<CifsShareAclListIterStartResult>
	        {
	    		[XmlElement("share-name")]
	    		public string ShareName
	    		{
	    			get { return _shareName; }
	    			set
                    { 
                        _shareName = value; 
                    }
                }
                private string _shareName;

			    public CifsShareAclListIterStart() : base() { }
			}
			#region Result
			[XmlRoot("results")]
			public class CifsShareAclListIterStartResult : ApiResult
			{
                /// <summary>
                /// Records is long? without a flag. A reply lacking records leaves it null, and
                /// writing it while null emits a nil element.
                /// </summary>
                [XmlElement("records")]
	    		public long?  Records
	    		{
	    			get { return _records; }
	    			set
                    { 
                        _records = value; 
                    }
                }
                private long? _records;

                /// <summary>
                /// Tag is kept as an opaque string. Nothing here parses or changes it.
                /// </summary>
                [XmlElement("tag")]
	    		public string Tag
	    		{
	    			get { return _tag; }
	    			set
                    { 
                        _tag = value; 
                    }
                }
                private string _tag;

			}
			#endregion
	    }
	}
}
