/*
 * Holds the display settings of one symbol: a short name and a full name, fill and background as
 * strings, and three integer options. Every property is a direct field accessor, so instances are
 * freely mutable. They have no validation and no defaults beyond null for strings and 0 for ints.
 */
namespace WebAppServerApi.Models
{
    public class SymbolModel
    {
        private string symbolName;
        private string symbolFullName;
        /// <summary>
        /// Colours are kept as raw strings with no format enforced, so any text reaches the reader
        /// unchanged.
        /// </summary>
        private string fillcolor;
        private string background;
        /// <summary>
        /// Mode, Flip and Stretch are plain ints with no enum or range, so each accepts any value.
        /// A new instance has all three at 0.
        /// </summary>
        private int mode;
        private int flip;
        private int stretch;

        public string SymbolName
        {
            get
            {
                return this.symbolName;
            }
            set 
            {
                this.symbolName = value;
            }
        }

        public string SymbolFullName
        {
            get
            {
                return this.symbolFullName;
            }
            set
            {
                this.symbolFullName = value;
            }
        }

        public string Fillcolor
        {
            get
            {
                return this.fillcolor;
            }
            set
            {
                this.fillcolor = value;
            }
        }

        public string Background
        {
            get
            {
                return this.background;
            }
            set
            {
                this.background = value;
            }
        }

        public int Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }

        public int Flip
        {
            get
            {
                return this.flip;
            }
            set
            {
                this.flip = value;
            }
        }

        public int Stretch
        {
            get
            {
                return this.stretch;
            }
            set
            {
                this.stretch = value;
            }
        }
    }
}
