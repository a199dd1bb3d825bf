using System;
using System.Diagnostics;
using System.IO;

namespace DrataNix
{
    /// <summary>
    /// Writes each traced event as one line that starts with its date and time. Every line is
    /// flushed at once, because the main window closes the underlying stream directly.
    /// </summary>
    public class TextWriterTraceListenerWithTime : TextWriterTraceListener
    {
        public TextWriterTraceListenerWithTime(Stream stream)
            : base(stream)
        {
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " ");
            base.TraceEvent(eventCache, source, eventType, id, message);
            Flush();
        }
    }
}
