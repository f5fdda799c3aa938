/*
 * Handles saving for a driver document. Save first ensures the target folder exists. A device
 * document with unsaved changes then calls SendDeviceValue; any other document copies values from
 * its matching channel document unless IsUpdatingDeviceInfo is set. Save then builds the DLL and
 * defers to the base class. Properties are matched by Name, and names listed in WorksheetProps are
 * skipped. SyncPropertiesFrom sets IsUpdatingDeviceInfo around its nested save, so a non-device
 * target does not copy values back from its own channel file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;

using Kernel.Helpers;
using Kernel;

using Editors;

using DriverEditor.Objects;
using DriverEditor.Objects.Properties;

namespace DriverEditor {
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument {
        public override void Save()  {
            // Creates the folder of Path if it is missing, so the base save has a directory to
            // write into.
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(Path))) {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            }

            if (IsDriverDevice) {
                if (IsDirty) {
                    SendDeviceValue();
                }
            } else if (!IsUpdatingDeviceInfo) {
                CopyDeviceValue();
            }

            BuildDll(false);
            base.Save();
        }

        public override void SaveAs() {
            BuildDll(false);

            if (IsDriverDevice) {
                base.SaveAsDevice();
            } else {
                base.SaveAs();
            }
        }

        /// <summary>
        /// Sets HasFile when it is false, then saves through the base class directly, skipping the
        /// device sync and DLL build that Save performs.
        /// </summary>
        public void SaveForced() {
            if (HasFile) {
                base.Save();
            } else {
                HasFile = true;
                base.Save();
            }
        }

        /// <summary>
        /// Lazily creates an empty list, so readers never get null even after the setter stores
        /// null.
        /// </summary>
        public List<string> WorksheetProps {
            get {
                if (itemNames == null) {
                    itemNames = new List<string>();
                }
                return itemNames;
            }
            set {
                itemNames = value;
            }
        }

        public override void SaveFileDialog_FileOk(object sender, CancelEventArgs e) {
            
        }

        /// <summary>
        /// Splits FullNameDocument on the platform separator and uses only the first two parts,
        /// e.g. A/B/C gives A/B/B.chnl, prefixed with Paths.DriverPath when isFullPath is true; a
        /// single-part name is returned unchanged.
        /// </summary>
        public string GetChannelName(bool isFullPath) {
            string str = FullNameDocument;
            string[] strSplit = str.Split(System.IO.Path.DirectorySeparatorChar);

            if (strSplit.Length > 1) {
                string root = strSplit[0];
                if (isFullPath) {
                    root = System.IO.Path.Combine(Paths.DriverPath, strSplit[0]);
                }
                return System.IO.Path.Combine(root, System.IO.Path.Combine(strSplit[1], $"{strSplit[1]}.chnl"));
            }

            return str;
        }

        public void CopyDeviceValue() {
            string strFile = GetChannelName(true);

            if (base.Editor == null) {
                return;
            }

            // If the created document is not a DriverDocument, nothing is copied.
            DriverDocument drvDocument = base.Editor.CreateDocument(strFile) as DriverDocument;
            if (drvDocument != null) {
                for (int index = 0; index < PropsDocument.Count; index++) {
                    DriverDocumentProperty prop = PropsDocument[index];
                    if (!WorksheetProps.Contains(prop.Name)) {
                        DriverDocumentProperty propMatch = drvDocument.PropsDocument.FirstOrDefault(p => p.Name == prop.Name);
                        if (propMatch != null) {
                            // Calls Copy on the local property with the channel's same-named
                            // property; unmatched names stay as they are.
                            PropsDocument[index].Copy(propMatch);
                        }
                    }
                }
            }
        }

        public void SendDeviceValue() {
        }

        private void SyncPropertiesFrom(DriverDocument driverDoc, bool requestedForDevice) {
            if (driverDoc == null) {
                return;
            }
            if (driverDoc.PropsDocument == null) {
                driverDoc.PropsDocument = new List<DriverDocumentProperty>();
            }
            // SequenceEqual compares elements with Equals; equal lists skip the copy and the save
            // entirely.
            if (this.PropsDocument.SequenceEqual(driverDoc.PropsDocument)) {
                return;
            }

            // Captured before copying, so copying alone does not leave a previously clean document
            // marked dirty.
            bool docIsDirty = driverDoc.IsDirty;
            for (int index = 0; index < driverDoc.PropsDocument.Count; index++) {
                DriverDocumentProperty propMatch = driverDoc.PropsDocument[index];

                if (!WorksheetProps.Contains(propMatch.Name)) {
                    DriverDocumentProperty propItem = this.PropsDocument.FirstOrDefault(p => p.Name == propMatch.Name);

                    if (propItem != null) {
                        driverDoc.PropsDocument[index].Copy(propItem);
                    }
                }
            }

            // The flag is raised only for the nested save and cleared right after it.
            if (requestedForDevice) {
                driverDoc.IsUpdatingDeviceInfo = true;
                driverDoc.Save();
                driverDoc.IsUpdatingDeviceInfo = false;
            } else if (!docIsDirty) {
                driverDoc.IsDirty = false;
            }
        }
    }
}
