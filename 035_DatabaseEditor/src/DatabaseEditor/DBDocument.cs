using System;
using System.Data;
using System.IO;
using System.Data.OleDb;
using System.Linq;
using System.Data.Common;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Windows;
using System.Runtime.Serialization.Json;
using Kernel.Helpers.Drivers;
#if !LINUX
using Microsoft.Data.ConnectionUI;
#endif
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Tag;
using Editors;
#if !LINUX
using WPFHelpers.Utils;
#endif
using Npgsql;

namespace DatabaseEditor
{
	[DataContract(Name = "DBDocument", Namespace = "DatabaseEditor")]
	[KnownType(typeof(DBQuery))]
	[KnownType(typeof(LogicalExpr))]
	public partial class DBDocument : AbstractDocument, IReferencedObject
	{
		#region Properties

		[DataMember(Name = "ConnectionItem")]
		private string
			connectionItem;

		[DataMember(Name = "ConnectionString")]
		private string
			connectionString;

		[DataMember(Name = "RetryInterval")]
		private int
			retryInterval;

		[DataMember(Name = "TimeOut")]
		private int
			timeOutValue;

		[DataMember(Name = "Enable")]
		private string
			enableText;

		[DataMember(Name="EnableLogic")]
		private ILogicalExpr
			logicalExpression;
		
		[DataMember(Name = "ColumnPrefix")]
		private string
			columnPrefix;
				
		[DataMember(Name = "ColumnSuffix")]
		private string
			columnSuffix;
			
		[DataMember(Name = "VarName")]
		private string
			varName;

		[DataMember(Name = "VarIncrement")]
		private bool
			varIncrementValue;

		[DataMember(Name = "SupportMS")]
		private bool
			supportMs;

		[DataMember(Name="DBFilePath")]		
		private string
			dbFilePath;

		[DataMember(Name="RelativePath")]
		private bool
			relativePath;

		[DataMember(Name = "Queries")]
		private Dictionary<string, DBQuery>
			queries;
			
		[DataMember(Name = "SelectedSource")]
		private DBSource
			selectedSourceValue;

		[DataMember(Name = "SelectedProvider")]
		private DBProvider
			selectedProviderValue;

		[DataMember(Name = "Status")]
		private string
			status;

		[DataMember(Name="StatusRead")]
		private string
			statusRead;
		
		[DataMember(Name="StatusWrite")]
		private string
			statusWrite;			
			
		private IDbConnection
			connection;

		private TimeoutCounter
			timeoutCounter;
			
		public bool
			_isUndoRedo;
			
		private bool
			connectionOpened;

		private bool
			isDirty;
			
		private bool?
			cachedEnableResult;
				
		private bool
			isBusy;
						
		private DriverStatus
			driverStatus;
							
		private static LogicalFactory
			logicalFactory;
		
		private ILogicalCompiler
			compiler;
			
		private string
			catalogName;
		
		private string
			documentName;
			
		private bool
			disposed;

		private static DBDocument
			currentDocument;

		public DBDocument(){
			connectionItem = "";
			connectionString = "";
			retryInterval = 10;
			timeOutValue = 10;
			enableText = "TRUE";
			columnPrefix = "";
			columnSuffix = "";
			varName = "?";
			dbFilePath = "";
			queries = new Dictionary<string, DBQuery>();
			selectedSourceValue = DBSource.Unspecified;
			selectedProviderValue = DBProvider.OleDB;
			connectionOpened = true;
			catalogName = "";
			documentName = "";
		}
				
		/// <summary>
		/// Recovers a missing database file path from the connection string and saves it, so later
		/// opens skip this step.
		/// </summary>
		public override IDocument Open(string path)
		{
			var result = base.Open(path) as DBDocument;
			if(result != null){
				// Only file-based sources with an empty DBFilePath are repaired. An existing path
				// is never overwritten.
				if((result.SelectedSource == DBSource.Access || result.SelectedSource == DBSource.SqlServerFile)
					&& result.ConnectionString.Contains("Data Source")
					&& string.IsNullOrEmpty(result.DBFilePath)){
					var parts = result.ConnectionString.Split(';');
					for(int i = 0; i < parts.Length; i++){
						// Only a segment starting exactly with "Data Source=" matches, and the
						// first one wins. For example, Provider=X;Data Source="C:\db.mdb" gives
						// C:\db.mdb.
						if(parts[i].StartsWith("Data Source=")){
							result.DBFilePath = parts[i].Replace("Data Source=", "").Replace("\"", "");
							result.Save();
							break;
						}
					}
				}
				// The document is saved only when UpdateConnectionString reports that it rebuilt
				// the string.
				if(result.IsRelativePath && !result.ConnectionStringIsCorrect && result.UpdateConnectionString())
					result.Save();
			}
			return result;
		}
		
