/*
 * Holds four values from the constructor in mutable fields, each exposed by a read-write property
 * with no checks, so nulls or any integer are stored as given.
 */
namespace Kernel.Helpers.Drivers;

/// <summary>
/// Classe que armazena informacoes relacionadas ao apagar valores de colunas
/// </summary>
public class TagsGridColumnDisabledValues(string valuesEnabled, string disabledValue, string columnOrigin, int columnDisabled)
{
    /// <summary>
    /// The constructor takes columnOrigin third and columnDisabled fourth, the reverse of the field
    /// order here.
    /// </summary>
    private string valuesEnabled = valuesEnabled;
    private string disabledValue = disabledValue;
    private int columnDisabled = columnDisabled;
    private string columnOrigin = columnOrigin;

    //Propriedades
    public string ValuesEnabled
    {
        set { valuesEnabled = value; }
        get { return valuesEnabled; }
    }//ValuesEnabled
    public string DisabledValue
    {
        set { disabledValue = value; }
        get { return disabledValue; }
    }//DisabledValue
    public int ColumnDisabled
    {
        set { columnDisabled = value; }
        get { return columnDisabled; }
    }//ColumnDisabled
    public string ColumnOrigin
    {
        set { columnOrigin = value; }
        get { return columnOrigin; }
    }//ColumnOrigin
}//class TagsGridColumnDisabledValues
