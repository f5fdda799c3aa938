#define ServerList
#define Editor


#region Using sentences

using Kernel.Console;
using Kernel.Engine;
using Kernel.FunctionBlock;
using Kernel.Groups;
using Kernel.Helpers;
#if Editor
using ConfigSuite;
#endif
using DriverEditor;
using DriverEditor.Protocol;
using DriverEditor.Tag;
using Editors;
using Kernel;
using Kernel.Communications;
using Kernel.Tag;
using System;
using System.Collections.Generic;

#endregion Using sentences


namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        private void CloseDocument(DriverDocument d, string i)
        {
            if (d == null) return;

            documentsByPath.Remove(i);
            tagsByDocument.Remove(d);

            StopRefreshTimer(d);
            d.Subscribe(this, false, TagEventSubscriptions);
            d.Close();
        }
        private void ConfigureTag(string d, string i, bool o, bool p, bool am, string an)
        {
            string ao = Paths.GetFullNameFromPath(Paths.FormPath(Paths.DriverPath, Paths.FormPath(i, d))).Replace('\\', '/');
            DriverDocument au = null;

            if (documentsByPath.ContainsKey(ao))
                au = documentsByPath[ao];

            if (au == null) return;

            if (am)
            {
                if (o)
                {
                    if (p) au.IsTriggerRead = true;
                    else au.IsTriggerRead = false;


                    if (p) au.TriggerRead = an;
                    else au.TriggerRead = "";
                }
                else
                {
                    if (p) au.IsTriggerWrite = true;
                    else au.IsTriggerWrite = false;


                    if (p) au.TriggerWrite = an;
                    else au.TriggerWrite = "";
                }

                if (string.IsNullOrEmpty(an)) return;

                au.SubscribeTag(this, p, TagEventSubscriptions, an, o ? "Read" : "Write", -1, -1, -1, -1);
                return;
            }

            if (o)
            {
                if (au.IsRefreshTimeRead || !p)
                    StopRefreshTimer(au);

                if (p) au.IsRefreshTimeRead = true;
                else au.IsRefreshTimeRead = false;

                if (int.TryParse(an, out int interval))
                    au.RefreshTime = interval;

                if (p)
                    ScheduleRefreshTimer(au);

                return;
            }

            au.IsTagChanged = p;
            if (!tagsByDocument.ContainsKey(au)) return;

            d = Paths.GetParcialPath(au.FullName);
            if (!string.IsNullOrEmpty(d))
            {
                d = d.Replace("\t", "/");
            }

            foreach (ITypeString tag in tagsByDocument[au])
            {
                SubscribeDriverTags(au, tag, d, p, -1);
            }
        }
        private void DetachIfOpen(string d, string i, Dictionary<string, string> o)
        {
            string p = Paths.GetFullNameFromPath(Paths.FormPath(Paths.DriverPath, Paths.FormPath(i, d))).Replace('\\', '/');
            DriverDocument am = null;

            if (documentsByPath.ContainsKey(p))
                am = documentsByPath[p];

            if (am != null)
                OpenDocument(d, i);
        }


    }




}
