/*
 * Keeps process-wide notifications as static multicast delegates, each with lock-free add and
 * remove accessors and a Raise method that calls every subscriber in order. Most notifications
 * also have a string-keyed dictionary that remembers the handler last registered under a key.
 * Their Register method first detaches any earlier subscription for that key whose method matches
 * the new handler's method, then subscribes the new one. The selected-instance query uses the same
 * rule across its whole subscriber list, with no dictionary. Separately, an assembly-resolve
 * handler finds missing assemblies in a function-library folder or a control folder, loads them
 * from a remote stream or a local file, and reloads from the file any assembly that declares a
 * native import.
 */
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using ConfigSuite;

namespace WPFHelpers.Utils
{
    /// https://www.informit.com/articles/article.aspx?p=1405540
    public class Events
    {
        #region Event

        /// <summary>
        /// Handler type for the begin notification; a caller that invokes it without an argument
        /// passes true.
        /// </summary>
        public delegate void GViewBeginCompoundDoHandler(bool canStopCompoundDo = true);
        /// <summary>
        /// To allow all object to know if property changed at runtime on the GridV or page
        /// </summary>
        /// https://www.informit.com/articles/article.aspx?p=1405540
        // static ensures only one variable is created for entire app.
        private static GViewBeginCompoundDoHandler _GViewBeginCompoundDoEvent;
        /// <summary>
        /// Maps a caller-chosen key to the handler last registered under it, so that a later
        /// registration for the same key can find and detach the earlier subscription. Entries
        /// leave only when Unregister is called with disposing set. A handler is called because it
        /// is in the backing field, not because it is in this map.
        /// </summary>
        public static Dictionary<string, GViewBeginCompoundDoHandler> GViewBeginDic = new Dictionary<string, GViewBeginCompoundDoHandler>();
        /// <summary>
        /// Custom accessors replace the compiler-generated ones, so that += and -= update the
        /// backing field with a compare-and-swap loop instead of a lock.
        /// </summary>
        public static event GViewBeginCompoundDoHandler GViewBeginCompoundDoEvent
        {
            add
            {
                GViewBeginCompoundDoHandler temp = null;
                GViewBeginCompoundDoHandler newValue = null;
                // Takes a snapshot of the list. Delegates are immutable, so Combine builds a new
                // list and leaves the snapshot untouched. The swap stores the new list only if the
                // field still holds the snapshot. If another thread changed the field in between,
                // the loop rereads it and combines again, so no concurrent subscription is lost.
                do
                {
                    temp = _GViewBeginCompoundDoEvent;
                    newValue = (GViewBeginCompoundDoHandler)Delegate.Combine(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _GViewBeginCompoundDoEvent, newValue, temp));
            }
            remove
            {
                GViewBeginCompoundDoHandler temp = null;
                GViewBeginCompoundDoHandler newValue = null;
                // Remove deletes the last entry equal to value, meaning the same target and the
                // same method. If value is not subscribed, the list comes back unchanged and the
                // swap stores that same list.
                do
                {
                    temp = _GViewBeginCompoundDoEvent;
                    newValue = (GViewBeginCompoundDoHandler)Delegate.Remove(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _GViewBeginCompoundDoEvent, newValue, temp));
            }
        }
        /// <summary>
        /// Example: a page registers handler A under key "p1", then a new instance of the same page
        /// registers handler B, with the same method, under "p1". The else branch detaches A from
        /// the event, then stores and subscribes B, so only B runs on the next raise.
        /// </summary>
        public static void RegisterGViewBeginCompoundDo(GViewBeginCompoundDoHandler handler, string doc)
        {
            if (GViewBeginDic.ContainsKey(doc) == false)
            {
                GViewBeginDic[doc] = handler;
                GViewBeginCompoundDoEvent += handler;
            }
            else
            {
                // A null stored value has nothing to detach, and calling GetInvocationList on it
                // would fail, so the unregister step is skipped.
                if (GViewBeginDic[doc] != null)
                {
                    // disposing is false, so the key stays in the dictionary and is overwritten on
                    // the next line.
                    UnregisterGViewBeginCompoundDoHandlerEvent(handler, doc, false);
                }
                GViewBeginDic[doc] = handler;
                GViewBeginCompoundDoEvent += handler;
            }
        }
        /// <summary>
        /// Matches by method only, not by target. Every delegate in the stored handler's invocation
        /// list whose method equals handler's method is removed from the event, even if it belongs
        /// to another object instance. Entries with other methods stay subscribed.
        /// </summary>
        public static void UnregisterGViewBeginCompoundDoHandlerEvent(GViewBeginCompoundDoHandler handler, string doc, bool disposing)
        {
            if (GViewBeginDic.ContainsKey(doc))
            {
                Delegate[] delegates = GViewBeginDic[doc].GetInvocationList();

                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate temp = delegates[i];
                    if (temp.Method == handler.Method)
                    {
                        // Removing the stored delegate, with its own target, is what detaches the
                        // old instance. Removing handler instead would target the new instance.
                        GViewBeginCompoundDoEvent -= (GViewBeginCompoundDoHandler)temp;
                        continue;
                    }
                }
            }
            // With disposing false the key is kept, which Register relies on when it replaces the
            // stored handler. With true the key is dropped; Dictionary.Remove simply returns false
            // for a missing key.
            if (disposing == true)
            {
                GViewBeginDic.Remove(doc);
            }
        }
        /// <summary>
        /// Reads the backing field, because an event with explicit accessors cannot be invoked by
        /// name. Subscribers run in the order they were added; with no subscriber nothing happens.
        /// </summary>
        public static void RaiseBeginPropertiesChanged(bool canStopCompoundDo = true)
        {
            if (_GViewBeginCompoundDoEvent != null)
                _GViewBeginCompoundDoEvent(canStopCompoundDo);
        }

