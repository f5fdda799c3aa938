namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// Definisce l'interfaccia per la gestione del comunicatore dei driver Allen Bradley
    /// </summary>
    public class DriverABURI : CommURI, IDriverABURI
    {
        #region constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="uri">Stringa formattata che definisce il driver.</param>
        public DriverABURI(string uri) : base(uri) { }
        #endregion

        #region properties
        /// <summary>
        /// Indirizzo nella memoria del PLC. Se l'indirizzo è definito a livello di tag, questo valore viene utilizato per la stampa.
        /// </summary>
        public string Address
        {
            // Item stores the settings by position: 0 address, 1 data type index, 2 simulation
            // type, 3 legacy flag, 4 quantity.
            get => StringLine.GetElement(Item, 0);
            set
            {
                // SetChanged runs before the comparison, so assigning the same address still marks
                // it changed even though Item is left untouched.
                SetChanged("Address");  //stampo sempre perchè lo USo anche sui tags
                if (Address != value)
                {

                    Item = StringLine.SetElement(Item, 0, value);

                }
            }
        }

        /// <summary>
        /// Indice del tipo di dato utilizzato nella comunicazione con il PLC (vedi <see cref="Constants.AzioneReaderWriter"/>). 
        /// Se il tipo è definito a livello di tag, questo valore viene utilizato per la stampa.
        /// </summary>
        public int TagTypeIndex
        {
            get => StringLine.GetElementInt(Item, 1);
            set
            {
                // Marked changed on every assignment, even when the index stays the same.
                SetChanged("TagTypeIndex");
                if (TagTypeIndex != value)
                {
                    Item = StringLine.SetElementInt(Item, 1, value);
                }
            }
        }

        /// <summary>
        /// Tipo di simulazione dei segnali: 0: none
        ///                                  1: random
        ///                                  2: sinusoide
        ///                                  3: up/down
        /// </summary>
        public int SimulationTypeIndex
        {
            get => StringLine.GetElementInt(Item, 2);
            set
            {
                // Marked changed on every assignment, even when the simulation type stays the
                // same.
                SetChanged("SimulationTypeIndex");  //stampo sempre perchè lo USo anche sui tags
                if (SimulationTypeIndex != value)
                {
                    Item = StringLine.SetElementInt(Item, 2, value);
                }
            }

        }

        /// <summary>
        /// True: abilita il funzionamento come driver EIP per PLC ControlLogix classico. In questa modalità l'indirizzo viene interpretato 
        ///       come indirizzo di memoria (es: N7:0, F8:0, I:2.2 ecc.)
        /// False: abilita il funzionamento come driver EIP per PLC ControlLogix compact. In questa modalità l'indirizzo viene interpretato
        ///        come un "tagname" come da programmazione del PLC.
        /// </summary>
        public bool IsABLegacy
        {
            get => StringLine.GetElementBool(Item, 3);
            set
            {
                SetChanged("IsABLegacy");        //stampo sempre perchè lo USo anche sui tags
                if (IsABLegacy != value)
                {
                    Item = StringLine.SetElementBool(Item, 3, value);
                }
            }
        }

        /// <summary>
        /// Numero di tags da leggere in lettura di massa nel dispositivo.
        /// </summary>
        public string Quantity
        {
            get => StringLine.GetElement(Item, 4);
            set
            {
                // Unlike the other settings, Quantity is marked changed only when the value
                // differs, and only after Item has been rewritten.
                if (Quantity != value)
                {
                    // Stored as text, with no numeric check on the value.
                    Item = StringLine.SetElement(Item, 4, value);
                    SetChanged("Quantity");
                }
            }
        }
        #endregion
    }
}
