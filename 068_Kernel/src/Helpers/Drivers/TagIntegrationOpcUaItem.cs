/*
 * Holds one tag mapping entry: the tag name and type inherited from the base, plus item, variable
 * type, path and a selection flag, all set by the constructor.
 */
using System.Collections.Generic;

namespace Kernel.Helpers.Drivers;

public class TagIntegrationOpcUaItem : TagIntegrationItem
{
  private bool selected;
  private string item;
  private string variableType;
  private string path;

  public bool Selected
  {
    get => this.selected;
    set => this.selected = value;
  }
  public string Item
  {
    get => this.item;
    set => this.item = value;
  }
  public string VariableType
  {
    get => this.variableType;
    set => this.variableType = value;
  }
  public string Path
  {
    get => this.path;
    set => this.path = value;
  }
  public TagIntegrationOpcUaItem(string tag, string tagType, string item, string variableType, string path)
  {
    this.TagName = tag;
    this.TagType = tagType;
    this.Item = item;
    this.VariableType = variableType;
    this.Path = path;
    // Every new entry starts selected until a caller clears the flag.
    this.Selected = true;
    // Comm starts as an empty dictionary rather than null, so entries can be added right away.
    this.Comm = new Dictionary<string, string>();
  }
}
