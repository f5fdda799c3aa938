/*
 * Defines exception types that carry where an error arose alongside its message. Four internal
 * classes in the parsing, scripting, expression and template namespaces share one shape: the
 * constructor stores a line number and a tag name, read back through the read-only Line and
 * TagName properties. A public exception records only the tag name whose property was not found,
 * and another public exception exposes a wrong word and a last-item flag as writable fields. None
 * of them adds handling logic; each passes its message to Exception.
 */
using System;


namespace Kernel.Parsing
{
    class TagParseException : Exception
    {
        /// <summary>
        /// Holds the tag name passed to the constructor despite the field name; TagName returns it.
        /// </summary>
        private string m_module;
        private int line;
        public TagParseException(int line, string tagName, string message) : base(message)
        {
            this.line = line;
            m_module = tagName;
        }
        public string TagName { get { return m_module; } }
        public int Line { get { return line; } }
    }
}





namespace Kernel.Scripting
{
    class ScriptTagException : Exception
    {
        private string m_module;
        private int line;
        public ScriptTagException(int line, string tagName, string message) : base(message)
        {
            this.line = line;
            m_module = tagName;
        }
        public string TagName { get { return m_module; } }
        public int Line { get { return line; } }
    }
}





namespace Kernel.Expressions
{
    class ExpressionTagException : Exception
    {
        private string m_module;
        private int line;
        public ExpressionTagException(int line, string tagName, string message) : base(message)
        {
            this.line = line;
            m_module = tagName;
        }
        public string TagName { get { return m_module; } }
        public int Line { get { return line; } }
    }
}





namespace Kernel.Templates
{
    class TemplateTagException : Exception
    {
        private string m_module;
        private int line;
        public TemplateTagException(int line, string tagName, string message) : base(message)
        {
            this.line = line;
            m_module = tagName;
        }
        public string TagName { get { return m_module; } }
        public int Line { get { return line; } }
    }
}





namespace Kernel.Exceptions
{
    /// <summary>
    /// Excecao que e armazenada quando uma propriedade de tags nao e encontrada
    /// </summary>
    public class TagPropertyNotFoundException : Exception
    {
        private string tagName;
        public TagPropertyNotFoundException(string tagName, string message) : base(message)
        {
            this.tagName = tagName;
        }//constructor
        public string TagName { get { return tagName; } }
    }//class TagPropertyNotFoundException
}






namespace Kernel.Exceptions
{
    /// <summary>
    /// Classe que representa uma excecao que ocorreu na leitura do arquivo funcoes de usuario
    /// </summary>
    public class UserFunctionParseException : Exception
    {
        public string wrongWord;
        public bool isLast;

        /// <summary>
        /// Sets wrongWord to an empty string so readers get "" rather than null; isLast keeps its
        /// default false.
        /// </summary>
        public UserFunctionParseException()
            : base()
        {
            this.wrongWord = "";
        }//constructor

        /// <summary>
        /// Stores the word and flag as given, so a null _wrongWord stays null.
        /// </summary>
        public UserFunctionParseException(string message, string _wrongWord, bool _isLast)
            : base(message)
        {
            wrongWord = _wrongWord;
            isLast = _isLast;
        }//constructor
    }
}
