// Part of the stand-in for the engine's web access (UnityWebRequest and WWW; the engine is not available
// here): requests are real, made with HttpClient, but synchronously, so that a run repeats. `file://` URLs
// read the file; the Android asset form `jar:file://<apk>!/assets/<name>` reads <StreamingAssetsPath>/<name>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    internal class WebResult
    {
        public byte[] data;
        public long responseCode;
        public string error;
        public bool networkError;
    }

    internal static class WebFetch
    {
        private static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        // A timeout of 0 means none was set; such a request still gives up after 100 s, HttpClient's own limit,
        // so a run can't hang on a server that never answers.
        public static WebResult Fetch(string url, string method, byte[] body, IList<KeyValuePair<string, string>> headers, int timeoutSeconds)
        {
            WebResult result = new WebResult();
            try
            {
                string assetMark = "!/assets/";
                if (url.StartsWith("jar:file://", StringComparison.Ordinal) && url.Contains(assetMark))
                {
                    string name = url.Substring(url.IndexOf(assetMark, StringComparison.Ordinal) + assetMark.Length);
                    return ReadFile(Path.Combine(Engine.StreamingAssetsPath, name));
                }
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    return ReadFile(Uri.UnescapeDataString(url.Substring("file://".Length)));
                }
                if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    result.networkError = true;
                    result.error = "Cannot resolve destination host";
                    return result;
                }
                HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method.ToUpperInvariant()), url);
                if (body != null)
                {
                    request.Content = new ByteArrayContent(body);
                }
                foreach (KeyValuePair<string, string> header in headers)
                {
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
                    {
                        request.Content.Headers.Remove(header.Key);
                        request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
                TimeSpan timeout = TimeSpan.FromSeconds(timeoutSeconds > 0 ? timeoutSeconds : 100);
                using (CancellationTokenSource cts = new CancellationTokenSource(timeout))
                using (HttpResponseMessage response = client.Send(request, cts.Token))
                using (MemoryStream ms = new MemoryStream())
                {
                    response.Content.ReadAsStream(cts.Token).CopyTo(ms);
                    result.data = ms.ToArray();
                    result.responseCode = (long)response.StatusCode;
                    if (result.responseCode >= 400)
                    {
                        result.error = "HTTP/1.1 " + result.responseCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                result.networkError = true;
                result.error = "Request timeout";
            }
            catch (Exception e)
            {
                result.networkError = true;
                result.error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            return result;
        }

        private static WebResult ReadFile(string path)
        {
            WebResult result = new WebResult();
            if (File.Exists(path))
            {
                result.data = File.ReadAllBytes(path);
                result.responseCode = 200;
            }
            else
            {
                result.networkError = true;
                result.error = "Cannot connect to destination host";
            }
            return result;
        }

        public static string Text(byte[] data)
        {
            if (data == null)
            {
                return string.Empty;
            }
            // The bytes are always decoded as UTF-8, while Unity's WWW and DownloadHandler use the
            // charset named in the response's Content-Type header when there is one.
            string text = Encoding.UTF8.GetString(data);
            return text.Length > 0 && text[0] == '\uFEFF' ? text.Substring(1) : text;
        }
    }
}
