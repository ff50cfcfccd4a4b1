// Stand-in for UnityEngine.Networking (UnityWebRequest, UploadHandlerRaw, DownloadHandler, DownloadHandlerBuffer)
// of the engine (not available here): Send makes the real request synchronously with the set timeout (see
// WebFetch) and returns an operation that is already done, with the error and response code set.
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    public class UploadHandler
    {
        internal byte[] data;
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }
    }

    public class DownloadHandler
    {
        internal byte[] receivedData;

        public string text
        {
            get { return WebFetch.Text(receivedData); }
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest
    {
        private readonly string m_Url;
        private readonly string m_Method;
        private readonly List<KeyValuePair<string, string>> m_Headers = new List<KeyValuePair<string, string>>();
        private WebResult m_Result;

        public UnityWebRequest(string url, string method)
        {
            m_Url = url;
            m_Method = method;
        }

        public int timeout { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public void SetRequestHeader(string name, string value)
        {
            // No name is checked here; Unity's SetRequestHeader throws ArgumentException for a
            // null or empty name, which this stub stores.
            m_Headers.RemoveAll(h => string.Equals(h.Key, name, System.StringComparison.OrdinalIgnoreCase));
            m_Headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public UnityWebRequestAsyncOperation Send()
        {
            m_Result = WebFetch.Fetch(m_Url, m_Method, uploadHandler != null ? uploadHandler.data : null, m_Headers, timeout);
            if (downloadHandler != null)
            {
                downloadHandler.receivedData = m_Result.data;
            }
            return new UnityWebRequestAsyncOperation { isDone = true };
        }

        public bool isError
        {
            get { return m_Result != null && m_Result.networkError; }
        }

        public string error
        {
            get { return m_Result != null ? m_Result.error : null; }
        }

        public long responseCode
        {
            get { return m_Result != null ? m_Result.responseCode : 0; }
        }
    }
}
