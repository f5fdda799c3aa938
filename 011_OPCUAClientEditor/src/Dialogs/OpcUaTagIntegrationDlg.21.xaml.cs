/*
 * Lazily yields distinct, non-empty names, first from the dialog's dataTypes and then from
 * TagManager.UDTList.
 */
#nullable enable
using Editors;
using Kernel.Tag;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
#pragma warning disable CS0067, CS7054

namespace OPCUAClientEditor.Dialogs
{
    /// <summary>
    /// Interaction logic for OpcUaTagIntegrationDlg.xaml
    /// </summary>
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged {

        private IEnumerable<string> EnumerateTagNames() {
            // The set ignores case, so "Motor" then "MOTOR" yields only "Motor", and it filters
            // repeats across both sources.
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // In an iterator, this field is read only once enumeration starts; if it is null, this
            // source is skipped.
            var root = dataTypes;
            if (root != null) {
                foreach (var name in root) {
                    if (!string.IsNullOrEmpty(name) && names.Add(name))
                        yield return name;
                }
            }

            // Duplicates keep the spelling from dataTypes, which is read first.
            foreach (var name in TagManager.UDTList) {
                if (!string.IsNullOrEmpty(name) && names.Add(name))
                    yield return name;
            }
        }

    }
}
