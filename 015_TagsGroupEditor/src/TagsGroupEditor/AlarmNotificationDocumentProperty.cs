/*
 * Exposes a document's alarm notification settings to the property grid and passes its items'
 * change notifications on to the base class's SetChanging and SetChanged. The constructor hooks
 * each existing item and the item collection. OnCollectionChanged keeps the item hooks in step as
 * entries come and go. Dispose removes all hooks and disposes the notification object.
 * SelectedIndex points at the changing item only while SetChanging runs.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using AvalonDock;
using ConfigSuite.AttributeHelper;
using TagsGroupEditor;

namespace TagsGroupEditor
{
    // Свойства документа сообщений об алармах
    [AttributeDisplayName("DisplayName_TagsGroupDocument")]
    class AlarmNotificationDocumentProperty : GenericDocProperty
    {
        private AlarmNotification         配置AlarmNotification = new AlarmNotification();
        public int                        SelectedIndex = -1;            // Индекс конфигурации (-1 если не найден в списке)

        // Инициализация
        public AlarmNotificationDocumentProperty(TagsGroupDocument config) : base(config)
        {
            // Swapping in the document's own instance attaches the handlers below to the items the
            // document holds, not to the empty object from the field initializer.
            配置AlarmNotification = config.AlarmNotification; // !Important

            // Подписываемся на событие изменения свойства в классе
            foreach (var cur in 配置AlarmNotification.AlarmNotificationItems) 
            {
                cur.RegisterCheckAliasEvent(checkAlias);
                cur.RegisterOnPropertyChanging(OnPropertyChanging);
                cur.RegisterOnPropertyChanged (OnPropertyChanged );
            }

            // The collection-level hooks make items added later get handlers through
            // OnCollectionChanged, and report adds and removes before they happen.
            配置AlarmNotification.AlarmNotificationItems.RegisterOnPropertyChanging(OnItemsChanging);
            配置AlarmNotification.AlarmNotificationItems.RegisterOnCollectionChanged(OnCollectionChanged);
        }

        /// <summary>
        /// Returns false once Dispose has cleared the field.
        /// </summary>
        private bool checkAlias(string name) => 配置AlarmNotification == null ? false : 配置AlarmNotification.CheckAlias(name);

        // Уведомление (делаем его видимым в свойствах)
        [AttributeCategory("Category_Configuration")]
        [AttributeTooltip("PropertyGrid_Config_AlarmsNotification")]
        [AttributeDescription("Description_AlarmNotification")]
        [AttributeDisplayName("DisplayName_AlarmNotification")]
        [OrderCategory((short)8)]
        public AlarmNotification AlarmNotification
        {
            get => 配置AlarmNotification;
            set => 配置AlarmNotification = value;
        }

        // Изменилась коллекция элементов уведомлений
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Leaving items lose the same three handlers the constructor attaches, and arriving
            // items gain them. Entries that are not AlarmNotificationItem are skipped.
            if (e.OldItems != null) 
            { 
                foreach (var cur in e.OldItems)
                {
                    var temp = cur as AlarmNotificationItem;
                    if (temp == null) continue;

                    temp.UnregisterOnPropertyChanged(OnPropertyChanged);
                    temp.UnregisterOnPropertyChanging(OnPropertyChanging);
                    temp.UnregisterCheckAliasEvent(checkAlias);
                }
            }

            if (e.NewItems != null) 
            {
                foreach (var cur in e.NewItems)
                {
                    var temp = cur as AlarmNotificationItem;
                    if (temp == null) continue;

                    temp.RegisterOnPropertyChanged (OnPropertyChanged);
                    temp.RegisterOnPropertyChanging(OnPropertyChanging);
                    temp.RegisterCheckAliasEvent(checkAlias);
                }
            }

            // Reported after every collection change, even when no entry was an
            // AlarmNotificationItem.
            base.SetChanged("AlarmNotificationItems");
        }

        // Добавление в список или удаление из списка
        private void OnItemsChanging(object sender, PropertyChangingEventArgs e)
        {
            // Only "Add" and "Remove" are forwarded, as AddAlarmNotificationItems or
            // RemoveAlarmNotificationItems. Any other property name is ignored.
            if (e.PropertyName != "Remove" && e.PropertyName != "Add") return;

            if (e.PropertyName == "Add") { base.SetChanging("AddAlarmNotificationItems");}
            else                         { base.SetChanging("RemoveAlarmNotificationItems");}
        }

        // Изменилось свойство
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // These three item properties are not reported as document changes.
            if (e.PropertyName == "ComboboxIndex" ||
                e.PropertyName == "ComboboxItems" ||
                e.PropertyName == "IsEmail"       ) return;

            base.SetChanged(e.PropertyName);
        }

        // Изменяется свойство элемента уведомлений
        private void OnPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            var item = sender as AlarmNotificationItem;
            if (item == null) return;

            // The index is set only for the duration of SetChanging, so code it triggers can tell
            // which item is changing. For example, the third item gives 2. IndexOf yields -1 for
            // an item not in the list, and -1 is restored afterwards.
            SelectedIndex = 配置AlarmNotification.AlarmNotificationItems.IndexOf(item);	

            base.SetChanging(e.PropertyName);

            SelectedIndex = -1;
        }

        // Освобождаем управляемые ресурсы
        public override void Dispose()
        {
            // A repeated Dispose returns here without touching the cleared field.
            if (base.Disposed) return;

            // Отписываемся от события
            foreach (var cur in 配置AlarmNotification.AlarmNotificationItems) 
            {
                cur.UnregisterCheckAliasEvent(checkAlias);
                cur.UnregisterOnPropertyChanging(OnPropertyChanging);
                cur.UnregisterOnPropertyChanged (OnPropertyChanged);
            }

            配置AlarmNotification.AlarmNotificationItems.UnregisterOnPropertyChanging(OnItemsChanging);
            配置AlarmNotification.AlarmNotificationItems.UnregisterOnCollectionChanged(OnCollectionChanged);

            // Disposed only after unsubscribing. Nulling the field makes later checkAlias calls
            // return false.
            配置AlarmNotification.Dispose();
            配置AlarmNotification = null;

            base.Dispose();
        }
    }
}
