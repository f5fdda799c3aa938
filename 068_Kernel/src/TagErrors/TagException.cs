/*
 * Exception carrying a tag name and an integer error code beside its message; both are set only in
 * the constructor and exposed read-only.
 */
using System;

namespace TagErrors
{
    class TagException : Exception
    {
        private string tagName;

        private int errorCode;

        /// <summary>
        /// Argument order is code, tag name, then message, which is passed on to Exception.
        /// </summary>
        public TagException(int codeErrors, string tagName, string message)
       : base(message)
        {
            this.tagName = tagName;
            this.errorCode = codeErrors;
        }

        /// <summary>
        /// 变量名称
        /// </summary>
        public string TagName
        {
            get
            {
                return this.tagName;
            }
        }

        /// <summary>
        /// 错误代号
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return this.errorCode;
            }
        }
    }
}
