/*
 * Builds immutable error records and broadcasts each one through a single static event shared by
 * every caller. Each Log method creates a record stamped with the current UTC time and passes it
 * to Notify, which invokes every registered handler with a null sender. CollectionScope subscribes
 * while it is alive and appends each broadcast record to a caller-supplied list, stopping when
 * disposed. Static flags hold process-wide settings through their getters and setters.
 */
using System;
using System.Windows.Forms;
namespace Logging4
{
    internal sealed class ErrorRecord
    {
        /// <summary>
        /// Multicast delegate shared across all instances; null while no handler is registered.
        /// </summary>
        private static ErrorRecordEventHandler listeners;
        public static void AddListener(ErrorRecordEventHandler handler)
        {
            // Combine accepts a null first operand, so the first handler simply becomes the
            // delegate.
            listeners = (ErrorRecordEventHandler)System.Delegate.Combine(listeners, handler);
        }
        public static void RemoveListener(ErrorRecordEventHandler handler)
        {
            // Removing a handler that was never added leaves the delegate unchanged; removing the
            // last one makes it null.
            listeners = (ErrorRecordEventHandler)System.Delegate.Remove(listeners, handler);
        }

        private readonly System.Type recordType;
        private readonly System.DateTime timeStamp;
        private readonly string detail;
        private readonly string message;
        private readonly System.Exception exception;
        private static bool captureEnabled;
        private static bool verbose;
        private static bool tracingEnabled = true;
        public System.Type GetRecordType()
        {
            return recordType;
        }
        public System.DateTime TimeStamp
        {
            get
            {
                return timeStamp;
            }
        }
        public string GetDetail()
        {
            return detail;
        }
        public string Message
        {
            get
            {
                return message;
            }
        }
        public System.Exception GetException()
        {
            return exception;
        }
        /// <summary>
        /// With a null message the trailing part is dropped, so a record with detail "disk full"
        /// prints as the timestamp, " - ", then "disk full".
        /// </summary>
        public override string ToString()
        {
            if (Message == null)
            {
                return TimeStamp + " - " + GetDetail();
            }
            return TimeStamp + " - " + GetDetail() + " - " + Message;
        }
        public ErrorRecord(System.Type type, string detailText, string messageText, System.Exception error)
        {
            recordType = type;
            detail = detailText;
            message = messageText;
            exception = error;
            // UTC is used, so ToString prints a UTC time, not local time.
            timeStamp = System.DateTime.UtcNow;
        }
        public static bool GetCaptureEnabled()
        {
            return captureEnabled;
        }
        public static void SetCaptureEnabled(bool enabled)
        {
            captureEnabled = enabled;
        }
        public static bool GetVerbose()
        {
            return verbose;
        }
        public static void SetVerbose(bool enabled)
        {
            verbose = enabled;
        }
        public static bool GetTracingEnabled()
        {
            return tracingEnabled;
        }
        public static void SetTracingEnabled(bool enabled)
        {
            tracingEnabled = enabled;
        }
        /// <summary>
        /// The only logging entry point that passes a message; the others pass null, so their
        /// records print without a message part.
        /// </summary>
        public static void LogFormatted(System.Type type, string detailText, string messageText, System.Exception error)
        {
            Notify(new ErrorRecord(type, detailText, messageText, error));
        }
        public static bool GetStrictMode()
        {

            return true;
        }
        public static void LogInfo(System.Type type, string detailText)
        {
            Notify(new ErrorRecord(type, detailText, null, null));
        }
        public static void LogError(System.Type type, string detailText, System.Exception error)
        {
            Notify(new ErrorRecord(type, detailText, null, error));
        }
        public static bool GetQuietMode()
        {

            return true;
        }
        public static void LogWarning(System.Type type, string detailText)
        {
            Notify(new ErrorRecord(type, detailText, null, null));
        }
        public static void LogWarningException(System.Type type, string detailText, System.Exception error)
        {
            Notify(new ErrorRecord(type, detailText, null, error));
        }
        public static bool GetDeferredLogging()
        {

            return true;
        }
        public static void LogDebug(System.Type type, string detailText)
        {
            Notify(new ErrorRecord(type, detailText, null, null));
        }
        public static void LogDebugException(System.Type type, string detailText, System.Exception error)
        {
            Notify(new ErrorRecord(type, detailText, null, error));
        }
        private static void Notify(ErrorRecord record)
        {
            // Copying to a local means a handler removed on another thread between the check and
            // the call cannot leave a null delegate to invoke.
            ErrorRecordEventHandler handler = listeners;
            if (handler != null)
            {
                // Handlers run synchronously in registration order, and an exception from one
                // stops the rest and reaches the logging caller.
                handler(null, new ErrorRecordEventArgs(record));
            }
        }
        /// <summary>
        /// Meant for a using block: records logged anywhere in the process while it is alive are
        /// added to the list in the order they are broadcast.
        /// </summary>
        public class CollectionScope : System.IDisposable
        {
            private readonly System.Collections.IList items;
            private readonly ErrorRecordEventHandler handler;
            private void OnRecord(object sender, ErrorRecordEventArgs args)
            {
                // The list is not locked, so concurrent logging from several threads adds to it
                // without synchronization.
                items.Add(args.GetRecord());
            }
            public System.Collections.IList GetItems()
            {
                return items;
            }
            public void Dispose()
            {
                RemoveListener(handler);
            }
            public CollectionScope(System.Collections.IList list)
            {
                items = list;
                // The same delegate instance is passed to AddListener and RemoveListener, so
                // Dispose removes exactly this subscription.
                handler = OnRecord;
                AddListener(handler);
            }
        }
    }
}
