/*
 * Turns the symbols the driver receives into addresses and tags for the connection library.
 * ParseTagAddress rewrites a browse path into an address with help from FindDatablockName and
 * QuoteIfNeeded. ResolvePlcTag and CreateTag make a PlcTag from a symbol or from variable info,
 * and GetTagSymbol reads text back from a tag.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using S7CommPlusDriver;
using S7CommPlusDriver.ClientApi;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Returns null without a connection or for a blank symbol; otherwise the lookup runs under
        /// the endpoint lock, which the using block releases even if getPlcTagBySymbol throws.
        /// </summary>
        private PlcTag ResolvePlcTag(string symbol, string access)
        {
            if(this.connection == null)
            {
                return null;
            }
            if(string.IsNullOrWhiteSpace(symbol))
            {
                return null;
            }
            using(System.IDisposable endpointLock = this.AcquireEndpointLock(this.config, true, access))
            {
                return this.connection.getPlcTagBySymbol(symbol);
            }
        }

        /// <summary>
        /// Removes every double quote character; an empty string also gives null.
        /// </summary>
        private string StripQuotes(string argSymbol)
        {
            if(!string.IsNullOrEmpty(argSymbol))
            {
                return argSymbol.Replace("\"","");
            }
            return null;
        }

        /// <summary>
        /// Only the prefixes Blocks. and Tags.Table. are understood; anything else, or a bare
        /// prefix, gives null. Tags.Table.Temp becomes Temp in double quotes. For
        /// Blocks.MyDB.Value, if FindDatablockName returns MyDB, the remainder .Value is appended
        /// to MyDB, quoted only when needed. With no matching block, the text after the prefix is
        /// returned unquoted.
        /// </summary>
        private string ParseTagAddress(string symbol)
        {
            string variableName;
            string blockName;
            string remainder;
            if(string.IsNullOrEmpty(symbol))
            {
                return null;
            }
            if(symbol.StartsWith("Blocks.", System.StringComparison.Ordinal))
            {
                if(symbol.Length > "Blocks.".Length)
                {
                    variableName = symbol.Substring("Blocks.".Length);
                    blockName = this.FindDatablockName(variableName);
                    if(string.IsNullOrEmpty(blockName))
                    {
                        return variableName;
                    }
                    remainder = variableName.Length > blockName.Length ? variableName.Substring(blockName.Length) : string.Empty;
                    return this.QuoteIfNeeded(blockName) + remainder;
                }
                else
                {
                    return null;
                }
            }
            if(symbol.StartsWith("Tags.Table.", System.StringComparison.Ordinal))
            {
                if(symbol.Length > "Tags.Table.".Length)
                {
                    return "\"" + symbol.Substring("Tags.Table.".Length) + "\"";
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Among data blocks that have a name, takes those the matcher puts in scope of
        /// variableName and returns the one GetStringLength ranks highest. It returns null if none
        /// match, the scope is empty or no data blocks are loaded.
        /// </summary>
        private string FindDatablockName(string variableName)
        {
            NamespacePrefixMatcher matcher = new NamespacePrefixMatcher();
            matcher.ScopeName = variableName;
            if(string.IsNullOrEmpty(matcher.ScopeName))
            {
                return null;
            }
            if(this.datablocks == null)
            {
                return null;
            }
            return this.datablocks.Where(DelegateCache.Instance.HasDatablockName).Select(DelegateCache.Instance.GetDatablockName).Where(matcher.IsInScope).OrderByDescending(DelegateCache.Instance.GetStringLength).FirstOrDefault();
        }

        /// <summary>
        /// A name of only letters, digits and underscores is returned as is; any other is wrapped
        /// in double quotes, with inner quotes escaped by a backslash.
        /// </summary>
        private string QuoteIfNeeded(string symbol)
        {
            if(string.IsNullOrEmpty(symbol))
            {
                return symbol;
            }
            if(this.IsValidIdentifier(symbol))
            {
                return symbol;
            }
            return "\"" + symbol.Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// char.IsLetterOrDigit accepts any Unicode letter or digit, and a leading digit is
        /// allowed.
        /// </summary>
        private bool IsValidIdentifier(string symbol)
        {
            int index = 0;
            if(string.IsNullOrEmpty(symbol))
            {
                return false;
            }
            for(; index < symbol.Length; index++)
            {
                char current = symbol[index];
                if(char.IsLetterOrDigit(current) || (current == '_'))
                {
                    continue;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }





        /// <summary>
        /// Drops the first four characters of the tag's text; text shorter than four characters
        /// comes back unchanged, and a null tag gives null.
        /// </summary>
        private object GetTagSymbol(PlcTag tag)
        {
            string buffer;
            if(tag == null)
            {
                return null;
            }
            buffer = tag.ToString();
            if(string.IsNullOrEmpty(buffer))
            {
                return buffer;
            }
            if(buffer.Length < 4)
            {
                return buffer;
            }
            return buffer.Substring(4);
        }



        /// <summary>
        /// A null variable, a blank access sequence or a factory exception gives null. The
        /// exception is logged with the symbol, access sequence and soft data type.
        /// </summary>
        private PlcTag CreateTag(string symbol, VarInfo v)
        {
            PlcTag tag;
            tag = null;
            if(v == null)
            {
                return null;
            }
            if(string.IsNullOrWhiteSpace(v.AccessSequence))
            {
                return null;
            }
            try
            {
                tag = S7CommPlusDriver.ClientApi.PlcTags.TagFactory(symbol, new ItemAddress(v.AccessSequence), v.Softdatatype);
            }
            catch (System.Exception e)
            {
                tag = null;
                this.LogInfo("Driver Siemens-TIA-TLS - READ - direct tag creation failed: " + e.Message + " - Symbol: " + symbol + " - AccessSequence: " + v.AccessSequence + " - Softdatatype: " + v.Softdatatype.ToString());
            }
            return tag;
        }


        /// <summary>
        /// A null item or variable prints as empty fields; the write variant differs only in its
        /// operation word.
        /// </summary>
        private string BuildReadErrorMessage(DriverItem item, string symbol, VarInfo v)
        {
            return "Driver Siemens-TIA-TLS - READ - Tag NULL: " + ((item != null ? item.Address : string.Empty)) + " - Symbol: " + symbol + " - AccessSequence: " + ((v != null ? v.AccessSequence : string.Empty)) + " - Softdatatype: " + ((v != null ? v.Softdatatype.ToString() : string.Empty) + " - SymbolSource: " + this.symbolSource);
        }

        private string BuildWriteErrorMessage(DriverItem item, string symbol, VarInfo v)
        {
            return "Driver Siemens-TIA-TLS - Write - Tag NULL: " + ((item != null ? item.Address : string.Empty)) + " - Symbol: " + symbol + " - AccessSequence: " + ((v != null ? v.AccessSequence : string.Empty)) + " - Softdatatype: " + ((v != null ? v.Softdatatype.ToString() : string.Empty) + " - SymbolSource: " + this.symbolSource);
        }


        /// <summary>
        /// Returns null before any tag is built when there is no variable or its access sequence is
        /// blank.
        /// </summary>
        private PlcTag GetItemTag(string symbol, VarInfo v, DriverItem item)
        {
            if((v == null) || string.IsNullOrWhiteSpace(v.AccessSequence))
            {
                return null;
            }
            return this.CreateTag(symbol, v.AccessSequence, v, item);
        }
    }

}
