/*
 * Moves queued driver items into the displayed list in batches, and copies control visibility onto
 * document properties. FillDisplayedItems locks pendingItems2 and moves at most 200 items into
 * driverItems per call; the call that empties the queue then calls AddDriverItem(true).
 * SetDriverKeyProperties pairs controls with document properties by name.
 */
using ConfigSuite;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using DriverEditor.Objects;
using DriverEditor.Objects.Properties;
using DriverEditor.Windows;

using Editors;
using Kernel;

namespace DriverEditor
{
    /// <summary>
    /// Логика взаимодействия для DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Moves pending driver items into the displayed collection, at most 200 items per call
        /// </summary>
        private void FillDisplayedItems()
        {
            // Checked before the lock, because locking on a null reference throws.
            if (pendingItems2 == null)
                return;

            lock (pendingItems2)   // Locking access for threads
            {
                if (pendingItems2.Count <= 0)
                    return;

                // With 450 pending, three calls move 200, 200 and 50, and only the third call
                // clears the queue. Exactly 200 pending takes the else branch.
                if (pendingItems2.Count > 200)
                {
                    for (int i = 0; i < 200; ++i)
                        driverItems.Add(pendingItems2[i]);

                    // Removing after copying keeps the order, so the next call resumes with the
                    // next unmoved item.
                    pendingItems2.RemoveRange(0, 200);
                }
                else
                {
                    for (int i = 0; i < pendingItems2.Count; ++i)
                        driverItems.Add(pendingItems2[i]);

                    pendingItems2.Clear();
                    AddDriverItem(true);
                }
            }
        }

        public void SetDriverKeyProperties()
        {
            // A property name is the control's name after its four-character "ctrl" prefix, so
            // every control needs a name at least that long.
            foreach (StackPanel panel in gInfo.Children)
                foreach (Control childCtrl in panel.Children)
                    foreach (DriverDocumentProperty prop in m_oDocument.PropsDocument)
                        if (childCtrl.Name.Substring("ctrl".Length) == prop.Name)
                        {
                            // Only Visible enables the connection, and the break keeps each
                            // control to its first matching property.
                            prop.ConnectionEnabled = childCtrl.Visibility == Visibility.Visible;
                            break;
                        }
        }
    }
}
