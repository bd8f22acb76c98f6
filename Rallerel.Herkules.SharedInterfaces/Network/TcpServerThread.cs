/*
 * Base for per-connection server workers. It holds the accepted TcpClient and runs a method
 * supplied by the caller on a new thread. Stop and Running are plain flags that do nothing on
 * their own; the started method and its owner read and set them. Start must come before Abort,
 * because _thread stays null until then.
 */
using System.Net.Sockets;
using System.Threading;

namespace Rallerel.Herkules.SharedInterfaces.Network
{
    public class TcpServerThread
    {
        private bool _stop = false;
        private bool _running = false;
        
        protected TcpClient Connection = null;
        protected Thread _thread = null;


        public TcpServerThread(TcpClient connection)
        {
            Connection = connection;
        }

        public virtual void Start(ThreadStart startmethod)
        {
            // Each call replaces _thread, so Abort reaches only the most recently started thread.
            _thread = new Thread(startmethod);
            _thread.Start();
        }

        public virtual void Abort()
        {
            _thread.Abort();
        }

        public virtual bool Stop
        {
            get { return _stop; }
            set { _stop = value; }
        }
        public virtual bool Running
        {
            get { return _running; }
            set { _running = value; }
        }
    }
}
