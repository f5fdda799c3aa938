/*
 * Attaches logic units and expressions to an editable object and connects them to an engine.
 * AddUnit and AddExpr fill two lazily created lists, and every expression is also added as a unit.
 * Subscribe walks both lists and hands each entry its position; Handler(id) later uses that
 * position to find and run an expression. On activation, expressions run at once unless they
 * depend on a screen tag or the container is an IMtvItem, a rule overridden after deserialization.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections;
using Kernel;
using Kernel.Logic;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows;

namespace Editors
{
	[DataContract(Name="AbstractPropertyContainer", Namespace="Editors")]
	public partial class AbstractPropertyContainer : IPropertyContainer, INotifyPropertyChanged, INotifyPropertyChanging, IHelpIndex, IDisposable, WPFHelpers.Guide.IGuide
	{
		public AbstractPropertyContainer()
		{
		}

		/// <summary>
		/// Holds plain units and every expression added through AddExpr, so an expression's
		/// position here can differ from its position in exprs.
		/// </summary>
		private IList<ILogicalUnit> units;
		private IList<ILogicalExpr> exprs;

        private bool executeOnSubscribe = false;
        private bool subscribed = false;
        private List<object> items;

        protected void ClearLogic()
		{
            if (units != null)
                units.Clear();

			if (exprs != null)
				exprs.Clear();
        }

		[Browsable(false)]
		[HideProperty]
		public IList<object> Items
		{
			get
			{
				// Built on first read and cached; later reads return the same list without
				// rebuilding it.
				if (items == null)
				{
					items = new List<object>();
					items.AddRange(PropertyWrapper.CreateItemsList(this));
				}

				return items;
			}
		}

        public virtual void Config(object sender, RoutedEventArgs e)
        {
        }

        [Browsable(false)]
        [HideProperty]
        public bool IsSubscribed
        {
            get { return subscribed; }
            set { subscribed = value; }
        }

        [Browsable(false)]
        [HideProperty]
        public bool ExecuteExprOnSubscribe
        {
            get { return executeOnSubscribe; }
            set { executeOnSubscribe = value; }
        }

        public virtual void Subscribe(IEngine e, bool activate)
        {
            // Records the last activate flag even when no logic is attached.
            subscribed = activate;

			if (exprs != null)
			{
				int count = exprs.Count;
				for (int i = 0; i < count; i++)
				{
                    // Each expression receives its position in exprs, the id that Handler uses to
                    // locate it.
                    exprs[i].Subscribe(e, this, i, activate);

					if (!activate)
						continue;

					// Runs when forced by ExecuteExprOnSubscribe, or when the expression has no
					// screen-tag expression and the container is not an IMtvItem; a deserialized
					// container therefore runs every expression.
					if (ExecuteExprOnSubscribe || (!exprs[i].HasScreenTagExpression && !(this is Kernel.Helpers.IMtvItem)))
						exprs[i].Execute(null);
				}
			}

            if (units == null)
                return;

			// Activation against the engine named "Graphics" skips units, but deactivation still
			// reaches them.
			if (activate && e.EngineName.Equals("Graphics"))
				return;

			int unitCount = units.Count;
			for (int i = 0; i < unitCount; i++)
			{
				units[i].Subscribe(e, this, i, activate);
			}
        }

		[System.Runtime.Serialization.OnDeserialized]
		void OnDeserialized(StreamingContext context)
        {
            // Makes the next activating Subscribe execute all expressions regardless of screen
            // tags.
            this.ExecuteExprOnSubscribe = true;
        }

        #region Logic
        public void AddUnit(ILogicalUnit unit)
        {
            if (unit == null)
                return;

            if (units != null)
            {
				// Duplicate units are ignored, as is null above.
				if (units.Contains(unit))
                	return;
			}
			else
			{
				units = new List<ILogicalUnit>();
			}
            
            units.Add(unit);
        }

        public void RemoveUnit(ILogicalUnit unit)
        {
            if (units != null)
            {
				units.Remove(unit);
			}
        }

		public void AddExpr(ILogicalExpr expr)
		{
			if (expr == null)
				return;

			// Registering the expression as a unit means Subscribe reaches it once from exprs and
			// once from units.
			AddUnit(expr);

			if (exprs != null)
			{
				if (exprs.Contains(expr))
					return;
			}
			else
			{
				exprs = new List<ILogicalExpr>();
			}
			
			exprs.Add(expr);
		}

        public void RemoveExpr(ILogicalExpr expr)
        {
			if (units != null)
			{
				// Removes the expression from both lists that AddExpr filled.
				if (units.Contains(expr))
					units.Remove(expr);
			}

            if (exprs == null || !exprs.Contains(expr))
                return;

			exprs.Remove(expr);
        }
		
		public virtual void GetLogics(IList<ILogicalUnit> units)
		{
            if (this.units == null)
                return;

            foreach (ILogicalUnit u in this.units)
            {
                // Merges into the caller's list, skipping entries it already holds.
                if (units.Contains(u))
                    continue;

                units.Add(u);
            }
		}

		public int GetLogicID(ILogicalUnit unit)
		{
            if (units == null) 
                return -1;

            if (units.Count == 0)
                return -1;

            // Returns the position in units, or -1 when the list is missing, empty or lacks the
            // unit.
            if (units.Contains(unit))
            {
                return units.IndexOf(unit);
            }

            return -1;
		}

		public virtual void Handler(int id)
        {
            if (id < 0) return;

            if (exprs == null)
                return;

			// Ids at or beyond exprs.Count are ignored, as are negative ones above.
			if (id <= exprs.Count - 1)
			    exprs[id].Execute(null);
        }

        #endregion

        public virtual string getIndex()
        {
            return "HelpSuite";
        }

        public const string htmlDictionaryKeysSufix = ".dicKeys";
        public const string htmlDictionaryValuesSufix = ".dicValues";

        #region INotifyPropertyChanged, INotifyPropertyChanging Members
        private PropertyChangedEventHandler m_event;

        /// <summary>
        /// Event fired when a property has been changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Handlers are kept in private delegate fields rather than a field-like event.
            add { m_event += value; }
            remove { m_event -= value; }
        }

        private PropertyChangingEventHandler m_changingEvent;

        /// <summary>
        /// Event fired when the value of a property is about to be changed.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add { m_changingEvent += value; }
            remove { m_changingEvent -= value; }
        }

        #endregion
		
		protected bool m_bInUndoRedo;
		protected bool m_bChanged;
		
		#region Dispose Pattern
        protected bool _disposed = false;

		/// <summary>
		/// Static, so a single value is shared by every instance.
		/// </summary>
		internal static AbstractPropertyContainer datasetPropEditor = null;
		
        #endregion
	}
}
