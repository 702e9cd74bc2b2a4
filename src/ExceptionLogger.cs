/*
 * Wraps a log4net logger named at construction and writes each caught exception to it as one error
 * line giving class, function and exception message.
 */
using System;
using System.Runtime.CompilerServices;
namespace Logger
{
    public class ExceptionLogger
    {
        #region Data Members
        log4net.ILog m_objLogFile = null;
        #endregion
        #region Constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExceptionLogger(String strClassName)
        {
            this.m_objLogFile = log4net.LogManager.GetLogger(strClassName);
        }
        #endregion
        #region Member Functions
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogError(String strClassName, String strFunctionName, Exception exc)
        {
            // Only the message is logged, not the stack trace, e.g. "TextExtrator->ExtractText
            // ErrorMsg:'...'"; a null exc throws here.
            this.m_objLogFile.Error(strClassName + "->" + strFunctionName + " ErrorMsg:'" + exc.Message + "'");
        }
        #endregion
    }
}
