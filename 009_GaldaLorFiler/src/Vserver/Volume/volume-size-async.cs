using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Volume
{
	///
	/// <summary>
	/// The volume-size API modifies the size of the
	/// volume. Increasing the volume size does not cause any
	/// additional allocation of disk space; it simply sets the
	/// upper limit on the amount of space that the volume can
	/// use. Decreasing the volume size below the amount of space
	/// physically used within the volume is not allowed since it
	/// would cause data corruption. Reducing the size of a traditional
	/// volume is not supported and modifications to traditional
	/// volume sizes are evaluated on a one-to-one basis by GaldaLor
	/// global support on a case-by-case basis.
	/// </summary>
	///
	/// <param name='newSize'>
	/// Size of the volume and can be specified in either
	/// bytes, KB, MB, GB, or TB. If the unit is not
	/// specified, bytes are assumed. The unit must directly follow
	/// the number without any spaces.<br /><br />With Data ONTAP
	/// 8.2.1 and later releases, New Size can also be specified in
	/// absolute value as a percentage value. Following format must
	/// be used to specify the absolute percentage value. + n % or
	/// -n % (for example, +5%,-1%) or n % (for example 5%, 2%).
	/// <ul>
	/// <li>If it is prefixed with +, the volume is resized bigger on
	/// that percentage </li>
	/// <li>If it is prefixed with -, the volume is resized smaller on
	/// that percentage</li>
	/// <li>and if there is no prefix, the volume is resized to that percent.</li>
	/// </ul>For example, x + 5 % increases the size of
	/// the volume by 5% and x - 75 % decreases the size of the
	/// volume by 75%.
	/// </param>
	///
	[XmlRoot("volume-size-async")]
	public partial class VolumeSizeAsync : NaApi<VolumeSizeAsyncResult>
	{
		private String NewSizeField;
		private String VolumeNameField;
		/// <summary>
		/// Number with its unit attached and no space between them; with no unit, bytes are
		/// assumed. "+5%" grows a 200 GB volume to 210 GB, "-75%" shrinks it to 50 GB, and an
		/// unsigned "5%" resizes it to that percent.
		/// </summary>
		[XmlElement("new-size")]
		public String NewSize
		{
			get { return NewSizeField; }
			set { NewSizeField = value; }
		}

		///
		/// <summary>
		/// Name of the volume to be resized in asynchronous
		/// mode.
		/// </summary>
		///
		[XmlElement("volume-name")]
		public String VolumeName
		{
			// Name of the volume to resize.
			get { return VolumeNameField; }
			set { VolumeNameField = value; }
		}
	}
	
	[XmlRoot("results")]
	public partial class VolumeSizeAsyncResult : ApiResult
	{
		private Nullable<Int64> ResultErrorCodeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
		private String ResultErrorMessageField;
		private Nullable<decimal> ResultJobidField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
		private String ResultStatusField;
		private String VolumeSizeField;
		///
		/// <summary>
		/// Error code, if error occurred. Possible values:<ul><li>
		/// "<code>0</code>" " SUCCESS " - Volume resize operation
		/// was successful. </li><li>
		/// "<code>13001</code>" " EAPIERROR " - Volume resize
		/// operation failed. </li><li>
		/// "<code>13021</code>" " EVOLUMEOFFLINE " - Volume must be
		/// online for volume-size operation. </li><li>
		/// "<code>13040</code>" " EAPINOTFOUND " - The operation was
		/// blocked by the currently active job &lt;jobid&gt; ([job_name])
		/// which is performing an automatic space management
		/// operation on the volume. Wait until that job has
		/// completed. </li><li>
		/// "<code>13063</code>" " EVOL_CANT_GROW " - One or more
		/// volumes must be created before 'volume-size' can be
		/// called to grow the aggregate. </li><li>
		/// "<code>13075</code>" " EVOL_CANT_SHRINK " - Due to
		/// restrictions in the block or raid layers, the volume
		/// size could not be changed. </li><li>
		/// "<code>14997</code>" " EAPIPRIVILEGE " - Volume resize
		/// operation failed due to insufficient privileges. This
		/// failure can occur for one of the following reasons:At
		/// least one volume in this SVM is hosting a LUN, and the
		/// user attempting to perform this operation is not a
		/// cluster administrator.The expected new size is smaller
		/// than the current size of the volume, and the user
		/// attempting to perform this operation is not a cluster
		/// administrator. </li><li>
		/// "<code>15661</code>" " VOLUME_SIZE_CANNOT_BE_DECREASED
		/// " - The specified volume size is not larger than the
		/// current volume size. This operation cannot be used to
		/// decrease the size of a volume. </li><li>
		/// "<code>15664</code>" " VOLUME_INCREASE_REQUIRED " - The
		/// specified volume size is the same as the current volume
		/// size. This operation is only used to increase the size
		/// of a volume. </li><li>
		/// "<code>15666</code>" " VOLUME_SIZE_OUT_OF_RANGE " -
		/// Specified size of the volume is out of range. </li></ul>
		/// </summary>
		///
		[XmlElement("result-error-code")]
		public Nullable<Int64> ResultErrorCode
		{
			get { return ResultErrorCodeField; }
			// 0 means success, and any other value is an error code. The setter also sets
			// ResultErrorCodeSpecified.
			set { ResultErrorCodeField = value; ResultErrorCodeSpecified = true; }
		}
		
		///
		/// <summary>
		/// Error message, if error occurred.
		/// </summary>
		///
		[XmlElement("result-error-message")]
		public String ResultErrorMessage
		{
			get { return ResultErrorMessageField; }
			set { ResultErrorMessageField = value; }
		}
		
		///
		/// <summary>
		/// If the volume resize operation did not complete
		/// within 20 seconds it will continue to run asynchronously
		/// and this value will contain the id of the job that was
		/// created to track that process.
		/// </summary>
		///
		[XmlElement("result-jobid")]
		public Nullable<decimal> ResultJobid
		{
			get { return ResultJobidField; }
			// Set only when the resize ran longer than 20 seconds. ResultStatus is then
			// "in_progress", and this id is used to track the job.
			set { ResultJobidField = value; ResultJobidSpecified = true; }
		}

		///
		/// <summary>
		/// Status of the operation. Possible values:<ul><li>
		/// "<code>succeeded</code>" Volume resize was
		/// successful. </li><li>
		/// "<code>failed</code>" Volume resize
		/// failed. </li><li>
		/// "<code>in_progress</code>" Volume resize
		/// running in background. </li></ul>
		/// </summary>
		///
		[XmlElement("result-status")]
		public String ResultStatus
		{
			// Only "in_progress" leaves work running after the call returns.
			get { return ResultStatusField; }
			set { ResultStatusField = value; }
		}
		
		///
		/// <summary>
		/// The size to which the volume has been changed.
		/// </summary>
		///
		[XmlElement("volume-size")]
		public String VolumeSize
		{
			// Returned as a string, so parse it before comparing it as a number.
			get { return VolumeSizeField; }
			set { VolumeSizeField = value; }
		}
	}
}
