/*
 * Logical unit whose function text is the user code exactly as given.
 */
using Kernel.Logic; using System.Runtime.Serialization;using System.Runtime.Serialization.Formatters.Binary;using System.Collections.Generic;using System;


namespace Kernel.Logic.Raw
{
    internal class RawCodeLogicalUnit : Kernel.Logic.LogicalUnit
    {
        #region Свойства
        #endregion

        #region Методы

        public RawCodeLogicalUnit()
            : base()
        { }

        public RawCodeLogicalUnit(string parentObjectName)
            : base(parentObjectName, true)
        { }

        /// <summary>
        /// Ignores addUpdateCode: no prototype wrapping and no inserted update calls.
        /// </summary>
        protected override string GetFunctionFromCode(string code, bool addUpdateCode = false)
        {
            return code;
        }

        #endregion
    }
}
