using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using Npgsql;

namespace DatabaseEditor
{
	[DataContract(Namespace="DatabaseEditor", Name="DBQuery")]
	public class DBQuery : INotifyPropertyChanged, IDisposable
	{
		[DataMember(Name="Name")]
		private string _name;
		[DataMember(Name="IsTableQuery")]
		private bool _isTableQuery;
		[DataMember(Name="SqlQuery")]
		private string _sqlQuery;
		[DataMember(Name="SqlUpdate")]
		private string _sqlUpdate;
		[DataMember(Name="Table")]
		private string _table;
		[DataMember(Name="EnableQuery")]
		private string _enableQuery;
		[DataMember(Name="ConfigColumns")]
		private string[] _configColumns;
		[DataMember(Name="PoolingRate")]
		private int _poolingRate;
		[DataMember(Name="SqlSimultaneousUpdates")]
		private int _sqlSimultaneousUpdates;
		[DataMember(Name="QueryKeys")]
		private string[] _queryKeys;

		private IList<DBItem> _items;
		private TimeoutCounter _counter;
		private EngineInfo _info;
		private DBDocument _currentDocument;
#if !LINUX
		private DBView _currentView;
#endif
		private bool _firstUpdate;
		private bool _unforeseenColumnChanged;
		private ILogicalExpr _enableExpression;
		private static LogicalFactory _factory;

		private bool m_disposed;

		private bool UnforeseenColumnChanged
		{
			get
			{
				return this._unforeseenColumnChanged;
			}
			set
			{
				this._unforeseenColumnChanged = value;
			}
		}

		public DBQuery(DBDocument doc)
		{
			this._name                   = "";
			this._isTableQuery           = true;
			this._sqlQuery               = "";
			this._sqlUpdate              = "";
			this._table                  = "";
			this._enableQuery            = "TRUE";
			// Four slots in the order key, value, timestamp, quality. HasTimeStampCol and
			// HasQualityCol test slots 2 and 3.
			this._configColumns          = new string[] { "", "", "", "" };
			this._poolingRate            = 1000;
			this._sqlSimultaneousUpdates = 1;
			this._firstUpdate            = true;
			this._currentDocument        = doc;
		}

		public bool HasTimeStampCol()
		{
			if (this._configColumns != null && this._configColumns.Length > 2)
			{
				if (!string.IsNullOrEmpty(this._configColumns[2]))
				{
					return true;
				}
			}
			return false;
		}

		public bool HasQualityCol()
		{
			if (this._configColumns != null && this._configColumns.Length > 3)
			{
				if (!string.IsNullOrEmpty(this._configColumns[3]))
				{
					return true;
				}
			}
			return false;
		}

		public string Name
		{
			get
			{
				if (this._name != null)
				{
					return this._name;
				}
				return "";
			}
			set
			{
				this._name = value;
				this.SetChanged("Name");
			}
		}

#if !LINUX
		public void SetView(DBDocument doc, DBView view)
		{
			this._currentDocument = doc;
			this._currentView     = view;
		}
#endif

		public void UpdateQueriesList()
		{
#if !LINUX
			if (this._currentView != null)
			{
				this._currentView.UpdateQueriesList();
			}
#endif
		}

		public string SQLQuery
		{
			get
			{
				if (this.IsTableQuery)
				{
					string tableName;
					if (this._currentDocument.SelectedProvider == DBProvider.PostgresSQL)
					{
						// PostgreSQL gets a quoted identifier so that a mixed-case table name is
						// kept as written.
						tableName = "\"" + this.Table + "\"";
					}
					else
					{
						tableName = this.Table;
					}
					return "Select * from " + tableName;
				}
				if (this._sqlQuery == null)
				{
					return "";
				}
				string[] tables = this.Tables;
				for (int i = 0; i < tables.Length; i++)
				{
					string table = tables[i];
					// This is a plain substring match, and the first entry in Tables wins. A query
					// on "TagHistory" can therefore adopt "Tag" if it is listed first. Adopting a
					// table goes through the Table setter, which pushes a memento and raises
					// change events.
					if (this._sqlQuery.Contains(table))
					{
						if (this.Table != table)
						{
							this.Table = table;
						}
						return this._sqlQuery;
					}
				}
				// Only these two bare templates get the current table appended. Any other free
				// query is returned unchanged.
				if (this._sqlQuery == "Select * from ")
				{
					return this._sqlQuery + this.Table;
				}
				if (this._sqlQuery == "Select * from \"\"")
				{
					return this._sqlQuery + "\"" + this.Table + "\"";
				}
				return this._sqlQuery;
			}
			set
			{
				if (this._sqlQuery == value)
				{
					return;
				}
#if !LINUX
				if (this._currentView != null && !this.IsTableQuery)
				{
					this._currentView.PushSQLQueryMemento(this);
				}
#endif
				this._sqlQuery = value;
				this.SetChanged("SQLQuery");
				this.SetChanged("DBColumns");
			}
		}