		/// <summary>
		/// The target folder must exist before base.Save writes the document, and BuildDll runs
		/// before that write.
		/// </summary>
		public override void Save(){
			if(!Directory.Exists(System.IO.Path.GetDirectoryName(Path)))
				Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
			BuildDll(false);
			base.Save();
		}
		
		public override void Subscribe(IEngine eng, bool activate){
			// The engine and activate flag are passed unchanged to every query.
			foreach(var q in queries.Values){
				q.Subscribe(eng, activate);
			}
		}

		#endregion Properties	
		
		#region Methods
		
		public void ClearExpression(){
			// This does nothing when no compiler has been created.
			if(compiler != null){
				compiler.Unload();
			}
		}
		
		public bool Expression {
			get {
				// The stored expression must implement ILogicalUnit, or this cast throws.
				return ((ILogicalUnit)logicalExpression).Execute<bool>(null);
			}
		}
		
		public string ConnectionString{
			get { return connectionString; }
			set{
				// The comparison uses the untrimmed value, so a value differing only by
				// surrounding whitespace still passes and is trimmed. The value must not be null,
				// or Trim throws.
				if(connectionString != value){
					value = value.Trim();
					// During undo or redo the begin and end change events are not raised, so the
					// edit is not recorded again.
#if !LINUX
					if(!_isUndoRedo)
						Events.RaiseBeginPropertiesChanged(true);
#endif
					SetChanging("ConnectionString");
					connectionString = value;
					// Dropping the counter makes the timeout tracking restart against the new
					// connection string.
					timeoutCounter = null;
					if(string.IsNullOrEmpty(connectionString))
						CloseConnection(false);
					isDirty = true;
						
					// Only the first query is told to refresh. The rest are left unchanged here.
					if(queries.Count > 0){
						var kvq = queries.ElementAt(0);
						if(kvq.Value != null){
							kvq.Value.UpdateQueriesList();
						}
					}
					SetChanged("ConnectionString");
					// These properties depend on the connection string, so bindings to them must
					// re-read.
					SetChanged("Tables");
					SetChanged("DBFilePath");
					SetChanged("IsRelativePath");
					SetChanged("RelativePathVisibility");
#if !LINUX
					if(!_isUndoRedo)
						Events.RaiseEndPropertiesChanged(true);
#endif
				}
			}
		}		
				
		public string ConnectionItem{
			get{ return connectionItem; }
			set{
				if(connectionItem != value){
					SetChanging("ConnectionItem");
					connectionItem = value;
					SetChanged("ConnectionItem");
				}
			}
		}		

		public string Provider{
			get{ 
				switch(SelectedProvider){
					case DBProvider.SqlClient: return "System.Data.SqlClient";
					case DBProvider.OracleClient: return "Oracle.ManagedDataAccess.Client";
					case DBProvider.PostgresSQL: return "PostgresSQL";
					case DBProvider.OleDB: return "System.Data.OleDb";
					case DBProvider.Odbc: return "System.Data.Odbc";
					case DBProvider.MySQL: return "MySQL";
					case DBProvider.SQLite: return "SQLite";
				}
				// Any provider value not listed above falls back to OleDb.
				return "System.Data.OleDb";
			}
		}
		
		public DBProvider SelectedProvider{
			get{ return selectedProviderValue; }
			set{
				// There is no equality check here, so change notifications fire even when the same
				// value is assigned.
				SetChanging("SelectedProvider");
				selectedProviderValue = value;
				SetChanged("SelectedProvider");
			}
		}
				
		public DBSource SelectedSource{
			get{ return selectedSourceValue; }
			set{
				if(selectedSourceValue != value){
					SetChanging("SelectedSource");
					selectedSourceValue = value;
					SetChanged("SelectedSource");
				}
			}
		}
		
		public int RetryInterval{
			get{ return retryInterval; }
			set{
				if(retryInterval != value){
					SetChanging("RetryInterval");
					retryInterval = value;
					SetChanged("RetryInterval");
				}
			}
		}
		
		public int TimeOut{
			get{ return timeOutValue; }
			set{
				if(timeOutValue != value){
					SetChanging("TimeOut");
					timeOutValue = value;
					SetChanged("TimeOut");
				}
			}
		}
		
		public string VarName{
			get{ return varName; }
			set{ 
				if(varName != value){
					SetChanging("VarName");
					varName = value;
					SetChanged("VarName");
				}
			}
		}
		
		public bool VarIncrement{
			get{ return varIncrementValue; }
			set{ 
				if(varIncrementValue != value){
					SetChanging("VarIncrement");
					varIncrementValue = value;
					SetChanged("VarIncrement");
				}
			}
		}
				
		#endregion Methods
	}

}
