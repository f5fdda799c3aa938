/*
 * Connects one tunnel definition to the running engine. The constructor turns the tag names on
 * each side into runtime tags. When an event carries one of the tunnel's logical expressions,
 * ProcessEvent copies that expression's result to the tags of the other side, as far as Direction
 * allows. DoLoadAction makes one such copy at startup. Every write goes through SetValue, which
 * does nothing while IsEnabled is false, and a failed write to one tag is logged without stopping
 * the writes to the rest.
 */
using System.Collections.Generic;
using System;
using ConfigSuite.Internationalization;
using Kernel.Tag;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using TunnelingEditor;
using ConfigSuite.ProjectSettings;

namespace TunnelingEngine;

/// <summary>
/// elemento de tunel integrado al Engine.
/// </summary>
public class TunEngItem : IEventHandler
{
    /// <summary>
    /// Only passed to the EngineInfo built on the first write.
    /// </summary>
    private IEngine engine;
    /// <summary>
    /// Created once on the first write and reused after that; its Info is overwritten before every
    /// write.
    /// </summary>
    private EngineInfo profile;
    /// <summary>
    /// Runtime tags from the left tag list; they receive the right expression's result.
    /// </summary>
    private List<ITag> ttagl;
    /// <summary>
    /// Runtime tags from the right tag list; they receive the left expression's result.
    /// </summary>
    private List<ITag> stagl;

    /// <summary>
    /// Expresion izquierda del tunel.
    /// </summary>
    public ILogicalExpr TagExpressionLeft { get; private set; }

    /// <summary>
    /// Expresion derecha del tunel.
    /// </summary>
    public ILogicalExpr TagExpressionRight { get; private set; }

    /// <summary>
    /// Direccion del tunel.
    /// </summary>
    public TunDirection Direction { get; private set; }

    /// <summary>
    /// Si el proceso perteneciente al tunel esta activado o no.
    /// </summary>
    public bool IsEnabled { get; internal set; }

    /// <summary>
    /// Names that TagManager cannot resolve to an ITag are dropped without notice, so a list can
    /// end up empty and that side then gets no writes. IsEnabled starts false, so nothing is
    /// written until it is set.
    /// </summary>
    public TunEngItem(TunItem item, IEngine engine)
    {
        ttagl = new List<ITag>();
        stagl = new List<ITag>();
        foreach (var itag in item.ParseLeftTagList)
        {
            var tag = TagManager.GetRuntimeTagFromTagName(itag) as ITag;
            if (tag != null)
                ttagl.Add(tag);
        }

        foreach (var itag in item.ParseRightTagList)
        {
            var tag = TagManager.GetRuntimeTagFromTagName(itag) as ITag;
            if (tag != null)
                stagl.Add(tag);
        }

        this.engine = engine;
        TagExpressionLeft = item.TagExpressionLeft;
        TagExpressionRight = item.TagExpressionRight;
        Direction = item.Direction;
    }

    /// <summary>
    /// Verifica que el tunel pasado por parametro sea igual al que esta projectado en esta clase con sus expresiones.
    /// </summary>
    public bool Equals(TunItem item)
    {
        // Only the direction and the source text of both expressions are compared; the resolved
        // tag lists play no part.
        var el = TagExpressionLeft;
        var er = TagExpressionRight;
        var d = Direction;

        if (d != item.Direction || el.SourceCode != item.TagLeft || er.SourceCode != item.TagRight)
            return false;

        return true;
    }

    /// <inheritdoc/>
    public void ProcessEvent(IEvent ev)
    {
        // A disabled item does not even execute the expression.
        if (!IsEnabled)
            return;

        // Events whose Info is not an ILogicalExpr are ignored.
        var expr = ev.Info as ILogicalExpr;
        if (expr == null)
            return;

        // Runs before the match checks so LastResult is fresh; an expression that matches neither
        // side is still executed.
        expr.Execute(null);

        // Interface operands compare by reference, so the match is by object identity, not by
        // source text.
        if (TagExpressionLeft == expr)
        {
            // With FromTo or Both, the left result goes to every right-side tag.
            if (Direction == TunDirection.FromTo || Direction == TunDirection.Both)
            {
                foreach (var stag in stagl)
                {
                    // Each tag has its own try, so one failed write is logged at Info with its
                    // exception and the loop moves on.
                    try
                    {
                        SetValue(stag, TagExpressionLeft.LastResult, TagExpressionLeft.FunctionName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Tunneling,
                            string.Format(StringTable.TunEngItem_Event_LeftToRight, TagExpressionLeft.SourceCode,
                                stag.AtomicName, TagExpressionLeft.LastResult));
                    }
                    catch (Exception ex)
                    {
                        var tname = stag != null ? stag.AtomicName : "";
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Tunneling,
                            string.Format(StringTable.TunEngItem_EventError_LeftToRight,
                                TagExpressionLeft.SourceCode, tname), ex);
                    }
                }
            }

            // Leaving here means the right branch is never checked for an expression that matched
            // the left one, even when Direction blocked the write.
            return;
        }