        /// <summary>
        /// End counterpart of the begin notification, with the same key map, accessor loop,
        /// register, unregister and raise rules.
        /// </summary>
        public delegate void GViewEndCompoundDoHandler(bool canStopCompoundDo = true);
        /// <summary>
        /// To allow all object to know if property changed at runtime on the GridV or page
        /// </summary>
        /// https://www.informit.com/articles/article.aspx?p=1405540
        // static ensures only one variable is created for entire app.
        private static GViewEndCompoundDoHandler _GViewEndCompoundDoEvent;
        public static Dictionary<string, GViewEndCompoundDoHandler> GViewEndDic = new Dictionary<string, GViewEndCompoundDoHandler>();
        public static event GViewEndCompoundDoHandler GViewEndCompoundDoEvent
        {
            add
            {
                GViewEndCompoundDoHandler temp = null;
                GViewEndCompoundDoHandler newValue = null;
                do
                {
                    temp = _GViewEndCompoundDoEvent;
                    newValue = (GViewEndCompoundDoHandler)Delegate.Combine(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _GViewEndCompoundDoEvent, newValue, temp));
            }
            remove
            {
                GViewEndCompoundDoHandler temp = null;
                GViewEndCompoundDoHandler newValue = null;
                do
                {
                    temp = _GViewEndCompoundDoEvent;
                    newValue = (GViewEndCompoundDoHandler)Delegate.Remove(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _GViewEndCompoundDoEvent, newValue, temp));
            }
        }
        /// <summary>
        /// Same replace-by-key flow as the begin registration: a stored handler with a matching
        /// method is detached before the new one is stored and subscribed.
        /// </summary>
        public static void RegisterGViewEndCompoundDo(GViewEndCompoundDoHandler handler, string doc)
        {
            if (GViewEndDic.ContainsKey(doc) == false)
            {
                GViewEndDic[doc] = handler;
                GViewEndCompoundDoEvent += handler;
            }
            else
            {
                if (GViewEndDic[doc] != null)
                {
                    UnregisterGViewEndCompoundDoHandlerEvent(handler, doc, false);
                }
                GViewEndDic[doc] = handler;
                GViewEndCompoundDoEvent += handler;
            }
        }
        /// <summary>
        /// Removes from the end event every delegate in the stored list that shares handler's
        /// method. With disposing set, it also drops the key.
        /// </summary>
        public static void UnregisterGViewEndCompoundDoHandlerEvent(GViewEndCompoundDoHandler handler, string doc, bool disposing)
        {
            if (GViewEndDic.ContainsKey(doc))
            {
                Delegate[] delegates = GViewEndDic[doc].GetInvocationList();

                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate temp = delegates[i];
                    if (temp.Method == handler.Method)
                    {
                        GViewEndCompoundDoEvent -= (GViewEndCompoundDoHandler)temp;
                        continue;
                    }
                }
            }
            if (disposing == true)
            {
                GViewEndDic.Remove(doc);
            }
        }
        /// <summary>
        /// Passes the flag, true by default, to every end subscriber in subscription order.
        /// </summary>
        public static void RaiseEndPropertiesChanged(bool canStopCompoundDo = true)
        {
            if (_GViewEndCompoundDoEvent != null)
                _GViewEndCompoundDoEvent(canStopCompoundDo);
        }

        /// <summary>
        /// Takes a single flag, and every subscriber receives the same value.
        /// </summary>
        public delegate void SetAnchorColors(bool isClean);
        /// <summary>
        /// To allow all object to know if property changed at runtime on the GridV or page
        /// </summary>
        /// https://www.informit.com/articles/article.aspx?p=1405540
        // static ensures only one variable is created for entire app.
        private static SetAnchorColors _setAnchorColorsEvent;
        public static Dictionary<string, SetAnchorColors> SetAnchorColorsDic = new Dictionary<string, SetAnchorColors>();
        public static event SetAnchorColors SetAnchorColorsEvent
        {
            add
            {
                SetAnchorColors temp = null;
                SetAnchorColors newValue = null;
                do
                {
                    temp = _setAnchorColorsEvent;
                    newValue = (SetAnchorColors)Delegate.Combine(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _setAnchorColorsEvent, newValue, temp));
            }
            remove
            {
                SetAnchorColors temp = null;
                SetAnchorColors newValue = null;
                do
                {
                    temp = _setAnchorColorsEvent;
                    newValue = (SetAnchorColors)Delegate.Remove(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _setAnchorColorsEvent, newValue, temp));
            }
        }
        /// <summary>
        /// Keeps at most one map entry per key. A new registration under an existing key first
        /// detaches the stored delegate when its method matches.
        /// </summary>
        public static void RegisterSetAnchorColorsEvent(SetAnchorColors handler, string doc)
        {
            if (SetAnchorColorsDic.ContainsKey(doc) == false)
            {
                SetAnchorColorsDic[doc] = handler;
                SetAnchorColorsEvent += handler;
            }
            else
            {
                if (SetAnchorColorsDic[doc] != null)
                {
                    UnregisterSetAnchorColorsEvent(handler, doc, false);
                }
                SetAnchorColorsDic[doc] = handler;
                SetAnchorColorsEvent += handler;
            }
        }
        /// <summary>
        /// Detaches each stored delegate whose method equals handler's method. The map entry
        /// survives unless disposing is true.
        /// </summary>
        public static void UnregisterSetAnchorColorsEvent(SetAnchorColors handler, string doc, bool disposing)
        {
            if (SetAnchorColorsDic.ContainsKey(doc))
            {
                Delegate[] delegates = SetAnchorColorsDic[doc].GetInvocationList();

                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate temp = delegates[i];
                    if (temp.Method == handler.Method)
                    {
                        SetAnchorColorsEvent -= (SetAnchorColors)temp;
                        continue;
                    }
                }
            }
            if (disposing == true)
            {
                SetAnchorColorsDic.Remove(doc);
            }
        }
        /// <summary>
        /// Calls every subscriber with isClean in subscription order; does nothing when none is
        /// subscribed.
        /// </summary>
        public static void RaiseSetAnchorColorsEvent(bool isClean)
        {
            if (_setAnchorColorsEvent != null)
                _setAnchorColorsEvent(isClean);
        }

        /// <summary>
        /// Passes item by reference, so a subscriber may replace the object the caller holds.
        /// </summary>
        public delegate void SetAnchorValue(ref object item);
        /// <summary>
        /// To allow all object to know if property changed at runtime on the GridV or page
        /// </summary>
        /// https://www.informit.com/articles/article.aspx?p=1405540
        // static ensures only one variable is created for entire app.
        private static SetAnchorValue _setAnchorValueEvent;
        public static Dictionary<string, SetAnchorValue> SetAnchorValueDic = new Dictionary<string, SetAnchorValue>();
        public static event SetAnchorValue SetAnchorValueEvent
        {
            add
            {
                SetAnchorValue temp = null;
                SetAnchorValue newValue = null;
                do
                {
                    temp = _setAnchorValueEvent;
                    newValue = (SetAnchorValue)Delegate.Combine(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _setAnchorValueEvent, newValue, temp));
            }
            remove
            {
                SetAnchorValue temp = null;
                SetAnchorValue newValue = null;
                do
                {
                    temp = _setAnchorValueEvent;
                    newValue = (SetAnchorValue)Delegate.Remove(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _setAnchorValueEvent, newValue, temp));
            }
        }
        public static void RegisterSetAnchorValueEvent(SetAnchorValue handler, string doc)
        {
            if (SetAnchorValueDic.ContainsKey(doc) == false)
            {
                // Uses Add rather than the indexer; the ContainsKey check above guarantees the key
                // is absent, so Add cannot throw here.
                SetAnchorValueDic.Add(doc, handler);
                SetAnchorValueEvent += handler;
            }
            else
            {
                if (SetAnchorValueDic[doc] != null)
                {
                    UnregisterSetAnchorValueEvent(handler, doc, false);
                }
                SetAnchorValueDic[doc] = handler;
                SetAnchorValueEvent += handler;
            }
        }
        /// <summary>
        /// Same method-only matching as the other unregister methods, applied to the anchor-value
        /// event.
        /// </summary>
        public static void UnregisterSetAnchorValueEvent(SetAnchorValue handler, string doc, bool disposing)
        {
            if (SetAnchorValueDic.ContainsKey(doc))
            {
                Delegate[] delegates = SetAnchorValueDic[doc].GetInvocationList();

                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate temp = delegates[i];
                    if (temp.Method == handler.Method)
                    {
                        SetAnchorValueEvent -= (SetAnchorValue)temp;
                        continue;
                    }
                }
            }
            if (disposing == true)
            {
                SetAnchorValueDic.Remove(doc);
            }
        }
        /// <summary>
        /// In a multicast call each subscriber receives item as the previous one left it, and the
        /// caller ends up with the last assignment. Example: if the first subscriber sets item to X
        /// and the second sets it to Y, the caller's variable holds Y afterwards.
        /// </summary>
        public static void RaiseSetAnchorValueEvent(ref object item)
        {
            if (_setAnchorValueEvent != null)
                _setAnchorValueEvent.Invoke(ref item);
        }

        /// <summary>
        /// Carries the selected index by value and the item by reference.
        /// </summary>
        public delegate void AnchorItem(int selectedIndex, ref object item);
        /// <summary>
        /// To allow all object to know if property changed at runtime on the GridV or page
        /// </summary>
        /// https://www.informit.com/articles/article.aspx?p=1405540
        // static ensures only one variable is created for entire app.
        private static AnchorItem _anchorItemEvent;
        public static Dictionary<string, AnchorItem> SetAnchorItemDic = new Dictionary<string, AnchorItem>();
        public static event AnchorItem AnchorItemEvent
        {
            add
            {
                AnchorItem temp = null;
                AnchorItem newValue = null;
                do
                {
                    temp = _anchorItemEvent;
                    newValue = (AnchorItem)Delegate.Combine(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _anchorItemEvent, newValue, temp));
            }
            remove
            {
                AnchorItem temp = null;
                AnchorItem newValue = null;
                do
                {
                    temp = _anchorItemEvent;
                    newValue = (AnchorItem)Delegate.Remove(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _anchorItemEvent, newValue, temp));
            }
        }
        /// <summary>
        /// Add is reached only after ContainsKey returned false, so it cannot meet a duplicate key.
        /// </summary>
        public static void RegisterAnchorItemEvent(AnchorItem handler, string doc)
        {
            if (SetAnchorItemDic.ContainsKey(doc) == false)
            {
                SetAnchorItemDic.Add(doc, handler);
                AnchorItemEvent += handler;
            }
            else
            {
                if (SetAnchorItemDic[doc] != null)
                {
                    UnregisterAnchorItemEvent(handler, doc, false);
                }
                SetAnchorItemDic[doc] = handler;
                AnchorItemEvent += handler;
            }
        }
        public static void UnregisterAnchorItemEvent(AnchorItem handler, string doc, bool disposing)
        {
            if (SetAnchorItemDic.ContainsKey(doc))
            {
                Delegate[] delegates = SetAnchorItemDic[doc].GetInvocationList();

                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate temp = delegates[i];
                    if (temp.Method == handler.Method)
                    {
                            AnchorItemEvent -= (AnchorItem)temp;
                            continue;
                    }
                }
            }
            if (disposing == true)
            {
                SetAnchorItemDic.Remove(doc);
            }
        }
        public static void RaiseAnchorItemEvent(int selectedIndex, ref object item)
        {
            if (_anchorItemEvent != null)
            {
                // The same chaining as the anchor-value raise applies: every subscriber gets the
                // same selectedIndex, and the caller's item holds whatever the last subscriber
                // assigned.
                _anchorItemEvent.Invoke(selectedIndex, ref item);
            }
        }

        /// <summary>
        /// Handler receives the item and a line number, both by value.
        /// </summary>
        public delegate void RemoveItem(object item, int parentLine);
        /// <summary>
        /// To allow all object to know if property changed at runtime on the GridV or page
        /// </summary>
        /// https://www.informit.com/articles/article.aspx?p=1405540
        // static ensures only one variable is created for entire app.
        private static RemoveItem _removedItemEvent;
        public static Dictionary<string, RemoveItem> SetAnchorRemoveDic = new Dictionary<string, RemoveItem>();
        public static event RemoveItem RemoveItemEvent
        {
            add
            {
                RemoveItem temp = null;
                RemoveItem newValue = null;
                do
                {
                    temp = _removedItemEvent;
                    newValue = (RemoveItem)Delegate.Combine(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _removedItemEvent, newValue, temp));
            }
            remove
            {
                RemoveItem temp = null;
                RemoveItem newValue = null;
                do
                {
                    temp = _removedItemEvent;
                    newValue = (RemoveItem)Delegate.Remove(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _removedItemEvent, newValue, temp));
            }
        }
        /// <summary>
        /// Replaces any earlier same-method subscription stored under doc before subscribing
        /// handler.
        /// </summary>
        public static void RegisterRemoveItemEvent(RemoveItem handler, string doc)
        {
            if (SetAnchorRemoveDic.ContainsKey(doc) == false)
            {
                SetAnchorRemoveDic.Add(doc, handler);
                RemoveItemEvent += handler;
            }
            else
            {
                if (SetAnchorRemoveDic[doc] != null)
                {
                    UnregisterRemoveItemEvent(handler, doc, false);
                }
                SetAnchorRemoveDic[doc] = handler;
                RemoveItemEvent += handler;
            }
        }
        public static void UnregisterRemoveItemEvent(RemoveItem handler, string doc, bool disposing)
        {
            if (SetAnchorRemoveDic.ContainsKey(doc))
            {
                // The invocation list is a copy taken before the loop, so removing delegates from
                // the event inside the loop does not disturb the iteration.
                Delegate[] delegates = SetAnchorRemoveDic[doc].GetInvocationList();

                Delegate temp = null;
                for (int i = 0; i < delegates.Length; i++)
                {
                    temp = delegates[i];
                    if (temp.Method == handler.Method)
                    {
                        RemoveItemEvent -= (RemoveItem)temp;
                        continue;
                    }
                }
            }
            if (disposing == true)
            {
                SetAnchorRemoveDic.Remove(doc);
            }
        }
        /// <summary>
        /// parentLine is -1 when the caller supplies none, and subscribers receive it unchanged.
        /// </summary>
        public static void RaiseRemoveItemEvent(object item, int parentLine = -1)
        {
            if (_removedItemEvent != null)
            {
                _removedItemEvent.Invoke(item, parentLine);
            }
        }

        /// <summary>
        /// Process-wide slot for an editor reference; it starts as null.
        /// </summary>
        public static EditorReference LateHighlight = null;

        /// <summary>
        /// Query delegate: subscribers return an object instead of receiving one.
        /// </summary>
        public delegate object SelectedPGInstance();
        /// <summary>
        /// To allow all object to know if property changed at runtime on the GridV or page
        /// </summary>
        /// https://www.informit.com/articles/article.aspx?p=1405540
        // static ensures only one variable is created for entire app.
        private static SelectedPGInstance _getSelectedPGInstanceEvent;
        public static event SelectedPGInstance GetSelectedPGInstance
        {
            add
            {
                SelectedPGInstance temp = null;
                SelectedPGInstance newValue = null;
                do
                {
                    temp = _getSelectedPGInstanceEvent;
                    newValue = (SelectedPGInstance)Delegate.Combine(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _getSelectedPGInstanceEvent, newValue, temp));
            }
            remove
            {
                SelectedPGInstance temp = null;
                SelectedPGInstance newValue = null;
                do
                {
                    temp = _getSelectedPGInstanceEvent;
                    newValue = (SelectedPGInstance)Delegate.Remove(temp, value);
                } while (temp != Interlocked.CompareExchange(ref _getSelectedPGInstanceEvent, newValue, temp));
            }
        }
        /// <summary>
        /// With no key map, duplicates are found across the whole subscription list. Every
        /// subscribed delegate with handler's method is removed before handler is added. Example:
        /// instances P1 and P2 of one class register the same method in turn; after the second call
        /// only P2's delegate remains.
        /// </summary>
        public static void RegisterGetSelectedPGInstance(SelectedPGInstance handler)
        {
            // With nothing subscribed there is nothing to strip, so handler is added directly.
            if (_getSelectedPGInstanceEvent == null)
            {
                GetSelectedPGInstance += handler;
            }
            else
            {
                UnregisterGetSelectedPGInstance(handler);
                GetSelectedPGInstance += handler;
            }
        }
        public static void UnregisterGetSelectedPGInstance(SelectedPGInstance handler)
        {
            if (_getSelectedPGInstanceEvent != null)
            {
                // The list is a snapshot, so removals made during the loop do not change what is
                // iterated.
                Delegate[] delegates = _getSelectedPGInstanceEvent.GetInvocationList();

                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate temp = delegates[i];
                    if (temp.Method == handler.Method)
                    {
                        GetSelectedPGInstance -= (SelectedPGInstance)temp;
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// With several subscribers, the multicast invoke calls them all in order but returns only
        /// the last one's result. With none it returns null.
        /// </summary>
        public static object RaiseGetSelectedPGInstance()
        {
            if (_getSelectedPGInstanceEvent != null)
            {
                return _getSelectedPGInstanceEvent.Invoke();
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Has the shape of a handler for AppDomain.AssemblyResolve: it gets the full name of an
        /// assembly the runtime could not find, and returns a loaded assembly or null. Three cases
        /// are tried in order: the user-function library, matched by name; an assembly
        /// LogicalHelper already knows; otherwise a DLL with the same simple name in the control
        /// folder.
        /// </summary>
        public static System.Reflection.Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            System.Reflection.Assembly res = null;
            // Default path, used by the first case and by the native-import check at the end; the
            // last two cases overwrite it.
            string currentPath = System.IO.Path.Combine(Paths.FunctionLibraryPath, "SmartView.CustomLogic.UserFunction.dll");
            Stream MyStream = null;
            byte[] b = null;
            // Contains matches anywhere in the full name, so any request naming this library,
            // whatever its version or culture details, resolves to the same file.
            if (args.Name.Contains("SmartView.CustomLogic.UserFunction"))
            {
                if (Paths.Exists(currentPath))
                {
                    // In remote mode the file is read through RStream into a byte array sized to
                    // the stream's Length and loaded from memory. Otherwise it is loaded from disk
                    // by path.
                    if (ConfigSuite.RuntimeConfiguration.Program.IsRemote)
                    {
                        MyStream = new RStream(currentPath, null, false);
                        b = new byte[MyStream.Length];
                        MyStream.Read(b, 0, (int)MyStream.Length);
                        MyStream.Close();
                        MyStream.Dispose();
                        MyStream = null;
                        // An assembly loaded from bytes has an empty Location, so it is not tied
                        // to any file on disk.
                        res = Assembly.Load(b);
                    }
                    else
                    {
                        // LoadFile loads exactly this file, even if an assembly with the same
                        // identity was already loaded from another path.
                        res = Assembly.LoadFile(currentPath);
                    }
                }
            }
            else if (LogicalHelper.IsAssemblyLoaded(args.Name))
            {
                // Returns the copy that is already loaded instead of loading a second one, and
                // uses its Location for the native-import check. A copy loaded from bytes has an
                // empty Location, so the later File.Exists test fails for it and it is kept.
                res = LogicalHelper.GetLoadedAssembly(args.Name);
                currentPath = res != null ? res.Location : string.Empty;
            }
            else if (args.Name.StartsWith("System.Net.Sockets.resources") == false)
            {
                // The first comma-separated part is the simple name. For example, "Foo,
                // Culture=neutral, PublicKeyToken=null" gives "Foo", which is joined to the
                // control folder with a .dll extension.
                string[] dllName = args.Name.Split(',');
                // Reached only for names that do not start with System.Net.Sockets.resources; such
                // requests skip the folder search and end with a null result.
                if (dllName.Length > 0)
                {
                    // currentPath now points into the control folder, replacing the
                    // function-library default, so the native-import check examines this file.
                    currentPath = System.IO.Path.Combine(Paths.NetControlPath, dllName[0] + ".dll");
                    if (Paths.Exists(currentPath))
                    {
                        if (ConfigSuite.RuntimeConfiguration.Program.IsRemote)
                        {
                            MyStream = new RStream(currentPath, null, false);
                            b = new byte[MyStream.Length];
                            MyStream.Read(b, 0, (int)MyStream.Length);
                            MyStream.Close();
                            MyStream.Dispose();
                            MyStream = null;
                            // As in the first case, the remote copy comes from bytes and has no
                            // file location.
                            res = Assembly.Load(b);
                        }
                        else
                        {
                            res = Assembly.LoadFile(currentPath);
                        }
                    }
                }
            }

            // Only a resolved assembly is inspected; a null result is returned as it is.
            if (res != null)
            {
                // Assemblies calling native code must be loaded from their file.
                bool hasDllImport = false;
                // Looks only at each type's public static methods and stops at the first method
                // that carries DllImportAttribute. Instance methods and non-public methods are not
                // examined.
                Type[] types = res.GetTypes();
                for (int i = 0; i < types.Length; i++)
                {
                    MethodInfo[] methods = types[i].GetMethods(BindingFlags.Static | BindingFlags.Public);
                    for (int j = 0; j < methods.Length; j++)
                    {
                        // The attribute array is non-empty only when the method, or an inherited
                        // declaration, carries the import attribute.
                        hasDllImport = methods[j].GetCustomAttributes(typeof(DllImportAttribute), true).Count() > 0;
                        if (hasDllImport)
                            break;
                    }
                    if (hasDllImport)
                        break;
                }
                if (hasDllImport)
                {
                    // Loading from the file needs the file on local disk. In remote mode, when the
                    // file is not present locally, the assembly read from memory is kept.
                    if (System.IO.File.Exists(currentPath))
                    {
                        // LoadFrom loads by path in the load-from context and replaces the result
                        // returned to the runtime. The copy loaded earlier stays loaded in the
                        // domain, since assemblies cannot be unloaded from it.
                        res = Assembly.LoadFrom(currentPath);
                    }
                }
            }
            // Null when no case matched or the file was missing; the runtime then reports the
            // failed load.
            return res;
        }

        /// <summary>
        /// Every member is static, so an instance carries no state.
        /// </summary>
        public Events()
        {
        }
    }
}
