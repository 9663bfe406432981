/*
 * Row model for the tracking grid, holding sender, data text and timestamp, with a fixed-format
 * timestamp string for display.
 */
using System;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public class TrackingRecordModel : IDisposable
    {
        private DateTime _timeStamp;
        private string _data;
        private string _sender;

        public DateTime TimeStamp
        {
            get { return this._timeStamp; }
            set { this._timeStamp = value; }
        }

        public string Data
        {
            get { return this._data; }
            set { this._data = value; }
        }

        public string Sender
        {
            get { return this._sender; }
            set { this._sender = value; }
        }

        public string TimeStampDisplayString
        {
            get
            {
                var culture = System.Globalization.CultureInfo.InvariantCulture;
                // Uses a 12-hour clock with an invariant AM/PM designator, so 14:05:09 shows as
                // 02:05:09 PM whatever the user's culture.
                return _timeStamp.ToString("dd-MM-yyyy hh:mm:ss tt", culture);
            }
        }

        /// <summary>
        /// Only blanks the two strings and suppresses finalization; the object holds no unmanaged
        /// resources.
        /// </summary>
        public void Dispose()
        {
            this._data = "";
            this._sender = "";
            GC.SuppressFinalize(this);
        }
    }
}
