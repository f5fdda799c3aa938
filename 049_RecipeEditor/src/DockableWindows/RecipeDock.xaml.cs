using System;
using System.Windows.Controls;

namespace RecipeEditor.DockableWindows
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using Editors;
    using Kernel.Messages;
    using Kernel;
    using ConfigSuite.Internationalization;

    #region RecipeDock Class

    /// <summary>
    /// IView implementation to edit a set of parameters.
    /// </summary>
    public partial class RecipeDock : AvalonDock.DockableContent, IView, ISelectable, IDisposable
    {
        #region Fields

        /// <summary>
        /// Null until SetContent and again after Dispose; only Document tolerates that state.
        /// </summary>
        RecipeView recipeView;
        MouseButtonEventHandler selected;
        private bool disposed;

        #endregion //Fields

        #region Constructors

        /// <summary>	Initializes a new instance of the RecipeDock class. </summary>
        public RecipeDock()
        {
            InitializeComponent();
        }

        #endregion //Constructors

        #region Methods

        /// <summary>
        /// Handles SelectSmartPropertiesEvent and passes the selected object on as the sender of
        /// Selected.
        /// </summary>
        private void OnRecipeSelected(object selected)
        {
            this.OnSelected(selected);
        }

        private void OnDocPropertiesSelected()
        {
            this.OnSelected();
        }

        /// <summary>
        /// Sets the content of the document.
        /// </summary>
        /// <param name="view">      The view. </param>
        public void SetContent(RecipeView view)
        {
            // Dispose detaches only from the view stored here, so a second call leaves the first
            // view's handlers attached.
            recipeView = view;
            view.SelectSmartPropertiesEvent += OnRecipeSelected;
            view.SelectDocPropertiesEvent += OnDocPropertiesSelected;
            this.gridRecipe.Children.Add(recipeView);
        }

        #endregion Methods

        #region IView Members

        /// <summary>
        /// Gets the container.
        /// </summary>
        /// <value>
        /// The container.
        /// </value>
        public FrameworkElement Container
        {
            get
            {
                return recipeView.Container;
            }
        }

        /// <summary>
        /// Gets or sets the document.
        /// </summary>
        /// <value>
        /// The document.
        /// </value>
        public IDocument Document
        {
            get
            {
                // Returns null when no view is attached, where the other members would throw.
                return recipeView?.Document;
            }
            set
            {
                recipeView.Document = value;
            }
        }

        /// <summary>
        /// Updates the data of the view.
        /// </summary>
        public void UpdateData()
        {
            // Updating the data here only moves keyboard focus into the hosted view.
            Keyboard.Focus(this.recipeView);
        }

        /// <summary>
        /// This is the implementation point for this document. 
        /// All menus used for this document should know how to 
        /// handle the command. Use this method to implement it.
        /// </summary>
        /// <param name="cmd">The CMD.</param>
        public void MenuCommand(string cmd)
        {
            recipeView.MenuCommand(cmd);
            // Saved is raised once the view has written the document.
            if (Saved != null && (cmd == "Save" || cmd == "SaveAs" || cmd == "SaveAll"))
                Saved(this, new EventArgs());
        }

        /// <summary>
        /// Gets the number of undos for this view.
        /// </summary>
        /// <value>
        /// The undo count.
        /// </value>
        public int UndoCount
        {
            get
            {
                return (int) recipeView.UndoCount;
            }
        }

        /// <summary>
        /// Gets the number of redos for this view.
        /// </summary>
        /// <value>
        /// The redo count.
        /// </value>
        public int RedoCount
        {
            get
            {
                return (int)recipeView.RedoCount;
            }
        }

        /// <summary>
        /// This Method Undoes the last action done... 
        /// </summary>
        public void Undo()
        {
            recipeView.Undo();
        }

        /// <summary>
        /// This Method redo the last action undone. 
        /// </summary>
        public void Redo()
        {
            recipeView.Redo();
        }

        /// <summary>
        /// This method triggers the highlight action on the view.
        /// </summary>
        /// <param name="reference">The reference.</param>
        public void Highlight(EditorReference reference)
        {
            recipeView.Highlight(reference);
        }

        /// <summary>
        /// Occurs when [saved].
        /// </summary>
        public event EventHandler Saved;

        /// <summary>
        /// Occurs when [loaded].
        /// </summary>
        public event EventHandler Loaded
        {
            // Subscriptions are discarded, so handlers added here are never called.
            add { }
            remove { }
        }

        /// <summary>
        /// Gets or sets the late highlight.
        /// </summary>
        /// <value>
        /// The late highlight.
        /// </value>
        public EditorReference LateHighlight
        {
            get
            {
                return recipeView.LateHighlight;
            }
            set
            {
                recipeView.LateHighlight = value;
            }
        }

        /// <summary>
        /// Called when [selected].
        /// </summary>
        /// <param name="sender">The sender.</param>
        public void OnSelected(object sender)
        {
            if (selected != null)
            {
                // Listeners receive null instead of MouseButtonEventArgs and must rely on the
                // sender.
                selected(sender, null);
            }
        }

        public void OnSelected()
        {
            // The view is flagged as showing document properties only when a listener has received
            // them.
            if (selected != null)
            {
                // The document's property container is sent as the sender so listeners can show
                // it.
                IPropertyContainer dummy = getPropertyForDoc();
                selected(dummy, null);
                recipeView.isDocProps = true;
            }
        }
        /// <summary>
        /// Must be called when the menu item to show properties of the smart view is called.
        /// </summary>
        public void OnSelected(BoolEventArgs e)
				{
						// The argument is ignored; every call shows the document properties.
						OnSelected();
				}

        public IPropertyContainer getPropertyForDoc()
        {
            return recipeView.getPropertyForDoc();
        }

        /// <summary>
        /// Occurs when [selected].
        /// </summary>
        public event MouseButtonEventHandler Selected
        {
            add
            {
                MouseButtonEventHandler initial, current, compared;
                // Retries until no other thread has swapped the delegate between the read and the
                // exchange, so concurrent subscriptions are not lost.
                do
                {
                    initial = selected;
                    current = (MouseButtonEventHandler)System.Delegate.Combine(initial, value);
                    compared = System.Threading.Interlocked.CompareExchange(ref selected, current, initial);
                } while (compared != initial);
            }
            remove
            {
                MouseButtonEventHandler initial, current, compared;
                // Same retry loop as add, so a concurrent add is not overwritten by this removal.
                do
                {
                    initial = selected;
                    current = (MouseButtonEventHandler)System.Delegate.Remove(initial, value);
                    compared = System.Threading.Interlocked.CompareExchange(ref selected, current, initial);
                } while (compared != initial);
            }
        }
        #endregion //IView Members

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // Repeated calls return here before touching the base again.
            if (this.disposed)
                return;

            if (disposing)
                Dispose();

            base.Dispose(disposing);

            this.disposed = true;
        }

        public override void Dispose()
        {
            if (recipeView != null)
            {
                // Handlers are detached before the view is disposed so it can no longer call back
                // into this dock.
                recipeView.SelectDocPropertiesEvent -= OnDocPropertiesSelected;
                recipeView.SelectSmartPropertiesEvent -= OnRecipeSelected;
                recipeView.Dispose();
                // Clearing the field makes a second call skip the detach and dispose steps.
                recipeView = null;
            }

            base.Dispose(true);
        }
        #endregion
    }

    #endregion //RecipeDock Class

}
