using Kernel.Helpers;
using System.Collections;

namespace Kernel.Helpers.Drivers;

/// <summary>
/// Classe que pode ser usada para comparar itens de um grid para ordenação
/// </summary>
public class TemplateItemComparer(int columnIndex, bool ascending) : IComparer
{
    private readonly int columnIndex = columnIndex;
    private readonly bool ascending = ascending;

    /// <summary>
    /// Compara os objetos recebidos
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public int Compare(object? x, object? y)
    {
        //Verifica se os campos estão preenchidos
        TagsGridDriverItem a = x as TagsGridDriverItem;
        TagsGridDriverItem b = y as TagsGridDriverItem;
        // Null inputs and objects that are not TagsGridDriverItem compare as equal, so such
        // entries never make the sort throw.
        if (a == null || b == null)
            return 0;
        // A row with a blank Tag always sorts after a filled one, in both ascending and descending
        // order.
        if (string.IsNullOrWhiteSpace(a.Tag) && !string.IsNullOrWhiteSpace(b.Tag))
            return 1;
        else if (!string.IsNullOrWhiteSpace(a.Tag) && string.IsNullOrWhiteSpace(b.Tag))
            return -1;

        //Encontra os itens do template
        if (columnIndex >= 0)
        {
            string s1 = StringLine.GetElement(a.TemplateItem, columnIndex, '¨');
            string s2 = StringLine.GetElement(b.TemplateItem, columnIndex, '¨');
            // string.Compare with two arguments uses the current culture.
            int ret = string.Compare(s1, s2);

            return ascending ? ret : -ret;
        }
        else
        {
            // Reached when both tags are filled or both are blank.
            int value = a.Tag.CompareTo(b.Tag);

            return ascending ? value : -value;
        }//if ... else
    }//Compare
}//class TemplateItemComparer