        if (TagExpressionRight == expr)
        {
            // With ToFrom or Both, the right result goes to every left-side tag.
            if (Direction == TunDirection.ToFrom || Direction == TunDirection.Both)
            {
                foreach (var ttag in ttagl)
                {
                    try
                    {
                        SetValue(ttag, TagExpressionRight.LastResult, TagExpressionRight.FunctionName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Tunneling,
                            string.Format(StringTable.TunEngItem_Event_RightToLeft, ttag.AtomicName,
                                TagExpressionRight.SourceCode, TagExpressionRight.LastResult));
                    }
                    catch (Exception ex)
                    {
                        var tname = ttag != null ? ttag.AtomicName : "";
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Tunneling,
                            string.Format(StringTable.TunEngItem_EventError_RightToLeft,
                                tname, TagExpressionRight.SourceCode), ex);
                    }
                }
            }
        }
    }

    private void SetValue(ITag tag, object value, string info)
    {
        // A disabled item writes nothing, including during DoLoadAction. Any exception from the
        // write is passed on to the caller.
        if (!IsEnabled)
            return;

        try
        {
            // Built lazily so no EngineInfo is created for an item that never writes.
            if (profile == null)
                profile = new EngineInfo(engine);
            // The shared profile carries the current expression's function name into this write.
            profile.Info = info;
            tag.SetValueWithEngineInfo(value, profile);
        }
        catch
        {
            // passed on to the caller, which logs it
            throw;
        }
    }

    /// <summary>
    /// Ejecuta las acciones de carga por arranque.
    /// </summary>
    public void DoLoadAction()
    {
        // Evaluates once and pushes the result a single way: Both pushes only left to right,
        // ToFrom only right to left, and any other Direction value does nothing.
        switch (Direction)
        {
            case TunDirection.FromTo:
            case TunDirection.Both:
                TagExpressionLeft.Execute(null);
                foreach (var stag in stagl)
                {
                    try
                    {
                        SetValue(stag, TagExpressionLeft.LastResult, TagExpressionLeft.FunctionName);
                        // SetValue returns quietly when disabled, so this check keeps the debug
                        // log limited to writes that actually happened.
                        if (IsEnabled)
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Tunneling,
                                string.Format(StringTable.TunEngItem_Event_LeftToRight,
                                    TagExpressionLeft.SourceCode,
                                    stag.AtomicName, TagExpressionLeft.LastResult));
                    }
                    catch (Exception ex)
                    {
                        var tname = stag != null ? stag.AtomicName : "";
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Tunneling,
                            string.Format(StringTable.TunEngItem_EventError_LeftToRight,
                                TagExpressionLeft.SourceCode, tname), ex);
                    }
                }

                break;
            case TunDirection.ToFrom:
                // The right expression is executed here, because no event has filled its
                // LastResult yet.
                TagExpressionRight.Execute(null);
                foreach (var ttag in ttagl)
                {
                    try
                    {
                        SetValue(ttag, TagExpressionRight.LastResult, TagExpressionRight.FunctionName);
                        if (IsEnabled)
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Tunneling,
                                string.Format(StringTable.TunEngItem_Event_RightToLeft, ttag.AtomicName,
                                    TagExpressionRight.SourceCode, TagExpressionRight.LastResult));
                    }
                    catch (Exception ex)
                    {
                        var tname = ttag != null ? ttag.AtomicName : "";
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Tunneling,
                            string.Format(StringTable.TunEngItem_EventError_RightToLeft, tname, TagExpressionRight.SourceCode),
                            ex);
                    }
                }

                break;
        }
    }
};
