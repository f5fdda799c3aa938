/*
 * Finds project folders whose names break naming rules (empty, rejected by ReservedWords, failing
 * the path-syntax regex, or starting with a digit) and turns the results into localized log text.
 * FindInvalidProjectFolders walks every managed top-level folder breadth-first, while
 * FindInvalidProjectFoldersForPath checks only each level of one path inside the project. Both
 * paths convert directories to backslash-separated project-relative paths and pass them through
 * ShouldSkipTargetPath to ignore system, image-system and known driver folders. They also run
 * IsInvalid on the last name segment, deduplicate by full path and sort by relative path.
 * BuildLogMessage formats such a list, SanitizeIdentifier and SanitizeCompilerName map arbitrary
 * text to identifier-safe strings, and Resource falls back to the key when a string is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Kernel.Helpers
{
    // Contains diagnostic logic for invalid project folder names.
    public static class ProjectFolderNameDiagnostics
    {
        // Main project subfolders that can contain invalid folder names.
        private static readonly string[] MainFolders =
        {
            "Alarms",
            "Alarm Notification",
            "Tags",
            "Data Types",
            "Templates",
            "Graphics",
            "VXL",
            "Service",
            "Language",
            "Events",
            "Tunneling",
            "Driver",
            "Images",
            "Videos",
            "History",
            "Recipe",
            "Reports",
            "ReportsV2",
            "FunctionLibrary",
            "Rule Based System",
            "Machine Learning"
        };

        // Separator characters trimmed from the ends of paths.
        private static readonly char[] PathTrimChars =
        {
            Path.DirectorySeparatorChar,
            Path.AltDirectorySeparatorChar
        };

        // Pre-normalized image folder used by the system folder check.
        private static readonly string NormalizedImageSystemFolder =
            NormalizePath(Path.Combine("Images", "System"));

        // System paths that are not checked for invalid names.
        private static readonly string[] SystemFirstLevelPaths =
            MainFolders.Concat(new[]
            {
                "Tags\\Tags Group",

                // Driver database folder.
                "Driver\\Database",
                "Driver\\OPC DA Client",
                "Driver\\OPC UA Client",
                "Driver\\OPC HDA Client",
                "Driver\\PI",
                Path.Combine("Graphics", "Imported .Net Controls"),
                Path.Combine("Graphics", "___Quamelin__Dashboards__Quamelin___"),
                Path.Combine("Templates", "System Templates"),
                Path.Combine("Templates", "User Templates")
            }).Select(NormalizePath).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();

        /// <summary>
        /// Each of these four operation labels is read from the string table on every access, so
        /// the current culture is used; a missing entry yields the resource key itself.
        /// </summary>
        public static string EngineeringSaveOperation
        {
            get
            {
                return Resource("ProjectFolderNameDiagnostics_OperationEngineeringSave");
            }
        }

        public static string RuntimeStartupOperation
        {
            get
            {
                return Resource("ProjectFolderNameDiagnostics_OperationRuntimeStartup");
            }
        }

        public static string ProjectOpenOperation
        {
            get
            {
                return Resource("ProjectFolderNameDiagnostics_OperationProjectOpen");
            }
        }

        public static string ProjectVerifyOperation
        {
            get
            {
                return Resource("ProjectFolderNameDiagnostics_OperationProjectVerify");
            }
        }

        // Finds invalid folder names under all managed project folders.
        public static IReadOnlyList<InvalidProjectFolderNameInfo> FindInvalidProjectFolders()
        {
            // The project root is read once, so every path in this scan is compared against the
            // same value.
            string projectPath = Paths.ProjectPath;

            // A missing or nonexistent project yields an empty list rather than an exception.
            if (string.IsNullOrWhiteSpace(projectPath) ||
                !Directory.Exists(projectPath))
            {
                return Array.Empty<InvalidProjectFolderNameInfo>();
            }

            // Entries are keyed by full path with a comparer that ignores case only where the
            // separator is a backslash, and the first entry found for a path is kept.
            Dictionary<string, InvalidProjectFolderNameInfo> invalidFolders =
                new Dictionary<string, InvalidProjectFolderNameInfo>(GetPathComparer());

            foreach (string folder in MainFolders)
            {
                // Tags and Alarms are not checked here.
                if (string.Equals(folder, "Tags", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(folder, "Alarms", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                string path = Path.Combine(projectPath, folder);

                if (!Directory.Exists(path))
                {
                    continue;
                }

                // FindInvalidFolders is lazy, so the directory walk for this main folder happens
                // during this loop.
                foreach (InvalidProjectFolderNameInfo folderInfo in
                         FindInvalidFolders(path, projectPath))
                {
                    if (!invalidFolders.ContainsKey(folderInfo.FullPath))
                    {
                        invalidFolders.Add(folderInfo.FullPath, folderInfo);
                    }
                }
            }

            // Sorting is always case-insensitive on the relative path, independent of the
            // dictionary comparer, so "graphics\A" and "Graphics\B" stay adjacent.
            return invalidFolders.Values
                .OrderBy(info => info.RelativePath, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        // Checks each folder level of the given path inside the current project.
        public static IReadOnlyList<InvalidProjectFolderNameInfo> FindInvalidProjectFoldersForPath(string path)
        {
            string projectPath = Paths.ProjectPath;

            if (string.IsNullOrWhiteSpace(projectPath) ||
                string.IsNullOrWhiteSpace(path) ||
                !Directory.Exists(projectPath))
            {
                return Array.Empty<InvalidProjectFolderNameInfo>();
            }

            // A file or nonexistent path is replaced by its parent directory: for
            // "C:\Proj\Graphics\Main\screen.xml" the checked path is "C:\Proj\Graphics\Main", and
            // a not-yet-created folder is not itself checked. Invalid input becomes an empty
            // string.
            string fullCheckedPath = GetFullDirectoryPath(path);

            if (string.IsNullOrWhiteSpace(fullCheckedPath))
            {
                return Array.Empty<InvalidProjectFolderNameInfo>();
            }

            // IsSameOrSubPath expects a root without trailing separators, so "C:\Proj\" and
            // "C:\Proj" behave the same.
            string normalizedProjectPath =
                projectPath.TrimEnd(PathTrimChars);

            // Paths outside the project produce no results; a sibling such as "C:\Proj2" does not
            // count as inside "C:\Proj" because a separator is appended to the root before the
            // prefix test.
            if (!IsSameOrSubPath(fullCheckedPath, normalizedProjectPath))
            {
                return Array.Empty<InvalidProjectFolderNameInfo>();
            }

            // When the checked path equals the project root, this is empty and the walk below
            // yields nothing.
            string projectRelativeCheckedPath =
                GetProjectRelativePath(projectPath, fullCheckedPath);

            Dictionary<string, InvalidProjectFolderNameInfo> invalidFolders =
                new Dictionary<string, InvalidProjectFolderNameInfo>(GetPathComparer());

            // For "Graphics\Main\1st" the walk yields "Graphics", "Graphics\Main" and
            // "Graphics\Main\1st"; "Graphics" is skipped as a system path and the others are
            // judged by their last segment, so "1st" fails the leading-digit rule.
            foreach (string relativePath in
                     WalkRelativeFolders(projectRelativeCheckedPath))
            {
                if (ShouldSkipTargetPath(relativePath))
                {
                    continue;
                }

                string name = GetRelativeFolderName(relativePath);

                string reason;

                if (!IsInvalid(name, out reason))
                {
                    continue;
                }

                // The full path is rebuilt with the platform separator so keys and reported paths
                // match the form the recursive scan produces.
                string fullPath = Path.Combine(
                    projectPath,
                    relativePath.Replace('\\', Path.DirectorySeparatorChar));

                if (!invalidFolders.ContainsKey(fullPath))
                {
                    invalidFolders.Add(fullPath, new InvalidProjectFolderNameInfo(fullPath, relativePath, name, reason));
                }
            }

            return invalidFolders.Values
                .OrderBy(info => info.RelativePath, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        // Builds the message that will be sent to the logger.
        public static string BuildLogMessage(
            IReadOnlyList<InvalidProjectFolderNameInfo> invalidFolders,
            string operation)
        {
            // An empty result lets callers test for "nothing to log" with a single string check.
            if (invalidFolders == null ||
                invalidFolders.Count == 0)
            {
                return string.Empty;
            }

            // At most ten entries are listed. With 13 invalid folders, the first ten are joined
            // with "; " and the and-more text is formatted with 3.
            string listText = string.Join(
                "; ",
                invalidFolders.Take(10).Select(info => info.ToLogText()));

            string moreText = string.Empty;

            if (invalidFolders.Count > 10)
            {
                moreText = string.Format(
                    Resource("ProjectFolderNameDiagnostics_AndMore"),
                    invalidFolders.Count - 10);
            }

            // The detected-folders resource receives the operation, the joined list and the
            // and-more text in that order; if the resource is missing, the key is returned
            // unchanged.
            return string.Format(
                Resource("ProjectFolderNameDiagnostics_InvalidFoldersDetected"),
                operation,
                listText,
                moreText);
        }

        /// <summary>
        /// Every character outside ASCII letters, digits and underscore becomes '_', a leading
        /// digit gets a '_' prefix, and a result rejected by ReservedWords gets another one. For
        /// example, "3D View" becomes "3D_View" and then "_3D_View".
        /// </summary>
        public static string SanitizeIdentifier(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return "_";
            }

            StringBuilder output = new StringBuilder(value.Length);

            foreach (char c in value)
            {
                output.Append(IsIdentifierCharacter(c) ? c : '_');
            }

            string safe = output.ToString();

            if (safe.Length == 0)
            {
                return "_";
            }

            // This test runs on the sanitized text, so for "-5x" the leading dash becomes '_'
            // first and no extra prefix is added.
            if (char.IsDigit(safe[0]))
            {
                safe = "_" + safe;
            }

            ReservedWords reservedWords = new ReservedWords();

            if (!reservedWords.IsValid(safe, false))
            {
                safe = "_" + safe;
            }

            return safe;
        }

        /// <summary>
        /// Both separator kinds are turned into underscores before identifier sanitizing. For
        /// example, "Graphics/Main" becomes "Graphics_Main".
        /// </summary>
        public static string SanitizeCompilerName(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return "_";
            }

            return SanitizeIdentifier(value.Replace('\\', '_').Replace('/', '_'));
        }

        private static string GetFullDirectoryPath(string path)
        {
            try
            {
                // Path.GetFullPath resolves relative input against the current directory and
                // throws on malformed paths; the catch below maps that to an empty string.
                string fullPath = Path.GetFullPath(path);

                string directoryPath = Directory.Exists(fullPath)
                    ? fullPath
                    : Path.GetDirectoryName(fullPath);

                if (string.IsNullOrWhiteSpace(directoryPath))
                {
                    return string.Empty;
                }

                return directoryPath.TrimEnd(PathTrimChars);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the last segment of a normalized relative path. For example, "Graphics\Main\"
        /// gives "Main".
        /// </summary>
        private static string GetRelativeFolderName(string relativePath)
        {
            string normalized = NormalizePath(relativePath);

            if (string.IsNullOrWhiteSpace(normalized))
            {
                return string.Empty;
            }

            string[] parts = normalized.Split('\\');

            if (parts.Length == 0)
            {
                return string.Empty;
            }

            // Returns the last part of the logical relative path.
            return parts[parts.Length - 1];
        }

        /// <summary>
        /// The checks run in a fixed order and the first failing one supplies the reason, so a name
        /// rejected by ReservedWords never reports invalid characters or a leading digit.
        /// </summary>
        private static bool IsInvalid(string name, out string reason)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                reason = Resource("ProjectFolderNameDiagnostics_ReasonEmptyFolderName");
                return true;
            }

            // A fresh instance is created because Error is read from it right after IsValid to
            // pick the reason.
            ReservedWords reservedWords = new ReservedWords();

            if (!reservedWords.IsValid(name, false))
            {
                reason = GetReservedWordReason(reservedWords.Error);
                return true;
            }

            if (!RegularExpressions.ValidPathSintax.IsMatch(name))
            {
                reason = Resource("ProjectFolderNameDiagnostics_ReasonInvalidCharacters");
                return true;
            }

            // name[0] is safe here because whitespace-only and empty names were already rejected
            // above.
            if (char.IsDigit(name[0]))
            {
                reason = Resource("ProjectFolderNameDiagnostics_ReasonStartsWithNumber");
                return true;
            }

            reason = string.Empty;
            return false;
        }

        /// <summary>
        /// Groups ReservedWords errors into three reported reasons: operating-system names,
        /// compiler names, and everything else including unrecognized values.
        /// </summary>
        private static string GetReservedWordReason(ReservedWordsErrors error)
        {
            switch (error)
            {
                case ReservedWordsErrors.ReservedFileNames:
                    return Resource("ProjectFolderNameDiagnostics_ReasonReservedOperatingSystem");

                case ReservedWordsErrors.KeyWords:
                case ReservedWordsErrors.SharpKeyWords:
                case ReservedWordsErrors.SharpCompilerReservedWords:
                case ReservedWordsErrors.DllReservedName:
                    return Resource("ProjectFolderNameDiagnostics_ReasonReservedCompiler");

                case ReservedWordsErrors.ReservedFolderNames:
                case ReservedWordsErrors.ObjectsName:
                case ReservedWordsErrors.ServiceName:
                case ReservedWordsErrors.GraphicName:
                case ReservedWordsErrors.TriggerName:
                case ReservedWordsErrors.InvalidDigitAsInitialChar:
                default:
                    return Resource("ProjectFolderNameDiagnostics_ReasonReservedQuamelinSmartView");
            }
        }

        /// <summary>
        /// For root "C:\Proj" and "C:\Proj\Graphics\Main", returns "Graphics\Main"; a path outside
        /// the root is returned unchanged, and a path equal to the root gives an empty string.
        /// </summary>
        private static string GetProjectRelativePath(string projectPath, string fullPath)
        {
            if (string.IsNullOrWhiteSpace(projectPath) ||
                string.IsNullOrWhiteSpace(fullPath))
            {
                return fullPath ?? string.Empty;
            }

            string normalizedProjectPath = projectPath.TrimEnd(PathTrimChars);

            if (!IsSameOrSubPath(fullPath, normalizedProjectPath))
            {
                return fullPath;
            }

            // The cut uses the trimmed root length, and TrimStart removes the separator that
            // follows it; both separator kinds are then turned into backslashes for the logical
            // form.
            return fullPath.Substring(normalizedProjectPath.Length)
                .TrimStart(PathTrimChars)
                .Replace(Path.DirectorySeparatorChar, '\\')
                .Replace(Path.AltDirectorySeparatorChar, '\\');
        }

        /// <summary>
        /// Returns true for the root itself or anything below it, comparing case-insensitively only
        /// where the separator is a backslash. The caller must pass rootPath already trimmed.
        /// </summary>
        private static bool IsSameOrSubPath(string fullPath, string rootPath)
        {
            if (string.IsNullOrWhiteSpace(fullPath) ||
                string.IsNullOrWhiteSpace(rootPath))
            {
                return false;
            }

            string trimmedPath = fullPath.TrimEnd(PathTrimChars);

            if (string.Equals(trimmedPath, rootPath, GetPathStringComparison()))
            {
                return true;
            }

            return trimmedPath.StartsWith(rootPath + Path.DirectorySeparatorChar, GetPathStringComparison()) ||
                   trimmedPath.StartsWith(rootPath + Path.AltDirectorySeparatorChar, GetPathStringComparison());
        }

        /// <summary>
        /// Only exact matches are skipped: "Graphics" and "Driver\Database" are skipped, but
        /// "Graphics\Main" is still checked.
        /// </summary>
        private static bool IsProjectSystemPath(string relativePath)
        {
            string normalized = NormalizePath(relativePath);

            foreach (string systemPath in SystemFirstLevelPaths)
            {
                if (string.Equals(normalized, systemPath, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike other system paths, "Images\System" is skipped together with everything below it.
        /// </summary>
        private static bool IsImageSystemPath(string relativePath)
        {
            string normalized = NormalizePath(relativePath);

            if (string.Equals(normalized, NormalizedImageSystemFolder, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return normalized.StartsWith(NormalizedImageSystemFolder + "\\", StringComparison.OrdinalIgnoreCase);
        }

        // Only a direct Driver subfolder with a known driver name is skipped.
        private static bool IsKnownDriverFolderPath(string relativePath)
        {
            // For "Driver\X", only "X" is compared against known driver names; "Driver" alone and
            // deeper paths such as "Driver\X\Sub" return false here.
            string normalized = NormalizePath(relativePath);
            string driverPrefix = NormalizePath("Driver") + "\\";

            if (!normalized.StartsWith(driverPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            string driverRelativePath = normalized.Substring(driverPrefix.Length);

            if (string.IsNullOrWhiteSpace(driverRelativePath) ||
                driverRelativePath.Contains("\\"))
            {
                return false;
            }

            return IsKnownSystemDriverFolder(driverRelativePath);
        }

        /// <summary>
        /// The built-in driver list is consulted first, and the configuration folder is read only
        /// when that list has no match.
        /// </summary>
        private static bool IsKnownSystemDriverFolder(string normalizedName)
        {
            if (Constants.SupportedDrivers.Contains(normalizedName, StringComparer.OrdinalIgnoreCase))
            {
                return true;
            }

            foreach (string candidate in GetPersistedDriverNames())
            {
                if (string.Equals(candidate, normalizedName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Driver names are the JSON file names in the driver configuration folder without the
        /// extension; a missing or unreadable folder yields no names. The folder is read again on
        /// every call.
        /// </summary>
        private static IEnumerable<string> GetPersistedDriverNames()
        {
            string[] files;

            try
            {
                if (!Directory.Exists(Paths.DriverConfigPath))
                {
                    return Array.Empty<string>();
                }

                files = Directory.GetFiles(Paths.DriverConfigPath, "*.json");
            }
            catch
            {
                return Array.Empty<string>();
            }

            return files
                .Select(Path.GetFileNameWithoutExtension)
                .Where(name => !string.IsNullOrWhiteSpace(name));
        }

        /// <summary>
        /// Produces each cumulative prefix of the path. Empty segments, such as those from "A\\B",
        /// are skipped so they never form a level.
        /// </summary>
        private static IEnumerable<string> WalkRelativeFolders(string relativePath)
        {
            string normalized = NormalizePath(relativePath);

            if (string.IsNullOrWhiteSpace(normalized))
            {
                yield break;
            }

            string[] parts = normalized.Split('\\');
            string currentRelativePath = string.Empty;

            for (int i = 0; i < parts.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(parts[i]))
                {
                    continue;
                }

                currentRelativePath =
                    string.IsNullOrEmpty(currentRelativePath)
                        ? parts[i]
                        : currentRelativePath + "\\" + parts[i];

                yield return currentRelativePath;
            }
        }

        /// <summary>
        /// Lazy: each directory's name comes from its trimmed path, and the relative path decides
        /// skipping before the name is checked.
        /// </summary>
        private static IEnumerable<InvalidProjectFolderNameInfo> FindInvalidFolders(
            string rootPath,
            string projectPath)
        {
            foreach (string directory in EnumerateRecursiveDirectories(rootPath))
            {
                string name = Path.GetFileName(directory.TrimEnd(PathTrimChars));
                string relativePath = GetProjectRelativePath(projectPath, directory);

                if (ShouldSkipTargetPath(relativePath))
                {
                    continue;
                }

                string reason;

                if (IsInvalid(name, out reason))
                {
                    yield return new InvalidProjectFolderNameInfo(
                        directory,
                        relativePath,
                        name,
                        reason);
                }
            }
        }

        /// <summary>
        /// Breadth-first: each child is yielded before its own children are listed, and the root
        /// itself is never yielded, so the main folder is not judged here. A directory that cannot
        /// be listed is silently passed over along with its subtree.
        /// </summary>
        private static IEnumerable<string> EnumerateRecursiveDirectories(string rootPath)
        {
            Queue<string> pendingPaths = new Queue<string>();
            pendingPaths.Enqueue(rootPath);

            while (pendingPaths.Count > 0)
            {
                string currentPath = pendingPaths.Dequeue();

                string[] childDirectories;

                try
                {
                    childDirectories = Directory.GetDirectories(currentPath);
                }
                catch
                {
                    continue;
                }

                foreach (string childDirectory in childDirectories)
                {
                    yield return childDirectory;

                    pendingPaths.Enqueue(childDirectory);
                }
            }
        }

        /// <summary>
        /// Converts to the logical form used for comparisons. For example, "/Images/System/"
        /// becomes "Images\System", and null or whitespace becomes empty.
        /// </summary>
        private static string NormalizePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return string.Empty;
            }

            return path.Replace('/', '\\').Trim('\\');
        }

        /// <summary>
        /// Only ASCII letters count, so a character such as 'é' is replaced by '_'.
        /// </summary>
        private static bool IsIdentifierCharacter(char c)
        {
            return c == '_' ||
                   (c >= 'A' && c <= 'Z') ||
                   (c >= 'a' && c <= 'z') ||
                   (c >= '0' && c <= '9');
        }

        /// <summary>
        /// Cheaper string checks run first; the driver check may read the driver configuration
        /// folder.
        /// </summary>
        private static bool ShouldSkipTargetPath(string relativePath)
        {
            if (IsProjectSystemPath(relativePath))
            {
                return true;
            }

            if (IsImageSystemPath(relativePath))
            {
                return true;
            }

            return IsKnownDriverFolderPath(relativePath);
        }

        private static StringComparer GetPathComparer()
        {
            return IsPathCaseInsensitive()
                ? StringComparer.OrdinalIgnoreCase
                : StringComparer.Ordinal;
        }

        private static StringComparison GetPathStringComparison()
        {
            return IsPathCaseInsensitive()
                ? StringComparison.OrdinalIgnoreCase
                : StringComparison.Ordinal;
        }

        /// <summary>
        /// A backslash directory separator is taken as the sign of a case-insensitive file system;
        /// any other separator means ordinal, case-sensitive comparison.
        /// </summary>
        private static bool IsPathCaseInsensitive()
        {
            return Path.DirectorySeparatorChar == '\\';
        }

        private static string Resource(string key)
        {
            // Looks up the key in the current string-table culture; a null or empty value falls
            // back to the key so messages never come out blank.
            string value = ConfigSuite.Internationalization.StringTable.ResourceManager.GetString(
                key,
                ConfigSuite.Internationalization.StringTable.Culture);

            return string.IsNullOrEmpty(value)
                ? key
                : value;
        }
    }
}