		public bool IsTableQuery
		{
			get
			{
				return this._isTableQuery;
			}
			set
			{
				this._isTableQuery = value;
				this.SetChanged("IsTableQuery");
				this.SetChanged("SQLUpdate");
				this.SetChanged("SQLQuery");
			}
		}

		public string Table
		{
			get
			{
				if (this._table != null)
				{
					return this._table;
				}
				return "";
			}
			set
			{
				if (value != null && value.CompareTo(this.Table) != 0)
				{
#if !LINUX
					if (this._currentView != null)
					{
						this._currentView.PushDatabaseTableMemento(this);
					}
#endif
					if (!string.IsNullOrEmpty(value))
					{
						this._table = value;
						// The flag is held during these notifications so that any ConfigColumn
						// setter run by them records no memento of its own. A table change then
						// stays a single undo step.
						this.UnforeseenColumnChanged = true;
						this.SetChanged("TableIndex");
						this.SetChanged("Table");
						this.SetChanged("DBColumns");
						this.UnforeseenColumnChanged = false;
					}
				}
			}
		}

		public int SimultaneousUpdates
		{
			get
			{
				return this._sqlSimultaneousUpdates;
			}
			set
			{
				if (this._sqlSimultaneousUpdates != value)
				{
#if !LINUX
					if (this._currentView != null)
					{
						this._currentView.PushSimultaneousUpdatesMemento(this);
					}
#endif
					this._sqlSimultaneousUpdates = value;
					this.SetChanged("SimultaneousUpdates");
				}
			}
		}

		public string SQLUpdate
		{
			get
			{
				string text = null;
				if (this.IsTableQuery)
				{
					// This is a placeholder template that ChangeParamsSyntax expands. With only
					// key and value configured, it is "UPDATE $$tb SET $$val=$$valval WHERE
					// $$key=$$valkey". Quality and timestamp clauses are appended only when those
					// columns are named.
					text = "UPDATE $$tb SET $$val=$$valval";
					if (this.HasQualityCol())
					{
						text += ", $$qual=$$valqual";
					}
					if (this.HasTimeStampCol())
					{
						text += ", $$ts=$$valts";
					}
					text += " WHERE $$key=$$valkey";
					return text;
				}
				if (this._sqlUpdate == null)
				{
					return "";
				}
				return this._sqlUpdate;
			}
			set
			{
				if (this._sqlUpdate != value)
				{
#if !LINUX
					if (this._currentView != null && !this.IsTableQuery)
					{
						this._currentView.PushSQLUpdateMemento(this);
					}
#endif
					this._sqlUpdate = value;
					this.SetChanged("SQLUpdate");
				}
			}
		}

		public bool FirstUpdate
		{
			get
			{
				return this._firstUpdate;
			}
			set
			{
				this._firstUpdate = value;
			}
		}

		public string[] ConfigColumns
		{
			get
			{
				return this._configColumns;
			}
		}

		public string ConfigColumn1
		{
			get
			{
				return this._configColumns[0];
			}
			set
			{
				if (!this._configColumns[0].Equals(value))
				{
					// No memento is pushed while a table or query-type change is in progress,
					// because that change has already pushed its own.
#if !LINUX
					if (this._currentView != null && !this.UnforeseenColumnChanged)
					{
						this._currentView.PushConfigColumn1Memento(this);
					}
#endif
					this._configColumns[0] = value;
					this.SetChanged("ConfigColumn1");
				}
			}
		}

