using System;
namespace ConnectionLibrary
{
    /// <summary>
    /// Exception for authorization failures.
    /// </summary>
    public class CoherentAuthorizationException : RenvoLix
    {
        public CoherentAuthorizationException(string message, params object[] args)
            : base(message, args)
        {
        }

    }

    /// <summary>
    /// Exception for Sent or Received Commands out of order. 
    /// </summary>
    public class CoherentCommandException : RenvoLix
    {
        public CoherentCommandException(string message, params object[] args)
            : base(message, args)
        {
        }
    }

    //Base Class
    public class CoherentCommunicationsException : RenvoLix
    {
        /// <summary>
        /// The template and arguments go to RenvoLix unformatted; RenvoLix formats them once.
        /// </summary>
        public CoherentCommunicationsException(string message, params object[] args)
            : base(message, args)
        {
        }
    }

    //Exception for Handshake issues
    public class CoherentHandshakeException : CoherentCommunicationsException
    {
        public CoherentHandshakeException(string message, params object[] args)
            : base(message, args)
        {
        }
    }

    public class ElteTia : CoherentCommunicationsException
    {
        public ElteTia(string message, params object[] args)
            : base(message, args)
        {
        }
    }

    //Base Class for exceptions that wrap a caught exception
    public class RenvoLixException : RenvoLix
    {
        /// <summary>
        /// This field hides the inherited InnerException property; both hold the same exception.
        /// </summary>
        public Exception InnerException;

        /// <summary>
        /// The message is a String.Format template, so a null template or a placeholder index past
        /// the end of args throws.
        /// </summary>
        public RenvoLixException(Exception inner, String message, params object[] args)
            : base(inner, message, args)
        {

            InnerException = inner;
        }

        /// <summary>
        /// The template and arguments are formatted once, by RenvoLix. There is no inner exception
        /// on this path.
        /// </summary>
        public RenvoLixException(String message, params object[] args)
            : this(null, message, args)
        {

        }
    }

    //Exception thrown when catching IO Errors
    public class CoherentIOException : RenvoLixException
    {
        public CoherentIOException(String message, params object[] args)
            : base(message, args)
        {

        }
    }

    public class CoherentFormatException : RenvoLixException
    {
        public CoherentFormatException(String message, params object[] args)
            : base(message, args)
        {

        }
    }
}
