/*
 * Persists Windows Workflow Foundation instances through the remote agent API. The runtime sends
 * persistence commands to TryCommand, which runs BeginTryCommand synchronously and returns an
 * already-completed result. Saving turns the instance data into an XML document of key/value
 * pairs, each serialized with NetDataContractSerializer, and posts it with a few status fields via
 * setDurableInstance. Loading fetches that record through getDurableInstance and rebuilds the
 * dictionary, first trying a GZip property bag and then the XML layout that Save writes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Runtime.DurableInstancing;
using System.Activities.DurableInstancing;
using System.Activities;
using System.Activities.Hosting;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Reflection;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Runtime.Serialization;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System.Xml;
using System.Xml.XPath;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
	public class CustomWorkflowInstanceStore : InstanceStore
	{
		/// <summary>
		/// Static, so every store in the process binds the same owner id; it is used as both owner
		/// id and lock token.
		/// </summary>
		private static Guid ownerInstanceID = Guid.NewGuid();

		public bool setDurableInstance(SystemInstancesTable setInstance)
		{
			try
			{
				// False comes back either from the service or from CallAsync's own failure
				// handling.
				bool res = Communication.CallAsync<bool>("/api/Agent/SetDurableInstance", MethodEnum.POST, setInstance).Result;
				return res;
			}
			catch (Exception ex)
			{
				AppGlobal.LogException("CustomWorkFlowInstanceStore:setDurableInstance()", ex);
				return false;
			}
		}

		public SystemInstancesTable getDurableInstance(string wfGuid)
		{
			try
			{
				// The workflow id is posted as a JSON string body, not placed in the route; null
				// comes back when the call fails or returns no record.
				SystemInstancesTable res = Communication.CallAsync<SystemInstancesTable>("/api/Agent/GetDurableInstance", MethodEnum.POST, wfGuid).Result;

				return res;
			}
			catch (Exception ex)
			{
				AppGlobal.LogException("CustomWorkFlowInstanceStore:getDurableInstance(GUID: " + wfGuid + ")", ex);
				return null;
			}
		}

		public class IOHelper
		{

			public IOHelper()
			{
			}
		}

		public CustomWorkflowInstanceStore(string wfGuid)
		{
		}

		protected override bool TryCommand(InstancePersistenceContext context, InstancePersistenceCommand command, TimeSpan timeout)
		{
			return EndTryCommand(BeginTryCommand(context, command, timeout, null, null));
		}

		protected override IAsyncResult BeginTryCommand(InstancePersistenceContext context, InstancePersistenceCommand command, TimeSpan timeout, AsyncCallback callback, object state)
		{
			IDictionary<XName, InstanceValue> data = null;
			bool completed = false;
			// CompleteInstance is read before the branches so Save can mark the record finished.
			if (command is SaveWorkflowCommand)
			{
				completed = ((SaveWorkflowCommand)command).CompleteInstance;
			}
			if (command is CreateWorkflowOwnerCommand)
			{
				context.BindInstanceOwner(ownerInstanceID, ownerInstanceID);
			}
			else if (command is SaveWorkflowCommand)
			{
				data = ((SaveWorkflowCommand)command).InstanceData;

				// InstanceHandle exposes its id only through a non-public Id property, so it is
				// read by reflection; the load branch does the same.
				Guid instanceId = (Guid)context.InstanceHandle.GetType().GetProperty("Id", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(context.InstanceHandle);
				Save(data, instanceId, completed);

			}
			else if (command is LoadWorkflowCommand)
			{
				Guid instanceId = (Guid)context.InstanceHandle.GetType().GetProperty("Id", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(context.InstanceHandle);

				// The stored bytes are the buffer Save posted; a missing record makes this line
				// throw before either decoding attempt.
				byte[] serializedBag = getDurableInstance(instanceId.ToString()).ComplexDataProperties;
				bool isDeserialized = false;
				try
				{
					IObjectSerializer serializer = new GZipObjectSerializer();

					Dictionary<XName, InstanceValue> bagData = serializer.DeserializePropertyBag(serializedBag);
					// An empty or null bag counts as not decoded, so the XML fallback below runs;
					// decode errors are logged and also fall through.
					if (bagData?.Keys.Count > 0)
					{
						context.LoadedInstance(InstanceState.Initialized, bagData, null, null, null);
						isDeserialized = true;
					}
				}
				catch (Exception ex)
				{
					AppGlobal.LogException("CustomWorflowInstanceStore:BiginTryCoomand: command is LoadWorkflowCommand", ex);
				}
				try
				{
					if (!isDeserialized)
					{
						// MemoryStream.GetBuffer in Save can return a buffer longer than the
						// written XML, padded with zero bytes; removing NUL characters and the
						// literal text "[0x00]" lets the XML parse.
						string serializedString = System.Text.Encoding.UTF8.GetString(serializedBag);
						serializedString = serializedString.Replace("[0x00]", "");
						serializedString = serializedString.Replace("\0", "");

						using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(serializedString)))
						{
							data = LoadInstanceDataFromFile(stream);
							context.LoadedInstance(InstanceState.Initialized, data, null, null, null);
						}
					}
				}
				catch(Exception ex)
				{
					AppGlobal.LogException("CustomWorflowInstanceStore:BiginTryCoomand: command is LoadWorkflowCommand", ex);
					// Unlike the GZip attempt, a failure here is rethrown so the runtime sees the
					// load fail.
					throw;
				}
				
			}
			// Every command, including ones not handled above, is reported as successful.
			return new CompletedAsyncResult<bool>(true, callback, state);
		}

		protected override bool EndTryCommand(IAsyncResult result)
		{
			return CompletedAsyncResult<bool>.End(result);
		}

		/// <summary>
		/// Reads each InstanceValue element, turns its key back into an XName from the
		/// expanded-name string and deserializes its value with NetDataContractSerializer; a
		/// duplicate key makes Add throw, which is logged and rethrown.
		/// </summary>
		private IDictionary<XName, InstanceValue> LoadInstanceDataFromFile(Stream inputStream)
		{
			IDictionary<XName, InstanceValue> loadedDictionary = new Dictionary<XName, InstanceValue>();
			NetDataContractSerializer serializer = new NetDataContractSerializer();

			try
			{
				XmlReader xmlReader = XmlReader.Create(inputStream);
				XmlDocument doc = new XmlDocument();
				doc.Load(xmlReader);

				XmlNodeList nodes = doc.GetElementsByTagName("InstanceValue");

				foreach (XmlElement node in nodes)
				{
					XmlElement keyElement = (XmlElement)node.SelectSingleNode("descendant::key");
					// The key is stored as its expanded name (see Save).
					XName key = XName.Get((string)DeserializeObject(serializer, keyElement));

					XmlElement valueElement = (XmlElement)node.SelectSingleNode("descendant::value");
					InstanceValue value = new InstanceValue(DeserializeObject(serializer, valueElement));

					loadedDictionary.Add(key, value);
				}
			}
			catch (Exception ex)
			{
				AppGlobal.LogException("CustomWorkFlowInstanceStore:LoadInstanceDataFromFile()", ex);
				throw;
			}
			return loadedDictionary;
		}

		private object DeserializeObject(NetDataContractSerializer serializer, XmlElement element)
		{
			object obj = null;
			try
			{
				// The element's inner content, which is the serializer's own XML, is copied into a
				// stream and rewound so Deserialize reads from its start.
				MemoryStream ms = new MemoryStream();
				XmlDictionaryWriter writer = XmlDictionaryWriter.CreateTextWriter(ms);
				element.WriteContentTo(writer);
				writer.Flush();
				ms.Position = 0;

				obj = serializer.Deserialize(ms);
			}
			catch (Exception ex)
			{
				AppGlobal.LogException("CustomWorkFlowInstanceStore:DeserializeObject()", ex);
				throw;
			}
			return obj;
		}

		private void Save(IDictionary<XName, InstanceValue> instanceData, Guid guid, bool isCompleted)
		{
			try
			{
				XmlDocument xml = new XmlDocument();
				xml.LoadXml("<InstanceValues/>");

				foreach (KeyValuePair<XName, InstanceValue> pair in instanceData)
				{
					var instanceValueNode = xml.CreateElement("InstanceValue");

					// Stored as its expanded name "{namespace}name": under Mono an XName can't be
					// serialized (its ISerializable throws PlatformNotSupportedException).
					XmlElement keyElement = SerializeObject("key", pair.Key.ToString(), xml);
					instanceValueNode.AppendChild(keyElement);

					XmlElement valueElement = SerializeObject("value", pair.Value.Value, xml);
					instanceValueNode.AppendChild(valueElement);

					xml.DocumentElement.AppendChild(instanceValueNode);
				}

				using (MemoryStream outputStream = new MemoryStream())
				{
					xml.Save(outputStream);

					SystemInstancesTable instance = new SystemInstancesTable();
					instance.ComplexDataProperties = outputStream.GetBuffer();
					instance.Id = guid;
					instance.LastMachineRunOn = Environment.MachineName;
					instance.IsCompleted = isCompleted;

					// Bookmarks, LastUpdate and Status are found by local name and must all be
					// present: a missing one gives a null key, and the indexer then throws, which
					// is logged and rethrown.
					XName takeBlockingBookmarks = instanceData.Keys.FirstOrDefault(a => a.LocalName == "Bookmarks");
					XName takeLastUpdate = instanceData.Keys.FirstOrDefault(a => a.LocalName == "LastUpdate");
					XName takeExecutStatus = instanceData.Keys.FirstOrDefault(a => a.LocalName == "Status");

					// Only the first bookmark's name is stored; with none, BlockingBookmarks is
					// left unset.
					if (((ReadOnlyCollection<BookmarkInfo>)instanceData[takeBlockingBookmarks].Value).Count > 0)
					{
						instance.BlockingBookmarks = ((ReadOnlyCollection<BookmarkInfo>)instanceData[takeBlockingBookmarks].Value)[0].BookmarkName;
					}
					instance.ExecutionStatus = (String)instanceData[takeExecutStatus].Value;
					DateTime lastUpdate = (DateTime)instanceData[takeLastUpdate].Value;
					instance.LastUpdated = lastUpdate;
					setDurableInstance(instance);
					outputStream.Close();
				}
			}
			catch (Exception ex)
			{
				AppGlobal.LogException("CustomWorkFlowInstanceStore: Save()", ex);
				throw;
			}
		}

		/// <summary>
		/// Serializes o with NetDataContractSerializer into a stream, then uses the resulting XML
		/// text as the inner XML of a new element named elementName; DeserializeObject reverses
		/// this.
		/// </summary>
		private XmlElement SerializeObject(string elementName, object o, XmlDocument doc)
		{
			NetDataContractSerializer serializer = new NetDataContractSerializer();
			XmlElement data = doc.CreateElement(elementName);
			try
			{
				using (MemoryStream ms = new MemoryStream())
				{
					serializer.Serialize(ms, o);
					ms.Position = 0;
					StreamReader sr = new StreamReader(ms);
					data.InnerXml = sr.ReadToEnd();
				}
			}
			catch (Exception ex)
			{
				AppGlobal.LogException("CustomWorkFlowInstanceStore: SerializeObject()", ex);
				throw;
			}
			return data;
		}
	}
}