		public string ConfigColumn2
		{
			get
			{
				return this._configColumns[1];
			}
			set
			{
				if (!this._configColumns[1].Equals(value))
				{
#if !LINUX
					if (this._currentView != null && !this.UnforeseenColumnChanged)
					{
						this._currentView.PushConfigColumn2Memento(this);
					}
#endif
					this._configColumns[1] = value;
					this.SetChanged("ConfigColumn2");
				}
			}
		}

		public string ConfigColumn3
		{
			get
			{
				return this._configColumns[2];
			}
			set
			{
				if (!this._configColumns[2].Equals(value))
				{
#if !LINUX
					if (this._currentView != null && !this.UnforeseenColumnChanged)
					{
						this._currentView.PushConfigColumn3Memento(this);
					}
#endif
					this._configColumns[2] = value;
					this.SetChanged("ConfigColumn3");
				}
			}
		}

		public string ConfigColumn4
		{
			get
			{
				return this._configColumns[3];
			}
			set
			{
				if (!this._configColumns[3].Equals(value))
				{
#if !LINUX
					if (this._currentView != null && !this.UnforeseenColumnChanged)
					{
						this._currentView.PushConfigColumn4Memento(this);
					}
#endif
					this._configColumns[3] = value;
					this.SetChanged("ConfigColumn4");
				}
			}
		}

		public int PoolingRate
		{
			get
			{
				return this._poolingRate;
			}
			set
			{
				if (this._poolingRate != value)
				{
#if !LINUX
					if (this._currentView != null)
					{
						this._currentView.PushPoolingRateMemento(this);
					}
#endif
					this._poolingRate = value;
					this.SetChanged("PoolingRate");
				}
			}
		}

		public ILogicalExpr CompileEnableQuery(bool isRunTime)
		{
			if (this._enableExpression == null)
			{
				// The expression is created once and reused, so renaming the query later does not
				// change the name it was created with.
				this._enableExpression = DBQuery._factory.CreateExpr(Paths.ReturnCompiledGroupName(this._currentDocument.FullName, this._currentDocument.Editor.DocDirectory) + this._name + "_qEnable", false);
			}
			bool isBoolean;
			// Boolean literals are lowercased, so "True" or "FALSE" become "true" or "false". Any
			// other text is passed through as source code.
			if (bool.TryParse(this.EnableQuery, out isBoolean))
			{
				((ILogicalUnit)this._enableExpression).SourceCode = this.EnableQuery.ToLower();
			}
			else
			{
				((ILogicalUnit)this._enableExpression).SourceCode = this.EnableQuery;
				string parsedCode = ((ILogicalUnit)this._enableExpression).ParsedCode;
			}
			return this._enableExpression;
		}

		public string EnableQuery
		{
			get
			{
				if (this._enableQuery != null)
				{
					return this._enableQuery;
				}
				return "";
			}
			set
			{
				if (this._enableQuery != value)
				{
					// Clearing the expression to an empty string changes the value without
					// recording an undo step.
#if !LINUX
					if (this._currentView != null && value != "")
					{
						this._currentView.PushEnableQueryMemento(this);
					}
#endif
					this._enableQuery = value;
					this.SetChanged("EnableQuery");
				}
			}
		}

		public bool ExpressionQuery
		{
			get
			{
				if (this._enableExpression != null)
				{
					return ((ILogicalUnit)this._enableExpression).Execute<bool>((object[])null);
				}
				return false;
			}
		}

		public void Subscribe(IEngine eng, bool activate)
		{
			if (this._enableExpression != null)
			{
				((ILogicalUnit)this._enableExpression).Subscribe(eng, this, 0, activate);
			}
		}

		public IList<DBItem> Items
		{
			get
			{
				if (this._items == null)
				{
					this._items = new List<DBItem>();
				}
				return this._items;
			}
		}

		public void SetEngineInfo(IEngine engine, string info)
		{
			this._info      = new EngineInfo(engine);
			this._info.Info = info;
		}

		public override string ToString()
		{
			return this._name;
		}

		public void SetDoc(DBDocument doc)
		{
			this._currentDocument = doc;
		}

