using CloudNative.CloudEvents;

using Microsoft.Extensions.Logging;

using System;

namespace Event
{
    /// <summary>
    /// Plain property bag mirroring the main CloudEvent attributes. It performs no validation, so
    /// the non-null Id rule described below is not checked here.
    /// </summary>
    public class evtObject
    {
        //
        // Summary:
        //     Gets or sets the type of the event, e.g. "com.example.object.deleted.v2".
        public string Type { get; set; }

        //
        // Summary:
        //     Gets or sets the source of the event, typically expressed as a URI.
        public string Source { get; set; }

        //
        // Summary:
        //     Gets or sets the timestamp of the event (UTC).
        public DateTime DateTime { get; set; }

        //
        // Summary:
        //     Gets the content type of the data in the event. May be null.
        public string DataContentType { get; set; }

        //
        // Summary:
        //     Gets or sets the unique identifier for the event.
        //
        // Any value is valid, except it must not be null. The same identifier may be reused
        // by different sources. Empty strings are valid for identifiers at the CloudEvents
        // level (though specific event formats may prohibit this) but are invalid in E2E
        // scenarios.
        public string Id { get; set; }

        //
        // Summary:
        //     Gets or sets the actual data associated with this event. This is the event payload.
        //     May be null.
        public object Data { get; set; }
    }
}
