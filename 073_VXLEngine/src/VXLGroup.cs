/*
 * Holds a list of VXLItem entries and ties them to a document whose optional enable logic decides
 * whether tag changes are written. The document constructor compiles or loads that logic.
 * Subscribe registers every item and the logic with an engine, while TagChanged, Item_CanChanging
 * and DocActionChanged react to edits and to the document mode. Add stamps each item's body index
 * with a Cantor pairing of the group Id and the item's position, so Id must be set before items
 * are added.
 */
using ConfigSuite;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VXLEditor;

namespace VXLEngine
{
    public class VXLGroup
    {
        // Var
        private IList<VXLItem> m_lItems;
        private string m_sGroupName;
        private VXLDocument m_Doc;
        /// <summary>
        /// Static, so one factory is shared by every group.
        /// </summary>
        private static LogicalFactory m_Logical = new LogicalFactory();
        private int m_nID;

        // Ctor


        public VXLGroup(string name)
        {
            m_lItems = new List<VXLItem>();
            Name = name;
        }

        public VXLGroup(VXLDocument doc)
        {
            m_lItems = new List<VXLItem>();

            ILogicalCompiler lc = m_Logical.CreateCompiler(true);
            string fileName = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
            Name = fileName;

            lc.Units.Add((ILogicalUnit)doc.EnableLogic);
            lc.Name = fileName;
            lc.Path = doc.Folder;
            // An existing DLL named after the document is loaded without compiling; otherwise the
            // logic is loaded only if compilation succeeds.
            if (File.Exists(Path.Combine(doc.Folder, "SmartView.CustomLogic." + doc.Name) + ".dll"))
                lc.Load();
            else if (lc.Compile(false))
                lc.Load();

            // Only this constructor sets m_Doc, so Enabled, TagChanged, Subscribe and
            // Item_CanChanging need a group built from a document.
            m_Doc = doc;
        }

        // Public prop

        public bool Enabled => m_Doc.EnableLogic == null || ((ILogicalUnit)m_Doc.EnableLogic).Execute<bool>(null);

        public string Name
        {
            get
            {
                return m_sGroupName;
            }
            set
            {
                m_sGroupName = value;
            }
        }

        public int Id
        {
            get
            {
                return m_nID;
            }
            set
            {
                m_nID = value;
            }
        }

        // Public function

        public void Add(VXLItem item)
        {
            // create cyclic correspondent between item and group.
            m_lItems.Add(item);
            CBodyTCPIP s7item = item.Item;
            // The position is read after adding, and IndexOf returns the first match, so an item
            // added twice gets its earlier position.
            int index = m_lItems.IndexOf(item);
            // For example, Id 2 at position 1 gives (3*4)/2 + 1 = 7.
            s7item.m_nIndexBody = CantorPairingIn(Id, index);
            item.Item = s7item;
        }

        public void Remove(VXLItem item)
        {
            // Indices already stamped on the remaining items are not recomputed after a removal.
            m_lItems.Remove(item);
        }

        public void TagChanged(VXLItem item)
        {
            // Values are not sent while the document only reads.
            if (Enabled && m_Doc.Action != Actions.Read)
            {
                item.setValueToWrite();
            }
        }

        public void Subscribe(IEngine eng, bool activate)
        {
            for (int i = 0; i < m_lItems.Count; i++)
            {
                m_lItems[i].Subscribe(eng, this, activate);

                if (activate)
                {
                    // The same handler is registered on activation and unregistered on
                    // deactivation.
                    m_lItems[i].Tag.Value.RegisterOnCanChanging(Item_CanChanging);
                }
                else
                {
                    m_lItems[i].Tag.Value.UnregisterOnCanChanging(Item_CanChanging);
                }
            }

            if (m_Doc.EnableLogic != null)
            {
                ((ILogicalUnit)m_Doc.EnableLogic).Subscribe(eng, this, 1, activate);
            }
        }

        /// <summary>
        /// Edits are allowed when the document only writes; otherwise they are blocked while the group is enabled.
        /// </summary>
        public bool Item_CanChanging()
        {
            if (m_Doc.Action == Actions.Write)
            {
                // In write mode, edits are always allowed, whatever the enable logic returns.
                return true;
            }
            return !Enabled;
        }

        public void DocActionChanged(Actions action)
        {
            foreach (VXLItem item in m_lItems)
            {
                item.Action = action;
            }
        }

        // Public static

        public VXLItem getItem(string itemName)
        {
            return m_lItems.FirstOrDefault(i => i.ItemName == itemName);
        }

        public VXLItem getItem(int nId)
        {
            // Out-of-range positions return null instead of throwing.
            if (nId >= 0 && nId < m_lItems.Count)
            {
                return m_lItems[nId];
            }
            return null;
        }

        public static int CantorPairingIn(int k1, int k2)
        {
            if (k1 < 0 || k2 < 0)
                throw new ArgumentException();

            // Uses int arithmetic, so large keys can overflow.
            return ((k1 + k2) * (k1 + k2 + 1) / 2 + k2);
        }

        public static void CantorPairingOut(int z, ref int k1, ref int k2)
        {
            // t is the largest triangular root not above z; for z = 7, floor((sqrt(57) - 1) / 2) =
            // 3, qt_sum = 6 and q = 1.
            double t = Math.Floor((Math.Sqrt(8 * z + 1) - 1) / 2);
            double qt_sum = (Math.Pow(t, 2) + t) / 2;
            double q = z - qt_sum;

            // Continuing the example, k1 = 3 - 1 = 2 and k2 = 1, which recovers the pair that
            // produced 7.
            k1 = Convert.ToInt32(t - q);
            k2 = Convert.ToInt32(q);
        }
    }
}