		public string[] DBColumns
		{
			get
			{
				string catalog = null;
				if (this._currentDocument == null)
				{
					return new string[0];
				}
				if (string.IsNullOrEmpty(this._table))
				{
					return new string[0];
				}
				catalog = "";
				// The extracted text keeps its key. For example, "Data Source=srv;Initial
				// Catalog=Plant;User Id=u" yields "Catalog=Plant". The match is case-sensitive, so
				// "catalog=" is not found.
				if (this._currentDocument.ConnectionString != null && this._currentDocument.ConnectionString.Contains("Catalog="))
				{
					int start = this._currentDocument.ConnectionString.IndexOf("Catalog=");
					string text = this._currentDocument.ConnectionString.Substring(start);
					int end = text.IndexOf(';');
					if (end >= 0)
					{
						catalog = text.Substring(0, end);
					}
					else
					{
						catalog = text.Substring(0);
					}
				}
				IDataReader dataReader = null;
				try
				{
					dataReader = this._currentDocument.Execute(this.SQLQuery, catalog);
					if (dataReader == null)
					{
						return new string[0];
					}
					DataTable schemaTable = dataReader.GetSchemaTable();
					if (schemaTable == null)
					{
						return new string[0];
					}
					int rows              = schemaTable.Rows.Count;
					string[] result       = new string[rows];
					for (int i = 0; i < rows; i++)
					{
						result[i] = schemaTable.Rows[i]["ColumnName"].ToString();
					}
					return result;
				}
				finally
				{
					if (dataReader != null)
					{
						dataReader.Close();
						dataReader.Dispose();
						dataReader = null;
					}
				}
			}
		}

