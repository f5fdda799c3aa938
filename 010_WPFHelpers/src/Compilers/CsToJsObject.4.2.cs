/*
 * Rewrites C# expression text into JavaScript-ready text: one helper strips ReformatDate(..., "")
 * wrappers and the other replaces DialogResult member names with numeric literals. Both methods
 * edit strings only and share no state.
 */
using System;

namespace WPFHelpers.Compilers;

public partial class CsToJsObject : IDisposable
{
	private string RemoveReformatDate(string value, int index)
	{
		// Loops so nested wrappers unwrap fully, e.g. ReformatDate(x, "") loses 13 leading
		// characters and the 5-character tail, leaving x.
		while (value.StartsWith("ReformatDate(") && value.EndsWith(", \"\")"))
		{
			value = value.Remove(0, 13);
			index = value.LastIndexOf(", \"\")");
			value = value.Remove(index, 5);
		}

		// Handles the parenthesized form, whose prefix is 14 characters and whose tail is 6.
		while (value.StartsWith("(ReformatDate(") && value.EndsWith(", \"\"))"))
		{
			value = value.Remove(0, 14);
			index = value.LastIndexOf(", \"\"))");
			value = value.Remove(index, 6);
		}

		return value;
	}

	public string JSCodeDialogResultTreatment(string codeToTreat)
	{
		// Each fully qualified name is replaced before its short form; otherwise the short
		// replacement would leave System.Windows.Forms.1.
		codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.OK", "1");
		codeToTreat = codeToTreat.Replace("DialogResult.OK", "1");
		codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.Cancel", "2");
		codeToTreat = codeToTreat.Replace("DialogResult.Cancel", "2");
		codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.Abort", "3");
		codeToTreat = codeToTreat.Replace("DialogResult.Abort", "3");
		codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.Retry", "4");
		codeToTreat = codeToTreat.Replace("DialogResult.Retry", "4");
		codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.Ignore", "5");
		codeToTreat = codeToTreat.Replace("DialogResult.Ignore", "5");
		codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.Yes", "6");
		codeToTreat = codeToTreat.Replace("DialogResult.Yes", "6");
		// None must precede No, since DialogResult.No is a prefix of DialogResult.None and would
		// otherwise yield 7ne.
		codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.None", "0");
		codeToTreat = codeToTreat.Replace("DialogResult.None", "0");
		codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.No", "7");
		codeToTreat = codeToTreat.Replace("DialogResult.No", "7");
		codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.TryAgain", "10");
		codeToTreat = codeToTreat.Replace("DialogResult.TryAgain", "10");
		codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.Continue", "11");
		codeToTreat = codeToTreat.Replace("DialogResult.Continue", "11");

		return codeToTreat;
	}
}
