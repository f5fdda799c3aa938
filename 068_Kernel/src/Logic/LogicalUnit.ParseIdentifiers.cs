using Kernel.Helpers;
using System;

namespace Kernel.Logic;

public partial class LogicalUnit : ILogicalUnit, IDisposable
{
	protected virtual void ParseIdentifiers(string code)
	{
		if (m_lParametersNames == null || m_lParametersNames.Count == 0)
			return;

		var lines = code.Split('\n', StringSplitOptions.None);

		int iLine = 0;

		foreach (var line in lines)
		{
			string[] arrayBreakLines = line.Split(Constants.Operators, StringSplitOptions.RemoveEmptyEntries);

			for (int i = 0; i < arrayBreakLines.Length; ++i)
			{
				var parameterName = arrayBreakLines[i];

				// The type is the token just before the name, so a name that is a line's first
				// token is skipped.
				if (m_lParametersNames.Contains(parameterName) && i > 0)
				{
					var strType = arrayBreakLines[i-1];

					strType = strType?.Trim();

					if (Constants.CSharpTypes.Contains(strType))
					{
						// IndexOf picks the first slot, so duplicate names only update that one; a
						// later declaration overwrites an earlier one, and lines count from zero.
						m_lParametersTypes[m_lParametersNames.IndexOf(parameterName)] = strType;
						m_lParametersLines[m_lParametersNames.IndexOf(parameterName)] = iLine;
					}
				}
			}

			iLine++;
		}
		
		UpdateLinesToUpdateEvents(lines);    // Updates l_linestoUpdateEvents which Events are being triggered and where
	}

	/// <summary>
	/// Method to find the start of the code block a trigger belongs to 
	/// </summary>
	/// <param name="pstrCode">Received code as a string array</param>
	/// <param name="pInicioBloque">Received starting index of the block that the original function found</param>
	/// <param name="pbFt">Ref bool value so we can know if initially we found a code block or a lambda function</param>
	/// <returns>Returns an index of the starting point of the code block and updates the bool</returns>
	private int FindStartOfBlock(string[] pstrCode, int pInicioBloque, ref bool pbFt)
	{
	    int i = pInicioBloque - 1;

		while (i >= 1)
		{
			string strLinea = pstrCode[i];
			
			string[] arrayBreakLines = strLinea.Split(Constants.OperatorsWithoutOpenCloseBrace,
				StringSplitOptions.RemoveEmptyEntries);

			for (int j = 0; j < arrayBreakLines.Length; j++)
			{
				string strWord = arrayBreakLines[j];

				// A line ending in '{' matches on its first word, whatever it is.
				if (strWord.Trim() == '{'.ToString() || strLinea.TrimEnd().EndsWith('{'))
					return i;

				if (FindIfs(strWord) && i <= pInicioBloque)
				{
					if (i <= 2 || string.IsNullOrEmpty(pstrCode[i - 1]) || !pstrCode[i - 1].TrimEnd().EndsWith('{')) // Lambda functions
						pbFt = false;

					// The block starts on the line after the keyword.
					return i + 1;
				}
			}

			i--;
		}

		pbFt = false;
		return pInicioBloque;
	}

	/// <summary>
	/// Checks the C#'s syntax for if statements
	/// </summary>
	/// <param name="c">String to check for identifiers</param>
	/// <returns>Returns a true or false value</returns>
	private bool FindIfs(string c)
	{
		string lcString;
		
		// Matching ignores case; null matches no case and gives false.
		switch (lcString = c?.ToUpper())
		{ 
			case "FOR"      : return true;
			case "FOREACH"  : return true;
			case "WHILE"    : return true;
			case "IF"       : return true;
			case "ELSE"     : return true;
			case "SWITCH"   : return true;
			case "CATCH"    : return true;
			case "CASE"     : return true;
			case "FINALLY"  : return true;
			case "DO"       : return true;
			case "TRY"      : return true;
			case "LOCK"     : return true;
			case "USING"    : return true;
		}
		
		return false;
	}
}
