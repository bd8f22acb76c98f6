/*
 * Lazily creates a log4net logger named after the Logging class on first access and caches it in a
 * public static field. If creation throws, the getter returns null, so callers check before use.
 */
using log4net;
using System.Reflection;

namespace UpdateClient
{
    public class Logging
    {
        public static ILog _logger;

        /// <summary>
        /// Log
        /// </summary>
        public static ILog Logger
        {
            get
            {
                if (_logger == null)
                {
                    try
                    {
                        _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                    }
                    catch {
                        // The failure is not cached, so the next access tries to create the logger
                        // again.
                        return null;
                    }
                }
                return _logger;
            }
        }

    }
}
