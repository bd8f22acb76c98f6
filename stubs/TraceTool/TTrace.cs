// Stand-in for TraceTool (a trace viewer client that no registry serves): the called members,
// sending their text to System.Diagnostics.Trace.
using System.Diagnostics;

namespace TraceTool
{
    public static class TTrace
    {
        public static readonly TraceNode Debug = new TraceNode("DEBUG");
        public static readonly TraceNode Warning = new TraceNode("WARNING");
        public static readonly TraceNode Error = new TraceNode("ERROR");
    }

    public class TraceNode
    {
        private readonly string level;

        internal TraceNode(string level)
        {
            this.level = level;
        }

        public void Send(string text)
        {
            Trace.WriteLine(text, level);
        }

        public void SendObject(string text, object value)
        {
            Trace.WriteLine(text + " " + value, level);
        }

        public void SendValue(string text, object value)
        {
            Trace.WriteLine(text + " = " + value, level);
        }
    }
}
