/*
 * Lists SCCM advertisements as pairs of collection id and advertisement id. Execute gets a
 * WqlConnectionManager from the connection argument through Utils.PersistanceConnectionCheck.
 * RunQuery then builds a WQL query on SMS_Advertisement, filtered by a substring of the
 * advertisement id when one is available, and copies the rows into a collection. The collection
 * and its count go to Output and OutputCount, each pair can be tracked, and Utils.CloseConnection
 * is called afterwards with the same connection pair.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
	[ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
	[DisplayName("Get Advertisements")]
	[CustomDescription("Gets list of advertisements for the specified resource id")]
	[ShowInToolboxAttribute(true)]
	[Designer(typeof(InfoDesigner))]
	public sealed class GetAdvertisements : RALVIDORActivityBase
	{
		public GetAdvertisements()
			: base()
		{
		}

		[Category("Parameters")]
		[ShowDropDown(true)]
		[DefaultValue("")]
		[RequiredArgument]
		[DisplayName("Connection")]
		[Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<object> connection { get; set; }

		
		[Category("Parameters")]
		[ShowDropDown(true)]
		[DefaultValue("")]
		[DisplayName("Advertisement Id")]
		[Description(@"Enter the id of the Advertisement or use a filter if you want to output multiple advertisements with a name pattern. E.g input 'FMP' if multiple advertisements exist with this pattern, like 'FMP009'. This parameter takes precedence over the 'Advertisement Name'")]
		[RequiredArgument]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> AdvertisementId { get; set; }

		/// <summary>
		/// Escapes backslashes, then single quotes, so an id or name can sit inside a quoted WQL
		/// literal; null stays null.
		/// </summary>
		private static string EscapeWqlString(string value)
		{
			if (value == null)
			{
				return null;
			}
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// Returns the AdvertisementID of the first SMS_Advertisement whose AdvertisementName
		/// matches exactly, or string.Empty when the query yields no rows.
		/// </summary>
		private string GetAdvertisementIdByName(WqlConnectionManager connection, string name)
		{
			foreach (object resource in connection.QueryProcessor.ExecuteQuery("Select * from SMS_Advertisement where AdvertisementName='" + EscapeWqlString(name) + "'"))
			{
				IResultObject resultObject = resource as IResultObject;
				return resultObject["AdvertisementID"].StringValue;
			}
			return string.Empty;
		}

		/// <summary>
		/// Builds and runs the listing query. The result keeps duplicate collection ids because it
		/// is a collection of pairs rather than a dictionary.
		/// </summary>
		private Collection<KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
		{
			Collection<KeyValuePair<string, string>> outputs = new Collection<KeyValuePair<string, string>>();
			string queryText = "select AdvertisementId, CollectionId from SMS_Advertisement";
			string advertisementId = AdvertisementId.Get(context);
			string advertisementName = string.Empty;
			// A blank id falls back to a lookup by advertisementName, and any id that lookup
			// returns is used as the filter below.
			if(string.IsNullOrWhiteSpace(advertisementId))
			{
				advertisementId = GetAdvertisementIdByName(connection,advertisementName);
			}

			// A non-blank id becomes a substring match. For example FMP gives where
			// advertisementid like'%FMP%', which also returns FMP009. With no id at all, the query
			// lists every advertisement.
			if(!string.IsNullOrWhiteSpace(advertisementId))
			{
				queryText = queryText + " where advertisementid like'%" + EscapeWqlString(advertisementId) + "%'";
			}
			// A query the provider rejects is not run, and an empty collection is returned instead
			// of an error.
			if (connection.IsQueryValid(queryText))
			{
				foreach (IResultObject resultObject in connection.QueryProcessor.ExecuteQuery(queryText))
				{
					// Rows whose properties cannot be read are skipped silently, so OutputCount
					// counts only the pairs that were read successfully.
					try
					{
						string advertId = resultObject["AdvertisementId"].StringValue;
						string collId = resultObject["CollectionId"].StringValue;
						// Note the order of the pair: Key is the collection id and Value is the
						// advertisement id.
						var assignment = new KeyValuePair<string, string>(collId, advertId);
						outputs.Add(assignment);
					}
					catch
					{
					}
				}
			}
			return outputs;
		}

		[Category("Read-Only Output")]
		[ShowDropDown(true)]
		[DisplayName("Output Result")]
		[Description("Outputs a KeyValuePair<String,String> collection where keys are represented by CollectionId's values and Values by AdvertismentsId's values")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<Collection<KeyValuePair<string, string>>> Output { get; set; }
		


		[Category("Read-Only Output")]
		[ShowDropDown(true)]
		[DisplayName("Output Count")]
		[Description("Outputs the number of advertisements")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<int> OutputCount { get; set; }

		protected override void Execute(NativeActivityContext context)
		{
			if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{

					WqlConnectionManager ccmConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
					Collection<KeyValuePair<string, string>> outputs = RunQuery(context, ccmConnection);
					Output.Set(context, outputs);
					OutputCount.Set(context, outputs.Count);
					if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						foreach (KeyValuePair<string, string> assignment in outputs)
						{
							string temp = assignment.Value;
							string key = assignment.Key;
							this.TrackData("Output", "Collection Id:" + key + " Advertisement Id:" + temp + "", context);
						}
					}
					// This line is reached only when every step before it succeeds; the catch
					// block does not call CloseConnection.
					Classes.Utils.CloseConnection(connection.Get(context), ccmConnection);
				}
				catch (Exception e)
				{
					// Errors are tracked with their message and any inner exception, and rethrown
					// only when StopOnError is Yes. If RunQuery throws, Output and OutputCount
					// stay unset.
					string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
					if (e.InnerException != null && e.InnerException.ToString().Length > 0)
					{
						errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
					}
					this.TrackData("", errorMessage, context);

					if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(errorMessage);
					}
				}
			}
		}
	}
}
