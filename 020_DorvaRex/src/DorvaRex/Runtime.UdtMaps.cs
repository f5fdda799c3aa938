/*
 * Builds name tables for the PLC's user-defined types from the connection's UDT list, then uses
 * them to name a type from its structure. TryLoadUdtMaps fills BlockNamesById, ObjectNamesById and
 * udtsByName from the list. It then files a structural signature per relation id in AliasMap
 * through AddShapeMapEntry, and for types without a type-info relation id a signature parsed from
 * the interface description through TryEmitTreeInterfaceShape. TryGetUdtNameByShape loads the
 * tables first, then tries AliasMap before LooseShapeNames.
 */
using S7CommPlusDriver;
using System;
using System.Collections.Generic;

namespace SvDrivers
{
    public partial class Runtime
    {
        private bool TryLoadUdtMaps()
        {
            // Once HasPartialUdtLoad is set, later calls return true at once with the tables as
            // they are. A missing connection, a failed list or a null list returns false with the
            // flag still clear, so the next call asks again.
            if (HasPartialUdtLoad)
            {
                return true;
            }

            if (connection == null)
            {
                return false;
            }

            try
            {
                List<S7CommPlusConnection.UdtInfo> udtInfos;
                int result = connection.GetListOfUdts(out udtInfos);

                // A nonzero result from GetListOfUdts is a failure; it is logged as a connection
                // failure and as a tree event with the connection's last error detail.
                if (result != 0)
                {
                    LogConnectionFailure("tree-metadata/udt-list", result);
                    LogTreeEvent("UDT relation map failed result=" + result + " detail=" + connection.LastErrorDetail);
                    return false;
                }

                if (udtInfos == null)
                {
                    LogTreeEvent("UDT relation map empty result=null");
                    return false;
                }

                var objectMap = new Dictionary<uint, string>();
                var typeInfoMap = new Dictionary<uint, string>();
                var explicitInfoMap = new Dictionary<string, S7CommPlusConnection.UdtInfo>(StringComparer.OrdinalIgnoreCase);
                // Blank names are skipped. A repeated name (ignoring case) replaces the earlier
                // info in explicitInfoMap, while objectMap and typeInfoMap keep the first name
                // seen for a relation id; a type-info relation id of 0 is left out of typeInfoMap.
                foreach (var udt in udtInfos)
                {
                    if (string.IsNullOrWhiteSpace(udt.udt_name))
                    {
                        continue;
                    }

                    explicitInfoMap[udt.udt_name] = udt;

                    if (!objectMap.ContainsKey(udt.udt_block_relid))
                    {
                        objectMap.Add(udt.udt_block_relid, udt.udt_name);
                    }

                    if (udt.udt_block_ti_relid != 0 && !typeInfoMap.ContainsKey(udt.udt_block_ti_relid))
                    {
                        typeInfoMap.Add(udt.udt_block_ti_relid, udt.udt_name);
                    }
                }

                // AliasMap and LooseShapeNames are created empty here because the registration
                // loop below writes into them. The flag is set before that loop, so an exception
                // inside it returns false but still leaves the flag set and stops later reloads.
                BlockNamesById = objectMap;
                ObjectNamesById = typeInfoMap;
                AliasMap = new Dictionary<string, string>(StringComparer.Ordinal);
                LooseShapeNames = new Dictionary<string, string>(StringComparer.Ordinal);
                udtsByName = explicitInfoMap;
                HasPartialUdtLoad = true;

                // Each type is filed under its type-info relation id first, then its object
                // relation id; when both give the same signature, the second is logged as a
                // same-name duplicate. Types whose type-info relation id is 0 also get an
                // interface-based signature.
                foreach (var info in explicitInfoMap.Values)
                {
                    if (info.udt_block_ti_relid != 0)
                    {
                        AddTypeInfoRelation(info.udt_block_ti_relid, info.udt_name);
                    }

                    AddShapeMapEntry(info.udt_block_relid, info.udt_name, "objectRelationId");

                    if (info.udt_block_ti_relid == 0)
                    {
                        TryEmitTreeInterfaceShape(info);
                    }

                    LogTreeEvent("UDT relation map item name=" + info.udt_name
                        + " objectRelationId=" + info.udt_block_relid
                        + " typeInfoRelationId=" + info.udt_block_ti_relid
                        + " title=" + TruncateForLog(info.udt_title, 80)
                        + " comment=" + TruncateForLog(info.udt_comment, 120)
                        + " xmlBlockName=" + TruncateForLog(info.udt_xml_block_name, 80)
                        + " xmlBlockType=" + TruncateForLog(info.udt_xml_block_type, 40)
                        + " interfaceDescriptionLength=" + SafeLength(info.udt_interface_description)
                        + " interfaceDescriptionPreview=" + TruncateForLog(info.udt_interface_description, 220)
                        + " intRefCount=" + SafeArrayLength(info.udt_int_ref)
                        + " intRefPreview=" + JoinLeadingParts(info.udt_int_ref)
                        + " extRefCount=" + SafeArrayLength(info.udt_ext_ref)
                        + " extRefPreview=" + JoinLeadingParts(info.udt_ext_ref)
                        + " xmlError=" + TruncateForLog(info.udt_xml_error, 120)
                    );
                }

                LogTreeEvent("UDT relation map loaded objects=" + BlockNamesById.Count + " typeInfos=" + ObjectNamesById.Count + " shapes=" + AliasMap.Count + " looseShapes=" + LooseShapeNames.Count + " names=" + udtsByName.Count);

                return true;
            }
            catch (Exception ex)
            {
                LogTreeEvent("UDT relation map exception=" + ex.Message);
                return false;
            }
        }

