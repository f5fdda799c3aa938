/*
 * Builds bracketed index labels for arrays of up to three dimensions, and loads PLC symbols
 * through the ADS client, wrapping each one as a PlcSymbol tree. Both methods are lazy iterators,
 * so nothing runs until the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using TwinCAT.PlcOpen;
using static TwinCAT.Ads.AdsErrorCode;
using TwinCAT.Ads.TypeSystem;
using TwinCAT;
using System.IO.Ports;
using SvDriverStructuresHelper;
using TwinCAT.Ads;
using TwinCAT.Ads.TypeSystem;
using TwinCAT.TypeSystem;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Labels are yielded row-major, with the last index varying fastest, and each size below 1
        /// counts as 1. For example, dimension 2 with sizes 2 and 2 and lower bounds 1 and 0 yields
        /// [1,0], [1,1], [2,0], [2,1].
        /// </summary>
        private IEnumerable<string> EnumerateIndexLabels(int dimension, int size1, int size2, int size3, int lower1, int lower2, int lower3)
        {
            if (dimension <= 0) yield break;
            if (dimension == 1)
            {
                int n1 = Math.Max(size1, 1);
                for (int i = 0; i < n1; i++) yield return "[" + (lower1 + i) + "]";
                yield break;
            }
            if (dimension == 2)
            {
                int n1 = Math.Max(size1, 1), n2 = Math.Max(size2, 1);
                for (int i = 0; i < n1; i++) for (int j = 0; j < n2; j++)
                        yield return "[" + (lower1 + i) + "," + (lower2 + j) + "]";
                yield break;
            }
            // A dimension of 3 or more produces three indices, so any extra dimensions are
            // ignored.
            int n1b = Math.Max(size1, 1), n2b = Math.Max(size2, 1), n3 = Math.Max(size3, 1);
            for (int i = 0; i < n1b; i++) for (int j = 0; j < n2b; j++) for (int k = 0; k < n3; k++)
                        yield return "[" + (lower1 + i) + "," + (lower2 + j) + "," + (lower3 + k) + "]";
        }

        private IEnumerable<PlcSymbol> EnumerateSymbols(SymbolsLoadMode mode)
        {
            var settings = new SymbolLoaderSettings(mode);
            // The loader is created on the first MoveNext and overwrites the shared symbolLoader
            // field.
            symbolLoader = (IAdsSymbolLoader)SymbolLoaderFactory.Create(adsClient, settings);
            int symbolCount = 0;
            foreach (ISymbol? sym in symbolLoader.Symbols)
            {
                // This count includes symbols that BuildTree rejects.
                symbolCount++;
                PlcSymbol? svarSym = PlcSymbol.BuildTree(sym);
                if (svarSym == null) continue;
                LogTreeTag($"TwinCAT raw symbol mode={mode} runtimeType={svarSym.TypeFullName} name={svarSym.Name} path={svarSym.InstancePath} typeName={svarSym.TypeName} dataType={GetDataTypeName(svarSym.DataType)} subSymbols={svarSym.ChildCount()}");
                yield return svarSym;
            }
            // This line is logged only if the caller enumerates to the end.
            LogTreeTag($"TwinCAT loader mode={mode} symbolCount={symbolCount}");
        }
    }
}
