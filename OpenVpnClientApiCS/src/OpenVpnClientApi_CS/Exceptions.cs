/*
 * Declares three exception types for configuration errors, unspecified credentials and a repeated
 * connection call; each only forwards its message to Exception, adding no fields or logic.
 */
using System;

namespace OpenVpnClientApi_CS {
    public class ConfigError : Exception
    {
       public ConfigError(string msg)
           : base(msg) { }
    }

    public class CredsUnspecifiedError : Exception
    {
       public CredsUnspecifiedError(string msg)
           : base(msg) { }
    }

    public class ConnectionCalledTwiceException : Exception
    {
       public ConnectionCalledTwiceException()
           : base() { }

        public ConnectionCalledTwiceException(string message)
            : base(message) { } 
    }
}
