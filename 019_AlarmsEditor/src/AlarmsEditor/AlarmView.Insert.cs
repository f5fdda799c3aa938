/*
 * Adds alarm wrappers to the view and keeps clone handlers pointed at the right entries. The
 * parameterless Insert creates a blank wrapper flagged as new and registers it only when the list
 * box source is a virtualizing collection. Insert(AlarmItem) wraps an existing item and adds it to
 * alarmItems. HandleCloneAlarm moves a wrapper entry to the sender, or unsubscribes the sender
 * when the lookup fails.
 */
using AlarmsEditor.Controls;
using Editors;
using System;

namespace AlarmsEditor
{
    /// <summary>
    /// Interaction logic for AlarmView.xaml
    /// </summary>
    public partial class AlarmView : IView
    {
        #region metodi privati

        private void HandleCloneAlarm(AlarmItemWrapper sender, object e)
        {
            if (sender == null)
                return;
            if (e == null) return;
            // Ricerca nella collezione l'elemento cliccato
            var index = alarmItems.IndexOf(e);
            // If the clicked item is not in alarmItems, the sender stops receiving clone events.
            if (index < 0)
            {
                sender.OnCloneAlarm -= HandleCloneAlarm;
                return;
            }
            // Matches by stored Index, so the item at position 3 in alarmItems selects the wrapper
            // whose Index is 3.
            var newElement = alarmWrappers.FindIndex(x => x.Index == index);
            if (newElement < 0 || alarmWrappers[newElement] == null)
            {
                sender.OnCloneAlarm -= HandleCloneAlarm;
                return;
            }
            // The sender takes its position in alarmWrappers, not in alarmItems.
            sender.Index = newElement;
            alarmWrappers[newElement].Wrapper = sender;
        }

        private void RemoveAlarm()
        {
            // BeginInvoke queues the removal on the dispatcher, so it runs after this call
            // returns.
            Dispatcher.BeginInvoke(new Action(RemoveSelectedAlarms));
        }
        #endregion

        #region metodi pubblici
        /// <summary>
        /// Inserisce un elemento nella collezione
        /// </summary>
        public AlarmItemWrapper Insert()
        {
            var newAlarmItem = new AlarmItemWrapper(new AlarmItem(), this)
            {
                IsNew = true
            };
            // With any other ItemsSource, the wrapper is returned without being added, marking the
            // document dirty or hooking handlers.
            if (AlarmsListBox.ItemsSource is WPFHelpers.DataVirtualization.VirtualizingCollection<AlarmItemWrapper> collection)
            {
                collection.ItemsProvider.AddElement(newAlarmItem);

                // The new element is last, so a count of 5 after adding gives Index 4.
                newAlarmItem.Index = collection.ItemsProvider.Count-1;
                document.IsDirty = true;
                newAlarmItem.PropertyChanged += OnPropertyChanged;
                newAlarmItem.PropertyChanging += OnPropertyChanging;
            }
            return newAlarmItem;
        }

        /// <summary>
        /// Inserisce un elemento nella collezione
        /// </summary>
        public AlarmItemWrapper Insert(AlarmItem alarmItem)
        {
            var newAlarmItem = new AlarmItemWrapper(alarmItem, this)
            {
                IsNew = false
            };
            alarmItems.Add(newAlarmItem);
            // Assegna l'indice al pulsante appena aggiunto
            newAlarmItem.Index = alarmItems.IndexOf(newAlarmItem);

            // Infine aggiunge il pulsante alla collezione
            if (AlarmsListBox.ItemsSource is WPFHelpers.DataVirtualization.VirtualizingCollection<AlarmItemWrapper> collection)
                collection.ItemsProvider.AddElement(newAlarmItem);
            // Handlers are hooked even when the list box source is not a virtualizing collection.
            newAlarmItem.PropertyChanged += OnPropertyChanged;
            newAlarmItem.PropertyChanging += OnPropertyChanging;
            return newAlarmItem;
        }
        #endregion
    }
}
