using System;

namespace SOLLENO.Common.Messages
{
    /// <summary>
    /// Reports an application error to the error list.
    /// </summary>
    public class ApplicationErrorMessage : MessageBase
    {
        /// <summary>
        /// Gets/sets the header shown above the error; null shows the default header.
        /// </summary>
        public string HeaderText { get; set; }

        /// <summary>
        /// Gets/sets the text of the error.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets/sets the exception behind the error, if any.
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// Gets/sets whether the error dialog opens for this error.
        /// </summary>
        public bool OpenErrorWindow { get; set; }

        public ApplicationErrorMessage() : base(false)
        {
        }
    }
}