		public string[] GetKeys()
		{
			IDataReader dataReader = null;
			try
			{
				dataReader = this._currentDocument.Execute(this.SQLQuery, null);
				if (dataReader == null)
				{
					return new string[0];
				}
				List<string> list  = new List<string>();
				while (dataReader.Read())
				{
					// Keys are trimmed and cached in _queryKeys. On any exception, the error is
					// logged and an empty array is returned.
					list.Add(dataReader[this._configColumns[0]].ToString().Trim());
				}
				this._queryKeys    = list.ToArray();
				return this._queryKeys;
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(StringTable.GetKeys_Exception, ex,
					this._currentDocument.FullNameDocument,
					this._currentDocument.GetEditorReference(this.Name)
				));
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
					dataReader.Dispose();
					dataReader = null;
				}
			}
			return new string[0];
		}

		public void Read()
		{
			// The first call creates the counter and reads at once. Later calls do nothing until
			// the counter built from PoolingRate reports a timeout.
			if (this._counter == null)
			{
				this._counter = new TimeoutCounter(this._poolingRate, false);
			}
			else if (!this._counter.IsTimedOut)
			{
				return;
			}
			Dictionary<string, DBRegister> dataBaseRegister = new Dictionary<string, DBRegister>();
			IDataReader dataReader = null;
			try
			{
				dataReader           = this._currentDocument.Execute(this.SQLQuery, null);
				if (dataReader == null)
				{
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, StringTable.Database_Connection_Error);
					return;
				}
				try
				{
					// This is only a probe for the key column. GetOrdinal throws
					// IndexOutOfRangeException when the name is absent, and that sends every item
					// to quality 0 before any row is read.
					dataReader.GetOrdinal(this._configColumns[0]);
					DBRegister dbRegister;
					while (dataReader.Read())
					{
						dbRegister = new DBRegister(dataReader, this);
						// Keys must be unique across the result set. Add throws on a duplicate,
						// and only IndexOutOfRangeException is caught below, so a duplicate key
						// leaves Read after the finally block closes the reader.
						dataBaseRegister.Add(dbRegister.key, dbRegister);
					}
				}
				catch (IndexOutOfRangeException ex)
				{
					using (IEnumerator<DBItem> enumerator = this.Items.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							enumerator.Current.Tag.Quality.ValueInt = (int)EnumQuality.Bad;
							this._currentDocument.UpdateStatusTag(4, 1);
						}
					}
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, StringTable.DBQuery_Read_Exception, ex);
					return;
				}
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
					dataReader.Dispose();
					dataReader          = null;
				}
			}
			using (IEnumerator<DBItem> enumerator2 = this.Items.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					DBItem current  = enumerator2.Current;
					// In ReadWrite mode only tags still at quality 192 are refreshed from the
					// database. A tag already marked bad keeps its state until a write succeeds.
					if (this._currentDocument.Action == Actions.ReadWrite && current.Tag.Quality.ValueInt != (int)EnumQuality.Good)
					{
						continue;
					}
					// Items flagged HasChanged are skipped, so a poll does not replace a value
					// waiting to be written.
					if (current.HasChanged)
					{
						continue;
					}
					if (dataBaseRegister.ContainsKey(current.Key))
					{
						this._currentDocument.UpdateStatusTag(0, 1);
						DBRegister register = dataBaseRegister[current.Key];
						ITag tag        = current.Tag;
						// Values are compared by their string form. When the text matches, nothing
						// is written or logged, and the timestamp and quality are not refreshed
						// either.
						if ((tag.Value.Value).ToString() == register.value.ToString())
						{
							continue;
						}
						tag.SetValueWithEngineInfo(register.value, this._info);
						string message  = string.Format(StringTable.DBQuery_Read_Value, ((ITypeString)tag).AtomicName, register.value.ToString());
						if (this.HasTimeStampCol() && register != null)
						{
							tag.Timestamp.ValueDateTime = register.timestamp;
							message = message + string.Format(StringTable.DBQuery_Read_Timestamp, register.timestamp.ToString());
						}
						// Quality from the database is applied only while the tag is still at 192,
						// because the check runs after the value has been set.
						if (this.HasQualityCol() && tag.Quality.ValueInt == (int)EnumQuality.Good)
						{
							tag.Quality.Value = register.quality;
							message = message + string.Format(StringTable.DBQuery_Read_Quality, register.quality.ToString());
						}
						RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Driver, message);
					}
					else
					{
						current.Tag.Quality.ValueInt = (int)EnumQuality.Bad;
						this._currentDocument.UpdateStatusTag(3, 1);
						RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, string.Format(StringTable.KeyNotFound_Error, ((ITypeString)current.Tag).AtomicName, current.Key));
					}
				}
			}
		}

		public void Update(DBItem item)
		{
			if (item == null)
			{
				return;
			}
			if (!this._currentDocument.Expression)
			{
				return;
			}
			if (item.Query.ExpressionQuery && !this._firstUpdate)
			{
				this.UpdateItem(item);
			}
		}

		private string ChangeParamsSyntax(string commandText, IDbCommand command, DBItem item)
		{
			DBCmdEnumerator enumerator = new DBCmdEnumerator(commandText);
			StringBuilder stringBuilder = new StringBuilder();
			int paramIndex = 0;
			string[] columns = new string[4];
			for (int i = 0; i < 4; i++)
			{
				// The slot order is key, value, timestamp, quality, matching the $$key, $$val,
				// $$ts and $$qual cases below. On PostgreSQL, the quotes are added around the
				// prefix and suffix.
				if (this._configColumns.Length > i)
				{
					if (this._currentDocument.SelectedSource == DBSource.Access)
					{
						columns[i] = "[" + this._configColumns[i] + "]";
					}
					else
					{
						columns[i] = this._currentDocument.ColumnPrefix + this._configColumns[i] + this._currentDocument.ColumnSuffix;
					}
				}
			}
			while (enumerator.MoveNext())
			{
				DBParamType type = enumerator.Current.Type;
				bool isPostgres = this._currentDocument.SelectedProvider == DBProvider.PostgresSQL;
				switch (type)
				{
				case DBParamType.None:
					stringBuilder.Append(enumerator.Current.CmdFraction);
					break;
				case DBParamType.Table:
					stringBuilder.Append((isPostgres ? "\"" + this.Table + "\"" : this.Table) + enumerator.Current.CmdFraction);
					break;
				case DBParamType.Key:
					stringBuilder.Append((isPostgres ? "\"" + columns[0] + "\"" : columns[0]) + enumerator.Current.CmdFraction);
					break;
				case DBParamType.Value:
					stringBuilder.Append((isPostgres ? "\"" + columns[1] + "\"" : columns[1]) + enumerator.Current.CmdFraction);
					break;
				case DBParamType.Quality:
					stringBuilder.Append((isPostgres ? "\"" + columns[3] + "\"" : columns[3]) + enumerator.Current.CmdFraction);
					break;
				case DBParamType.TimeStamp:
					stringBuilder.Append((isPostgres ? "\"" + columns[2] + "\"" : columns[2]) + enumerator.Current.CmdFraction);
					break;
				case DBParamType.KeyValue:
				case DBParamType.ValueValue:
				case DBParamType.QualityValue:
				case DBParamType.TimeStampValue:
				{
					// Without a command, value placeholders produce no text at all, and their
					// trailing fraction is dropped with them.
					if (command == null)
					{
						break;
					}
					IDbDataParameter dbDataParameter = command.CreateParameter();
					DBProvider provider = this._currentDocument.SelectedProvider;
					if (provider == DBProvider.SqlClient || provider == DBProvider.OracleClient || provider == DBProvider.PostgresSQL)
					{
						string prefix = provider == DBProvider.OracleClient ? ":" : "@";
						// Named parameters are built from the document name plus a running index.
						// For a document named "Plant", this gives "@Plant0", "@Plant1", and on
						// Oracle ":Plant0". Other providers get a positional "?", so parameters
						// must be added in placeholder order, which this loop keeps.
						dbDataParameter.ParameterName = string.Format("{0}{1}{2}", prefix, this._currentDocument.Name, paramIndex++);
						stringBuilder.Append(dbDataParameter.ParameterName + enumerator.Current.CmdFraction);
					}
					else
					{
						stringBuilder.Append("?" + enumerator.Current.CmdFraction);
					}
					if (type == DBParamType.KeyValue)
					{
						int key;
						// Keys that parse as integers are sent as int so they can match numeric
						// key columns. For example, "007" is sent as 7, while "A7" stays a string.
						if (int.TryParse(item.Key, out key))
						{
							dbDataParameter.Value = key;
						}
						else
						{
							dbDataParameter.Value = item.Key;
						}
					}
					else if (type == DBParamType.ValueValue)
					{
						dbDataParameter.Value = item.Tag.Value.Value;
					}
					else if (type == DBParamType.TimeStampValue)
					{
						DateTime timestamp = item.Tag.Timestamp.ValueDateTime;
						// An unset timestamp is replaced by the current local time. Access
						// receives it as an OLE Automation double instead of a DateTime.
						if (timestamp == default(DateTime))
						{
							timestamp = DateTime.Now;
						}
						if (this._currentDocument.SelectedSource == DBSource.Access)
						{
							dbDataParameter.Value = timestamp.ToOADate();
						}
						else
						{
							dbDataParameter.Value = timestamp;
						}
					}
					else
					{
						dbDataParameter.Value = item.Tag.Quality.Value;
					}
					command.Parameters.Add(dbDataParameter);
					break;
				}
				}
			}
			return stringBuilder.ToString();
		}

		protected void UpdateItem(DBItem item)
		{
			string commandText = "";
			IDbCommand dbCommand = null;
			try
			{
				dbCommand = this._currentDocument.GetCommand();
				if (dbCommand == null)
				{
					return;
				}
				commandText = this.ChangeParamsSyntax(this.SQLUpdate, dbCommand, item);
				dbCommand.CommandText = commandText;
				int rows = dbCommand.ExecuteNonQuery();
				dbCommand.Dispose();
				RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Driver, string.Format(StringTable.DBQuery_UpdateItem, new object[]
				{
					((ITypeString)item.Tag).AtomicName,
					item.Tag.Value.ValueString,
					item.Tag.Timestamp.ValueString,
					item.Tag.Quality.ValueString
				}));
				// A row count other than one only logs a warning. The tag is still set to quality
				// 192 and the success status is still reported.
				if (rows > 1)
				{
					RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, StringTable.UpdateItem_MoreThan1Line_Error);
				}
				else if (rows < 1)
				{
					RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, StringTable.UpdateItem_NoLine_Error);
				}
				this._currentDocument.UpdateStatusTag(0, 2);
				if (item.Tag == null)
				{
					return;
				}
				item.Tag.Quality.Value = (int)EnumQuality.Good;
			}
			catch (Exception ex)
			{
				// Any failure, including opening the command or expanding the parameters, marks
				// the tag bad with quality 0.
				if (item.Tag != null)
				{
					item.Tag.Quality.Value = (int)EnumQuality.Bad;
				}
				this._currentDocument.UpdateStatusTag(11, 2);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, ex);
				if (dbCommand != null)
				{
					dbCommand.Dispose();
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public virtual void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			if (this.PropertyChanged != null)
			{
				// Any handler with the same method is removed first, so registering twice does not
				// deliver events twice.
				this.UnregisterOnPropertyChanged(handler);
			}
			this.PropertyChanged += handler;
		}

		public virtual void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
		{
			if (this.PropertyChanged != null)
			{
				Delegate[] invocationList = this.PropertyChanged.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++)
				{
					Delegate @delegate = invocationList[i];
					// Matching is by method only, so handlers bound to the same method on other
					// instances are removed as well.
					if (@delegate.Method == handler.Method)
					{
						this.PropertyChanged -= (PropertyChangedEventHandler)@delegate;
					}
				}
			}
		}

		protected void SetChanged(string prop)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
			}
		}

		public bool IsPropertyChangedEventHandlerRegistered(PropertyChangedEventHandler prospectiveHandler)
		{
			if (this.PropertyChanged != null)
			{
				Delegate[] invocationList = this.PropertyChanged.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++)
				{
					// Only method names are compared, so overloads or same-named methods on other
					// types count as registered.
					if (((PropertyChangedEventHandler)invocationList[i]).Method.Name == prospectiveHandler.Method.Name)
					{
						return true;
					}
				}
			}
			return false;
		}

		public int QueryType
		{
			get
			{
				if (!this.IsTableQuery)
				{
					return 1;
				}
				return 0;
			}
			set
			{
				if (value < 0)
				{
					return;
				}
#if LINUX
				// No view on Linux: as with a missing view, nothing changes.
				return;
#else
				if (this._currentView == null)
				{
					return;
				}
				// The whole switch is recorded as one memento. The four column resets below skip
				// their own because the flag is set. A value of 0 selects a table query and
				// anything positive selects a free query; negative values and a missing view
				// change nothing.
				this.UnforeseenColumnChanged = true;
				this._currentView.PushQueryTypeMemento(this);
				this.IsTableQuery = (value == 0);
				this.ConfigColumn1 = "";
				this.ConfigColumn2 = "";
				this.ConfigColumn3 = "";
				this.ConfigColumn4 = "";
				this.SetChanged("TableQueryVisibility");
				this.SetChanged("FreeQueryVisibility");
				this.SetChanged("QueryType");
				this.UnforeseenColumnChanged = false;
#endif
			}
		}

