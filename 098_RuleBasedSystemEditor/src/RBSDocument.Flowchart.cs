/*
 * Builds a layered flowchart view and a block view of the rules configuration.
 * PrepareFlowchartCycles maps each element id to its outgoing connectors, then calls
 * GetFlowchartDiagramItems. GetFlowchartCycle splits the diagram items into numbered layers by
 * following connectors from the layer before, caching each layer in diagramItemsByType. Layer n is
 * built only from a cached layer n-1, so callers should request layers in ascending order starting
 * at 0. GetBlockConnectors, for block view only, gathers one entry per connector target with the
 * items that point to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editors;
using Kernel;
using Kernel.Collections;
using Kernel.Helpers;
using Kernel.Tag;
using RuleBasedSystemEditor.Objects;
using RuleBasedSystemEditor.Properties;

namespace RuleBasedSystemEditor;

public partial class RBSDocument : AbstractDocument, IReferencedObject
{
    #region Functions

    public void PrepareFlowchartCycles()
    {
        if (RulesConfig != null)
        {
            #region Creation

            // The map is rebuilt on every call, so ids from an earlier configuration do not
            // survive.
            connectorInfos = new Dictionary<Guid, PHIObservableCollection<SvConnectorInfo>>();

            // Expression ids may repeat across rules, so the indexer keeps the last one seen
            // instead of throwing.
            if (RulesConfig.Rules != null)
                foreach (var rule in RulesConfig.Rules)
                foreach (var elem in rule.Expressions)
                    if (connectorInfos.ContainsKey(elem.Id))
                        connectorInfos[elem.Id] = elem.ConnectorsTo;
                    else
                        connectorInfos.Add(elem.Id, elem.ConnectorsTo);

            // The remaining groups use Add, which throws ArgumentException if an id is already in
            // the map, for example an action sharing an id with an expression.
            if (RulesConfig.Actions != null)
                foreach (var elem in RulesConfig.Actions)
                    connectorInfos.Add(elem.Id, elem.ConnectorsTo);

            if (RulesConfig.LogicalOperators != null)
                foreach (var elem in RulesConfig.LogicalOperators)
                    connectorInfos.Add(elem.Id, elem.ConnectorsTo);

            if (RulesConfig.FlowchartRules != null)
                foreach (var elem in RulesConfig.FlowchartRules)
                    connectorInfos.Add(elem.Id, elem.ConnectorsTo);

            if (RulesConfig.Goals != null)
                foreach (var elem in RulesConfig.Goals)
                    connectorInfos.Add(elem.Id, elem.ConnectorsTo);

            #endregion

            GetFlowchartDiagramItems();
        }
    }

    public List<IDiagramItem> GetFlowchartCycle(int cycle)
    {
        List<IDiagramItem> items = null;

        // Preparation is lazy; a null RulesConfig leaves both fields null and the method returns
        // null.
        if (diagramItems == null || connectorInfos == null)
            PrepareFlowchartCycles();

        if (diagramItems != null && connectorInfos != null)
        {
            if (diagramItemsByType == null)
                diagramItemsByType = new Dictionary<int, List<IDiagramItem>>();

            // A computed layer is returned from the cache on later calls, even if the
            // configuration has changed since.
            if (!diagramItemsByType.TryGetValue(cycle, out items))
            {
                items = new List<IDiagramItem>();

                // Layer 0 holds the roots, meaning items that no FlowchartRule lists as a target.
                // Targets of other element kinds still count as roots. Example: if rule R connects
                // to A, A is left out and R is included unless another rule targets it.
                if (cycle == 0) 
                    foreach (var item in diagramItems)
                    {
                        if (diagramItems.FirstOrDefault(x => x is FlowchartRule r && r.ConnectorsTo.FirstOrDefault(y=>y.Id == item.Id) != null) == null)
                            items.Add(item);
                    }
                else
                {
                    // This cap stops the walk when connectors form a loop, where each layer would
                    // otherwise keep yielding a next one. The empty result is not cached.
                    if (cycle >= diagramItems.Count)
                        return items;

                    // Layer n is the set of distinct items targeted by layer n-1. Connector ids
                    // that match no diagram item are skipped. If layer n-1 was never computed, an
                    // empty list is cached for n.
                    if(diagramItemsByType.TryGetValue(cycle - 1, out var lastItems))
                        foreach (var lastItem in lastItems)
                            foreach (var lastItemConnector in lastItem.ConnectorsTo)
                            {
                                var item = diagramItems.FirstOrDefault(x => x.Id == lastItemConnector.Id);
                                if (item != null)
                                {
                                    if(!items.Contains(item))
                                        items.Add(item);
                                }
                            }
                }

                diagramItemsByType.Add(cycle, items);
            }
        }
        return items;
    }

    public void InitFlowchartItems()
    {
        // Only diagramItems is checked here, unlike GetFlowchartCycle.
        if (diagramItems == null)
            PrepareFlowchartCycles();

        if (diagramItems != null)
            foreach (var item in diagramItems)
                item.AlreadyExecuted = false;
    }

    /// <summary>
    /// This is the reverse lookup: it returns items whose ConnectorsTo contains the given item's
    /// id. It returns an empty list when items are not prepared or the argument is null.
    /// </summary>
    public List<IDiagramItem> GetConnectorsFrom(IDiagramItem item)
    {
        var items = new List<IDiagramItem>();

        if (diagramItems != null && item != null)
            items = diagramItems.FindAll(x => x.ConnectorsTo.FirstOrDefault(y => y.Id == item.Id) != null)
                .ToList();

        return items;
    }
        
    public List<SvConnectorsTo> GetBlockConnectors()
    {
        List<SvConnectorsTo> connectors = null;

        // Outside block mode the result is null rather than empty.
        if (Type == (int)DocumentsTypesEnum.RuleBasedSystemDocument &&
            RulesConfig is { ModeView : (int)RBSViewModeTypeEnum.Block })
        {
            connectors = new List<SvConnectorsTo>();

            if (RulesConfig.Rules != null)
                foreach (var rule in RulesConfig.Rules)
                foreach (var elem in rule.Expressions)
                    FillConnectors(connectors, elem);

            if (RulesConfig.Actions != null)
                foreach (var elem in RulesConfig.Actions)
                {
                    FillConnectors(connectors, elem);

                    // An action that nothing connects to still gets an entry with no connecting
                    // items, so every action appears.
                    if (connectors.FirstOrDefault(x => x.Id == elem.Id) == null)
                        connectors.Add(new SvConnectorsTo(elem.Id, DiagramTypesEnum.Actions));
                }

            if (RulesConfig.LogicalOperators != null)
                foreach (var elem in RulesConfig.LogicalOperators)
                    FillConnectors(connectors, elem);

            if (RulesConfig.FlowchartRules != null)
                foreach (var elem in RulesConfig.FlowchartRules)
                    FillConnectors(connectors, elem);

            if (RulesConfig.Goals != null)
                foreach (var elem in RulesConfig.Goals)
                    FillConnectors(connectors, elem);
        }

        return connectors;
    }

    /// <summary>
    /// Merges by target id. The first connector to a target creates its entry, typed by
    /// GetTypeOfElementById and, for logical operators, carrying the operator. Example: expressions
    /// E1 and E2 both pointing at operator L give one entry for L with ItemsConnecting E1, E2.
    /// </summary>
    private void FillConnectors(List<SvConnectorsTo> result, IDiagramItem item)
    {
        if (result == null || item == null)
            return;

        foreach (var connectorInfo in item.ConnectorsTo)
        {
            var connector = result.FirstOrDefault(x => x.Id == connectorInfo.Id);
            if (connector == null)
            {
                connector = new SvConnectorsTo(connectorInfo.Id, GetTypeOfElementById(connectorInfo.Id));

                if (connector.Type == DiagramTypesEnum.LogicalOperators)
                {
                    var logOperatorCounnectorTo = RulesConfig.LogicalOperators
                        ?.FirstOrDefault(x => x.Id == connectorInfo.Id);
                    if (logOperatorCounnectorTo != null)
                        connector.NextOperator = logOperatorCounnectorTo.Operator;
                }

                result.Add(connector);
            }

            connector.ItemsConnecting.Add(item);
        }
    }

    #endregion
}
