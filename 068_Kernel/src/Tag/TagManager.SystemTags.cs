/*
 * Builds and reads the SystemTags manager, and manages a single placeholder tag. CreateSystemTags
 * gets the registered manager or makes a new one, adds whichever runtime system tags and viewer
 * tags it lacks, registers a new manager under s_lock and saves whenever something was added.
 * GetSystemTag and GetViewerTags read that manager back and return null or an empty list when it
 * does not exist. The placeholder is created once and handed out by DummyTag only between
 * EnableDummyTag and FinalizeDummyTag; IsDummyTag recognizes it by reference or by its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Tag
{
    /// <summary>The SystemTags manager (Tags/SystemTags.tg), the viewer system tags and the dummy tag.</summary>
    public partial class TagManager
    {
        #region System tags
        /// <summary>The system tags the runtime fills (clock, machine, project, redundancy) and their types.</summary>
        private static readonly KeyValuePair<string, EnumTagType>[] s_systemTags =
        {
            new KeyValuePair<string, EnumTagType>("Second", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("Minute", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("Hour24", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("Hour", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("Day", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("Month", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("Year", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("Date", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("Time", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("DateTime", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("DayOfWeek", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("ActiveMachine", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("MachineName", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("MachineIP", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("ActivatedTime", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("ExecutingProject", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("QUAMELINSmartViewVersion", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("RuntimeActiveTime", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("RuntimeActivatedTime", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("RedundancyActivated", EnumTagType.Boolean),
            new KeyValuePair<string, EnumTagType>("RedundancyActivatedTime", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("RedundancyServer1IP", EnumTagType.String),
            new KeyValuePair<string, EnumTagType>("RedundancyServer2IP", EnumTagType.String),
        };

        /// <summary>The tags each viewer keeps for itself (ViewerTagManager.UpdateViewerTag).</summary>
        public static readonly List<string> ViewerSystemTags = new List<string>
        {
            "CurrentUser",
            "CurrentUserProfile",
            "InactiveTime",
            "UserActivatedTime",
            "UserActiveTime",
            "ViewerIP",
            "ViewerMachineName"
        };

        /// <summary>ViewerSystemTags in lower case.</summary>
        public static readonly HashSet<string> LowerViewerSystemTags = new HashSet<string>(ViewerSystemTags.Select(n => n.ToLower()));

        /// <summary>
        /// Creates the SystemTags manager with the runtime's system tags and the viewer tags (missing tags
        /// are added to an existing one), registers it and writes Tags/SystemTags.tg.
        /// </summary>
        public static void CreateSystemTags()
        {
            // Reusing an existing manager makes repeated calls add only the tags it still lacks,
            // leaving the ones already there untouched.
            TagManager manager = GetManager(SystemTagsManagerName, false);
            bool isNew = manager == null;
            if (isNew)
                manager = new TagManager(SystemTagsManagerName);
            TagFactory factory = new TagFactory();
            // Starts true for a new manager, so a new file is always written; an existing manager
            // is rewritten only when at least one tag was added.
            bool changed = isNew;
            foreach (KeyValuePair<string, EnumTagType> definition in s_systemTags)
            {
                if (manager.Contains(definition.Key))
                    continue;
                manager.Add(definition.Key, factory.Create(definition.Value));
                changed = true;
            }
            foreach (string viewerTag in ViewerSystemTags)
            {
                if (manager.Contains(viewerTag))
                    continue;
                // UserActivatedTime is the only viewer tag created as DateTime; all the others are
                // strings.
                ITag tag = factory.Create(viewerTag == "UserActivatedTime" ? EnumTagType.DateTime : EnumTagType.String);
                // The flag is what GetViewerTags checks first.
                tag.IsViewerTag = true;
                manager.Add(viewerTag, tag);
                changed = true;
            }
            if (isNew)
            {
                // Registration and the s_savedVersion increment happen together under the shared
                // lock; the listeners are then notified outside it, from a snapshot of the
                // members.
                lock (s_lock)
                {
                    RegisterManager(manager);
                    s_savedVersion++;
                }
                foreach (AbstractTypeString member in manager.Snapshot())
                    NotifyListeners(member, true);
            }
            // False writes it as a tag file, not a data type.
            if (changed)
                manager.Save(false);
        }

        /// <summary>The system tag of the name, or null.</summary>
        public static ITag GetSystemTag(string name)
        {
            TagManager manager = GetManager(SystemTagsManagerName, false);
            return manager?.Get(name) as ITag;
        }

        /// <summary>The viewer tags of the SystemTags manager.</summary>
        public static List<ITag> GetViewerTags()
        {
            TagManager manager = GetManager(SystemTagsManagerName, false);
            if (manager == null)
                return new List<ITag>();
            // A tag counts if its flag is set or if its atomic name is in ViewerSystemTags, a
            // case-sensitive match, so an unflagged tag with an exact viewer name is still
            // returned.
            return manager.Snapshot().OfType<ITag>().Where(t => t.IsViewerTag || ViewerSystemTags.Contains(((ITypeString)t).AtomicName)).ToList();
        }

        public static bool IsViewerSystemTag(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            string n = name.Trim().TrimStart('@');
            int slash = n.LastIndexOf('/');
            if (slash >= 0)
                n = n.Substring(slash + 1);
            return LowerViewerSystemTags.Contains(n.ToLower());
        }
        #endregion

        #region Dummy tag
        public const string DummyTagName = "_DummyTag";
        private static ITag s_dummyTag;
        private static bool s_dummyEnabled;

        /// <summary>The placeholder a lookup gives for a missing tag when the dummy tag is enabled.</summary>
        public static ITag DummyTag
        {
            // Returns null while disabled, even after the tag exists, so GetTag(name, true) gives
            // null for a missing tag unless EnableDummyTag has run.
            get { return s_dummyEnabled ? s_dummyTag : null; }
        }

        /// <summary>Creates the placeholder tag (a string tag with no manager).</summary>
        public static void CreateDummyTag()
        {
            // Only one placeholder exists at a time; later calls keep the current tag.
            if (s_dummyTag != null)
                return;
            ITag tag = new TagFactory().Create(EnumTagType.String);
            ((ITypeString)tag).SetName(null, DummyTagName);
            s_dummyTag = tag;
        }

        public static void EnableDummyTag()
        {
            CreateDummyTag();
            s_dummyEnabled = true;
        }

        public static void FinalizeDummyTag()
        {
            // Cleared before disposal so DummyTag stops returning the tag first; a later
            // EnableDummyTag builds a fresh one.
            s_dummyEnabled = false;
            if (s_dummyTag != null)
            {
                s_dummyTag.Dispose();
                s_dummyTag = null;
            }
        }

        /// <summary>True for the placeholder tag (or a tag named like it).</summary>
        public static bool IsDummyTag(ITypeString tag)
        {
            if (tag == null)
                return false;
            if (s_dummyTag != null && ReferenceEquals(tag, s_dummyTag))
                return true;
            // Without the reference match, any parentless tag named "_DummyTag" in any case also
            // counts; a member inside a manager with that name does not.
            return tag.GetParent() == null && string.Equals(tag.AtomicName, DummyTagName, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsDummyTag(object tag)
        {
            // Null or anything that is not an ITypeString becomes null here and yields false.
            return IsDummyTag(tag as ITypeString);
        }
        #endregion
    }
}
