using System;
using System.Collections;
using System.Collections.Generic;
#if !LINUX
using Microsoft.Data.ConnectionUI;
using WPFHelpers;
#endif

namespace DatabaseEditor
{
	/// <summary>
	/// Walks a command template split at "$$" markers and yields each piece as an ICmdItem.
	/// </summary>
	public class DBCmdEnumerator : IEnumerator<ICmdItem>
	{
		private string[] m_cmdArray;
		private ICmdItem m_current=null;
		private static Dictionary<string,DBParamType> m_constants;
		static DBCmdEnumerator()
		{
			m_constants=new Dictionary<string,DBParamType>();
			m_constants.Add("key",DBParamType.Key);
			m_constants.Add("val",DBParamType.Value);
			m_constants.Add("qual",DBParamType.Quality);
			m_constants.Add("ts",DBParamType.TimeStamp);
			m_constants.Add("valkey",DBParamType.KeyValue);
			m_constants.Add("valval",DBParamType.ValueValue);
			m_constants.Add("valqual",DBParamType.QualityValue);
			m_constants.Add("valts",DBParamType.TimeStampValue);
			m_constants.Add("tb",DBParamType.Table);
		}
		public DBCmdEnumerator(string cmd)
		{
			// Empty pieces are kept. "SELECT $$val FROM $$tb" gives "SELECT ", "val FROM " and
			// "tb".
			m_cmdArray=cmd.Split(new string[] {"$$"},StringSplitOptions.None);
			Reset();
		}
		private class CommandPart : ICmdItem
		{
			private object m_obj;
			private DBParamType m_type;
			public CommandPart(string cmdFraction,DBParamType type)
			{
				m_obj=cmdFraction;
				m_type=type;
			}

			public string CmdFraction
			{
				get {return (string)m_obj;}
			}
            public DBParamType Type
            {
                get { return m_type; }
            }
        }

		public ICmdItem Current
		{
			get {return m_current;}
		}

		public void Dispose()
		{
		}

		object IEnumerator.Current
		{
			get { return m_current;}
		}

		public bool MoveNext()
		{
			m_currentCmd++;
			if (m_currentCmd < m_cmdArray.Length)
			{
				int i=m_cmdArray[m_currentCmd].IndexOfAny(new char [] {' ',',','\n','\r','<','>','=','-','+','@',')','(','*','%',']','[','`'});
				// -1 (no delimiter) and 0 (leading delimiter) both make the whole piece the
				// candidate name.
				if (i<=0)
					i=m_cmdArray[m_currentCmd].Length;
				string s=m_cmdArray[m_currentCmd].Substring(0,i);
				// Lookup is case-sensitive. "val FROM " yields Value with " FROM ", and "tb"
				// yields Table with "".
				if (m_constants.ContainsKey(s))
				{
					m_current=new CommandPart(
                        m_cmdArray[m_currentCmd].Substring(s.Length),
                        m_constants[s]);
					return true;
				}
				// Pieces with no known name, including the text before the first marker, keep
				// their full text.
				m_current=new CommandPart(m_cmdArray[m_currentCmd], DBParamType.None);
				return true;
			}
			return false;
		}

		private int m_currentCmd;
		public void Reset()
		{
			// Starts before the first piece, so the first MoveNext lands on index 0.
			m_currentCmd=-1;
		}

	}
}
