/*
 * Asynchronous HTTP client built on HttpWebRequest. BeginCreateRequest checks reachability, sends
 * a POST body when data is given (otherwise the default GET) and starts BeginGetResponse.
 * ResponseCallback accepts only status 200, wraps the response stream in an HttpState and starts
 * the first BeginRead. ReadDataCallback then chains reads, reporting each chunk to onReceive and
 * collecting bytes in a MemoryStream. On a zero-length read it closes the stream and response and
 * hands the bytes to onReadDataComplected. These callbacks run on thread-pool threads rather than
 * Unity's main thread.
 */
using UnityEngine;
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Draravo.Net;

namespace Draravo.Net
{
    class HttpState
    {
        public byte[] buffer; //異步傳輸數據的緩沖區
        public Stream stream;
        public HttpWebResponse response;
        /// <summary>
        /// Accumulates the chunks read so far; ReadDataCallback writes into it only when a
        /// completion callback is set.
        /// </summary>
        public MemoryStream ms = new MemoryStream();
        public int bufferSize = 1024;

        /// <summary>
        /// Counts HttpState objects created but not yet finalized: each constructor adds one and
        /// the finalizer subtracts one.
        /// </summary>
        public static int count = 0;

        public HttpState()
        {
            count++;
            this.buffer = new byte[this.bufferSize];
        }

        public HttpState(int bufferSize)
        {
            count++;
            this.bufferSize = bufferSize;
            this.buffer = new byte[this.bufferSize];
        }

        /// <summary>
        /// 在CLR中，釋放WEB資源異常困難，大家在這裡注意。
        /// </summary>
        public void _release()
        {
            // Relies on response having been assigned, which ResponseCallback does before the
            // first read.
            response.Close();
            this.buffer = null;
            this.ms = null;
        }

        ~HttpState()
        {
            count--;
            Debug.Log("Destructor HttpState ");
        }
    }


    /// <summary>
    /// 異步HTTP請求 
    /// </summary>
    public class HttpRequest
    {
        /// <summary>
        /// Milliseconds, assigned to HttpWebRequest.Timeout for every request, so 6000 means six
        /// seconds.
        /// </summary>
        protected internal static int timeOut = 6000; //定義請求超時時間

        private int InstanceID;
        private HttpWebResponse rsp = null;
        private HttpWebRequest req = null;
        private HttpState rs = null;
        /// <summary>
        /// Serializes ReadDataCallback so that two read completions on pool threads cannot touch rs
        /// at the same time.
        /// </summary>
        private object locked = new object();
        protected internal string SECRET_KEY = "YOUR_SECRET_KEY";


        public System.Uri url = null;
        /// <summary>
        /// Buffer size for each HttpState created in ResponseCallback; each BeginRead asks for at
        /// most this many bytes.
        /// </summary>
        public int bufferSize = 1024;
        /// <summary>
        /// Taken from the Content-Length header; HttpWebResponse reports -1 when that header is
        /// absent.
        /// </summary>
        public int contentLength = 0;

        // Provide Request Param Encrypt method

        public RequestEncrypt onRequestEncrypt = null;
        public HttpComplectedCallback onReadDataComplected = null;  //請求結束的異步回調，在ReadDataCallback裡調用
        public OnReceive onReceive = null;			//當有數據從網絡流中讀出時被調用：比如計算速度、比如將讀出的數據臨時保存。動態改變read的數值


        public HttpRequest()
        {
        }

        public HttpRequest(string absoluteUrl)
        {
            this.url = new Uri(absoluteUrl);
        }

        public HttpRequest(string absoluteUrl, int bufferSize)
        {
            this.bufferSize = bufferSize;
            this.url = new Uri(absoluteUrl);
        }

        //https
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts the server certificate only when SslPolicyErrors reports no name, chain or
            // availability problem.
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// 發送數據請求:使用GET或POST方法進行異步請求，
        /// </summary>
        /// <param name="data">推送至服務器的數據流</param>
        /// <param name="https">使用https協議的請求標誌</param>
        public void BeginCreateRequest(string data, bool https = false)
        {
            NetworkReachability state = Application.internetReachability;
            // Without a network the method returns quietly, and no callback ever fires.
            if (state == NetworkReachability.NotReachable)
            {
                Debug.LogError("NetworkReachability.NotReachable");
                return;
            }

            //数据序列化 UTF8
            byte[] sendBuff = null;
            if (data != null)
            {
                sendBuff = Encoding.UTF8.GetBytes(data);
            }

            //https
            if (https)
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            else
                ServicePointManager.ServerCertificateValidationCallback = null;

            // The certificate callback chosen just above lives on the process-wide
            // ServicePointManager, so it also applies to other requests. Each call replaces req,
            // so one HttpRequest drives one request at a time.
            req = (WebRequest.Create(url.AbsoluteUri)) as HttpWebRequest;
            req.Timeout = timeOut;
            // KeepAlive false closes the connection after the response instead of reusing it.
            req.KeepAlive = false;
            req.Proxy = null;

            try
            {
                //创建请求：POST

                if (sendBuff != null)
                {
                    // Any non-null data makes this a POST, even an empty string (a zero-length
                    // body); null data leaves the default GET.
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    req.ContentLength = sendBuff.Length;

                    // The body is written synchronously on the calling thread; only the response
                    // is awaited asynchronously.
                    using (Stream stream = req.GetRequestStream())
                    {
                        stream.Write(sendBuff, 0, sendBuff.Length);
                    }
                }

                // The request is passed as state so that ResponseCallback ends the exact request
                // it started.
                req.BeginGetResponse(new AsyncCallback(ResponseCallback), req);
            }
            catch (WebException webEx)
            {
                Debug.LogException(webEx);
                return;
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                return;
            }
        }

