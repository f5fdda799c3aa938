/*
 * Picks the WPF DataTemplate for one cell of the tag viewer grid from the TagViewerItem bound to
 * that cell. The fifteen template properties are plain settable slots, filled from outside, and
 * stay null until assigned. SelectTemplate first reads the item from the enclosing DataGridCell,
 * then checks the item's Property name and the runtime type of its Value in a fixed order. The
 * first matching check decides, and Generic is the fallback when nothing else matches.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Kernel.Tag;
using Kernel.Alarm;
using System.ComponentModel;
using System.Windows.Media.Animation;
using Kernel.Helpers;
namespace Editors.Controls
{
    public class TagViewerDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Every template property below is a plain get/set over its own backing field, with no
        /// change notification, so templates must be assigned before the grid asks for a selection.
        /// </summary>
        private DataTemplate _template0;
        /// <summary>
        /// DataTemplate generic DP
        /// </summary>
        public DataTemplate Generic
        {
            get { return _template0; }
            set { _template0 = value; }
        }

        private DataTemplate _template1;
        /// <summary>
        /// DataTemplate read-only DP
        /// </summary>
        public DataTemplate ReadOnly
        {
            get { return _template1; }
            set { _template1 = value; }
        }

        private DataTemplate _template2;
        /// <summary>
        /// DataTemplate TagProperty
        /// </summary>
        public DataTemplate TagProperty
        {
            get { return _template2; }
            set { _template2 = value; }
        }

        private DataTemplate _template3;
        /// <summary>
        /// DataTemplate TagPropertyBool
        /// </summary>
        public DataTemplate TagPropertyBool
        {
            get { return _template3; }
            set { _template3 = value; }
        }

        private DataTemplate _template4;
        /// <summary>
        /// DataTemplate TagPropertyComm
        /// </summary>
        public DataTemplate TagPropertyComm
        {
            get { return _template4; }
            set { _template4 = value; }
        }

        private DataTemplate _template5;
        /// <summary>
        /// DataTemplate TagManager
        /// </summary>
        public DataTemplate TagManager
        {
            get { return _template5; }
            set { _template5 = value; }
        }

        private DataTemplate _template6;
        /// <summary>
        /// DataTemplate alarms
        /// </summary>
        public DataTemplate LimitAlarm
        {
            get { return _template6; }
            set { _template6 = value; }
        }

        private DataTemplate _template7;
        /// <summary>
        /// DataTemplate alarms
        /// </summary>
        public DataTemplate DeviationAlarm
        {
            get { return _template7; }
            set { _template7 = value; }
        }

        private DataTemplate _template8;
        /// <summary>
        /// DataTemplate alarms
        /// </summary>
        public DataTemplate WatchDogAlarm
        {
            get { return _template8; }
            set { _template8 = value; }
        }

        private DataTemplate _template9;
        /// <summary>
        /// DataTemplate alarms
        /// </summary>
        public DataTemplate FreezeAlarm
        {
            get { return _template9; }
            set { _template9 = value; }
        }

        private DataTemplate _template10;
        /// <summary>
        /// DataTemplate alarms
        /// </summary>
        public DataTemplate BooleanAlarm
        {
            get { return _template10; }
            set { _template10 = value; }
        }

        private DataTemplate _template11;
        /// <summary>
        /// DataTemplate CommURI
        /// </summary>
        public DataTemplate CommUri
        {
            get { return _template11; }
            set { _template11 = value; }
        }

        private DataTemplate _template12;
        /// <summary>
        /// DataTemplate Boolean
        /// </summary>
        public DataTemplate Bool
        {
            get { return _template12; }
            set { _template12 = value; }
        }

        private DataTemplate _template13;
        /// <summary>
        /// DataTemplate null
        /// </summary>
        public DataTemplate Null
        {
            get { return _template13; }
            set { _template13 = value; }
        }

        private DataTemplate _template14;
        /// <summary>
        /// DataTemplate TagNameDataType
        /// </summary>
        public DataTemplate TagNameProperty
        {
            get { return _template14; }
            set { _template14 = value; }
        }
        /// <summary>
        /// The item argument is not used; the item comes from the DataContext of the cell that
        /// hosts the container. The casts assume the container is a ContentPresenter whose Parent
        /// is a DataGridCell, and any other container or a null Parent throws here.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // зная тип и параметры конктретного элемента, предоставляем ему нужный темплейт
            TagViewerItem tvi = ((DataGridCell)((ContentPresenter)container).Parent).DataContext as TagViewerItem;

            // A null here means the cell's DataContext is not a TagViewerItem. Past this line,
            // Property must be non-null, because the name checks call CompareTo on it. The names
            // Type, StringType and AtomicName win over every type check, so these rows stay
            // read-only whatever their Value holds.
            if (tvi == null) return Generic; // если item не содержит информации о типе, то пусть возвращает дефолтный темплейт

            // по типу данных Property выбираем представление
            if ((tvi.Property.CompareTo(@"Type") == 0) || (tvi.Property.CompareTo(@"StringType") == 0) || (tvi.Property.CompareTo(@"AtomicName") == 0))
                return ReadOnly;

            // В зависимости от значения типа назначаем представление сигнала
            if (tvi.Value is Kernel.Tag.TagNameProperty)
                return TagNameProperty;

            // TagProperty
            if (tvi.Value is Kernel.Tag.TagProperty)
            {
                // TagPropertyBool
                if (((Kernel.Tag.TagProperty)tvi.Value).Type == EnumTagType.Bool)
                    return TagPropertyBool;
                // TagPropertyComm
                if (tvi.Property.CompareTo(@"Comm") == 0)
                    return TagPropertyComm;
                // The Bool check runs before the Comm name check. A Bool-typed TagProperty in the
                // row named Comm therefore gets TagPropertyBool, and only a non-Bool TagProperty
                // whose row is not Comm reaches this line.
                return TagProperty;
            }

            // TagManager is tested only after TagProperty. The alarm checks that follow also
            // return on the first match, so if one of these types derives from another, the
            // earlier check takes it.
            if (tvi.Value is Kernel.Tag.TagManager)
                return TagManager;

            // LimitAlarm
            if (tvi.Value is Kernel.Alarm.LimitAlarm)
                return LimitAlarm;
            // Freeze alarm    
            if (tvi.Value is Kernel.Alarm.FreezeAlarm)
                return FreezeAlarm;
            // DeviationAlarm
            if (tvi.Value is Kernel.Alarm.DeviationAlarm)
                return DeviationAlarm;
            // WatchDog
            if (tvi.Value is Kernel.Alarm.WatchDogAlarm)
                return WatchDogAlarm;
            // Boolean Alarm
            if (tvi.Value is Kernel.Alarm.BooleanAlarm)
                return BooleanAlarm;

            // CommURI template set
            if (tvi.Value is CommURI)
                return CommUri;

            // This matches a boxed bool Value that none of the tag, alarm or CommURI checks
            // caught.
            if (tvi.Value is bool)
                return Bool;

            // A null Value fails every `is` test above, so it always reaches this check unless the
            // row name already chose ReadOnly. For example, a null Value in the Type row still
            // gets ReadOnly.
            if (tvi.Value == null)
                return Null;

            // Any other value, such as a string or a number, lands here, as does every case where
            // the matching template property was never set and so returns null.
            return Generic;
        }
    }
}