#if !LINUX
		public Visibility TableQueryVisibility
		{
			get
			{
				if (this.IsTableQuery)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		public Visibility FreeQueryVisibility
		{
			get
			{
				if (!this.IsTableQuery)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		public Visibility QueryPropertiesVisibility
		{
			get
			{
				return Visibility.Visible;
			}
		}
#endif

		public string[] Tables
		{
			get
			{
				return this._currentDocument.Tables;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!this.m_disposed && disposing)
			{
				if (this._info != null)
				{
					this._info.Dispose();
				}
				this._info              = null;
				if (this._configColumns != null)
				{
					for (int j = 0; j < this._configColumns.Length; j++)
					{
						this._configColumns[j] = null;
					}
					this._configColumns = null;
				}
				if (this._queryKeys != null)
				{
					for (int k = 0; k < this._queryKeys.Length; k++)
					{
						this._queryKeys[k] = null;
					}
					this._queryKeys = null;
				}
				if (this._items != null)
				{
					// Each item is disposed before the list is cleared.
					for (int i = 0; i < this._items.Count; i++)
					{
						this._items[i].Dispose();
						this._items[i] = null;
					}
					this._items.Clear();
					this._items = null;
				}
				if (this._enableExpression != null)
				{
					((IDisposable)this._enableExpression).Dispose();
					this._enableExpression = null;
				}
				this._enableQuery       = null;
				this._name              = null;
				this._sqlQuery          = null;
				this._sqlUpdate         = null;
				this._table             = null;
				this._currentDocument = null;
#if !LINUX
				this._currentView     = null;
#endif
			}
			this.m_disposed = true;
		}

		static DBQuery()
		{
			// A single factory is shared by all queries for creating their enable expressions.
			DBQuery._factory = new LogicalFactory();
		}
	}
}
