using System;
using System.ComponentModel;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Logic;
using Kernel.Tag;

namespace Editors.Controls.Driver
{
    /// <summary>
    /// Item da Grid de Tags MQTT
    /// </summary>
    /// <remarks>
    /// Todos os valores são em propriedades para ser possível usar
    /// no binding da grid
    /// </remarks>
    public class TagsGridMqttItem :
        IDriverItem,
        INotifyPropertyChanged,
        INotifyPropertyChanging,
        ICloneable,
        IDisposable

    {
        #region Construtor/Destruidor

        public TagsGridMqttItem()
        {
        }

        /// <summary>
        /// The fields are set directly, so no events fire and OldTag stays null until the first
        /// rename.
        /// </summary>
        public TagsGridMqttItem(string commURI, string tagName)
        {
            // Converte a string para uma estrutura estilizada
            IDriverMqttURI mqttURI = new DriverMqttURI(commURI);

            // Prepara o item
            _tag = tagName;
            _item = ((ICommURI)mqttURI).Item;
            _topic = mqttURI.Topic;
            _qos = mqttURI.QoS;
            _retain = mqttURI.Retain;
        }

        private bool m_disposed;

        /// <summary>
        /// Destruidor
        /// </summary>
        public void Dispose()
        {
            // Make a call to the implemented Dispose method 
            // that has an additional parameter
            Dispose(true);
            // Indicate that the instance has been disposed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only references are released. A second call does nothing, and afterwards Tag and Topic
        /// read as empty strings.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!m_disposed)
            {
                // If disposing is true release the managed references.
                if (disposing)
                {
                    // Nullify
                    _tag = null;
                    _topic = null;
                    _item = null;
                    _oldTag = null;
                }

                // Note disposing has been done.
                m_disposed = true;
            }
        }
        #endregion

        #region Variaveis locais
        protected string _tag;
        protected string _item;
        private string _oldTag;
        protected string _topic;
        protected byte _qos;
        protected bool _retain;
        protected bool _inUndoRedo;
        #endregion

        #region Propriedades

        /// <summary>
        /// Retorna o nome da Tag na comBox
        /// </summary>
        public string Tag
        {
            // Null reads as an empty string, so Equals and Clone never see a null Tag.
            get { return _tag ?? ""; }
            set
            {
                // Se colocar @ na frente, deve ser convertido para uma propriedade nova mesmo!!
                if (value.StartsWith("@"))
                {
                    // A leading "@" is stripped before the comparison, so "@Pump1" becomes "Pump1"
                    // and raises nothing when the tag is already "Pump1". The value must not be
                    // null, since StartsWith is called on it.
                    value = value.Substring(1);
                }
                // Chama o evento alterando
                if (_tag != value)
                {
                    // During undo/redo no Changing event is raised and OldTag is left untouched,
                    // but Changed still fires so the grid refreshes.
                    if (!_inUndoRedo)
                    {
                        SetChanging("Tag");
                        // Se estiver editando a Tag, cria um campo para guardar o anterior. Caso a Tag já possua
                        // um valor anterior, mantém esse valor!!
                        if (string.IsNullOrEmpty(OldTag))
                        {
                            // Only the first name before editing is kept across several renames.
                            // For A to B to C, OldTag stays A until something clears it.
                            OldTag = _tag;
                        }
                    }
                    // The new name is stored only after OldTag has captured the previous one.
                    _tag = value;
                    SetChanged("Tag");
                }
            }
        }

        /// <summary>
        /// Retorna ou atribui o endereço do item
        /// </summary>
        public string Item
        {
            get => _item;
            set
            {
                if (_item != value)
                {
                    if (!_inUndoRedo)
                    {
                        SetChanging("Item");
                    }
                    _item = value;
                    SetChanged("Item");
                }
            }
        }

        /// <summary>
        /// Retorna a Tag anterior
        /// </summary>
        public string OldTag
        {
            get => _oldTag;

            set
            {
                _oldTag = value;
            }
        }

        /// <summary>
        /// Retorna ou define o tópico da variável
        /// </summary>
        public string Topic
        {
            // Null reads as an empty string, so a disposed item or one built with the
            // parameterless constructor compares as an empty topic.
            get => _topic ?? "";

            set
            {
                if (_topic == value)
                {
                    return;
                }
                if (!_inUndoRedo)
                {
                    SetChanging("Topic");
                }
                _topic = value;
                SetChanged("Topic");
            }
        }

        /// <summary>
        /// Campo QoS
        /// </summary>
        public byte QoS
        {
            get => _qos;

            set
            {
                if (_qos == value)
                {
                    return;
                }
                if (!_inUndoRedo)
                {
                    SetChanging("QoS");
                }
                _qos = value;
                SetChanged("QoS");
            }
        }

        /// <summary>
        /// Campo Retain
        /// </summary>
        public bool Retain
        {
            get => _retain;

            set
            {
                if (_retain == value)
                {
                    return;
                }
                if (!_inUndoRedo)
                {
                    SetChanging("Retain");
                }
                _retain = value;
                SetChanged("Retain");
            }
        }

        /// <summary>
        /// Define se está em inundo/redo
        /// </summary>
        public bool InUndoRedo
        {
            get => _inUndoRedo;
            set => _inUndoRedo = value;
        }
        #endregion

        #region Registradores de eventos
        public event PropertyChangingEventHandler PropertyChanging;

        protected void SetChanging(string prop)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(prop));
            }
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            // While the application is being validated, no handler is attached.
            if (LogicalCompiler.ValidatingApplication) 
                return;
            // Removing the same method first keeps repeated registration from subscribing it
            // twice.
            if (PropertyChanging != null)
                UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging == null)
                return;
            // The invocation list is a copy, so removing handlers inside the loop does not disturb
            // the iteration.
            var invocationList = PropertyChanging.GetInvocationList();
            for (var index = 0; index < invocationList.Length; ++index)
            {
                // Matching is by method only, not by target. A handler with the same method bound
                // to another instance is removed too.
                if (invocationList[index].Method == handler.Method)
                    PropertyChanging -= (PropertyChangingEventHandler)invocationList[index];
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication) 
                return;
            if (PropertyChanged != null)
                UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
                return;
            var invocationList = PropertyChanged.GetInvocationList();
            for (var index = 0; index < invocationList.Length; ++index)
            {
                if (invocationList[index].Method == handler.Method)
                    PropertyChanged -= (PropertyChangedEventHandler)invocationList[index];
            }
        }
        #endregion

        #region IClonable
        /// <summary>
        /// Realiza a duplicacao do objeto que está em memoria
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Cria o objeto com os valores atuais
            return new TagsGridMqttItem
            {
                Tag = Tag,
                Item = Item,
                Topic = Topic,
                QoS = QoS,
                Retain = Retain,
                OldTag = OldTag,
            };
        }
        #endregion

        /// <summary>
        /// Verifica se houve alterações na configuração
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public bool hasChangeConfig(ITag tag)
        {
            // The tag and its Comm value must be non-null. Only Topic, QoS and Retain are compared
            // with the parsed address, so a different Tag or Item alone returns false.
            IDriverMqttURI mqttURI = new DriverMqttURI(tag.Comm.ValueString);
            if (!mqttURI.Topic.Equals(Topic))
                return true;
            byte valor = mqttURI.QoS;
            if (!valor.Equals(QoS))
                return true;
            bool valor2 = mqttURI.Retain;
            if (!valor2.Equals(Retain))
                return true;
            return false;
        }

        #region Implementação de compare
        /// <summary>
        /// Item and OldTag take no part in equality, so two rows that differ only there are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            TagsGridMqttItem item = obj as TagsGridMqttItem;

            if (item == null)
                return false;

            if (!Topic.Equals(item.Topic))
                return false;

            if (!QoS.Equals(item.QoS))
                return false;

            if (!Retain.Equals(item.Retain))
                return false;

            if (!Tag.Equals(item.Tag))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
