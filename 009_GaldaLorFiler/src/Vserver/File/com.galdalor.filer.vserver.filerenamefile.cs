#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.File
{
	using System = global::System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.File;
	
	
	[System.Xml.Serialization.XmlRootAttribute("file-rename-file")]
	public partial class FileRenameFile : NaApi<FileRenameFileResult>
	{
		private string FromPathField;
		private string ToPathField;
		
		/// <summary>
		/// Rename request made up of a source path and a target path. The reply class below adds
		/// nothing to GaldaLor.ApiResult.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("from-path")]
		public string FromPath
		{
			get
			{
				return this.FromPathField;
			}
			set
			{
				this.FromPathField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("to-path")]
		public string ToPath
		{
			get
			{
				return this.ToPathField;
			}
			set
			{
				this.ToPathField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class FileRenameFileResult : GaldaLor.ApiResult
	{
	}
}
#pragma warning restore 1591
