using ConfigSuite.Internationalization;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Kernel.Helpers
{
    /// <summary>
    /// Used on linux and mac projects
    /// </summary>
    public abstract class LinuxHelper
    {
        [DllImport("libc", SetLastError = true)]
        private static extern uint geteuid();

        /// <summary>
        /// Verificar se arquivo atual está rodando com sudo
        /// </summary>
        /// <returns>Verdadeiro para sim e false para não</returns>
        public static bool IsCurrentProcessAdmin()
        {
            // The effective uid is checked, so a process started through sudo also counts as root.
            bool? isSudo = null;
            try
            {
                // geteuid() retorna 0 se for root (efetivo)
                isSudo = geteuid() == 0;
            }
            catch (Exception exception)
            {
                Console.ForegroundColor = ConsoleColor.Red;

                Console.WriteLine("Error checking for sudo privileges: " + exception.Message);
                Console.ResetColor();
                isSudo = false;
            }
            return isSudo.Value;
        }

        /// <summary>
        /// Change the access permissions of a file using chmod.
        /// </summary>
        /// <param name="filePath">The path of the file.</param>
        /// <param name="permissions">The permissions to set (e.g., "777", "a+w").</param>
        public static void ChangeFilePermissions(string filePath, string permissions)
        {
            var psi = new ProcessStartInfo
            {
                FileName = "chmod",
                UseShellExecute = false,
                CreateNoWindow = true
            };
            // ArgumentList hands each value to chmod as a separate argument with no shell parsing,
            // so spaces in the path stay intact. A null becomes an empty argument.
            psi.ArgumentList.Add(permissions ?? string.Empty);
            psi.ArgumentList.Add(filePath ?? string.Empty);

            using var process = new Process { StartInfo = psi };
            process.Start();
            process.WaitForExit();
        }

        /// <summary>
        /// Grant access to the file to all users..
        /// </summary>
        /// <param name="filePath">The path of the file.</param>
        public static void GrantAllUsersWriteFilePermission(string filePath)
        {
            // "a+w" adds write for user, group and others and leaves the other bits as they are.
            ChangeFilePermissions(filePath, "a+w");
        }

        /// <summary>
        /// Set file executable permission.
        /// </summary>
        /// <param name="filePath">The path of the file.</param>
        public static void SetFileExecutablePermission(string filePath)
        {
            ChangeFilePermissions(filePath, "+x");
        }

        /// <summary>
        /// exibe uma mensagem de que a funcaionalidade que o item pede foi feita apenas para windows e nao linux
        /// </summary>
        /// <param name="sModuleError">modulo que gerou o erro</param>
        public static void HandleLinuxNotImplementedException(string sModuleError)
        {
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.System, $"{string.Format(StringTable.NotImplemented_Linux, sModuleError)}");
            Console.ForegroundColor = ConsoleColor.Red;

            Console.WriteLine($"{string.Format(StringTable.NotImplemented_Linux, sModuleError)}");

            Console.ResetColor();
        }

        /// <summary>
        /// É conhecido como case-sensitive, os arquivos serão considerados unicos mesmo que seu nome seja igual, exemplo:
        /// no Linux Saida.txt é diferente SAIDA.txt mas em sistemas Windows são considerados iguais sendo case-insensitive
        /// esse método vai priorizar a pesquisa ignorando letras maiusculo e minuscula, um nome de arquivo sem diretorio
        /// é procurado no diretorio atual, nao é aceito caminho de diretorio
        /// </summary>
        /// <param name="filePath">caminho do arquivo pois utiliza o metodado GetDirectoryName para ser resolvido</param>
        /// <returns>saoidas nao é case-sensitive </returns>
        public static bool FileExistsIgnoreCase(string filePath)
        {
            // A bare file name gives an empty directory here, so the working directory is searched.
            string directory = Path.GetDirectoryName(filePath);
            string fileName = Path.GetFileName(filePath);
            if (directory == string.Empty) directory = ".";

            if (!Directory.Exists(directory))
            {
                return false;
            }

            // Captura todos os arquivos do diretório
            var files = Directory.GetFiles(directory, "*", SearchOption.TopDirectoryOnly);

            // Compara ignorando case
            for (int i = 0; i < files.Length; i++)
            {
                string currentFile = files[i];
                // Only the top level is scanned. The first name that matches ignoring case wins,
                // even if several files differ only by case.
                if (string.Equals(fileName, Path.GetFileName(currentFile), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Recupera o caminho do primeiro emulador de terminal instalado no sistema
        /// </summary>
        /// <returns>caminho do terminal encontrado ou null se nenhum existir</returns>
        public static string GetTerminalCommand()
        {
            // Order sets priority: the first path that exists is returned, and null when none
            // does.
            var TerminalSystem = new[]{
                "/usr/bin/gnome-terminal",    "/usr/bin/xterm",      "/usr/bin/konsole",
                "/usr/bin/xfce4-terminal",    "/usr/bin/lxterminal", "/usr/bin/tilix",
                "/usr/bin/mate-terminal",     "/usr/bin/eterm",      "/usr/bin/alacritty",
                "/usr/bin/terminator",        "/usr/bin/kitty",      "/usr/bin/st",
                "/usr/bin/urxvt"
            };
            return TerminalSystem.FirstOrDefault(File.Exists);
        }

        /// <summary>
        /// Roda o comando passado como argumentos do systemctl e recupera o ExitCode
        /// </summary>
        /// <param name="command">argumentos para o systemctl</param>
        /// <returns>verdadeiro se o código de saída do comando for 0</returns>
        public static async Task<bool> RunBashCommandAsync(string command)
        {
            var result = false;
            Process process = null;
            try
            {
                var psi = new ProcessStartInfo
                {
                    FileName = "systemctl",
                    UseShellExecute = false,
                    CreateNoWindow = true,
                };
                // Split on single spaces with empty entries dropped, so "restart  foo" gives two
                // arguments. Quoting is not honoured, and a null or blank command runs systemctl
                // with no arguments.
                foreach (var argument in (command ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    psi.ArgumentList.Add(argument);
                }

                // A failure to start systemctl, such as the binary being absent, lands in the
                // catch and yields false, like a non-zero exit code.
                using (process = Process.Start(psi))
                {
                    await process.WaitForExitAsync();
                    result = process.ExitCode == 0;
                }

            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Checar se outras instâncias do runtime estão rodando
        /// </summary>
        /// <returns>Verdadeiro para sim e falso para não</returns>
        public static bool HasOthersRunTimeRunning()
        {
            // The process name depends on the host platform, so a Linux build looks for the
            // Lnx-suffixed name.
            string name = RuntimeInformation.IsOSPlatform(OSPlatform.Linux) ? "RunTimeLnx" : "RunTime";
            Process[]? processes = Process.GetProcessesByName(name);

            if (processes != null)
            {
                // One match is taken to be this process itself, so only a count above one means
                // another instance.
                var count = processes.Length;
                foreach (var process in processes) process.Dispose();
                return count > 1;
            }
            else { return false; }
        }
    }
}
