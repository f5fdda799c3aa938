using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace RuleBasedSystemEditor
{
    public partial class RBSDocument : Editors.AbstractDocument, Kernel.Tag.IReferencedObject
    {
        // on_property_changing
        // This method is used to caputre changes in facts 
        private void on_property_changing(object _, PropertyChangingEventArgs __)
        {
            // set changing
            // caputre the name of the property
            this.SetChanging(__.PropertyName);
        }   // on_property_changing()

        // FACTS STRUCTURES OBSERVERS

        // on_facts_items
        // This method is used to caputre changes in items of facts structure 
        private void on_facts_items(object _, NotifyCollectionChangedEventArgs __)
        {
            // get/check actions type
            switch (__.Action)
            {
                // get added items
                case NotifyCollectionChangedAction.Add:
                    {
                        // get adding facts enumerators
                        var adding_facts = __.NewItems.GetEnumerator();

                        // while we have adding facts
                        while (adding_facts.MoveNext())
                            // get fact
                            if (adding_facts.Current is Properties.Fact _fact)
                            {
                                // caputre property changes in fact
                                _fact.RegisterOnPropertyChanged(
                                    viewfield_PropertyChanged
                                );
                                // Both the changing and changed hooks are attached, so the
                                // document is notified before and after each property edit of a
                                // fact.
                                _fact.RegisterOnPropertyChanging(
                                    on_property_changing
                                );
                            }   // if (adding_facts.Current is Properties.Fact _fact)
                    }
                    // Only Add and Remove are inspected; Replace, Move and Reset skip the item
                    // loops but still reach SetChanged below.
                    break;

                // for removing items
                case NotifyCollectionChangedAction.Remove:
                    {
                        // get removing facts enumerators
                        var removing_facts = __.OldItems.GetEnumerator();

                        // while we have removing facts
                        while (removing_facts.MoveNext())
                            // get casted fact
                            if (removing_facts.Current is Properties.Fact _fact)
                            {
                                // caputre property changes in fact
                                _fact.RegisterOnPropertyChanged(
                                    viewfield_PropertyChanged
                                );
                                _fact.RegisterOnPropertyChanging(
                                    on_property_changing
                                );
                            }   // if (removing_facts.Current is Properties.Fact _fact) 
                    }
                    break;
            }   // switch (__.Action)

            // set changed
            this.SetChanged("Facts");
        }   // on_facts_items()

        // on_facts_changing
        // This method is used to caputre changes in facts structure 
        private void on_facts_changing(object _, PropertyChangingEventArgs __)
        {
            // get changing type
            switch (__.PropertyName)
            {
                // Only the exact name "Remove" yields "Facts_Remove"; every other property name is
                // recorded as "Facts_Add".
                case "Remove": this.SetChanging("Facts_Remove"); break;
                // A null property name also lands here and is recorded as "Facts_Add".
                default: this.SetChanging("Facts_Add"); break;
            }
        }   // on_facts_changing()

        // on_assertions_changing
        // This method is used to caputre changes in assertions structure 
        private void on_assertions_changing(object _, PropertyChangingEventArgs __)
        {
            // get changing type
            switch (__.PropertyName)
            {
                // Both "RemoveAt" and "Remove" map to the remove tag; any other property name,
                // including ones not listed here, is recorded as an add.
                case "RemoveAt":
                case "Remove": this.SetChanging("Assertions_Remove"); break;
                // A null property name lands here as well and is recorded as "Assertions_Add".
                default: this.SetChanging("Assertions_Add"); break;
            }
        }   // on_assertions_changing()

        // ASSERTION STRUCTURES OBSERVERS

        // on_assertions_items
        // This method is used to caputre changes in items of assertions structure 
        private void on_assertions_items(object _, NotifyCollectionChangedEventArgs __)
        {
            // get/check actions type
            switch (__.Action)
            {
                // get added items
                case NotifyCollectionChangedAction.Add:
                    {
                        // get assertions enumerators
                        var adding_assertions = __.NewItems.GetEnumerator();

                        // while we have adding assertions
                        while (adding_assertions.MoveNext())
                            // get assertion
                            if (adding_assertions.Current is Properties.Assertion _assertion)
                            {
                                // caputre property changes in assertion
                                _assertion.RegisterOnPropertyChanged(viewfield_PropertyChanged);
                                // Registering both hooks lets the document see an assertion's
                                // property before and after it changes.
                                _assertion.RegisterOnPropertyChanging(on_property_changing);
                            }
                    }
                    // Items that are not Properties.Assertion are skipped silently, but the
                    // document is still marked changed after the switch.
                    break;

                // for removing items
                case NotifyCollectionChangedAction.Remove:
                    {
                        // get removing assertions enumerators
                        var removing_assertions = __.OldItems.GetEnumerator();

                        // while we have removing assertions
                        while (removing_assertions.MoveNext())
                            // get assertion
                            if (removing_assertions.Current is Properties.Assertion _assertion)
                            {
                                // caputre property changes in assertion
                                _assertion.RegisterOnPropertyChanged(viewfield_PropertyChanged);
                                _assertion.RegisterOnPropertyChanging(on_property_changing);
                            }
                    }
                    break;
            }   // switch (__.Action)

            // set changed
            this.SetChanged("Facts");
        }   // on_assertions_items()

        // on_actions_changing
        // This method is used to caputre changes in actions
        private void on_actions_changing(object _, PropertyChangingEventArgs __)
        {
            // check/get type
            switch (__.PropertyName)
            {
                // As with assertions, both removal names share one tag, and every other name falls
                // to "Actions_Add".
                case "RemoveAt":
                case "Remove": this.SetChanging("Actions_Remove"); break;
                // A null property name is recorded as "Actions_Add".
                default: this.SetChanging("Actions_Add"); break;
            }
        }   // on_actions_changing()

        // ACTIONS STRUCTURES OBSERVERS
        // on_actions_items
        // This method is used to caputre changes in items of actions structure 
        private void on_actions_items(object _, NotifyCollectionChangedEventArgs __)
        {
            // get/check actions type
            switch (__.Action)
            {
                // get added items
                case NotifyCollectionChangedAction.Add:
                    {
                        // get actions enumerators
                        var actions = __.NewItems.GetEnumerator();

                        // while we have adding actions
                        while (actions.MoveNext())
                            // get actions
                            if (actions.Current is Properties.Action _action)
                            {
                                // caputre property changes in actions
                                _action.RegisterOnPropertyChanged(
                                    viewfield_PropertyChanged
                                );

                                // handle splicitation
                                _action.RegisterOnPropertyChanging(
                                    on_property_changing
                                );
                                // Each action's outgoing connectors get their own observers, so
                                // adding or removing a connector marks the document even though
                                // the action itself raises no property event.
                                _action.ConnectorsTo.RegisterOnPropertyChanging(
                                    Action_Connectors_OnPropertyChanging
                                );
                                // The collection observer on the connectors is what reports
                                // connector items being added or removed, separately from the
                                // property changes on the connector list.
                                _action.ConnectorsTo.RegisterOnCollectionChanged(
                                    Connectors_OnCollectionChanged
                                );
                            }   // if (actions.Current is Properties.Action _action) 
                    }
                    // Other collection actions, such as Replace or Reset, attach no observers to
                    // their items, yet the document is still marked changed.
                    break;

                // for removing items
                case NotifyCollectionChangedAction.Remove:
                    {
                        // get removing actions enumerators
                        var actions = __.OldItems.GetEnumerator();
                        
                        // while we have removing actions
                        while (actions.MoveNext())
                            // get casted action
                            if (actions.Current is Properties.Action _action)
                            {
                                // remove its observer as well
                                _action.UnregisterOnPropertyChanged(
                                    viewfield_PropertyChanged
                                );
                                // The action and its connectors are detached together so that an
                                // action dropped from the document can no longer mark it.
                                _action.UnregisterOnPropertyChanging(
                                    on_property_changing
                                );
                                // These unregistrations must mirror the four registrations in the
                                // Add branch handler for handler, or a removed action's connectors
                                // keep marking this document as changing.
                                _action.ConnectorsTo.UnregisterOnPropertyChanging(
                                    Action_Connectors_OnPropertyChanging
                                );
                                _action.ConnectorsTo.UnregisterOnCollectionChanged(
                                    Connectors_OnCollectionChanged
                                );
                            }   // if (actions.Current is Properties.Action _action)
                    }
                    // SetChanged runs for every collection action, so the document is marked
                    // changed even when no item was a Properties.Action.
                    break;
            }   // switch (__.Action)

            // set changed
            this.SetChanged("Actions");
        }   // on_actions_items()
    }
}
