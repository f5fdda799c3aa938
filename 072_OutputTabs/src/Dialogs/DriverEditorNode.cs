/*
 * Groups DriverDocNode children under a name and derives a three-state check from them. FillDocs
 * appends one child per document name and subscribes to it, so each child's change is re-raised
 * from this node; assigning IsChecked pushes one state to every child.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace OutputTabs.Dialogs
{
    public class DriverEditorNode : INotifyPropertyChanged
    {
        string mName;
        ObservableCollection<DriverDocNode> mDocs;

        public DriverEditorNode(string name)
        {
            Docs = new ObservableCollection<DriverDocNode>();
            Name = name;
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        // the checked state can be:
        // null -> some child documents are checked
        // True -> all child documents are checked
        // False -> no child documents are checked
        public bool? IsChecked
        {
            get
            {
                // Null until the first child seeds it, so a node with no children reports null;
                // e.g. children true, true, false return null at the third.
                bool? test = null;
                foreach (DriverDocNode Doc in Docs)
                {
                    if (test == null)
                        test = Doc.IsChecked;
                    else
                    {
                        if (test != Doc.IsChecked)
                        {
                            return null;
                        }
                    }
                }
                return test;
            }
            set
            {
                var newState = value;
                // A null assignment becomes a toggle: mixed state or no children gives false, all
                // true gives false, all false gives true.
                if (newState == null)
                    newState = IsChecked == null ? false : !IsChecked;
                // if set, set all child documents to be like this
                foreach (DriverDocNode Doc in Docs)
                {
                    // Each child raises its own event, which OnDocChecked re-raises, so listeners
                    // get one IsChecked event per child plus the final one.
                    Doc.IsChecked = newState == null ? false : newState.Value;
                }
                SetChanged("IsChecked");
            }
        }

        public void FillDocs(List<string> docs, List<string> selectedDocs)
        {
            foreach (string doc in docs)
            {
                var node = new DriverDocNode(doc);
                // A null selection list checks every document, e.g. docs a, b with selection b
                // checks only b.
                node.IsChecked = selectedDocs == null || selectedDocs.Contains(doc);
                // Subscribed after the initial state is set, so filling raises no events from this
                // node.
                node.PropertyChanged += OnDocChecked;
                Docs.Add(node);
            }
        }

        private void OnDocChecked(object Obj, PropertyChangedEventArgs E)
        {
            SetChanged(E.PropertyName);
        }

        public ObservableCollection<DriverDocNode> Docs
        {
            get { return mDocs; }
            set { mDocs = value; }
        }

        // property changed events
        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }
    }
}
