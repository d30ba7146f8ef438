/*
 * Abstract exception base that builds its message with String.Format, optionally wrapping an inner
 * exception.
 */
using System;

namespace ConnectionLibrary {
    public abstract class RenvoLix : Exception {
        /// <summary>
        /// Literal braces in message must be doubled, because String.Format always parses it.
        /// </summary>
        public RenvoLix(String message, params object[] args)
            : base(String.Format(message, args)) { }

        public RenvoLix(Exception inner, String message, params object[] args)
            : base(String.Format(message, args), inner) { }
    }
}
