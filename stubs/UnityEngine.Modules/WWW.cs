// Stand-in for UnityEngine.WWW of the engine (not available here): the fetch is real and synchronous (see
// WebFetch), so the object is done when it is made; `yield return www` waits no further.
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private readonly WebResult m_Result;

        public WWW(string url)
        {
            m_Result = WebFetch.Fetch(url, "GET", null, new List<KeyValuePair<string, string>>(), 0);
        }

        public bool isDone
        {
            get { return true; }
        }

        public string error
        {
            get { return m_Result.error; }
        }

        public string text
        {
            get { return WebFetch.Text(m_Result.data); }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }
    }
}
