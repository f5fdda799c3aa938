using ConfigSuite;
using Kernel.Messages;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Kernel.Helpers
{
    public abstract class LinuxHelper
    {
        /// <summary>
        /// Verifica se o processo atual tem privilégios de superusuário no Linux
        /// </summary>
        /// <returns>True se o processo atual está sendo executado como root; false se a verificação falhar</returns>
        public static bool IsCurrentProcessAdmin()
        {
            try
            {
                // Effective UID 0 means root; geteuid reflects sudo or setuid elevation, not the
                // real UID of the login user.
                return NativeMethods.geteuid() == 0;
            }
            catch (System.Exception ex)
            {
                System.Console.ForegroundColor = ConsoleColor.Red;
                System.Console.WriteLine($"Error checking for sudo privileges: {ex.Message}");
                System.Console.ResetColor();
                // Any failure, such as libc not loading, is treated as not admin.
                return false;
            }
        }

        /// <summary>
        /// Modifica as permissões de um arquivo no Linux usando o comando chmod
        /// </summary>
        /// <param name="filePath">Caminho para o arquivo</param>
        /// <param name="permissions">Permissões a serem definidas (em formato octal ou simbólico)</param>
        public static void ChangeFilePermissions(string filePath, string permissions)
        {
            // ArgumentList passes each value as a separate argument with no shell, so spaces or
            // shell characters in the path stay literal.
            var processStartInfo = new ProcessStartInfo
            {
                FileName = "chmod",
                ArgumentList = { permissions, filePath },
                UseShellExecute = false,
                CreateNoWindow = true
            };

            using var process = new Process { StartInfo = processStartInfo };
            // The exit code is never read, so a failed chmod (missing file, no rights) goes
            // unnoticed by the caller.
            process.Start();
            process.WaitForExit();
        }

        /// <summary>
        /// Altera as permissões de um arquivo de forma que todos os usuários tenham permissão para leitura e escrita
        /// </summary>
        /// <param name="filePath">Caminho para o arquivo</param>
        public static void GrantAllUsersWriteFilePermission(string filePath)
        {
            // Adiciona permissão de escrita para todos os usuários e mantém o owner e grupo atuais
            ChangeFilePermissions(filePath, "a+w");
        }

        /// <summary>
        /// Altera as permissões de um arquivo de forma que todos os usuários tenham permissão para execução
        /// </summary>
        /// <param name="filePath">Caminho para o arquivo</param>
        public static void SetFileExecutablePermission(string filePath)
        {
            // Adiciona permissão de execução para todos os usuários
            ChangeFilePermissions(filePath, "+x");
        }

        /// <summary>
        /// Manipula exceções ocorridas no ambiente Linux 
        /// </summary>
        /// <param name="sModuleError">Erro a ser exibido na exceção</param>
        public static void HandleLinuxNotImplementedException(string sModuleError)
        {
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System, string.Format(ConfigSuite.Internationalization.StringTable.NotImplemented_Linux, sModuleError));
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(string.Format(ConfigSuite.Internationalization.StringTable.NotImplemented_Linux, sModuleError));
            Console.ResetColor();
        }

        /// <summary>
        /// Verifica se um arquivo existe em um caminho específico, independentemente do case na máquina Linux
        /// </summary>
        /// <param name="filePath">O caminho do arquivo a ser verificado</param>
        /// <returns>True se o arquivo existir (independentemente do case), False caso contrário</returns>
        public static bool FileExistsIgnoreCase(string filePath)
        {
            // Verifica se existe um arquivo com o mesmo nome, independentemente do case
            var fileName = Path.GetFileName(filePath);
            // GetDirectoryName returns null for a root path and empty for a bare file name;
            // a bare name is looked up in the current directory, and Directory.Exists is false
            // for null.
            var directoryPath = Path.GetDirectoryName(filePath);
            if (directoryPath == string.Empty) directoryPath = ".";

            if (!Directory.Exists(directoryPath)) return false;

            // Only top-level files are listed; the directory part of the path must match case
            // exactly, only the file name is compared loosely.
            var filesInDirectory = Directory.GetFiles(directoryPath, "*", SearchOption.TopDirectoryOnly);

            for (int i = 0; i < filesInDirectory.Length; i++)
            {
                var filePathInDirectory = filesInDirectory[i];

                // OrdinalIgnoreCase compares without culture rules, so "Config.JSON" matches
                // "config.json" regardless of the system locale.
                if (string.Equals(fileName, Path.GetFileName(filePathInDirectory), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Obtém o comando de terminal conforme o distro Linux instalado
        /// </summary>
        /// <returns>Retorna o comando desejado.</returns>
        public static string GetTerminalCommand()
        {
            // The order sets priority: the first path that exists wins, so gnome-terminal is
            // chosen over xterm when both are installed. Returns null when none exist.
            return new[]
            {
                "/usr/bin/gnome-terminal",   // GNOME Terminal
                "/usr/bin/xterm",            // XTerm
                "/usr/bin/konsole",          // KDE Konsole
                "/usr/bin/xfce4-terminal",   // XFCE Terminal
                "/usr/bin/lxterminal",       // LXTerminal
                "/usr/bin/tilix",            // Tilix (comum no GNOME e KDE)
                "/usr/bin/mate-terminal",    // MATE Terminal
                "/usr/bin/eterm",          // Enlightenment Terminal
                "/usr/bin/alacritty",        // Alacritty (Terminal moderno e acelerado)
                "/usr/bin/terminator",       // Terminator
                "/usr/bin/kitty",            // Kitty (Terminal acelerado por GPU)
                "/usr/bin/st",             // Suckless Terminal (simples e rápido)
                "/usr/bin/urxvt"             // URxvt (leve e configurável)
            }.FirstOrDefault(File.Exists);
        }

        /// <summary>
        /// Verifica se outro Runtime está em execução no Linux 
        /// </summary>
        /// <returns>True se sim</returns>
        public static bool HasOthersRunTimeRunning()
        {
            Process[]? runtimeProcesses = null;

            // The process name depends on the platform, so this check also works on Windows, where
            // the executable is named differently.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                runtimeProcesses = System.Diagnostics.Process.GetProcessesByName("RunTimeLnx");
            }
            else
            {
                runtimeProcesses = System.Diagnostics.Process.GetProcessesByName("RunTime");
            }

            // GetProcessesByName returns an empty array, never null, when nothing matches, so the
            // Length test below decides the result.
            if (runtimeProcesses == null) return false;

            var runtimeCount = runtimeProcesses.Length;
            foreach (var runtimeProcess in runtimeProcesses) runtimeProcess.Dispose();

            // The current process is counted too, so more than one means another instance is
            // running. Any process with that name counts, including ones from other users.
            return runtimeCount > 1;
        }

        #region DLL Imports

        /// <summary>
        /// Nested and private so the libc binding is reachable only through IsCurrentProcessAdmin.
        /// </summary>
        private static class NativeMethods
        {
            /// <summary>
            /// Retorna o ID efetivo do usuário atual (UID). É usado para verificar se o processo está sendo executado com privilégios de root.
            /// </summary>
            /// <returns>O UID do usuário atual</returns>
            [DllImport("libc", SetLastError = true)]
            public static extern uint geteuid();
        }

        #endregion
    }
}
