/*
 * Exposes a WCF operation that returns a file's whole contents as text. On any failure the
 * implementation logs the exception through ExceptionLogger and answers with an empty string
 * rather than a fault.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using Logger;
namespace TextExtractorService
{
    [ServiceContract]
    public interface ITextExtrator
    {
        [OperationContract]
        String ExtractText(String strFilePath);
    }

    public class TextExtrator : ITextExtrator
    {
        #region Data Members
        private const String CLASS_NAME = "TextExtrator";
        private ExceptionLogger m_objLogFile = new ExceptionLogger(TextExtrator.CLASS_NAME);
        #endregion
        #region Member Functions
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String ExtractText(String strFilePath)
        {
            try
            {
                // Any exception, such as a missing file, a bad path or a null path, falls to the
                // catch below, so callers cannot tell a failed read from an empty file.
                return File.ReadAllText(strFilePath);
            }
            catch (Exception exc)
            {
                this.m_objLogFile.LogError(TextExtrator.CLASS_NAME, "ExtractText", exc);
                return String.Empty;
            }
        }
        #endregion
    }
}
