using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Kernel.Tag
{
    /// <summary>
    /// Rappresentazione di un TAG array bidimensionale.
    /// </summary>
    [DataContract(Name = "Vector2Dim", Namespace = "Kernel.Tag")]
    public class Vector2Dim : AbstractVector
    {
        #region Campi
        /// <summary>
        /// Numero di elementi prima dimensione (formato precedente).
        /// </summary>
        [DataMember(Name = "Size1", Order = 26)]
        private int _size1;
        /// <summary>
        /// Numero di elementi seconda dimensione (formato precedente).
        /// </summary>
        [DataMember(Name = "Size2", Order = 27)]
        private int _size2;
        /// <summary>
        /// Indica se l'istanza è già stata rilasciata.
        /// </summary>
        private bool _disposed;
        #endregion
        #region Proprietà
        /// <see cref="AbstractVector.GetLength"/>
        public override int GetLength(int dimension)
        {
            switch (dimension)
            {
                case 0:
                    // Dimension 0 is the row count and dimension 1 the column count. Any other
                    // value throws.
                    return Size1.ValueInt;
                case 1:
                    return Size2.ValueInt;
                default:
                    throw new IndexOutOfRangeException();
            }
        }
        /// <see cref="AbstractVector.Rank"/>
        public override int Rank
        {
            get { return 2; }
        }
        /// <summary>
        /// Numero di elementi della prima dimensione.
        /// </summary>
        [DataMember(Name = "Size1novo", Order = 28)]
        private TagProperty _p_size1;
        /// <summary>
        /// Numero di elementi della seconda dimensione.
        /// </summary>
        [DataMember(Name = "Size2novo", Order = 29)]
        private TagProperty _p_size2;
        /// <summary>
        /// Dimensione della prima dimensione dell'array.
        /// </summary>
        public TagProperty Size1 { get { return _p_size1; } private set { _p_size1 = value; } }

        /// <summary>
        /// Dimensione della seconda dimensione dell'array.
        /// </summary>
        public TagProperty Size2 { get { return _p_size2; } private set { _p_size2 = value; } }

        #endregion
        #region Indicizzatori
        /// <summary>
        /// Indicizzatore per l'accesso agli elementi.
        /// </summary>
        /// <param name="nIndex1">Indice prima dimensione.</param>
        /// <param name="nIndex2">Indice seconda dimensione.</param>
        /// <returns>Il singolo elemento.</returns>
        public AbstractTypeString this[int nIndex1, int nIndex2]
        {
            get
            {
                // Reading out of range never throws. It returns DummyMember instead, while the
                // setter below throws for the same indices.
                if (nIndex1 < 0 || nIndex1 >= Size1.ValueInt || nIndex2 < 0 || nIndex2 >= Size2.ValueInt)
                    return DummyMember;
                int c = getIndex(nIndex1, nIndex2);
                return m_oTagVector[c];
            }
            set
            {
                if (nIndex1 < 0 || nIndex1 >= Size1.ValueInt)
                    throw new IndexOutOfRangeException();
                if (nIndex2 < 0 || nIndex2 >= Size2.ValueInt)
                    throw new IndexOutOfRangeException();
                int c = getIndex(nIndex1, nIndex2);
                m_oTagVector[c] = value;
            }
        }
        /// <summary>
        /// Ricava l'indice in cui è memorizzato in <c>m_oTagVector</c>
        /// l'elemento di indici specificati.
        /// </summary>
        /// <param name="c">Indice prima dimensione.</param>
        /// <param name="d">Indice seconda dimensione.</param>
        /// <returns>Indice in <c>m_oTagVector</c> dell'elemento richiesto.</returns>
        private int getIndex(int c, int d)
        {
            // Row-major layout: the second index varies fastest. With Size2 = 3, element [1, 2] is
            // stored at 1 * 3 + 2 = 5.
            return c * Size2.ValueInt + d;
        }
        #endregion
        #region Costruttori
        /// <summary>
        /// Inizializza una nuova istanza della classe <see cref="Vector2Dim"/>.
        /// </summary>
        public Vector2Dim()
        {
            // The default constructor creates no storage. The vector is sized later, during
            // deserialisation or cloning.
            _p_size1 = new TagProperty();
            _p_size1.Init(EnumTagType.Integer, 0);
            _p_size2 = new TagProperty();
            _p_size2.Init(EnumTagType.Integer, 1);
        }

        /// <summary>
        /// Inizializza una nuova istanza della classe <see cref="Kernel.Tag.Vector2Dim"/>.
        /// </summary>
        /// <param name="sType">Il tipo di ogni elemento dell'array.</param>
        /// <param name="nSize1">Dimensione prima dimensione.</param>
        /// <param name="nSize2">Dimensione seconda dimensione.</param>
        public Vector2Dim(string sType, int nSize1, int nSize2)
        {
            _type = sType;

            if (_p_size1 == null)
                _p_size1 = new TagProperty();
            _p_size1.Init(EnumTagType.Integer, 0);
            _p_size1.Value = nSize1;

            if (_p_size2 == null)
                _p_size2 = new TagProperty();
            _p_size2.Init(EnumTagType.Integer, 1);
            _p_size2.ValueInt = nSize2;

            CheckRank();
        }
        /// <summary>
        /// Controllo due dimensioni.
        /// </summary>
        private void CheckRank()
        {
            // Both sizes must be strictly positive, so an empty array is rejected rather than
            // allocated.
            if (_p_size1.ValueInt <= 0)
                throw new ArgumentOutOfRangeException("Size1");
            if (_p_size2.ValueInt <= 0)
                throw new ArgumentOutOfRangeException("Size2");

            int c = _p_size1.ValueInt * _p_size2.ValueInt;
            m_oTagVector = new List<AbstractTypeString>(c);
            // The list is filled with nulls because assignment through the indexer needs the
            // position to exist already.
            for (int i = 0; i < c; i++)
                m_oTagVector.Add(null);
        }

        #endregion
        #region Nomi Elementi
        /// <see cref="AbstractVector.SetElementsName"/>
        protected override void SetElementsName()
        {
            for (int d = 0; d < Size1.ValueInt; d++)
            {
                for (int e = 0; e < Size2.ValueInt; e++)
                {
                    AbstractTypeString t = this[d, e];
                    if (t != null)
                        t.SetName(_parent, String.Format("{0}[{1}, {2}]", _name, d, e));
                }
            }
        }

        #endregion
        #region Metodi
        /// <summary>
        /// Sincronizza i campi del formato precedente con le nuove proprietà.
        /// </summary>
        private void syncData()
        {
            // Le properties possono non essere istanziate.
            if (_p_size1 == null)
            {
                _p_size1 = new TagProperty();
                _p_size1.Init(EnumTagType.Integer, 0);
            }

            if (_p_size2 == null)
            {
                _p_size2 = new TagProperty();
                _p_size2.Init(EnumTagType.Integer, 1);
            }

            // Trasporto le dimensioni legacy sulle properties.
            if (_size1 > 0)
            {
                _p_size1.ValueInt = _size1;
                // Setting the legacy field to -1 keeps later calls from copying it over again, so
                // values set on the property afterwards are not overwritten.
                _size1 = -1;
            }
            if (_size2 > 0)
            {
                _p_size2.ValueInt = _size2;
                _size2 = -1;
            }

            // Se la prima dimensione non è valida, la ricavo dai dati.
            if (_p_size1.ValueInt <= 0)
            {
                // A missing second size counts as 1 here, so the first size is taken from the
                // data. For example, 12 stored elements with Size2 = 4 give Size1 = 3. An empty or
                // unevenly divisible vector falls back to 1.
                int size2 = _p_size2.ValueInt > 0 ? _p_size2.ValueInt : 1;
                if (m_oTagVector != null && m_oTagVector.Count > 0 && m_oTagVector.Count % size2 == 0)
                    _p_size1.ValueInt = m_oTagVector.Count / size2;
                else
                    _p_size1.ValueInt = 1;
            }

            // Se la seconda dimensione non è valida, la ricavo dai dati.
            if (_p_size2.ValueInt <= 0)
            {
                // This runs after the first size has been fixed, so Size1 is already positive
                // whenever the block above ran.
                int size1 = _p_size1.ValueInt > 0 ? _p_size1.ValueInt : 1;
                if (m_oTagVector != null && m_oTagVector.Count > 0 && m_oTagVector.Count % size1 == 0)
                    _p_size2.ValueInt = m_oTagVector.Count / size1;
                else
                    _p_size2.ValueInt = 1;
            }
        }
        /// <summary>
        /// Porta il vettore di dati almeno alla lunghezza indicata.
        /// </summary>
        /// <param name="c">Numero minimo di elementi.</param>
        private void FillVector(int c)
        {
            // The vector only ever grows. A negative length is treated as zero, and existing
            // elements beyond the length are kept.
            if (c < 0)
                c = 0;
            // Se non è mai stato istanziato
            if (m_oTagVector == null)
                m_oTagVector = new List<AbstractTypeString>(c);
            // Aggiunge elementi null fino alla lunghezza richiesta.
            while (m_oTagVector.Count < c)
                m_oTagVector.Add(null);
        }
        #endregion
        #region TAG
        /// <see cref="TagObject.Clone"/>
        public override object Clone()
        {
            Vector2Dim oNewTagVector = base.Clone() as Vector2Dim;
            oNewTagVector._type = this.StringType;
            // The source is synchronised and padded before its elements are read, so every index
            // from getIndex within its sizes exists in its vector.
            syncData();
            FillVector(Size1.ValueInt * Size2.ValueInt);
            oNewTagVector._p_size1 = Size1.Clone() as TagProperty;
            oNewTagVector._p_size2 = Size2.Clone() as TagProperty;
            oNewTagVector.syncData();
            // CheckRank gives the clone a fresh list of nulls sized to the cloned dimensions.
            // Elements are then deep-cloned into it one by one.
            oNewTagVector.CheckRank();
            for (int c = 0; c < oNewTagVector.Size1.ValueInt; c++)
            {
                for (int d = 0; d < oNewTagVector.Size2.ValueInt; d++)
                {
                    int e = getIndex(c, d);
                    // The guard skips positions the source list does not hold, which leaves nulls
                    // in the clone.
                    if (m_oTagVector != null && e < m_oTagVector.Count)
                    {
                        ICloneable f = m_oTagVector[e];
                        if (f != null)
                            oNewTagVector[c, d] = f.Clone() as AbstractTypeString;
                    }
                }
            }
            oNewTagVector.SetName(_parent, AtomicName);
            return oNewTagVector;
        }
        /// <summary>
        /// <see cref="TagObject.Dispose(bool)"/>
        /// </summary>
        /// <param name="disposing"></param>
        public override void Dispose(bool disposing)
        {
            // A second call does nothing, because the size properties have already been released
            // and set to null.
            if (_disposed)
                return;
            if (disposing)
            {
                if (_p_size1 != null)
                {
                    _p_size1.Dispose();
                    _p_size1 = null;
                }
                if (_p_size2 != null)
                {
                    _p_size2.Dispose();
                    _p_size2 = null;
                }
            }
            base.Dispose(disposing);
            _disposed = true;
        }
        /// <summary>
        /// <see cref="AbstractTag.Deserialized(StreamingContext)"/>
        /// </summary>
        protected override void Deserialized(StreamingContext context)
        {
            // Sincronizza i dati.
            syncData();
            // Adegua la lunghezza del vettore.
            FillVector(Size1.ValueInt * Size2.ValueInt);
            // Esegui il deserialized precedente.
            base.Deserialized(context);
        }
        #endregion
    }
}
