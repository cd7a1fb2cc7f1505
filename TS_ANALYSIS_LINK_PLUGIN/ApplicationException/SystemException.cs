/*
 * Exception with an empty message that carries a code string from ExceptionConstants and wraps an
 * inner exception; callers read the code through getCode.
 */
using System;



namespace TS_ANALYSIS_LINK_PLUGIN.ApplicationException
{
    public class SystemException : Exception
    {
        private string code;

        public SystemException(string code, Exception prevException) : base("", prevException)
        {
            this.code = code;
        }

        public string getCode()
        {
            return this.code;
        }
    }
}
