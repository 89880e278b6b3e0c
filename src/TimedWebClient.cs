/*
 * Makes WebClient honour a settable request timeout in milliseconds, 60 seconds by default, by
 * copying Timeout onto each request it creates.
 */
using System;
using System.Net;

namespace dPanel
{
    public class TimedWebClient : WebClient
    {
        private int timeout=60*1000;
        public int Timeout
        { get { return timeout; }
            set { timeout = value; }
        }

        public TimedWebClient()
        {
            this.Timeout = 60*1000;
        }

        protected override WebRequest GetWebRequest( Uri address)
        {
            var wr = base.GetWebRequest( address);
            wr.Timeout = this.Timeout;
            return wr;

        }
    }
}
