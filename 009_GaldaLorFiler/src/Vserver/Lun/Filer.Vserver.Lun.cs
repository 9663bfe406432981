namespace GaldaLor.Filer.Vserver.Lun
{
	using System = global::System;
	[System.Xml.Serialization.XmlRoot("lun-resize")]
	public partial class LunResize : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunResizeResult>
	{
		private global::System.Nullable<bool> ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private string PathField;
		private global::System.Nullable<decimal> SizeField;
		[global::System.Xml.Serialization.XmlElement("force")]
		public global::System.Nullable<bool> Force
		{
			get {
				return this.ForceField;
			}
			set {
				this.ForceField = value;
				this.ForceSpecified = true;
			}
		}
		
		///<summary>
		///              Specifies the path of the LUN.
		///            </summary>
		[System.Xml.Serialization.XmlElement("path")]
		public string Path
		{
			get {
				return this.PathField;
			}
			set {
				this.PathField = value;
			}
		}
		
		///<summary>
		///              Specifies the new size, in bytes, of the LUN.
		///            </summary>
		[System.Xml.Serialization.XmlElement("size")]
		public System.Nullable<decimal> Size
		{
			// The size is in bytes, so a 1 GiB LUN is 1073741824. Decimal holds sizes beyond the
			// range of long without loss.
			get {
				return this.SizeField;
			}
			set {
				this.SizeField = value;
			}
		}
		
		public LunResize()
		{
		}
	}
	
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class LunResizeResult : GaldaLor.ApiResult
	{
		private global::System.Nullable<decimal> ActualSizeField;
		///<summary>
		///              When validation is performed without resizing, this element is the
		///              actual maximum new size, in bytes, of the LUN.
		///            </summary>
		[System.Xml.Serialization.XmlElement("actual-size")]
		public System.Nullable<decimal> ActualSize
		{
			// Per the description, this is filled on validation-only calls, so expect null after
			// an actual resize.
			get {
				return this.ActualSizeField;
			}
			set {
				this.ActualSizeField = value;
			}
		}
		
		public LunResizeResult()
		{
		}
	}
}
