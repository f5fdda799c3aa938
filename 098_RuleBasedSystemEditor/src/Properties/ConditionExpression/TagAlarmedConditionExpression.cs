/*
 * Represents a tag-alarmed condition whose only state is the serialized Type string; status,
 * equality and cloning are all derived from that one value.
 */
namespace RuleBasedSystemEditor.Properties.ConditionExpression
{
using System;
using System.Runtime.Serialization;

using Kernel.Helpers;

[DataContract(Name="TagAlarmedCondition", Namespace="RuleBasedSystemEditor.Properties.ConditionExpression")]
public class TagAlarmedConditionExpression : IConditionExpression
{
    /// <summary>
    /// Serialized under the contract member name Type, and set to an empty string by the
    /// constructor.
    /// </summary>
    [DataMember(Name = "Type")]
    private string type;

    public TagAlarmedConditionExpression()
    {
        this.type = "";
    }

    public string Type
    {
        get
        {
            return this.type;
        }

        set
        {
            if (this.type != value)
            {
                this.type = value;
            }
        }
    }

    public int GetStatus()
    {
        // A null or empty Type yields OK; any other text, even a single space, yields ERROR.
        if (this.type == null || string.IsNullOrEmpty(this.type))
        {
            return Constants.OK;
        }
        else
        {
            return Constants.ERROR;
        }
    }

    public bool Validate()
    {
        return true;
    }

    public bool Equals(IConditionExpression obj)
    {
        if (obj == null)
        {
            return false;
        }

        // Only another TagAlarmedConditionExpression can compare equal; other condition types
        // return false, and two null Types count as equal.
        TagAlarmedConditionExpression tAObj = obj as TagAlarmedConditionExpression;
        if (tAObj != null)
        {
            return this.Type == tAObj.Type;
        }

        return false;
    }

    public IConditionExpression Clone()
    {
        TagAlarmedConditionExpression clone = new TagAlarmedConditionExpression();
        // The copy shares the same Type string.
        clone.Type = this.type;
        return clone;
    }
}

}
