using System;

namespace VScanComm.Exceptions
{
/// <summary>
/// The exception contains the layout errors in the header defintion
/// </summary>
internal class TextFileParsingException : System.Exception
    {
        string m_msg;
        
        public TextFileParsingException()
        {
        }

        /// <summary>
        /// Only ToString returns msg. Message keeps its default text because msg is not passed to
        /// the base class.
        /// </summary>
        public TextFileParsingException(string msg)
        {
       		 m_msg= msg;
        }
       
        public override string ToString()
        {
            return m_msg;
        }      
    }
}