        private void AddTypeInfoRelation(uint tiRelId, string name)
        {
            AddShapeMapEntry(tiRelId, name, "typeInfoRelationId");
        }

        /// <summary>
        /// Files the structure signature of relId's type info under name in AliasMap; a relation id
        /// of 0, a blank name or no connection adds nothing. The first name filed for a signature
        /// keeps it, and later ones are only logged. Ids are logged also in eight-digit hex, e.g.
        /// 258 as 0x00000102. Exceptions are logged and swallowed, so one bad type does not stop
        /// the load.
        /// </summary>
        private void AddShapeMapEntry(uint relId, string name, string tag)
        {
            if (relId == 0)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            if (connection == null)
            {
                return;
            }

            try
            {
                var typeInfo = connection.getTypeInfoByRelId(relId);
                // A fresh set is passed on each call, so ids collected while building one
                // signature do not carry into the next.
                string signature = BuildShapeSignature(typeInfo, new HashSet<uint>());

                if (!string.IsNullOrEmpty(signature))
                {
                    if (AliasMap.ContainsKey(signature))
                    {
                        if (string.Equals(AliasMap[signature], name, StringComparison.OrdinalIgnoreCase))
                        {
                            LogTreeEvent("UDT shape map duplicate same-name name=" + name + " " + tag + "=" + relId + " relationIdHex=0x" + relId.ToString("X8"));
                        }
                        else
                        {
                            LogTreeEvent("UDT shape map duplicate signature existing=" + AliasMap[signature] + " ignored=" + name + " " + tag + "=" + relId + " relationIdHex=0x" + relId.ToString("X8"));
                        }
                    }
                    else
                    {
                        AliasMap.Add(signature, name);
                        LogTreeEvent("UDT shape map item name=" + name + " " + tag + "=" + relId + " relationIdHex=0x" + relId.ToString("X8") + " signature=" + signature);
                    }
                }
                else
                {
                    LogTreeEvent("UDT shape map unavailable name=" + name + " " + tag + "=" + relId + " relationIdHex=0x" + relId.ToString("X8"));
                }
            }
            catch (Exception ex)
            {
                LogTreeEvent("UDT shape map failed name=" + name + " " + tag + "=" + relId + " relationIdHex=0x" + relId.ToString("X8") + " error=" + ex.Message);
            }
        }

        /// <summary>
        /// The interface XML is saved before parsing, so it is kept even when no signature comes
        /// out of it. A usable signature goes to RegisterLooseShapeNameDecision with the object
        /// relation id in the reason text.
        /// </summary>
        private void TryEmitTreeInterfaceShape(S7CommPlusConnection.UdtInfo info)
        {
            if (info == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(info.udt_name))
            {
                return;
            }

            SaveUdtInterfaceXml(info);

            string signature = ParseUdtInterfaceShape(info.udt_interface_description);
            if (string.IsNullOrEmpty(signature))
            {
                LogTreeEvent("UDT interface shape unavailable name=" + info.udt_name + " objectRelationId=" + info.udt_block_relid + " interfaceDescriptionLength=" + SafeLength(info.udt_interface_description));
                return;
            }

            RegisterLooseShapeNameDecision(signature, info.udt_name, "interface objectRelationId=" + info.udt_block_relid);
        }

        /// <summary>
        /// A strong hit whose name IsStructLike rejects ends the search with false, without trying
        /// the loose table; a rejected loose hit falls through to the miss. fallbackRelId appears
        /// only in log lines, and name is null whenever false is returned.
        /// </summary>
        private bool TryGetUdtNameByShape(S7CommPlusDriver.PObject typeInfo, uint fallbackRelId, out string name)
        {
            name = null;
            TryLoadUdtMaps();

            string signature = BuildShapeSignature(typeInfo, new HashSet<uint>());

            if (!string.IsNullOrEmpty(signature) && AliasMap.TryGetValue(signature, out name))
            {
                if (IsStructLike(name))
                {
                    name = null;
                    return false;
                }

                LogTreeEvent("UDT shape map hit relationId=" + fallbackRelId + " name=" + name + " signature=" + signature);
                return true;
            }

            string looseSignature = BuildLooseSignature(typeInfo, new HashSet<uint>());

            if (!string.IsNullOrEmpty(looseSignature) && LooseShapeNames.TryGetValue(looseSignature, out name) && !IsStructLike(name))
            {
                LogTreeEvent("UDT loose shape map hit relationId=" + fallbackRelId + " name=" + name + " signature=" + looseSignature);
                return true;
            }

            name = null;
            LogTreeEvent("UDT shape map miss relationId=" + fallbackRelId + " strongSignature=" + TruncateForLog(signature, 220) + " looseSignature=" + TruncateForLog(looseSignature, 220));
            return false;
        }
    }
}
