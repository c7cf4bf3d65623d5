// Stand-in for Microsoft.AppCenter (App Center SDK: AppCenter, Analytics, Crashes). The analytics service is
// not reachable here, so the stand-in records nothing: starting, events, errors and attachments go nowhere.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class ErrorReport
    {
        public string Id { get; set; }
    }

    public class ErrorAttachmentLog
    {
        public byte[] Data { get; private set; }
        public string FileName { get; private set; }
        public string ContentType { get; private set; }

        public static ErrorAttachmentLog AttachmentWithBinary(byte[] data, string filename, string contentType) =>
            new ErrorAttachmentLog { Data = data, FileName = filename, ContentType = contentType };
    }

    public delegate IEnumerable<ErrorAttachmentLog> GetErrorAttachmentsCallback(ErrorReport report);

    public static class Crashes
    {
        /// <summary>Kept, never called: no crash report is ever sent.</summary>
        public static GetErrorAttachmentsCallback GetErrorAttachments { get; set; }

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments)
        {
        }
    }
}
