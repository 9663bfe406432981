// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): the item, folder,
// search, view and out-of-office classes the mail activities (106) call. No Exchange server can
// be had here: items and views are built locally, and every call that would go to the server
// (bind, find, load, save, send, delete, copy, move) throws ServiceRequestException naming it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum BasePropertySet { IdOnly, FirstClassProperties }
    public enum BodyType { HTML, Text }
    public enum DeleteMode { HardDelete, SoftDelete, MoveToDeletedItems }
    public enum Importance { Low, Normal, High }
    public enum OffsetBasePoint { Beginning, End }
    public enum FolderTraversal { Shallow, Deep, SoftDeleted }
    public enum LogicalOperator { And, Or }
    public enum ConflictResolutionMode { NeverOverwrite, AutoResolve, AlwaysOverwrite }
    public enum SendInvitationsMode { SendToNone, SendOnlyToAll, SendToAllAndSaveCopy }
    public enum OofState { Disabled, Enabled, Scheduled }
    public enum OofExternalAudience { None, Known, All }
    public enum EmailAddressKey { EmailAddress1, EmailAddress2, EmailAddress3 }
    public enum PhoneNumberKey { BusinessPhone, HomePhone, MobilePhone }

    public partial class ExchangeService
    {
        internal static ServiceRequestException NotServed(string operation)
        {
            return new ServiceRequestException("The request failed. " + operation + " needs an Exchange server, which this stand-in does not reach.");
        }

        public FindItemsResults<Item> FindItems(WellKnownFolderName parentFolderName, SearchFilter searchFilter, ItemView view) { throw NotServed("FindItems"); }
        public FindItemsResults<Appointment> FindAppointments(WellKnownFolderName parentFolderName, CalendarView calendarView) { throw NotServed("FindAppointments"); }
        public void LoadPropertiesForItems(IEnumerable<Item> items, PropertySet propertySet) { throw NotServed("LoadPropertiesForItems"); }
        public object GetInboxRules() { throw NotServed("GetInboxRules"); }
        public void SetUserOofSettings(string smtpAddress, OofSettings oofSettings) { throw NotServed("SetUserOofSettings"); }
    }

    public class PropertyDefinitionBase
    {
        internal PropertyDefinitionBase(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public static class ItemSchema
    {
        public static readonly PropertyDefinitionBase Id = new PropertyDefinitionBase("item:ItemId");
        public static readonly PropertyDefinitionBase Subject = new PropertyDefinitionBase("item:Subject");
        public static readonly PropertyDefinitionBase DateTimeCreated = new PropertyDefinitionBase("item:DateTimeCreated");
        public static readonly PropertyDefinitionBase Body = new PropertyDefinitionBase("item:Body");
        public static readonly PropertyDefinitionBase HasAttachments = new PropertyDefinitionBase("item:HasAttachments");
        public static readonly PropertyDefinitionBase Attachments = new PropertyDefinitionBase("item:Attachments");
    }

    public static class AppointmentSchema
    {
        public static readonly PropertyDefinitionBase Start = new PropertyDefinitionBase("calendar:Start");
        public static readonly PropertyDefinitionBase End = new PropertyDefinitionBase("calendar:End");
    }

    public static class FolderSchema
    {
        public static readonly PropertyDefinitionBase Id = new PropertyDefinitionBase("folder:FolderId");
        public static readonly PropertyDefinitionBase DisplayName = new PropertyDefinitionBase("folder:DisplayName");
        public static readonly PropertyDefinitionBase ChildFolderCount = new PropertyDefinitionBase("folder:ChildFolderCount");
        public static readonly PropertyDefinitionBase FolderClass = new PropertyDefinitionBase("folder:FolderClass");
        public static readonly PropertyDefinitionBase TotalCount = new PropertyDefinitionBase("folder:TotalCount");
        public static readonly PropertyDefinitionBase UnreadCount = new PropertyDefinitionBase("folder:UnreadCount");
    }

    public class PropertySet : List<PropertyDefinitionBase>
    {
        public PropertySet(params PropertyDefinitionBase[] additionalProperties) : this(BasePropertySet.IdOnly, additionalProperties) { }
        public PropertySet(BasePropertySet basePropertySet, params PropertyDefinitionBase[] additionalProperties)
        {
            BasePropertySet = basePropertySet;
            AddRange(additionalProperties);
        }
        public BasePropertySet BasePropertySet { get; set; }
        public BodyType? RequestedBodyType { get; set; }
    }

    public abstract class SearchFilter
    {
        public sealed class SearchFilterCollection : SearchFilter, IEnumerable<SearchFilter>
        {
            private readonly List<SearchFilter> filters = new List<SearchFilter>();
            public SearchFilterCollection(LogicalOperator logicalOperator, params SearchFilter[] searchFilters) : this(logicalOperator, (IEnumerable<SearchFilter>)searchFilters) { }
            public SearchFilterCollection(LogicalOperator logicalOperator, IEnumerable<SearchFilter> searchFilters)
            {
                LogicalOperator = logicalOperator;
                filters.AddRange(searchFilters);
            }
            public LogicalOperator LogicalOperator { get; set; }
            public IEnumerator<SearchFilter> GetEnumerator() { return filters.GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return filters.GetEnumerator(); }
        }

        public sealed class ContainsSubstring : SearchFilter
        {
            public ContainsSubstring(PropertyDefinitionBase propertyDefinition, string value) { PropertyDefinition = propertyDefinition; Value = value; }
            public PropertyDefinitionBase PropertyDefinition { get; private set; }
            public string Value { get; private set; }
        }

        public sealed class IsGreaterThanOrEqualTo : SearchFilter
        {
            public IsGreaterThanOrEqualTo(PropertyDefinitionBase propertyDefinition, object value) { PropertyDefinition = propertyDefinition; Value = value; }
            public PropertyDefinitionBase PropertyDefinition { get; private set; }
            public object Value { get; private set; }
        }

        public sealed class IsLessThanOrEqualTo : SearchFilter
        {
            public IsLessThanOrEqualTo(PropertyDefinitionBase propertyDefinition, object value) { PropertyDefinition = propertyDefinition; Value = value; }
            public PropertyDefinitionBase PropertyDefinition { get; private set; }
            public object Value { get; private set; }
        }
    }

    public class ItemView
    {
        public ItemView(int pageSize) : this(pageSize, 0) { }
        public ItemView(int pageSize, int offset) : this(pageSize, offset, OffsetBasePoint.Beginning) { }
        public ItemView(int pageSize, int offset, OffsetBasePoint offsetBasePoint) { PageSize = pageSize; Offset = offset; OffsetBasePoint = offsetBasePoint; }
        public int PageSize { get; set; }
        public int Offset { get; set; }
        public OffsetBasePoint OffsetBasePoint { get; set; }
        public PropertySet PropertySet { get; set; }
    }

    public class FolderView
    {
        public FolderView(int pageSize) : this(pageSize, 0) { }
        public FolderView(int pageSize, int offset) { PageSize = pageSize; Offset = offset; }
        public int PageSize { get; set; }
        public int Offset { get; set; }
        public PropertySet PropertySet { get; set; }
        public FolderTraversal Traversal { get; set; }
    }

    public class CalendarView
    {
        public CalendarView(DateTime startDate, DateTime endDate) { StartDate = startDate; EndDate = endDate; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public PropertySet PropertySet { get; set; }
    }

    public sealed class FindItemsResults<TItem> : IEnumerable<TItem> where TItem : Item
    {
        public Collection<TItem> Items { get; } = new Collection<TItem>();
        public bool MoreAvailable { get; internal set; }
        public int? NextPageOffset { get; internal set; }
        public int TotalCount { get; internal set; }
        public IEnumerator<TItem> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }

    public sealed class FindFoldersResults : IEnumerable<Folder>
    {
        public Collection<Folder> Folders { get; } = new Collection<Folder>();
        public bool MoreAvailable { get; internal set; }
        public int? NextPageOffset { get; internal set; }
        public int TotalCount { get; internal set; }
        public IEnumerator<Folder> GetEnumerator() { return Folders.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Folders.GetEnumerator(); }
    }

    public partial class Folder
    {
        public string DisplayName { get; set; }
        public int ChildFolderCount { get; internal set; }
        public string FolderClass { get; set; }
        public int TotalCount { get; internal set; }
        public void Load() { throw ExchangeService.NotServed("GetFolder"); }
        public void Load(PropertySet propertySet) { throw ExchangeService.NotServed("GetFolder"); }
        public FindFoldersResults FindFolders(FolderView view) { throw ExchangeService.NotServed("FindFolder"); }
        public FindItemsResults<Item> FindItems(ItemView view) { throw ExchangeService.NotServed("FindItem"); }
    }

    public class ContactsFolder : Folder
    {
        public static new ContactsFolder Bind(ExchangeService service, WellKnownFolderName name) { throw ExchangeService.NotServed("GetFolder"); }
    }

    public sealed class ItemId
    {
        public ItemId(string uniqueId) { UniqueId = uniqueId; }
        public string UniqueId { get; private set; }
        public override string ToString() { return UniqueId; }
    }

    public class Attachment
    {
        public string Name { get; set; }
    }

    public sealed class FileAttachment : Attachment
    {
        public string FileName { get; set; }
        public void Load(string fileName) { throw ExchangeService.NotServed("GetAttachment"); }
    }

    public sealed class AttachmentCollection : List<Attachment>
    {
        public FileAttachment AddFileAttachment(string fileName)
        {
            var attachment = new FileAttachment { FileName = fileName, Name = System.IO.Path.GetFileName(fileName) };
            Add(attachment);
            return attachment;
        }
    }

    public class Item
    {
        public Item(ExchangeService service) { Service = service; }

        public ExchangeService Service { get; private set; }
        public ItemId Id { get; internal set; }
        public string Subject { get; set; }
        public MessageBody Body { get; set; }
        public DateTime DateTimeCreated { get; internal set; }
        public bool HasAttachments { get { return Attachments.Count > 0; } }
        public AttachmentCollection Attachments { get; } = new AttachmentCollection();
        public Importance Importance { get; set; }

        public static Item Bind(ExchangeService service, ItemId id, PropertySet propertySet) { throw ExchangeService.NotServed("GetItem"); }
        public void Load() { throw ExchangeService.NotServed("GetItem"); }
        public void Save(WellKnownFolderName parentFolderName) { throw ExchangeService.NotServed("CreateItem"); }
        public void Update(ConflictResolutionMode conflictResolutionMode) { throw ExchangeService.NotServed("UpdateItem"); }
        public void Delete(DeleteMode deleteMode) { throw ExchangeService.NotServed("DeleteItem"); }
        public Item Copy(WellKnownFolderName destinationFolderName) { throw ExchangeService.NotServed("CopyItem"); }
        public Item Move(WellKnownFolderName destinationFolderName) { throw ExchangeService.NotServed("MoveItem"); }
    }

    public partial class EmailMessage
    {
        public EmailAddressCollection CcRecipients { get; } = new EmailAddressCollection();
        public EmailAddressCollection BccRecipients { get; } = new EmailAddressCollection();
        public ResponseMessage CreateReply(bool replyAll) { return new ResponseMessage(this); }
        public ResponseMessage CreateForward() { return new ResponseMessage(this); }
    }

    public sealed class ResponseMessage
    {
        internal ResponseMessage(EmailMessage referenceItem) { ReferenceItem = referenceItem; }
        public EmailMessage ReferenceItem { get; private set; }
        public MessageBody BodyPrefix { get; set; }
        public EmailAddressCollection ToRecipients { get; } = new EmailAddressCollection();
        public EmailAddressCollection CcRecipients { get; } = new EmailAddressCollection();
        public EmailAddressCollection BccRecipients { get; } = new EmailAddressCollection();
        public void SendAndSaveCopy() { throw ExchangeService.NotServed("CreateItem"); }
    }

    public class Task : Item
    {
        public Task(ExchangeService service) : base(service) { }
        public DateTime? DueDate { get; set; }
    }

    public class Attendee
    {
        public Attendee(string smtpAddress) { Address = smtpAddress; }
        public string Address { get; set; }
    }

    public class Appointment : Item
    {
        public Appointment(ExchangeService service) : base(service) { }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool IsAllDayEvent { get; set; }
        public List<Attendee> RequiredAttendees { get; } = new List<Attendee>();
        public void Save(SendInvitationsMode sendInvitationsMode) { throw ExchangeService.NotServed("CreateItem"); }
    }

    public class EmailAddress
    {
        public EmailAddress(string smtpAddress) { Address = smtpAddress; }
        public string Name { get; set; }
        public string Address { get; set; }
    }

    public sealed class EmailAddressDictionary : Dictionary<EmailAddressKey, EmailAddress>
    {
        public bool Contains(EmailAddressKey key) { return ContainsKey(key); }
    }

    public sealed class PhoneNumberDictionary : Dictionary<PhoneNumberKey, string>
    {
        public bool Contains(PhoneNumberKey key) { return ContainsKey(key); }
    }

    public class Contact : Item
    {
        public Contact(ExchangeService service) : base(service) { }
        public string DisplayName { get; set; }
        public string Alias { get; set; }
        public string CompanyName { get; set; }
        public string Department { get; set; }
        public string Profession { get; set; }
        public EmailAddressDictionary EmailAddresses { get; } = new EmailAddressDictionary();
        public PhoneNumberDictionary PhoneNumbers { get; } = new PhoneNumberDictionary();
    }

    public class GroupMember
    {
        public GroupMember(string smtpAddress) { AddressInformation = new EmailAddress(smtpAddress); }
        public EmailAddress AddressInformation { get; private set; }
    }

    public class ContactGroup : Item
    {
        public ContactGroup(ExchangeService service) : base(service) { }
        public string DisplayName { get; set; }
        public List<GroupMember> Members { get; } = new List<GroupMember>();
        public void Save() { throw ExchangeService.NotServed("CreateItem"); }
    }

    public sealed class TimeWindow
    {
        public TimeWindow(DateTime startTime, DateTime endTime) { StartTime = startTime; EndTime = endTime; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }

    public sealed class OofReply
    {
        public OofReply(string message) { Message = message; }
        public string Message { get; set; }
    }

    public sealed class OofSettings
    {
        public OofState State { get; set; }
        public TimeWindow Duration { get; set; }
        public OofExternalAudience ExternalAudience { get; set; }
        public OofReply InternalReply { get; set; }
        public OofReply ExternalReply { get; set; }
    }
}
