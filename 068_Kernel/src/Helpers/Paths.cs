using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Kernel.Logic;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using System.Security.Cryptography;
using System.Linq;
using ConfigSuite.RuntimeConfiguration;
using Kernel.Clients;
using Kernel.AppClient;
using System.Globalization;
using Google.Protobuf.Collections;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Helpers
{
    /// <summary>
    /// Classe que expões todos os caminhos dentro da IDE.
    /// </summary>
    public abstract class Paths
    {
        #region Constantes

        #region Projeto
        /// <summary>
        /// Extensão do projeto
        /// </summary>
        public const string PROJECT_EXT = "prj";
        /// <summary>
        /// Nome de Pasta Default de Historicos
        /// </summary>
        public const string DEFAULT_HISTORY_FOLDER_NAME = "History";
        /// <summary>
        ///Nome da pasta de backup do projeto
        /// </summary>
        public const string DEFAULT_PROJECT_BACKUP_FOLDER_NAME = "Backups";
        /// <summary>
        ///Nome da pasta de backup de Migração do projeto
        /// </summary>
        public const string DEFAULT_PROJECT_MIGRATION_BACKUP_FOLDER_NAME = "Migrations";
        /// <summary>
        /// Nome do arquivo de capabilities das templates
        /// </summary>
        public const string TEMPLATE_LICENSE_NAME = "TemplatesLicenses.tpltLic";
        /// <summary>
        /// Nome do arquivo de configuração do Viewer.config.json
        /// </summary>
        public const string VIEWER_CONFIG_JSON = "Viewer.config.json";

        #endregion
        
        #region Paths Variaveis

        /// <summary>
        /// Caminho de instalação
        /// </summary>
        private static string _exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Caminho do projeto
        /// </summary>
        private static string _projectPath;
        /// <summary>
        /// Caminho do arquivo .prj
        /// </summary>
        private static string _projectFile;
        #endregion

        #region URI
        /// <summary>
        /// Separador de parametro
        /// </summary>
        public const char HDA_URI_PARAM = '-';
        /// <summary>
        /// Separador de parametro
        /// </summary>
        public const char PI_URI_PARAM = '¨';
        /// <summary>
        /// Separador de CSV
        /// </summary>
        public const char CSV_SEP = (char)19;
        /// <summary>
        /// Separador de IMP-EXP
        /// </summary>
        public const string IMP_EXP_SEP = "|#|";
        /// <summary>
        /// Separador de quebra de linha CSV
        /// </summary>
        public const char CSV_QUEBRA_LINHA = ';';
        #endregion

        #region Abas HTML
        /// <summary>
        /// Separador de pasta das abas HTML
        /// </summary>
        public const string HTML_FOLDER_SEP = "/";
        #endregion

        #region Redundancia
        /// <summary>
        /// Caminho do projeto, lado Slave da Redundancia, Default: ProjectPath
        /// </summary>
        private static string _redundancyProjectPath;
        /// <summary>
        /// Porta do servidor da Redundância, Default: 8400
        /// </summary>
        private static int? _redundancyServerPort = 8400;
        /// <summary>
        /// Caminho do Logger da Redundancia, Default: Kernel.Helpers.Paths.DefaultLoggerPath
        /// </summary>
        private static string _loggerPath;
        /// <summary>
        /// Extensões de arquivo remotas
        /// </summary>
        private static List<string> _remoteExtensions = new List<string>() { ".gra", ".tplt", ".lang" };
        #endregion

        #region Transmissão Remota
        /// <summary>
        /// 16 KiB, 16384 bytes.
        /// </summary>
        public const int MAX_UPLOAD_PACKAGE_SIZE = 1024 * 16;
        /// <summary>
        /// 60 KiB: 1024 × 60 = 61440 bytes.
        /// </summary>
        public const int MAX_DOWNLOAD_PACKAGE_SIZE = 1024 * (32 + 16 + 8 + 4);
        #endregion

        #region Path DirectoryNames
        /// <summary>
        /// Diretorio dos Alarmes
        /// </summary>
        public const string DOC_DIRECTORY_ALARMS = "Alarms";
        /// <summary>
        /// Diretorio das Notificações de Alarme
        /// </summary>
        public const string DOC_DIRECTORY_ALARMNOTIFICATION = "Alarm Notification";
        /// <summary>
        /// Diretorio das Tags
        /// </summary>
        public const string DOC_DIRECTORY_TAGS = "Tags";
        /// <summary>
        /// Diretorio dos tipos de dados
        /// </summary>
        public const string DOC_DIRECTORY_DATATYPES = "Data Types";
        ///<summary>
        ///Diretorio dos Templates de usuarios dentro do projeto
        /// </summary>
        public const string DOC_DIRECTORY_USEROBJECTS = "Templates";
        /// <summary>
        /// Diretorio das bibliotecas de templates do sistema
        /// </summary>
        public const string DOC_DIRECTORY_SYSTEMTEMPLATES = "System Templates";
        /// <summary>
        /// Diretorio das bibliotecas de templates do usuario
        /// </summary>
        public const string DOC_DIRECTORY_USERTEMPLATES = "User Templates";
        /// <summary>
        /// Diretorio dos Graficos
        /// </summary>
        public const string DOC_DIRECTORY_GRAPHICS = "Graphics";
        /// <summary>
        /// Diretorio das Vxey Logic
        /// </summary>
        public const string DOC_DIRECTORY_VXL = "VXL";
        /// <summary>
        /// Diretorio dos Script
        /// </summary>
        public const string DOC_DIRECTORY_SERVICE = "Service";
        /// <summary>
        /// Diretorio de Eventos
        /// </summary>
        public const string DOC_DIRECTORY_EVENTS = "Events";
        /// <summary>
        /// Diretorio de Tunelamento
        /// </summary>
        public const string DOC_DIRECTORY_TUNNELING = "Tunneling";
        /// <summary>
        /// Diretorio dos Grupos de Tags
        /// </summary>
        public const string DOC_DIRECTORY_TAGSGROUP = @"Tags\Tags Group";
        /// <summary>
        /// Diretorio das Imagens
        /// </summary>
        public const string DOC_DIRECTORY_IMAGES = "Images";
        /// <summary>
        /// Diretorio dos Vídeos
        /// </summary>
        public const string DOC_DIRECTORY_VIDEOS = "Videos";
        /// <summary>
        /// Diretorio da Biblioteca de Ícones de Gráficos
        /// </summary>
        public const string DOC_DIRECTORY_SYMBOLLIBRARY = "Symbol Library";
        /// <summary>
        /// Diretorio do antigo Database
        /// </summary>
        public const string DOC_DIRECTORY_DATABASE_OLD = "Database";
        /// <summary>
        /// Diretorio do Database
        /// </summary>
        public const string DOC_DIRECTORY_DATABASE = $@"Driver\Database";
        /// <summary>
        /// Diretorio do OPC DA
        /// </summary>
        public const string DOC_DIRECTORY_OPCDA = $@"Driver\OPC DA Client";

        /// <summary>
        /// Diretorio do OPC UA
        /// </summary>
        public const string DOC_DIRECTORY_OPCUA = $@"Driver\OPC UA Client";
        /// <summary>
        /// Diretorio do OPC HDA
        /// </summary>
        public const string DOC_DIRECTORY_OPCHDA = $@"Driver\OPC HDA Client";
        /// <summary>
        /// Diretorio dos Históricos
        /// </summary>
        public const string DOC_DIRECTORY_HISTORY = "History";
        /// <summary>
        /// Diretorio das Receitas
        /// </summary>
        public const string DOC_DIRECTORY_RECIPE = "Recipe";
        /// <summary>
        /// Diretorio dos Relatórios
        /// </summary>
        public const string DOC_DIRECTORY_REPORTS = "Reports";
        /// <summary>
        /// Diretorio dos Relatórios V2
        /// </summary>
        public const string DOC_DIRECTORY_REPORTS_V2 = "ReportsV2";
        /// <summary>
        /// Diretorio das Bibliotecas de Funções
        /// </summary>
        public const string DOC_DIRECTORY_FUNCTIONLIBRARY = "FunctionLibrary";
        /// <summary>
        /// Diretorio do PI
        /// </summary>
        public const string DOC_DIRECTORY_PI = $@"Driver\PI";
        /// <summary>
        /// Diretorio dos drivers
        /// </summary>
        public const string DOC_DIRECTORY_DRIVER = "Driver";
        ///<summary>
        ///Diretorio do XML de Linguagem
        /// </summary>
        public const string DOC_DIRECTORY_LANGUAGE = "Language";
        /// <summary>
        /// Diretorio de Dump
        /// </summary>
        public const string DOC_DIRECTORY_DUMP = "DumpFiles";
        /// <summary>
        /// Extensão de arquivos de Dump
        /// </summary>
        public const string DUMP_FILES_EXTENSION = "dump";
        /// <summary>
        /// Extensão de arquivos de Log
        /// </summary>
        public const string LOG_FILES_EXTENSION = "txt";
        /// <summary>
        ///Diretorio de Regras nebuladas
        /// </summary>
        public const string DOC_DIRECTORY_RULEBASEDSYSTEM = "Rule Based System";
        /// <summary>
        /// Diretorio do Machine Learning
        /// </summary>
        public const string DOC_DIRECTORY_MACHINELEARNING = "Machine Learning";
        #endregion

        #region File Extensions
        /// <summary>
        /// Extensão dos alarmes
        /// </summary>
        public const string FILE_EXTENSION_ALARMS = "alm";
        /// <summary>
        /// Extensão das notificações de alarme
        /// </summary>
        public const string FILE_EXTENSION_ALARMNOTIFICATION = "anot";
        /// <summary>
        /// Extensão dos Databases
        /// </summary>
        public const string FILE_EXTENSION_DATABASE = "db";
        /// <summary>
        ///Extensão dos Drivers
        /// </summary>
        public const string FILE_EXTENSION_DRIVER = "drv";
        /// <summary>
        /// Extensão dos Eventos
        /// </summary>
        public const string FILE_EXTENSION_EVENTS = "events";
        /// <summary>
        /// Extensão das Bibliotecas de Funções
        /// </summary>
        public const string FILE_EXTENSION_FUNCTIONLIBRARY = "flb";
        /// <summary>
        /// Extensão das Bibliotecas de Funções de Dispositivos Philips
        /// </summary>
        public const string FILE_EXTENSION_ZENTADEX = "plb";
        /// <summary>
        /// Extensão dos Gráficos
        /// </summary>
        public const string FILE_EXTENSION_GRAPHICS = "gra";
        /// <summary>
        /// Extensão dos Objetos de usuarios
        /// </summary>
        public const string FILE_EXTENSION_USEROBJECT = "tplt";
        /// <summary>
        /// Extensão dos históricos
        /// </summary>
        public const string FILE_EXTENSION_HISTORY = "hist";
        /// <summary>
        /// Extensão das linguagens
        /// </summary>
        public const string FILE_EXTENSION_LANGUAGE = "lang";
        /// <summary>
        /// Extensão dos drivers OPC DA
        /// </summary>
        public const string FILE_EXTENSION_OPCDA = "opcdacl";
        /// <summary>
        /// Extensão dos drivers OPC UA
        /// </summary>
        public const string FILE_EXTENSION_OPCUA = "opcuacl";
        /// <summary>
        /// Extensão dos drivers OPC HDA
        /// </summary>
        public const string FILE_EXTENSION_OPCHDA = "opchda";
        /// <summary>
        /// Extensão dos drivers do PI
        /// </summary>
        public const string FILE_EXTENSION_PI = "pi";
        /// <summary>
        /// Extensão das receitas
        /// </summary>
        public const string FILE_EXTENSION_RECIPE = "rcp";
        /// <summary>
        /// Extensão dos relatórios
        /// </summary>
        public const string FILE_EXTENSION_REPORT = "rep";
        /// <summary>
        /// Extensão dos relatórios
        /// </summary>
        public const string FILE_EXTENSION_REPORT_V2 = "rpt";
        /// <summary>
        /// Extensão dos scripts
        /// </summary>
        public const string FILE_EXTENSION_SERVICE = "script";
        /// <summary>
        /// Extensão das tags
        /// </summary>
        public const string FILE_EXTENSION_TAGS = "tg";
        /// <summary>
        /// Extensão dos datatypes
        /// </summary>
        public const string FILE_EXTENSION_DATATYPES = "dt";
        /// <summary>
        /// Extensão dos tunelamentos
        /// </summary>
        public const string FILE_EXTENSION_TUNNELING = "tun";
        /// <summary>
        /// Extensão das Imagens
        /// </summary>
        public const string FILE_EXTENSION_IMAGES = "img";
        /// <summary>
        /// Extensão dos grupos de Tags
        /// </summary>
        public const string FILE_EXTENSION_TAGSGROUP = "tgr";
        /// <summary>
        /// Extensão das Ladders
        /// </summary>
        public const string FILE_EXTENSION_VXL = "VXL";
        /// <summary>
        /// Extensão das Regras Nebuladas
        /// </summary>
        public const string FILE_EXTENSION_RULEBASEDSYSTEM = "rbs";
        /// <summary>
        /// Extensão dos channel dos drivers
        /// </summary>
        public const string FILE_EXTENSION_DRIVERDEVICE = "chnl";
        /// <summary>
        /// Extensão de Machine Learning
        /// </summary>
        public const string FILE_EXTENSION_MACHINELEARNING = "ml";
        #endregion
               
        #endregion

        #region Propriedades Client Control
        static FileServiceClients fileServiceClient;
        static string _webApiJqPlotPath;               
        static string _webApiFlotPath;
        static string _webApiPathTrend;  
        static string _webApiJqueryUIPath;
        static string _webServerPath;

        #region Client Helper
        /// <summary>
        /// Created lazily; FinalizeClient sets the field to null so the next remote call
        /// reconnects.
        /// </summary>
        static void InitializeClient()
        {
            if (fileServiceClient == null)
                fileServiceClient = new FileServiceClients();
        }

        public static void FinalizeClient()
        {
            if (fileServiceClient != null)
            {
                fileServiceClient.Close();
                fileServiceClient = null;
            }
        }
        #endregion
        #endregion

        #region Funcoes estaticas
        /// <summary>
        /// Cria um novo path para o arquivo
        /// </summary>
        /// <param name="part1">path original</param>
        /// <param name="part2">path a ser concatenado</param>
        /// <returns>novo path concatenado</returns>
        public static string FormPath(string part1, string part2)
        {
            // The separator follows the style of part1, so a Unix-style base keeps '/' even on
            // Windows. Exactly one separator is left at the joint, and only a single duplicate is
            // removed.
            string slash;
            if (CrossPlataformHelper.IsUnixTypeOSPath(part1))
            {
                slash = "/";
            }
            else
            {
                slash = Path.DirectorySeparatorChar.ToString();
            }
            if (part1.EndsWith(slash))
            {
                if (part2.StartsWith(slash))
                    return part1.Substring(0, part1.Length - 1) + part2;
                else
                    return part1 + part2;
            }
            else if (part2.StartsWith(slash))
                return part1 + part2;

            // Examples: "C:\P\" + "\Tags" gives "C:\P\Tags"; "/opt/p" + "Tags" gives
            // "/opt/p/Tags".
            return part1 + slash + part2;
        }

        /// <summary>
        /// Caminho da pasta de dump - Projeto Atual
        /// </summary>
        public static string DumpFilesPath => Path.Combine(ProjectPath, DOC_DIRECTORY_DUMP);

        /// <summary>
        /// Caminho da pasta de dump - Viewer
        /// </summary>
        public static string ViewerDumpFilesPath => Path.Combine(InstallPath, DOC_DIRECTORY_DUMP);

        /// <summary>
        /// Caminho da pasta de backup do projeto 
        /// </summary>
        public static string ProjectBackupPath => Path.Combine(ProjectPath, DEFAULT_PROJECT_BACKUP_FOLDER_NAME);

        /// <summary>
        /// Caminho da pasta de backup de Ambiente de Migração do projeto 
        /// </summary>
        public static string ProjectMigrationBackupPath => Path.Combine(ProjectPath, DEFAULT_PROJECT_BACKUP_FOLDER_NAME, DEFAULT_PROJECT_MIGRATION_BACKUP_FOLDER_NAME);

        /// <summary>
        /// Caminho do Executavel Runtime
        /// </summary>
        public static string RuntimePath => Path.Combine(InstallPath, "Runtime.exe");

        /// <summary>
        /// Caminho das Projetos Remotos
        /// </summary>
        public static string RemoteProjectsPath => Path.Combine(InstallPath, "..\\Projects");

        /// <summary>
        /// Caminho do Projeto Remoto
        /// </summary>
        public static string RemoteProjectPath => Path.Combine(RemoteProjectsPath, ProjectFile);

        /// <summary>
        /// Caminho do Projeto Remoto de Gráficos
        /// </summary>
        public static string RemoteGraphicsPath => Path.Combine(RemoteProjectPath, DOC_DIRECTORY_GRAPHICS);

        /// <summary>
        /// Caminho do Projeto Remoto de Imagens
        /// </summary>
        public static string RemoteImagesPath => Path.Combine(RemoteProjectPath, DOC_DIRECTORY_IMAGES);

        /// <summary>
        /// Caminho do Projeto Remoto de Vídeos
        /// </summary>
        public static string RemoteVideosPath => Path.Combine(RemoteProjectPath, DOC_DIRECTORY_VIDEOS);

        /// <summary>
        /// Caminho do Projeto Remoto de Linguagem
        /// </summary>
        public static string RemoteLanguagePath => Path.Combine(RemoteProjectPath, DOC_DIRECTORY_LANGUAGE);

        /// <summary>
        /// Caminho do Projeto Remoto de Bibliotecas de Funções
        /// </summary>
        public static string RemoteFunctionLibraryPath => Path.Combine(RemoteProjectPath, DOC_DIRECTORY_FUNCTIONLIBRARY);

        /// <summary>
        /// Caminho da Biblioteca de Ícones no Servidor
        /// </summary>
        public static string RemoteSymbolPath => Path.Combine(RemoteProjectsPath, DOC_DIRECTORY_SYMBOLLIBRARY);

        /// <summary>
        /// Caminho dos Templates Remotos
        /// </summary>
        public static string RemoteTemplatePath => Path.Combine(RemoteProjectPath, DOC_DIRECTORY_USEROBJECTS);

        /// <summary>
        /// Caminho dos Templates do Sistema Remotos
        /// </summary>
        public static string RemoteSystemTemplatePath => Path.Combine(RemoteTemplatePath, DOC_DIRECTORY_SYSTEMTEMPLATES);

        /// <summary>
        /// Caminho dos arquivos de Capabilities das Templates do Sistema
        /// </summary>
        public static string TemplateLicensesPath => Path.Combine(Project, TemplatesPath, TEMPLATE_LICENSE_NAME);

        /// <summary>
        /// Caminho das Tags Remotas
        /// </summary>
        public static string RemoteTagsPath => Path.Combine(RemoteProjectPath, DOC_DIRECTORY_TAGS);

        ///<summary>
        /// Caminho da Pasta do MIBS
        /// </summary>
        public static string SnmpMibsFolderPath => Path.Combine(InstallPath, "mibs");

        /// <summary>
        /// Caminho da Instalacao
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string AppendInstallPath(string fileName) => FormPath(InstallPath, fileName);

        /// <summary>
        /// Caminho da Licença
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetLicensePath(string fileName) => FormPath(InstallPath, fileName + ".Ticket");

        /// <summary>
        /// Caminho de instalação
        /// </summary>
        public static string InstallPath
        {
            // Assembly.Location is empty for an assembly loaded from a single-file bundle or from
            // bytes. That leaves this null until it is set.
            get { return _exePath; }
            set { _exePath = value; }
        }

        /// <summary>
        /// Caminho da pasta de 'Web JqPlot'.
        /// </summary>
        public static string WebApiJqPlotPath
        {
            get
            {
                // Null or empty falls back to the default, so assigning "" restores it on the next
                // read. The other web folder properties follow the same rule.
                if (string.IsNullOrEmpty(_webApiJqPlotPath))
                {
                    _webApiJqPlotPath = String.Concat("API/jqplot/dist.1.0.8");
                }
                return _webApiJqPlotPath;
            }
            set
            {
                _webApiJqPlotPath = value;
            }
        }

        /// <summary>
        /// Caminho da pasta de 'Web Flot'.
        /// </summary>
        public static string WebApiFlotPath
        {
            get
            {
                if (string.IsNullOrEmpty(_webApiFlotPath))
                {
                    _webApiFlotPath = "API/flot";
                }
                return _webApiFlotPath;
            }
            set
            {
                _webApiFlotPath = value;
            }
        }

        /// <summary>
        /// Caminho da pasta de 'Web Trend'.
        /// </summary>
        public static string WebApiPathTrend
        {
            get
            {
                if (string.IsNullOrEmpty(_webApiPathTrend))
                {
                    _webApiPathTrend = "API/trend";
                }
                return _webApiPathTrend;
            }
            set
            {
                _webApiPathTrend = value;
            }
        }

        /// <summary>
        /// Caminho da pasta de 'Web jquery UI'.
        /// </summary>
        public static string WebApiJqueryUIPath
        {
            get
            {
                if (string.IsNullOrEmpty(_webApiJqueryUIPath))
                    _webApiJqueryUIPath = "API/jquery ui/custom 1.12.1";
                return _webApiJqueryUIPath;
            }
            set
            {
                _webApiJqueryUIPath = value;
            }
        }


        /// <summary>
        /// Caminho Web Server, Default: C:\\inetpub\\wwwroot\\QUAMELINSmartViewWebServer
        /// </summary>
        public static string WebServerPath
        {
            get
            {
                if (string.IsNullOrEmpty(_webServerPath))
                    _webServerPath = "C:\\inetpub\\wwwroot\\QUAMELINSmartViewWebServer";
                return _webServerPath;
            }
            set
            {
                _webServerPath = value;
            }
        }

        /// <summary>
        /// Caminho do help.
        /// </summary>
        public static string HelperPath
        {
            get
            {
                return Path.Combine(WPFScadaPath, "Docs\\HelpSmartViewEnglish.chm");
            }
        }

        /// <summary>
        /// Path of HID.exe file. It's the application responsable for saving the local device ID into HardwareID.dat file.
        /// </summary>
        public static string HIDExePath
        {
            get
            {
                return Path.Combine(InstallPath, "HID.exe");
            }
        }
        /// <summary>
        /// Path of HardwareID.txt file. HID's output for simple text file listing the device ID for going to the license key.
        /// </summary>
        public static string HIDTxtPath
        {
            get
            {
                return Path.Combine(InstallPath, "HardwareID.txt");
            }
        }
        /// <summary>
        /// Path to smart view suite license .LIC file.
        /// </summary>
        public static string PhiSuiteLicense
        {
            get
            {
                return Path.Combine(InstallPath, "license.lic");
            }
        }
        /// <summary>
        /// Caminho da Release
        /// </summary>
        public static string ReleasePath
        {
            get
            {
                return Path.Combine(WPFScadaPath, "Release");
            }
        }

        /// <summary>
        /// Caminho da Solução
        /// </summary>
        public static string WPFScadaPath
        {
            get
            {
                // The parent of the install folder. An install folder at a drive root has no
                // parent and this throws.
                DirectoryInfo dir = new DirectoryInfo(InstallPath);
                return dir.Parent.FullName;
            }
        }

        /// <summary>
        /// Caminho DotNumerics
        /// </summary>
        public static string DotNumericsPath
        {
            get
            {
                return Path.Combine(InstallPath, "DotNumerics.dll");
            }
        }

        /// <summary>
        /// Pega o nome do arquivo a partir do full path
        /// </summary>
        /// <param name="path">Caminho full do arquivo </param>
        /// <returns>Nome do Arquivo</returns>
        public static string GetFullNameFromPath(string path)
        {
            // Returns the document name relative to the project folder, without extension. The
            // prefix is removed by length only, without checking that it matches. Example:
            // ProjectPath "C:\P\" and "C:\P\Tags\Main.tg" give "Tags\Main".
            string name;

            if (path == null)
                return "";
            if (!ConfigSuite.RuntimeConfiguration.Program.IsRemoteViewer)
            {
                if (path.Length > ProjectPath.Length)
                    name = path.Substring(ProjectPath.Length);
                else
                    name = path;
            }
            else
            {
                // RemoteProjectPath comes from Path.Combine and has no trailing separator, so one
                // more character is skipped.
                if (path.Length > (RemoteProjectPath.Length + 1))
                    name = path.Substring(RemoteProjectPath.Length + 1);
                else
                    name = path;
            }

            // The last '.' is cut even when it belongs to a folder name of a path whose file has
            // no extension.
            int position = name.LastIndexOf('.');
            if (position >= 0)
                return name.Substring(0, position);
            return name;
        }

        /// <summary>
        /// Pega o nome do arquivo a partir do full path
        /// </summary>
        public static string GetDocumentFullNameFromPath(string path, string editorPath, string extention)
        {
            // Returns "" for a path shorter than the base folder. editorPath is given a trailing
            // separator so it is removed with the separator.
            if (path == null)
                return "";

            if (ConfigSuite.RuntimeConfiguration.Program.IsRemoteViewer)
            {
                if (path.Length < RemoteProjectPath.Length)
                    return "";
            }
            else if (path.Length < ProjectPath.Length)
                return "";

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                editorPath = editorPath.Replace("\\", "/");

                if (editorPath.LastIndexOf("/") != (editorPath.Length - 1))
                    editorPath += "/";
            }
            else if (editorPath.LastIndexOf("\\") != (editorPath.Length - 1))
                editorPath += "\\";

            // Replace removes every occurrence, not only the prefix. extention is passed without
            // its dot. Example: "C:\P\Graphics\Area\Main.gra", "C:\P\Graphics" and "gra" give
            // "Area\Main".
            return path.Replace(editorPath, "").Replace("." + extention, "");
        }

        /// <summary>
        /// Pega o nome sem extensão do full path recebido como parametro.
        /// </summary>
        /// <param name="path">Caminho full.</param>
        /// <returns>Caminho sem extensão.</returns>
        public static string GetNameFromPath(string path)
        {
            // Null or "" gives "". Only the last extension is removed: "a.b.c" gives "a.b".
            return path?.Length >= 1 ? Path.GetFileNameWithoutExtension(path) : "";
        }

        /// <summary>
        /// Default da pasta do projeto
        /// </summary>
        public static string DefaultProjectPath
        {
            get
            {
                return Path.Combine(ProjectPath, ProjectFile);
            }
        }

        /// <summary>
        /// Default do caminho do Log
        /// </summary>
        public static string DefaultLoggerPath
        {
            get
            {
                return Path.Combine(ProjectPath, "SuiteLog.log");
            }
        }

        /// <summary>
        /// Default da Pasta de Logs
        /// </summary>
        public static string DefaultLogFolderPath
        {
            get
            {
                return Path.Combine(ProjectPath, "Logs");
            }
        }

        /// <summary>
        /// Default da Pasta de Logs do RunTime
        /// </summary>
        public static string DefaultRuntimeLogPath
        {
            get
            {
                return Path.Combine(ProjectPath, "Logs", "RuntimeLogs");
            }
        }

        /// <summary>
        /// Default da Pasta de Logs Remotos
        /// </summary>
        public static string DefaultRemoteLogPath
        {
            get
            {
                return Path.Combine(ProjectPath, "Logs", "RemoteLogs");
            }
        }

        /// <summary>
        /// Default da Pasta de Logs do Editor
        /// </summary>
        public static string DefaultEngineeringLogPath
        {
            get
            {
                return Path.Combine(ProjectPath, "Logs", "EngineeringLogs");
            }
        }

        /// <summary>
        /// Default da Pasta de Driver cfg
        /// </summary>
        public static string DriverConfigPath
        {
            get
            {
                return Path.Combine(InstallPath, "DriversConfiguration");
            }
        }

        /// <summary>
        /// Caminho relativo a pasta do arquivo (desconsiderando a pasta de projeto).
        /// </summary>
        public static string GetRelativeFolderFromPath(string path)
        {
            // The folder part of the document name, with its trailing separator, or "" when the
            // name has no folder. Example: "C:\P\Tags\Group\Main.tg" gives "Tags\Group\".
            string fullpath;

            if (path == null)
                return "";

            fullpath = GetFullNameFromPath(path);

            // The body always returns on its first pass, so this runs once.
            while (true)
            {
                int position = fullpath.LastIndexOf(Path.DirectorySeparatorChar);

                if (position < 0)
                {
                    return "";
                }

                if (position == fullpath.Length - 1)
                {
                    return fullpath;
                }

                return fullpath.Substring(0, position + 1);
            }
        }

        /// <summary>
        /// Retorna o caminho relativo de um caminho absoluto.
        /// </summary>
        /// <param name="oPath">É o caminho que será convertido.</param>
        /// <param name="isRelative">Se true, o caminho é convertido em relativo (exceto quando já começa com '.'); caso contrário, é convertido em absoluto.</param>
        /// <returns>Caminho do path convertido em relação ao caminho base.</returns>
        public static string GetPathRelativeFromProjectPath(string oPath, bool isRelative, string relativeTo = "")
        {
            // With isRelative false, or a path starting with '.', the path is resolved against the
            // base and made absolute. Otherwise it is made relative to the base.
            var path = oPath;

            if (string.IsNullOrEmpty(relativeTo))
                relativeTo = ProjectPath;

            if (string.IsNullOrEmpty(oPath))
                return path;

            // Uri resolution drops the last segment of a base without a trailing separator.
            // Example: base "C:\P" with "a.gra" gives "C:\a.gra", while "C:\P\" gives
            // "C:\P\a.gra". ProjectPath normally ends with one.
            if (!isRelative || oPath.StartsWith("."))
                return new Uri(new Uri(relativeTo), oPath).LocalPath;

            // The first two characters are compared, the drive part on Windows. A path on another
            // drive cannot be made relative, so a warning is logged and "" is returned.
            if (oPath.Length > 2 && relativeTo.Length > 2 && !oPath.Substring(0, 2).Equals(relativeTo.Substring(0, 2)))
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, StringTable.Editor_RelativePathDifferentDriver);
                return "";
            }

            // MakeRelativeUri returns forward slashes and escapes spaces as %20. Both are turned
            // back here. Example: base "C:\P\" with "C:\P\Graphics\My Screen.gra" gives
            // "Graphics\My Screen.gra".
            path = new Uri(relativeTo).MakeRelativeUri(new Uri(oPath)).OriginalString.Replace("/", "\\").Replace("%20", " ");

            return path;
        }

        public static string ChangePathMode(string path, string relativeTo, bool relative)
        {
            return ChangePathMode(path, relativeTo, relative, false);
        }

        /// <summary>
        /// Converts between relative and absolute form. With relative true, an empty result means
        /// the path could not be converted. allowMissingFileIfDirectoryExists lets a path to a file
        /// not yet written convert when its folder exists.
        /// </summary>
        public static string ChangePathMode(string path, string relativeTo, bool relative, bool allowMissingFileIfDirectoryExists)
        {
            string absPath;

            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            // '#' and '@' values are placeholders, not paths, and are returned unchanged in both
            // directions.
            if (path.StartsWith('#'))
                return path; // Preserve Placeholders

            if (path.StartsWith('@'))
                return path; // Preserve Annotation Placeholders

            if (!relative)
                return GetPathAbsolutFromProjectPath(path, relativeTo);

            // Only rooted paths can be made relative; a value already relative gives "".
            if (!Path.IsPathRooted(path))
                return string.Empty;

            // absPath is assigned only when the first two tests let evaluation reach it. Its value
            // is used only for the directory check.
            if (!File.Exists(path) &&
                (!allowMissingFileIfDirectoryExists ||
                 string.IsNullOrEmpty(absPath = Path.GetDirectoryName(path)) ||
                 !Directory.Exists(absPath)))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(relativeTo)) relativeTo = ProjectPath;
            // Path.GetRelativePath returns the path unchanged when it shares no root with the
            // base. Example: "C:\P\Tags\a.tg" against "C:\P\" gives "Tags\a.tg".
            return Path.GetRelativePath(relativeTo, path);
        }

        /// <summary>
        /// Retorna o caminho absoluto de um caminho relativo ao projeto (ou ao caminho informado).
        /// </summary>
        /// <param name="oPath">Caminho a ser convertido em absoluto.</param>
        /// <param name="relativeTo">Caminho base; quando vazio é usado o caminho do projeto.</param>
        /// <returns>Caminho absoluto, ou o próprio caminho em caso de erro.</returns>
        public static string GetPathAbsolutFromProjectPath(string oPath, string relativeTo = "")
        {
            // Empty or rooted input is returned as it is. Any exception from the Uri or Path calls
            // also returns the input unchanged, so callers cannot rely on the result being
            // absolute.
            string path;

            try
            {
                if (string.IsNullOrEmpty(oPath) || Path.IsPathRooted(oPath))
                {
                    path = oPath;
                }
                else if (!string.IsNullOrEmpty(relativeTo))
                {
                    path = new Uri(new Uri(relativeTo), oPath).LocalPath;
                }
                else if (ProjectPath.Contains('/'))
                {
                    // A project path containing '/' is combined first. It is normalised through
                    // Uri only when the result parses as an absolute URI; otherwise the combined
                    // string is kept.
                    var combinedPath = Path.Combine(ProjectPath, oPath);
                    var uri = new Uri(combinedPath, UriKind.RelativeOrAbsolute);

                    path = uri.IsAbsoluteUri ? uri.LocalPath : combinedPath;
                }
                else
                {
                    path = new Uri(new Uri(ProjectPath), oPath).LocalPath;
                }
            }
            catch
            {
                path = oPath;
            }

            return path;
        }

        /// <summary>
        /// Retorna a subpasta de um caminho completo.
        /// </summary>
        /// <param name="path">O caminho do qual devera retorna a subpasta.</param>
        /// <returns></returns>
        public static string GetFolderFromPath(string path)
        {
            // Returns the folder part with a trailing separator, "" for empty input and null for a
            // root such as "C:\".
            if (string.IsNullOrEmpty(path))
                return "";

            if (CrossPlataformHelper.IsUnixTypeOSPath(path))
            {
                var paths = path.Split('/');

                // All segments but the last are kept. Example: "/opt/p/Plant.prj" gives "/opt/p/",
                // and "/opt/p/" stays "/opt/p/".
                return string.Join('/', paths, 0, paths.Length - 1) + "/";
            }

            path = Path.GetDirectoryName(path);

            if (path == null)
                return null;

            if (path.EndsWith(Path.DirectorySeparatorChar))
            {
                return path;
            }

            path = path + Path.DirectorySeparatorChar;

            return path;
        }

        /// <summary>
        /// Retorna a S-TagName e D-TagName de um tag recebido como parâmetro.
        /// Recebe como parâmetro a coluna Comm String de um tag retirado do editor de tags.
        /// Obs.: Este método só deve ser utilizado para tags que possuem Comm String.
        /// </summary>
        public static string GetFullNameFromTagCommString(string CommString)
        {
            // CommString must contain at least one tab; without one, StringName[1] is out of
            // range. Only the first two fields are used and fields after the second tab are
            // dropped.
            string[] StringName;

            if (CommString == "")
                return "";

            StringName = CommString.Split('\t');

            return StringName[0] + "\\" + StringName[1];
        }

        /// <summary>
        /// Método que recupera o caminho parcial de um objeto que está inserido dentro de um outro objeto.
        /// Exemplo: "D-tag Name \t name do objeto1 \t name do objeto2". O retorno seria "name do objeto1 \t name do objeto2"
        /// </summary>
        /// <param name="NameString"></param>
        /// <returns></returns>
        public static string GetParcialPath(string NameString)
        {
            if (NameString == null)
                return "";

            string[] StringName;
            string PartialPath;
            int i;

            // The input is split on '/', the first segment is dropped and the rest is joined with
            // tabs. Example: "Tag/Obj1/Obj2" gives "Obj1\tObj2". Input without '/' gives "".
            StringName = NameString.Split('/');

            if (StringName.Length <= 1)
            {
                i = 2;
                PartialPath = "";
            }
            else
            {
                PartialPath = StringName[1];
                i = 2;
            }

            while (i < StringName.Length)
            {
                PartialPath = PartialPath + "\t" + StringName[i];
                i++;
            }

            return PartialPath;
        }

        /// <summary>
        /// Método que recupera o manager name a partir de um path
        /// </summary>
        /// <param name="path">Path a ser recuperado</param>
        /// <returns>Manager Name</returns>
        public static string GetManagerNameFromFullPath(string path)
        {
            if (path == null)
                return "";

            // Strips the Tags folder prefix by length and the extension. Example:
            // "C:\P\Tags\Mgr.tg" gives "Mgr". The path must contain a '.' after the Tags folder,
            // or Substring gets a negative length and throws. Each read of TagsPath also checks
            // and may create the folder.
            return path.Substring(TagsPath.Length, path.LastIndexOf('.') - TagsPath.Length);
        }

        /// <summary>
        /// Método que recupera o caminho de objetos composto pelos próprios nomes dos 
        /// objetos separado por '/'
        /// </summary>
        /// <param name="NameString"></param>
        public static string GetNamePath(string NameString)
        {
            if (NameString == null)
                return "";

            string[] StringName;
            string PartialPath;
            int i;

            // The same as GetParcialPath, splitting on '\' and joining with '/'. Example:
            // "Tag\Obj1\Obj2" gives "Obj1/Obj2".
            StringName = NameString.Split('\\');

            if (StringName.Length <= 1)
            {
                i = 2;
                PartialPath = "";
            }
            else
            {
                PartialPath = StringName[1];
                i = 2;
            }

            while (i < StringName.Length)
            {
                PartialPath = PartialPath + "/" + StringName[i];
                i++;
            }

            return PartialPath;
        }

        /// <summary>
        /// Every folder property goes through here. Reading one creates the folder when it is
        /// missing. The result ends with a separator, and "" is returned for an empty base or any
        /// failure, which is logged.
        /// </summary>
        private static string CreateSubFolder(string path, string subfolder)
        {
            char c;

            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    return "";
                }

                c = Path.DirectorySeparatorChar;

                if (CrossPlataformHelper.IsUnixTypeOSPath(path))
                {
                    c = '/';
                    // The folder constants use '\', so "Tags\Tags Group" becomes "Tags/Tags Group"
                    // under a Unix-style base.
                    subfolder = subfolder.Replace(@"\", "/");
                }

                // Example: "C:\P\" with "Tags" gives "C:\P\Tags\". The trailing separator is what
                // lets callers append names or strip this prefix by length.
                var dirPath = FormPath(path, subfolder + c);
                if (!DirectoryExists(dirPath))
                    Directory.CreateDirectory(dirPath);

                return dirPath;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex);
            }

            return "";
        }
        #endregion
        #region Paths de gráficos e documentos herdados

        /// <summary>
        /// Retorna o path de um documento evitando colocar os paths '\' e '/' duplicados.
        /// </summary>
        public static string ReturnCompiledGroupName(string docFullName, string dir)
        {
            return ReturnCompiledGroupName(docFullName, dir, true);
        }

        /// <summary>
        /// Retorna o path de um documento evitando colocar os paths '\' e '/' duplicados, manipulando os diretorios
        /// </summary>
        public static string ReturnCompiledGroupName(string docFullName, string dir, bool replaceChar)
        {
            // Returns the part of docFullName after dir and one separator, sanitised for the
            // compiler unless replaceChar is false. Empty input gives null. Example:
            // "Graphics\Area\Main" with "Graphics" gives "Area\Main".
            string compiledGroupName;
            int startPos = 0, min_pos = 0;

            if (string.IsNullOrEmpty(docFullName))
                return null;

            if (string.IsNullOrEmpty(dir))
                return null;

            // Database, OPC and PI documents are named without the "Driver" prefix. "Driver\OPC DA
            // Client" is therefore searched as "OPC DA Client".
            if (docFullName.StartsWith(DOC_DIRECTORY_DATABASE_OLD) ||
                docFullName.StartsWith(@"OPC ") ||
                docFullName.StartsWith(@"PI\") ||
                docFullName.StartsWith(@"PI/"))
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                    dir = dir.Replace(@"Driver/", "");
                else
                    dir = dir.Replace(@"Driver\", "");
            }

            // A document named with '/' is searched with '/' in dir as well.
            if ((docFullName.IndexOf("/") >= 0))
                dir = dir.Replace(@"\", "/");

            startPos = docFullName.IndexOf(dir);

            // The later of the first '/' and the first '\'. When it lies before dir, or dir is not
            // found, the whole name is kept.
            min_pos = Math.Max(docFullName.IndexOf(@"/"), docFullName.IndexOf("\\"));

            if (min_pos < 0 || min_pos < startPos || startPos < 0)
                compiledGroupName = docFullName;
            else
            {
                // The + 1 skips the separator after dir.
                startPos = startPos + dir.Length + 1;
                compiledGroupName = docFullName.Substring(startPos, docFullName.Length - startPos);
            }

            if (!replaceChar)
                return compiledGroupName;

            return ProjectFolderNameDiagnostics.SanitizeCompilerName(compiledGroupName);
        }
        #endregion
        #region Tags
        /// <summary>
        /// Caminho das Tags
        /// </summary>
        public static string TagsPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_TAGS); }
        }


        /// <summary>
        /// Caminho do Grupo de Tags
        /// </summary>
        public static string TagsGroupPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_TAGSGROUP); }
        }

        /// <summary>
        /// Caminho do Alarm Notification
        /// </summary>
        public static string AlarmNotificationPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_ALARMNOTIFICATION); }
        }

        /// <summary>
        ///  Anexa o caminho dos tags
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string AppendTagsPath(string fileName) => FormPath(TagsPath, fileName);

        #endregion

        #region Paths UDT
        /// <summary>
        /// Anexa o caminho dos DataTypes
        /// </summary>
        public static string AppendUDTPath(string fileName) => FormPath(UDTPath, fileName);

        /// <summary>
        /// Caminho dos DataTypes
        /// </summary>
        public static string UDTPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_DATATYPES); }
        }
        #endregion

        #region VXL
        /// <summary>
        /// Caminho dos VXL
        /// </summary>
        public static string VXLPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_VXL); }
        }
        #endregion

        #region Script
        /// <summary>
        /// Caminho dos Scripts
        /// </summary>
        public static string ServicePath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_SERVICE); }
        }
        #endregion

        #region LanguagePath   

        /// <summary>
        /// Caminho das Linguagens
        /// </summary>
        public static string LanguagePath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_LANGUAGE); }
        }
        #endregion

        #region EventsPath 
        /// <summary>
        /// Caminho dos Eventos
        /// </summary>
        public static string EventsPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_EVENTS); }
        }
        #endregion
        #region TunnelingPath
        /// <summary>
        /// Caminho dos Tunelamentos
        /// </summary>
        public static string TunnelingPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_TUNNELING); }
        }
        #endregion
        #region Graphics

        /// <summary>
        /// Caminho dos Graficos
        /// </summary>
        public static string GraphicsPath
        {
            get
            {
                if (string.IsNullOrEmpty(ProjectPath))
                    return "";

                return CreateSubFolder(ProjectPath, DOC_DIRECTORY_GRAPHICS);
            }
        }

        /// <summary>
        /// Caminho do Template.
        /// </summary>
        public static string TemplatesPath
        {
            get
            {
                if (string.IsNullOrEmpty(ProjectPath))
                    return "";

                return CreateSubFolder(ProjectPath, DOC_DIRECTORY_USEROBJECTS);
            }
        }

        /// <summary>
        /// Caminho de das bibliotecas de templates do sistema
        /// </summary>
        public static string SystemTemplatesPath
        {
            get
            {
                if (string.IsNullOrEmpty(ProjectPath))
                    return "";

                // The Templates folder is created by TemplatesPath, but this subfolder is not.
                return Path.Combine(TemplatesPath, DOC_DIRECTORY_SYSTEMTEMPLATES);
            }
        }

        /// <summary>
        /// Caminho das Imagens de Sistema na pasta de instalação
        /// </summary>
        public static string SystemImagesInstallPath
        {
            get { return AppendInstallPath("System Images"); }
        }

        public static string SystemImagesTemplateInstallPath
        {
            get { return Path.Combine(SystemImagesInstallPath, DOC_DIRECTORY_USEROBJECTS); }
        }

        /// <summary>
        /// Caminho das Imagens de Sistema no Projeto — pasta Images/System
        /// </summary>
        public static string SystemImagesPath
        {
            get
            {
                if (string.IsNullOrEmpty(ProjectPath))
                    return "";

                // Images is created by ImagesPath; "System" below it is not.
                return Path.Combine(ImagesPath, "System");
            }
        }

        public static bool IsSystemImagesRootPath(string path)
        {
            var systemImagesPath = SystemImagesPath;

            if (string.IsNullOrEmpty(path))
                return false;

            if (string.IsNullOrEmpty(systemImagesPath))
                return false;

            // Both sides lose trailing separators and use '\'. The match ignores case, so
            // "c:/p/images/system/" equals "C:\P\Images\System".
            return NormalizeDirectoryComparisonPath(path).Equals(NormalizeDirectoryComparisonPath(systemImagesPath), StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsSystemImagesPath(string path)
        {
            if (IsSystemImagesRootPath(path))
                return true;

            return IsSystemImagesChildPath(path);
        }

        public static bool IsSystemImagesChildPath(string path)
        {
            var systemImagesPath = SystemImagesPath;

            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(systemImagesPath))
                return false;

            // The appended separator makes "…\System\a.png" a child, while a sibling such as
            // "…\SystemX" is not.
            return NormalizeDirectoryComparisonPath(path).StartsWith(NormalizeDirectoryComparisonPath(systemImagesPath) + "\\", StringComparison.OrdinalIgnoreCase);
        }

        private static string NormalizeDirectoryComparisonPath(string path)
        {
            return path.TrimEnd('\\', '/').Replace('/', '\\');
        }

        /// <summary>
        /// Caminho de das bibliotecas de templates do sistema
        /// </summary>
        public static string SystemTemplatesInstallPath
        {
            get
            {
                    // The trailing separator is kept so callers can append file names directly.
                    return Path.Combine(InstallPath, @"System Templates\");
            }
        }
        
        /// <summary>
        /// Caminho das Imagens
        /// </summary>
        public static string ImagesPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_IMAGES); }
        }

        /// <summary>
        /// Caminho dos Vídeos
        /// </summary>
        public static string VideosPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_VIDEOS); }
        }

        /// <summary>
        /// Caminho da Biblioteca de Ícones
        /// </summary>
        public static string SymbolLibraryPath
        {
            get { return CreateSubFolder(InstallPath, DOC_DIRECTORY_SYMBOLLIBRARY); }
        }

        /// <summary>
        /// Caminho dos Databases.
        /// </summary>
        public static string DatabasePath
        {

            get {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    // The constant uses '\'; it is rebuilt with the platform separator, and any
                    // remaining '\' in the result becomes '/'.
                    return CreateSubFolder(ProjectPath, DOC_DIRECTORY_DATABASE.Replace(@"\", "" + Path.DirectorySeparatorChar)).Replace("\\", "/");
                }
                return CreateSubFolder(ProjectPath, DOC_DIRECTORY_DATABASE);
            }
        }

        /// <summary>
        /// Caminho das Linguaguens.
        /// </summary>
        public static string LanaguagePath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_LANGUAGE); }
        }

        /// <summary>
        /// Caminho dos Drivers OPC DA.
        /// </summary>
        public static string OPCDAClientPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_OPCDA); }
        }

        /// <summary>
        /// Caminho dos Drivers OPC UA.
        /// </summary>
        public static string OPCUAClientPath
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    return CreateSubFolder(ProjectPath, DOC_DIRECTORY_OPCUA).Replace("\\", "/");
                }
                return CreateSubFolder(ProjectPath, DOC_DIRECTORY_OPCUA);
            }
        }

        /// <summary>
        /// Caminho dos Drivers OPC HDA.
        /// </summary>
        public static string OPCHDAClientPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_OPCHDA); }
        }

        /// <summary>
        /// Caminho dos Históricos.
        /// </summary>
        public static string HistoryPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_HISTORY); }
        }

        /// <summary>
        /// Caminho dos Arquivos do Recipe.
        /// </summary>
        public static string RecipePath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_RECIPE); }
        }

        /// <summary>
        /// Caminho dos Arquivos do Report.
        /// </summary>
        public static string ReportPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_REPORTS); }
        }

        /// <summary>
        /// Caminho dos Arquivos do Report.
        /// </summary>
        public static string ReportV2Path
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_REPORTS_V2); }
        }

        /// <summary>
        /// Pasta base dos arquivos gerados pelos Reports: a pasta do projeto.
        /// </summary>
        public static string BaseFolder
        {
            get { return ProjectPath; }
        }

        /// <summary>
        /// Caminho dos arquivos gerados pelos Reports.
        /// </summary>
        public static string ReportDataPath
        {
            get { return CreateSubFolder(ReportPath, "ReportData"); }
        }

        /// <summary>
        /// Caminho das imagens dos gráficos dos Reports.
        /// </summary>
        public static string ChartsPath
        {
            get { return CreateSubFolder(ReportDataPath, "Charts"); }
        }

        /// <summary>
        /// Caminho dos dados dos Reports.
        /// </summary>
        public static string DataPath
        {
            get { return CreateSubFolder(ReportDataPath, "Data"); }
        }

        /// <summary>
        /// Caminho dos outros arquivos dos Reports.
        /// </summary>
        public static string OtherPath
        {
            get { return CreateSubFolder(ReportDataPath, "Other"); }
        }

        /// <summary>
        /// Caminho dos Arquivos do FunctionLibrary.
        /// </summary>
        public static string FunctionLibraryPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_FUNCTIONLIBRARY); }
        }

        /// <summary>
        /// Caminho dos Arquivos do PI.
        /// </summary>
        public static string PIPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_PI); }
        }

        /// <summary>
        /// Caminho dos Drivers.
        /// </summary>
        public static string DriverPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_DRIVER); }
        }

        /// <summary>
        /// Caminho dos Arquivos de Alarme
        /// </summary>
        public static string AlarmsPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_ALARMS); }
        }

        /// <summary>
        /// Caminho dos Regras Nebuladas
        /// </summary>
        public static string RuleBasedSystemPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_RULEBASEDSYSTEM); }
        }

        /// <summary>
        /// Caminho do Machine Learning
        /// </summary>
        public static string MachineLearningPath
        {
            get { return CreateSubFolder(ProjectPath, DOC_DIRECTORY_MACHINELEARNING); }
        }

        /// <summary>
        /// Caminho das Receitas do BR Optimus.
        /// </summary>
        public static string BROptimusRecipePath
        {
            get
            {
                // The recipe folder is "Projetos" beside the project folder's parent. Example:
                // "C:\A\P\" gives "C:\A\Projetos", and that folder is not created. Only a project
                // at a root falls back to the project's Recipe folder. An empty ProjectPath makes
                // DirectoryInfo throw.
                DirectoryInfo path = new DirectoryInfo(ProjectPath);
                
                if (path == null || path.Parent == null)
                    return CreateSubFolder(ProjectPath, DOC_DIRECTORY_RECIPE);

                return Path.Combine(path.Parent.FullName, "Projetos");

            }
        }
        #endregion

        #region Projeto
        /// <summary>
        /// Retorna o caminho completo do arquivo do projeto consolidado com o path 
        /// do projeto
        /// </summary>
        public static string AppendProjectPath(string fileName) => FormPath(ProjectPath, fileName);

        /// <summary>
        /// Caminho completo do arquivo de projeto.
        /// </summary>
        public static string Project
        {
            get
            {
                if (string.IsNullOrEmpty(_projectFile))
                    return "";

                // Example: ProjectPath "C:\P\" and _projectFile "Plant" give "C:\P\Plant.prj".
                return AppendProjectPath(_projectFile) + "." + PROJECT_EXT;
            }
            set
            {
                // Splits a full .prj path into the name without extension and its folder with a
                // trailing separator. Example: "C:\P\Plant.prj" gives "Plant" and "C:\P\". Many
                // paths here rely on that trailing separator.
                _projectFile = GetNameFromPath(value);
                _projectPath = GetFolderFromPath(value);
            }
        }

        /// <summary>
        /// Nome do arquivo do projeto.
        /// </summary>
        public static string ProjectFile
        {
            get
            {
                if (_projectFile == null)
                    return "";
                return _projectFile;

            }
            set
            {
                _projectFile = value;
            }
        }

        /// <summary>
        /// Caminho do projeto
        /// </summary>
        public static string ProjectPath
        {
            get
            {
                if (_projectPath == null)
                    return "";
                return _projectPath;
            }
            set
            {
                _projectPath = value;
            }
        }

        public static string ABLogFile
        {
            get
            {
                return AppendInstallPath("driver_ab.log");
            }
        }

        /// <summary>
        /// Caminho do arquivo siderCar
        /// </summary>
        public static string ProjectInfoPath
        {
            get
            {
                // Reads the field directly, so a project must have been set; a null field makes
                // Path.Combine throw.
                return Path.Combine(_projectPath, "ProjectInfo.proj");
            }
        }
        #endregion

        #region Editor Nome de Documentos
        public static bool verifyDocName(string sDocName)
        {
            // Only the first character is restricted: it may be any non-digit, including a space
            // or punctuation. The rest may be word characters, '.' or '-'. An empty name fails and
            // null throws.
            string sPattern = @"^[^0-9][\w.-]*$";
            return Regex.IsMatch(sDocName, sPattern);
        }

        /// <summary>
        /// ASCII letters, digits and '_' only, at least one character.
        /// </summary>
        private static Regex _validePath = new Regex("^[_A-Za-z0-9]+$");

        public static Regex ValidPath
        {
            get { return _validePath; }
        }

        /// <summary>
        /// Metodo responsável por validar o nome do documento escolhido pelo usuario dentro do editor,
        /// removendo espaços em branco e o nome repetido em caso de arquivos com pastas iguais.
        /// </summary>
        /// <param name="sEditorName">Nome do arquivo</param>
        /// <returns></returns>
        public static string getValidEditorName(string sEditorName)
        {
            // Only spaces become underscores; other characters are left as they are.
            return sEditorName.Replace(' ', '_');
        }

        /// <summary>
        /// Rewrites the list in place, keeping only the text after the last '/' or '\'. Example:
        /// "Area/Sub\Main" gives "Main".
        /// </summary>
        public static void GetNameWithoutFolders(IList<string> docs)
        {
            var position = 0;

            for (var i = 0; i < docs.Count(); i++)
            {
                position = Math.Max(docs[i].LastIndexOf("/"), docs[i].LastIndexOf("\\"));

                // A separator at index 0 is left as it is, so "\Main" is not changed.
                if (position > 0)
                {
                    // The substring still starts with the separator; the replaces below remove it.
                    docs[i] = docs[i].Substring(position, docs[i].Length - position);

                    docs[i] = docs[i].Replace(@"\", "");
                    docs[i] = docs[i].Replace(@"/", "");
                }
            }

        }

        /// <summary>
        /// Metodo responsavel por recuperar os nomes dos documentos 
        /// </summary>
        /// <param name="path">caminho principal</param>
        /// <param name="serviceNames">lista contendo o nome dos documentos</param>
        public static void GetDocuments(string path, IList<string> serviceNames, string extension)
        {
            // Recursive, subfolders first, adding bare names without folder or extension. The same
            // name in two folders is added twice. extension is a search pattern such as
            // "*.script".
            foreach (var directory in GetDirectories(path))
                GetDocuments(directory, serviceNames, extension);

            foreach (var file in GetFiles(path, extension))
                serviceNames.Add(GetNameFromPath(file));
        }

        /// <summary>
        /// Metodo responsavel por limpar o cache de script 
        /// </summary>
        public static void CleanServiceCache()
        {
            if (_serviceNames != null)
            {
                _serviceNames.Clear();
                _serviceNames = null;
            }
        }

        /// <summary>
        /// Metodo responsavel por resetar todos os caches
        /// </summary>
        public static void ResetCache()
        {
            CleanServiceCache();
            LogicalCompiler.ResetCacheAssemblies();
        }

        static List<string> _serviceNames;
        /// <summary>
        /// Built on first call and kept until CleanServiceCache or ResetCache. The same list
        /// instance is returned each time, so changes made by a caller change the cache.
        /// </summary>
        public static List<string> GetServiceNames()
        {
            if (_serviceNames == null)
            {
                _serviceNames = new List<string>();
                GetDocuments(ServicePath, _serviceNames, "*." + Paths.FILE_EXTENSION_SERVICE);
            }
            return _serviceNames;
        }

        /// <summary>
        /// Metodo responsavel por recuperar os nomes dos documentos com sub pastas
        /// </summary>
        /// <param name="path"></param>
        /// <param name="docsNames"></param>
        /// <param name="extension"></param>
        /// <param name="subFolderPath"></param>
        public static void GetDocumentsWithSubFolders(string path, IList<string> docsNames, string extension, string subFolderPath)
        {
            string[] subFolder;

            if (docsNames == null)
            {
                docsNames = new List<string>();
            }

            var directories = GetDirectories(path);

            if (directories != null)
            {
                foreach (var directory in directories)
                {
                    // windows e linux           
                    if (directory.Contains('/'))
                        subFolder = directory.Split('/');
                    else// windows
                        subFolder = directory.Split('\\');

                    // Names are built relative to the first folder. Example: a file "Main" in
                    // subfolder "Area" is added as "Area\Main" on Windows.
                    GetDocumentsWithSubFolders(directory, docsNames, extension, (subFolderPath == "" ? "" : subFolderPath + Path.DirectorySeparatorChar) + subFolder[subFolder.Length - 1]);
                }
            }

            var files = GetFiles(path, extension);
            if (files != null)
            {
                foreach (var file in files)
                    docsNames.Add((subFolderPath == "" ? "" : subFolderPath + Path.DirectorySeparatorChar) + GetNameFromPath(file));
            }
        }

        /// <summary>
        /// Metodo responsavel por buscar arquivos nas subpastas em uma determinada pasta
        /// </summary>
        /// <param name="pathFolder"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string FindFileInSubFolder(string pathFolder, string fileName)
        {
            // Depth-first search for an exact, case-sensitive name; the first match in enumeration
            // order wins. A missing folder or no match gives "".
            var pathFile = "";

            var pDinfo = new DirectoryInfo(pathFolder);

            if (!pDinfo.Exists)
                return pathFile;

            var fileSystemInfos = pDinfo.GetFileSystemInfos();

            for (var i = 0; i < fileSystemInfos.Length; i++)
            {
                var fsinfo = fileSystemInfos[i];

                if (fileName == fsinfo.Name)
                {
                    return fsinfo.FullName;
                }

                if ((fsinfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    pathFile = FindFileInSubFolder(fsinfo.FullName, fileName);

                    if (!string.IsNullOrEmpty(pathFile))
                        return pathFile;
                }
            }

            return pathFile;
        }
        #endregion

        #region Funcões File
        /// <summary>
        /// Opens a stream for reading or writing. Outside remote mode it is a plain FileStream. In
        /// a remote viewer, graphics, template and language files are read from the local copy when
        /// it exists. Anything else goes through the file service as an RStream.
        /// </summary>
        public static Stream GetStream(string path, FileMode mode)
        {
            Stream hRdStrm;
            hRdStrm = null;

            try
            {
                if (!ConfigSuite.RuntimeConfiguration.Program.IsRemote)
                {
                    hRdStrm = new FileStream(path, mode);
                }
                else
                {
                    if (ConfigSuite.RuntimeConfiguration.Program.IsRemoteViewer)
                    {
                        string ext = Path.GetExtension(path);
                        // Path.GetExtension returns the dot, so the list entries carry it. The
                        // match is case-sensitive: ".GRA" is not taken as a local copy.
                        if (_remoteExtensions.Contains(ext))
                        {
                            // GetRemotePath returns null for paths outside the project folder. The
                            // path itself is then tried as the local copy.
                            string remotePath = GetRemotePath(path);

                            if (string.IsNullOrEmpty(remotePath))
                                remotePath = path;

                            // When the local copy is missing, hRdStrm stays null and the file
                            // service below is used.
                            if (File.Exists(remotePath))
                                hRdStrm = new FileStream(remotePath, mode);
                        }
                    }

                    if (hRdStrm == null)
                    {
                        // An existing client is closed and recreated, so the stream starts on a
                        // new connection.
                        if (fileServiceClient != null)
                        {
                            FinalizeClient();
                            InitializeClient();
                        }
                        hRdStrm = new RStream(path, fileServiceClient, false);
                    }
                }
            }
            catch (IOException ex)
            {
                // Only a file held by another process is retried, recognised by the English or
                // Portuguese ending of the system message. Every other IOException is rethrown
                // unchanged.
                if (ex.Message == null || (!ex.Message.EndsWith("outro processo.") && !ex.Message.EndsWith("another process.")))
                {
                    throw;
                }

                try
                {
                    // One retry after 100 ms, giving the other process time to release the file. A
                    // second failure propagates to the caller.
                    Thread.Sleep(100);

                    if (ConfigSuite.RuntimeConfiguration.Program.IsRemote)
                    {
                        if (fileServiceClient != null)
                        {
                            FinalizeClient();
                            InitializeClient();
                        }
                        hRdStrm = new RStream(path, fileServiceClient, false);
                    }
                    else
                    {
                        hRdStrm = new FileStream(path, mode);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            return hRdStrm;
        }

        /// <summary>
        /// Unlike the two-argument overload, a missing local file returns null instead of throwing.
        /// In remote mode an image already held in the RStream image cache is reused, unless
        /// reuseImgStream is false.
        /// </summary>
        public static Stream GetStream(string path, FileMode mode, FileAccess access, bool isImageStream = false, bool reuseImgStream = true)
        {
            Stream hRdStrm;
            hRdStrm = null;

            if (!ConfigSuite.RuntimeConfiguration.Program.IsRemote)
            {
                if (Exists(path))
                    return new FileStream(path, mode, access);
                return null;
            }

            if (reuseImgStream)
                RStream.VerifyImagesCache(path, out hRdStrm);
            if (hRdStrm != null)
                return hRdStrm;

            if (ConfigSuite.RuntimeConfiguration.Program.IsRemoteViewer)
            {
                if (!string.IsNullOrEmpty(path) && path.StartsWith(ImagesPath))
                {
                    // ImagesPath ends with a separator, so the remainder has no leading one. A
                    // leading separator would make Path.Combine drop RemoteImagesPath. Example:
                    // "C:\P\Images\a.png" gives "a.png" under the remote images folder.
                    string uri = path.Substring(ImagesPath.Length);
                    string localPath = Path.Combine(RemoteImagesPath, uri);
                    if (File.Exists(localPath))
                        return new FileStream(localPath, mode, access);
                }
            }

            // Uses the current client as it is, without the reconnect done by the other overload.
            return new RStream(path, fileServiceClient, isImageStream);
        }

        /// <summary>
        /// Uses the file service only in a remote runtime. A missing local folder or any exception
        /// gives an empty array, and the exception is logged.
        /// </summary>
        public static string[] GetDirectories(string path)
        {
            string[] dirs = null;
            try
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime && ConfigSuite.RuntimeConfiguration.Program.IsRemote)
                {
                    InitializeClient();
                    dirs = fileServiceClient.GetDirectories(path);
                }
                else
                {
                    if (Directory.Exists(path))
                        dirs = Directory.GetDirectories(path);
                    else
                        dirs = new string[0];
                }
            }
            catch (Exception ex)
            {
                dirs = new string[0];
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, string.Format(StringTable.GetDirectoriesError, path, ex.Message));
            }
            return dirs;
        }

        public static string[] GetFiles(string path, string extension)
        {
            string[] files = null;

            try
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime && ConfigSuite.RuntimeConfiguration.Program.IsRemote)
                {
                    InitializeClient();
                    files = fileServiceClient.GetFiles(path, extension);
                }
                else
                {
                    if (Directory.Exists(path))
                        files = Directory.GetFiles(path, extension);
                    else
                        files = new string[0];
                }
            }
            catch (Exception ex)
            {
                files = new string[0];
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, string.Format(StringTable.GetDirectoriesError, path, ex.Message));
            }

            return files;
        }
        public static string[] GetFiles(string path, string extension, SearchOption options)
        {
            string[] files = null;

            try
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime && ConfigSuite.RuntimeConfiguration.Program.IsRemote)
                {
                    InitializeClient();
                    files = fileServiceClient.GetFiles(path, extension, options);
                }
                else
                {
                    // No existence check in this branch: a missing folder throws, and the catch
                    // below turns it into an empty array.
                    files = Directory.GetFiles(path, extension, options);
                }
            }
            catch (Exception ex)
            {
                files = new string[0];
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, string.Format(StringTable.GetDirectoriesError, path, ex.Message));
            }

            return files;
        }

        /// <summary>
        /// In the editor this is a plain File.Exists. At runtime the order is: the local copy kept
        /// beside the install folder, then the one-minute cache, then the file service or the local
        /// disk. The answer is then cached under the upper-cased path.
        /// </summary>
        public static bool Exists(string path)
        {
            bool exists;

            if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
            {
                return File.Exists(path);
            }

            // A local copy that exists answers true at once, and the cache is not touched.
            if (ExistLocalViewer(path))
                return true;

            // CheckCache returns the stored flag, so only a cached true ends the lookup here. A
            // path cached as missing is queried again on every call, and its entry keeps the first
            // result until it expires.
            if (CheckCache(path, out exists))
                return exists;

            if (ConfigSuite.RuntimeConfiguration.Program.IsRemote)
            {
                InitializeClient();
                exists = fileServiceClient.Exists(path);
            }
            else
            {
                exists = File.Exists(path);
            }

            // The cache is set to null by FinalizeCacheThread, so it is rebuilt on the first check
            // that follows.
            if (_directoryFileCache == null)
                _directoryFileCache = new Dictionary<string, Tuple<bool, DateTime>>();
            // The lock is taken on a local reference because the field can be replaced or set to
            // null while this thread waits. Monitor.Exit must go to the object that was entered.
            var tmpCache = _directoryFileCache;
            var lockTaken = false;

            try
            {
                Monitor.Enter(tmpCache, ref lockTaken);
                // Another thread can store the same key between the lookup above and this lock.
                // Dictionary.Add throws on a duplicate key, so the key is tested again under the
                // lock.
                if (!_directoryFileCache.ContainsKey(path.ToUpper()))
                {
                    // The sweeper task starts with the first entry and is not started again while
                    // tokenSource is set.
                    if (tokenSource == null)
                    {
                        tokenSource = new CancellationTokenSource();
                        Task.Run(() => CheckCacheTime(), tokenSource.Token);
                    }
                    // Example: an entry added 30 s after a sweep expires at 90 s. With sweeps
                    // every 60 s it is removed at 120 s, so an answer can stay cached for up to
                    // about two minutes.
                    _directoryFileCache.Add(path.ToUpper(), new Tuple<bool, DateTime>(exists, DateTime.Now + _cacheTime));
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(tmpCache);
            }

            return exists;
        }

        /// <summary>
        /// Reading ImagesPath, GraphicsPath, FunctionLibraryPath and LanaguagePath creates those
        /// project folders if they are missing. Every runtime Exists call therefore touches the
        /// disk this way. The first matching prefix wins.
        /// </summary>
        public static bool ExistLocalViewer(string path)
        {
            var exists = false;

            string localPath = null;
            if (path.StartsWith(ImagesPath))
            {
                localPath = path.Substring(ImagesPath.Length);
                localPath = Path.Combine(RemoteImagesPath, localPath);
            }
            else if (path.StartsWith(GraphicsPath))
            {
                localPath = path.Substring(GraphicsPath.Length);
                localPath = Path.Combine(RemoteGraphicsPath, localPath);
            }
            else if (path.StartsWith(FunctionLibraryPath))
            {
                localPath = path.Substring(FunctionLibraryPath.Length);
                localPath = Path.Combine(RemoteFunctionLibraryPath, localPath);
            }
            else if (path.StartsWith(LanaguagePath))
            {
                localPath = path.Substring(LanaguagePath.Length);
                localPath = Path.Combine(RemoteLanguagePath, localPath);
            }
            // A path under none of the four folders gives false, so the caller goes on to the
            // cache.
            if (localPath != null)
                exists = File.Exists(localPath);

            return exists;
        }

        /// <summary>
        /// Directory checks follow the same order as Exists, except the local-copy check. They
        /// share one cache with file checks, keyed by the upper-cased path. A path already cached
        /// as an existing file therefore answers true here too.
        /// </summary>
        public static bool DirectoryExists(string path)
        {
            bool exists;

            if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
            {
                return Directory.Exists(path);
            }

            if (CheckCache(path, out exists))
                return exists;

            if (ConfigSuite.RuntimeConfiguration.Program.IsRemote)
            {
                InitializeClient();
                exists = fileServiceClient.DirectoryExists(path);
            }
            else
            {
                exists = Directory.Exists(path);
            }

            if (_directoryFileCache == null)
                _directoryFileCache = new Dictionary<string, Tuple<bool, DateTime>>();
            var tmpCache = _directoryFileCache;
            var lockTaken = false;

            try
            {
                Monitor.Enter(tmpCache, ref lockTaken);
                if (!_directoryFileCache.ContainsKey(path.ToUpper()))
                {
                    if (tokenSource == null)
                    {
                        tokenSource = new CancellationTokenSource();
                        Task.Run(() => CheckCacheTime(), tokenSource.Token);
                    }
                    _directoryFileCache.Add(path.ToUpper(), new Tuple<bool, DateTime>(exists, DateTime.Now + _cacheTime));
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(tmpCache);
            }

            return exists;
        }
        #endregion

        #region Paths/Redundancia
        /// <summary>
        /// Método que configura a porta do servidor de redundância.
        /// </summary>
        /// <param name="value"></param>
        public static int? RedundancyServerPort
        {
            get
            {
                return _redundancyServerPort;
            }
            set
            {
                _redundancyServerPort = value;
            }
        }
        /// <summary>
        /// Método que retorna o caminho do projeto setado para a variável _redundancyProjectPath no formulário do Suite Project.
        /// </summary> 
        /// <returns>Retorna o caminho do projeto</returns>
        public static string RedundancyProjectPath
        {
            get
            {
                // The default is the project folder joined with the project name. Example: "C:\P\"
                // and "Plant" give "C:\P\Plant".
                if (string.IsNullOrEmpty(_redundancyProjectPath))
                    return DefaultProjectPath;
                return
                    _redundancyProjectPath;
            }
            set { _redundancyProjectPath = value; }
        }
        /// <summary>
        /// Método que retorna a string do caminho de log da variável _logerPath CASO o caminho não seja nulo ou vazio.
        /// </summary>
        /// <returns>Retorna o caminho do log</returns>;
        public static string RedundancyLoggerPath
        {
            get
            {
                if (string.IsNullOrEmpty(_loggerPath))
                    return DefaultLoggerPath;
                return _loggerPath;
            }
            set
            {
                // Compared with the getter, which returns the default when unset. Setting the
                // current default while unset stores nothing, so the path keeps following
                // ProjectPath.
                if (RedundancyLoggerPath != value)
                    _loggerPath = value;
            }
        }
        #endregion

        /// <summary>
        /// Nome da pasta de controles .Net importados.
        /// </summary>
        public const string ImportedControlsFolder = "Imported .Net Controls";

        /// <summary>
        /// Caminho da pasta de NetControl.
        /// </summary>
        public static string NetControlPath
        {
            get
            {
                // GraphicsPath ends with a separator, so plain concatenation gives
                // "…\Graphics\Imported .Net Controls". This folder itself is not created.
                return GraphicsPath + ImportedControlsFolder;
            }
        }

        /// <summary>
        /// Removes the diacritics.
        /// </summary>
        /// <returns>The diacritics.</returns>
        /// <param name="text">Text.</param>
        public static string RemoveDiacritics(string text)
        {
            // FormD splits accented letters into a base letter and combining marks, the marks are
            // dropped, and FormC recomposes the rest. Example: "Ação" gives "Acao". Letters with
            // no decomposition, such as "ø", stay.
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            var normalizedString = text.Normalize(NormalizationForm.FormD);

            var stringBuilder = new StringBuilder();
            foreach (var c in normalizedString)
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    stringBuilder.Append(c);

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// The folder loses every occurrence of the project path, and the file name keeps only
        /// ASCII letters, digits, '.', '_', space, '(', ')' and '-'. Example: "C:\P\Images\Bomba
        /// ç1.png" gives "Images\Bomba 1.png".
        /// </summary>
        public static string ConverterImageWebPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return "";

            var dafaultPath = Path.GetDirectoryName(path);

            var wPath = Path.GetFileName(path);

            Regex rgx = new Regex("[^a-zA-Z0-9._ ()-]");
            wPath = rgx.Replace(wPath, "");

            dafaultPath = dafaultPath.Replace(ProjectPath, "");

            return dafaultPath + Path.DirectorySeparatorChar + wPath;
        }

        #region Private Helpers
        /// <summary>
        /// Each value pairs the existence flag with its expiry time. Keys are upper-cased paths, so
        /// paths that differ only in letter case share one entry.
        /// </summary>
        private static Dictionary<string, Tuple<bool, DateTime>> _directoryFileCache = new Dictionary<string, Tuple<bool, DateTime>>();
        /// <summary>
        /// One minute. CheckCacheTime also sleeps 60 s between sweeps, so an entry lives between
        /// one and two minutes.
        /// </summary>
        static TimeSpan _cacheTime = new TimeSpan(0, 1, 0);
        static CancellationTokenSource tokenSource = null;
        /// <summary>
        /// A missing key and any exception both give false. Callers cannot tell "not cached" from
        /// "cached as missing", which is why only true is served from the cache.
        /// </summary>
        private static bool CheckCache(string path, out bool exists)
        {
            exists = false;
            try
            {
                var tmpCache = _directoryFileCache;
                if (tmpCache != null)
                {
                    lock (tmpCache)
                    {
                        if (tmpCache.ContainsKey(path.ToUpper()))
                            exists = tmpCache[path.ToUpper()].Item1;
                    }
                }
            }
            catch (Exception)
            {
                exists = false;
            }

            return exists;
        }

        /// <summary>
        /// Background sweep that drops expired cache entries. It runs until the program-wide abort
        /// flag is set or the token is cancelled. Any other exception ends the task quietly.
        /// </summary>
        private static void CheckCacheTime()
        {
            CancellationToken token;
            Dictionary<string, Tuple<bool, DateTime>> tempDictionary;
            bool lockTempCache;

            try
            {
                while (!ConfigSuite.RuntimeConfiguration.Program.AbortAllGraphicsThreads)
                {
                    if (tokenSource != null)
                    {
                        token = tokenSource.Token;

                        if (token.IsCancellationRequested)
                        {
                            token.ThrowIfCancellationRequested();
                        }
                    }

                    if (_directoryFileCache == null)
                    {
                        _directoryFileCache = new Dictionary<string, Tuple<bool, DateTime>>();
                    }

                    // The field is copied to a local so the lock taken and the lock released are
                    // on the same dictionary.
                    tempDictionary = _directoryFileCache;
                    lockTempCache = false;

                    try
                    {
                        Monitor.Enter(tempDictionary, ref lockTempCache);
                        // The keys are copied first because removing entries while enumerating
                        // Dictionary.Keys throws InvalidOperationException.
                        List<string> lstkeys = new List<string>(_directoryFileCache.Keys);
                        var i = (lstkeys.Count - 1);
                        for (; i > -1; i--)
                        {
                            var wKey = lstkeys[i];
                            if (_directoryFileCache[wKey].Item2 < DateTime.Now)
                            {
                                _directoryFileCache.Remove(wKey);
                            }
                        }
                    }
                    finally
                    {
                        if (lockTempCache)
                            Monitor.Exit(tempDictionary);
                    }

                    // The sweep interval. Cancellation is only seen at the top of the loop, so
                    // stopping can take up to 60 s.
                    Thread.Sleep(60000);
                }
            }
            catch (OperationCanceledException)
            {
                // Clearing tokenSource lets the next cache insert start a new sweeper.
                tokenSource = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the sweeper and drops the cache. Exists and DirectoryExists rebuild the cache on
        /// their next call.
        /// </summary>
        public static void FinalizeCacheThread()
        {
            // This flag ends the sweep loop on its next pass even if the task never observes the
            // cancellation. It is a program-wide setting, not a field of this class.
            ConfigSuite.RuntimeConfiguration.Program.AbortAllGraphicsThreads = true;
            if (tokenSource != null)
                tokenSource.Cancel();
            if (_directoryFileCache != null)
            {
                _directoryFileCache.Clear();
                _directoryFileCache = null;
            }
        }
        #endregion

        #region Region Paths
        /// <summary>
        /// Maps a path under the project folder to the same relative path under the remote projects
        /// folder, in a subfolder named after the project file. Example: ProjectPath "C:\P\",
        /// ProjectFile "Plant" and "C:\P\Graphics\a.gra" give
        /// "&lt;RemoteProjectsPath&gt;\Plant\Graphics\a.gra". Paths outside the project give null.
        /// </summary>
        public static string GetRemotePath(string path)
        {
            // The prefix test is case-sensitive. It relies on ProjectPath ending with a separator;
            // otherwise the remainder would start with one and Path.Combine would return the
            // remainder alone.
            if (path.StartsWith(ProjectPath))
            {
                path = path.Substring(ProjectPath.Length);
                path = Path.Combine(RemoteProjectsPath, ProjectFile, path);
                return path;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Lists one level for a folder browser. The value is true for folders and false for files.
        /// With no folder, Windows lists fixed drives under "My Computer", and other systems return
        /// "/" with an empty list.
        /// </summary>
        public static MapField<string, bool> GetNodeNames(string dirPath, bool showFiles, ref string topNode, string[] extensions)
        {
            MapField<string, bool> nameList = new MapField<string, bool>();

            if (string.IsNullOrEmpty(dirPath))
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    topNode = "My Computer";
                    foreach (DriveInfo drive in DriveInfo.GetDrives())
                    {
                        if (drive.DriveType == DriveType.Fixed)
                        {
                            nameList.Add(drive.Name, true);
                        }
                    }
                }
                else
                {
                    topNode = "/";
                }
            }
            else
            {
                topNode = "";
                // Local disk only, with no file service branch. A missing folder throws here.
                string[] dirs = Directory.GetDirectories(dirPath);
                if (dirs != null)
                    foreach (string dir in dirs)
                        nameList.Add(dir, true);

                if (showFiles)
                {
                    if (extensions != null && extensions.Length > 0)
                    {

                        foreach (var extension in extensions)
                        {
                            if (!string.IsNullOrEmpty(extension))
                            {
                                // Each extension carries its own dot, as in ".gra". MapField.Add
                                // throws on a duplicate key, so two patterns that match the same
                                // file raise an exception.
                                string[] files = Directory.GetFiles(dirPath, "*" + extension);

                                foreach (string file in files)
                                    nameList.Add(file, false);
                            }
                        }
                    }
                    else
                    {
                        string[] files = Directory.GetFiles(dirPath);
                        foreach (string file in files)
                            nameList.Add(file, false);
                    }
                }
            }
            return nameList;
        }

        public static MapField<string, bool> GetNodeNames(string dirPath, bool showFiles, ref string topNode, string extension)
        {
            // An empty extension becomes null, which lists every file.
            return GetNodeNames(dirPath, showFiles, ref topNode, string.IsNullOrEmpty(extension) ? null : new string[] { extension });
        }
    }
}