        /// <summary>
        /// 釋放HTTP資源。
        /// </summary>
        public void Close()
        {
            // Close clears both callbacks, so a read that completes afterwards makes
            // ReadDataCallback return without starting another read.
            if (rsp != null) rsp.Close();
            if (req != null) req.Abort();
            if (rs != null)
            {
                if (rs.ms != null)
                    rs.ms.Close();

                rs.buffer = null;
            }

            rs = null;
            rsp = null;
            req = null;
            onReceive = null;
            onReadDataComplected = null;
        }

        /// <summary>
        /// HTTP數據流讀取回調
        /// </summary>
        /// <param name="ar">Ar.</param>
        protected void ReadDataCallback(IAsyncResult ar)
        {
            lock (locked)
            {
                try
                {
                    // With no listener left, for instance after Close, the read chain stops here
                    // and the stream is not read further.
                    if (onReadDataComplected == null && onReceive == null)
                    {
                        return;
                    }
                    rs = ar.AsyncState as HttpState;

                    int read = rs.stream.EndRead(ar);

                    // The buffer goes by ref, so the handler may swap in another array, which the
                    // MemoryStream write and the next read then use.
                    if (onReceive != null)
                        onReceive(read, ref rs.buffer);

                    // A positive count means more data may follow; zero marks the end of the
                    // response stream.
                    if (read > 0)
                    {
                        if (onReadDataComplected != null && rs != null)
                            rs.ms.Write(rs.buffer, 0, read);
                        // Each completed read schedules the next one with the same HttpState,
                        // forming the loop that drains the stream.
                        if (rs != null)
                            rs.stream.BeginRead(rs.buffer, 0, rs.bufferSize, new AsyncCallback(ReadDataCallback), rs);
                    }
                    else
                    {
                        if (rs != null)
                            rs.stream.Close();
                        if (rs != null)
                            rs.response.Close();
                        // Example: a 2500-byte body with bufferSize 1024 arrives in reads of up to
                        // 1024 bytes, and after the zero-length read this callback gets one
                        // 2500-byte array.
                        if (onReadDataComplected != null)
                        {
                            // ToArray copies only the data actually written.
                            onReadDataComplected(rs.ms.ToArray());
                            rs.ms.Close();
                        }
                    }
                }
                catch (System.IO.IOException e)
                {
                    Debug.LogException(e);
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        /// <summary>
        /// HTTP數據流發送回調
        /// </summary>
        /// <param name="ar">Ar.</param>
        protected void ResponseCallback(IAsyncResult ar)
        {
            // This local shadows the req field and is the request that was handed to
            // BeginGetResponse.
            HttpWebRequest req = ar.AsyncState as HttpWebRequest;
            if (req == null) return;
            try
            {
                rsp = req.EndGetResponse(ar) as HttpWebResponse;
                // Only 200 continues; any other success code closes the response and ends without
                // a callback. Error codes usually surface instead as a WebException from
                // EndGetResponse, which the catch below handles.
                if (rsp.StatusCode != HttpStatusCode.OK)
                {
                    //無效的HTTP狀態碼
                    rsp.Close();
                    return;
                }

                contentLength = (int)rsp.ContentLength;

                // A fresh HttpState per response; it holds the response and its stream until the
                // final read closes them.
                rs = new HttpState(bufferSize);
                rs.response = rsp;
                rs.stream = rsp.GetResponseStream();

                rs.stream.BeginRead(rs.buffer, 0, rs.bufferSize, new AsyncCallback(ReadDataCallback), rs);
            }
            catch (System.Exception e)
            {
                // Failures here are only logged, and no completion callback is invoked.
                if (rsp != null) rsp.Close();
                Debug.LogException(e);
            }
        }
    }
}
