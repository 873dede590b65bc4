/*
 * Exception types for a module that fails to load. ModuleLoadExceptionHandlerException keeps a
 * nested exception alongside the primary inner exception, and its ToString prints both in marked
 * sections. GetObjectData and the serialization constructor carry NestedException under one shared
 * key, so it survives serialization.
 */
using System;
using System.Security;
using System.Runtime.Serialization;

namespace TesterDsp.Loader
{
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context) {}
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) {}
        public ModuleLoadException(string message) : base(message) {}
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

    }
}

namespace TesterDsp.Loader
{
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads the key written by GetObjectData; renaming either side breaks deserialization.
            NestedException = (Exception) info.GetValue("NestedException", typeof (Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
        
        public Exception NestedException { get; set; }

        public override string ToString()
        {
            // Missing inner or nested exceptions print as empty sections rather than failing.
            var text = InnerException == null ? string.Empty : InnerException.ToString();
            var text2 = NestedException == null ? string.Empty : NestedException.ToString();
            // Fills {0} with the runtime type, {1} with the message, {2} with the primary
            // exception and {3} with the nested exception.
            return string.Format(formatString, GetType(), Message ?? string.Empty, text ?? string.Empty, text2 ?? string.Empty);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof (Exception));
        }
    }
}
