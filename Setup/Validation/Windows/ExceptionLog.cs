using System;

namespace Validation.Windows
{
    /// <summary>
    /// Extension method, so callers write ex.LogError(); the output includes the stack trace.
    /// </summary>
    internal static class ExceptionLog
    {
        /// <summary>Writes the error to the standard error output.</summary>
        public static void LogError(this Exception ex)
        {
            Console.Error.WriteLine(ex);
        }
    }
}
