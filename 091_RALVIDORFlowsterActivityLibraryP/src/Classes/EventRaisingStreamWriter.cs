using System;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.PythonScript.Classes
{
    /// <summary>
    /// The writer IronPython's standard output and error go to: it writes through to the stream at
    /// once (so the stream holds everything written when the script ends) and raises
    /// StringWritten with each piece of text.
    /// </summary>
    public class EventRaisingStreamWriter : StreamWriter
    {
        public event EventHandler<string> StringWritten;

        public EventRaisingStreamWriter(Stream stream) : base(stream)
        {
            AutoFlush = true;
        }

        public override void Write(char value)
        {
            base.Write(value);
            StringWritten?.Invoke(this, value.ToString());
        }

        public override void Write(string value)
        {
            base.Write(value);
            StringWritten?.Invoke(this, value);
        }
    }
}
