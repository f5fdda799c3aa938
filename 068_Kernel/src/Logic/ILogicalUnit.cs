using System;
using System.Collections.Generic;
using Kernel.Engine;

namespace Kernel.Logic
{
    /// <summary>
    /// A unit of script code (a function or an expression) that is parsed, compiled by an
    /// ILogicalCompiler and executed. Implemented by LogicalUnit.
    /// </summary>
    public interface ILogicalUnit : IDisposable
    {
        string Id { get; }

        string FunctionName { get; }

        string FunctionHeader { get; }

        string SourceCode { get; set; }

        string ParsedCode { get; }

        string ErrorMessage { get; set; }

        string DefaultCode { get; }

        int Line { get; set; }

        Dictionary<string, string> ScreenTagsDic { get; set; }

        Dictionary<string, Type> UnitObjects { get; set; }

        Dictionary<Type, List<string>> uPropAndMethods { get; set; }

        List<ExpressionWarning> UnitWarnings { get; }

        object CompiledObject { get; set; }

        IEngine Engine { get; set; }

        bool IsServiceLogic { get; set; }

        event ParseLineHandler ParseLineEvent;

        void Subscribe(IEngine eng, object obj, int id, bool activate);

        object Execute(params object[] lst);

        T Execute<T>(params object[] lst);
    }
}
