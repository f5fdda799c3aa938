/*
 * Keeps two ordered lists of logic objects for a property container, expressions and units, and
 * connects them to an engine. Every expression added through AddExpr is also stored as a unit, so
 * the units list holds both kinds. Subscribe hands each element its position in the list being
 * walked, and Handler later takes an id and runs the expression at that position in the
 * expressions list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows;
using Kernel.Logic;

namespace Editors
{
    [DataContract(Name = "AbstractPropertyContainer", Namespace = "Editors")]
    public partial class AbstractPropertyContainer : IPropertyContainer, INotifyPropertyChanged, INotifyPropertyChanging, IHelpIndex, IDisposable, WPFHelpers.Guide.IGuide
    {
        /// <summary>
        /// Empties both lists but keeps them allocated; the cached Items list is left as it is.
        /// </summary>
        protected void ClearLogic()
        {
            if (m_exprs != null)
            {
                m_exprs.Clear();
            }
            if (m_units != null)
            {
                m_units.Clear();
            }
        }

        private IList<ILogicalUnit> m_units;
        private IList<ILogicalExpr> m_exprs;

        private bool m_executeExprOnSubscribe;
        private bool m_isSubscribed;

        [System.ComponentModel.Browsable(false)]
        [HideProperty]
        public IList<object> Items
        {
            get
            {
                // The list is built on the first read only, and the same instance is returned
                // afterwards.
                if (m_items == null)
                {
                    m_items = new List<object>();
                    m_items.AddRange(PropertyWrapper.CreateItemsList(this));
                }
                return m_items;
            }
        }

        private List<object> m_items;

        public virtual void Config(object sender, RoutedEventArgs e)
        {
        }
        [System.ComponentModel.Browsable(false)]
        [HideProperty]
        public bool IsSubscribed
        {
            get { return m_isSubscribed; }
            set
            {
                m_isSubscribed = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [HideProperty]
        public bool ExecuteExprOnSubscribe
        {
            get { return m_executeExprOnSubscribe; }
            set
            {
                m_executeExprOnSubscribe = value;
            }
        }

        public virtual void Subscribe(Kernel.Engine.IEngine e, bool activate)
        {
            // The flag is set before any element subscribes, so it already shows the requested
            // state while they run.
            this.m_isSubscribed = activate;

            // expression definitie per Symbol
            if (m_exprs != null)
            {
                int exprCount = m_exprs.Count;
                for (int i = 0; i < exprCount; i++)
                {
                    m_exprs[i].Subscribe(e, this, i, activate);
                    // On activation an expression runs at once if ExecuteExprOnSubscribe is set,
                    // or if it has no screen tag expression and this container is not an IMtvItem;
                    // deactivation never executes anything.
                    if (activate && (ExecuteExprOnSubscribe || (!m_exprs[i].HasScreenTagExpression && !(this is Kernel.Helpers.IMtvItem))))
                        m_exprs[i].Execute(null);
                }
            }

            // overige elementen
            if (m_units != null)
            {
                // Activating on an engine named "Graphics" stops here, after the expressions, so
                // plain units are not subscribed there; deactivation still reaches them.
                if (activate && e.EngineName.Equals("Graphics"))
                    return;

                int unitCount = m_units.Count;
                for (int i = 0; i < unitCount; i++)
                {
                    // Expressions are in this list too, so each one gets a second Subscribe call,
                    // this time with its index among the units.
                    m_units[i].Subscribe(e, this, i, activate);
                }
            }
        }

        [OnDeserialized()]
        void OnDeserializedHandler(StreamingContext context)
        {
            // After deserialization the next activation executes every expression, whatever their
            // screen tag state.
            this.ExecuteExprOnSubscribe = true;
        }

        public void AddUnit(ILogicalUnit unit)
        {
            if (unit != null)
            {
                if (m_units == null)
                    m_units = new List<ILogicalUnit>();

                // A duplicate is ignored, so an element keeps its first position and index.
                if (!m_units.Contains(unit))
                    m_units.Add(unit);
            }
        }

        public void RemoveUnit(ILogicalUnit unit)
        {
            if (unit != null && m_units != null && m_units.Contains(unit))
                m_units.Remove(unit);
        }

        public void AddExpr(ILogicalExpr expr)
        {
            if (expr != null)
            {
                if (m_exprs == null)
                    m_exprs = new List<ILogicalExpr>();

                if (!m_exprs.Contains(expr))
                    m_exprs.Add(expr);

                // An expression's unit index can differ from its expression index: with one plain
                // unit added first, the first expression gets expression index 0 but unit index 1.
                AddUnit(expr);
            }
        }

        public void RemoveExpr(ILogicalExpr expr)
        {
            // Tolerates a null or unknown expression and never creates either list.
            if (m_exprs != null && m_exprs.Contains(expr))
                m_exprs.Remove(expr);

            if (m_units != null && m_units.Contains(expr))
                m_units.Remove(expr);
        }

        public virtual void GetLogics(IList<ILogicalUnit> units)
        {
            // Merges into the caller's list, skipping units it already holds.
            if (m_units != null)
                foreach (ILogicalUnit unit in m_units)
                    if (!units.Contains(unit))
                        units.Add(unit);
        }

        public int GetLogicID(Kernel.Logic.ILogicalUnit unit)
        {
            // The id is the position in the units list; -1 means the list is missing, empty or
            // lacks the unit.
            if (m_units != null && m_units.Count > 0 && m_units.Contains(unit))
                return m_units.IndexOf(unit);

            return -1;
        }

        public virtual void Handler(int id)
        {
            if (id < 0)
                return;

            // Negative or too large ids are ignored; valid ids index the expressions list, not the
            // units list.
            if (m_exprs != null && id <= m_exprs.Count - 1)
            {
                m_exprs[id].Execute(null);
            }
        }

        private PropertyChangedEventHandler m_propertyChanged;
        private PropertyChangingEventHandler m_propertyChanging;

        protected bool m_bInUndoRedo = false;
        protected bool m_bChanged = false;

        protected bool _disposed;

        internal static AbstractPropertyContainer Instance;

        // tvb: interface IHelpIndex
        public virtual string getIndex()
        {
            // Fixed help index; derived containers may override it.
            return "HelpSuite";
        }

        public const string htmlDictionaryKeysSufix = ".dicKeys";
        public const string htmlDictionaryValuesSufix = ".dicValues";

    }
}
