/*
 * Base listener rule holding a name and a value, whose two IsValid overloads accept every tag or
 * vector until a subclass overrides them.
 */
using Kernel.Tag;

namespace Kernel.Engine
{
  public class AbstractListenerRule : IListenerRule
  {
    private string name;
    private object value;

    public AbstractListenerRule(string name, object value)
    {
      this.name = name;
      this.value = value;
    }

    public string Name
    {
      get
      {
        return this.name;
      }
    }

    public object Value
    {
      get
      {
        return this.value;
      }
    }

    /// <summary>
    /// Returning true means the default rule filters nothing out.
    /// </summary>
    public virtual bool IsValid(Kernel.Tag.ITag tag)
    {
      return true;
    }

    public virtual bool IsValid(DynamicVector tag)
    {
      return true;
    }
  }
}
