/*
 * Gathers license state, machine or dongle identifiers and license ticket storage behind static
 * calls that branch by operating system, with Windows using Kernel.License.LicenseApi and Linux
 * mostly using LicenseControl. Status checks first force LicenseApi.LicenseStatus to Running and
 * then run a license check, so callers read the status that check leaves behind. ValidateLicense
 * routes incoming ticket bytes by license kind: dongle tickets are written next to the dongle and
 * locked down with ACLs or chmod, file tickets go to a shared or fixed path, and a Locked license
 * treats the bytes as an unblock code.
 */
using LicenseControl;
using System;
using System.Linq;
using System.Text;

namespace RemoteToolsService.Helpers
{
    /// <summary>
    /// Stateless static facade: every value comes from, or is written to, the shared static state
    /// in LicenseApi and LicenseManager.
    /// </summary>
    public class LicenseHelper
    {
        /// <summary>
        /// Returns a string map with a "status" entry, license fields, and an optional
        /// "ExpirationDate" holding UTC ticks as decimal text. MapField.Add throws on a repeated
        /// key and rejects null values, so field names must not collide with "status" or
        /// "ExpirationDate", and every value must be non-null.
        /// </summary>
        public static Google.Protobuf.Collections.MapField<System.String, System.String> GetLicenseInfo()
        {
            var result = new Google.Protobuf.Collections.MapField<System.String, System.String>()!;

            // Only a starting value; both branches overwrite it after their license check.
            Kernel.License.LicenseApi.Status status = Kernel.License.LicenseApi.Status.Running;

            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                // Resetting to Running before the check means "status" reflects this check rather
                // than a value left over from an earlier call.
                Kernel.License.LicenseApi.LicenseStatus = Kernel.License.LicenseApi.Status.Running;
                Kernel.License.LicenseApi.CheckLicense();

                // Fields are read after CheckLicense so they come from the same pass that set the
                // status.
                var fields = Kernel.License.LicenseApi.ReadFields();

                status = Kernel.License.LicenseApi.LicenseStatus;
                result.Add("status", status.ToString());

                foreach(var kv in fields)
                {
                    result.Add(kv.Key, kv.Value);
                }

                if (Kernel.License.LicenseApi.ExpirationDate != null)
                {
                    // Converted to UTC before taking Ticks, so a local 12:00 at UTC+2 is reported
                    // as the ticks for 10:00 UTC. Readers must treat the value as UTC.
                    var expDate = Kernel.License.LicenseApi.ExpirationDate.Value.ToUniversalTime();

                    var kvv = expDate.Ticks.ToString();
                    result.Add("ExpirationDate", kvv);
                }
            }
            else
            {
                Kernel.License.LicenseApi.LicenseStatus = Kernel.License.LicenseApi.Status.Running;
                // The status is still read from LicenseApi.LicenseStatus below, after this
                // LicenseManager check runs. Its fixed keys (tags, clients, type and so on)
                // replace the field dump used on Windows.
                LicenseControl.LicenseManager.CanRunSmartViewRuntime();

                status = Kernel.License.LicenseApi.LicenseStatus;
                result.Add("status", status.ToString());

                result.Add("tags", LicenseControl.LicenseManager._licenseInfo.NumberOfTags.ToString());
                result.Add("clients", LicenseControl.LicenseManager._licenseInfo.NumberOfClients.ToString());
                result.Add("type", LicenseControl.LicenseManager._licenseInfo.LicenseType.ToString());
                result.Add("serialnumber", LicenseControl.LicenseManager._licenseInfo.LicenseSerialNumber);
                result.Add("version", LicenseControl.LicenseManager._licenseInfo.LicenseVersion);
                result.Add("educational", LicenseControl.LicenseManager._licenseInfo.IsEducational.ToString());
                result.Add("trial", LicenseControl.LicenseManager._licenseInfo.IsTrial.ToString());

                if (LicenseControl.LicenseManager._licenseInfo.ExpirationDate != null)
                {
                    var expDate = LicenseControl.LicenseManager._licenseInfo.ExpirationDate.Value.ToUniversalTime();

                    var kvv = expDate.Ticks.ToString();
                    result.Add("ExpirationDate", kvv);
                }
            }

            return result!;
        }

        /// <summary>
        /// A dongle signature is returned when LicenseApi reports a hard key. Otherwise a machine
        /// request number is returned. When encrypted is true, found identifiers are passed through
        /// LicenseApi.Encrypt.
        /// </summary>
        public static System.String GetHardwareId(System.Boolean encrypted)
        {
            if (Kernel.License.LicenseApi.IsHardkey == false)
            {
                return GetRequestNumber(encrypted);
            }
            else
            {
                return GetDongleIdentifier(encrypted);
            }
        }

        /// <summary>
        /// Linux takes the identifier from LicenseControl and other platforms from LicenseApi.
        /// Encryption is applied to whatever string either source gives back.
        /// </summary>
        private static System.String GetRequestNumber(System.Boolean encrypted)
        {
            System.String requestNumber = string.Empty;
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                requestNumber = LicenseControl.LicenseControl.GetMachineIdentifier();
            }
            else
            {
                requestNumber = Kernel.License.LicenseApi.GetRequestNumber();
            }
            if (encrypted)
            {
                requestNumber = Kernel.License.LicenseApi.Encrypt(requestNumber);
            }
            return requestNumber;
        }

        /// <summary>
        /// Returns the literal "DongleNotFound", never encrypted, when no dongle is found, so
        /// callers can compare against it whether or not they asked for encryption.
        /// </summary>
        private static System.String GetDongleIdentifier(System.Boolean encrypted)
        {
            System.String result = null!;
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                // Element 0 of the removable-disk result is used as the identifier here, while
                // StoreDongleTicket uses element 1 as a folder.
                result = LicenseControl.Dongle.GetSerialNumberFromRemovableDisks()[0];

                if (String.IsNullOrEmpty(result))
                {
                    return "DongleNotFound";
                }
            }
            else
            {
                result = Kernel.License.LicenseApi.GetDongleSignature();
                // The ";hk" suffix is appended before the not-found test, so the test uses
                // Contains rather than equality to still spot the sentinel.
                result += ";hk";

                if (result.Contains("DongleNotFound"))
                {
                    return "DongleNotFound";
                }
            }
            if (encrypted)
            {
                result = Kernel.License.LicenseApi.Encrypt(result);
            }
            return result;
        }

        /// <summary>
        /// Runs the platform's license check, then returns LicenseApi.LicenseStatus cast to its
        /// underlying integer, so the numbers follow the enum's declared values.
        /// </summary>
        public static System.Int32 GetLicenseStatus()
        {
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                LicenseControl.LicenseManager.CanRunSmartViewRuntime();
            }
            else
            {
                Kernel.License.LicenseApi.CheckLicense();
            }
            return (System.Int32) Kernel.License.LicenseApi.LicenseStatus;
        }

        /// <summary>
        /// True only when the license location exists as a directory and the ticket file is present
        /// in it. The file's contents are not checked.
        /// </summary>
        public static System.Boolean HasLicense()
        {
            String location;

            if (Kernel.License.LicenseApi.IsHardkey)
            {
                // With a hard key, the dongle signature string itself is used as the directory
                // path to look in.
                location = Kernel.License.LicenseApi.GetDongleSignature();
            }
            else
            {
                location = Kernel.License.LicenseApi.GetSharedLocation();
            }

            if (!System.IO.Directory.Exists(location))
            {
                return false;
            }

            var expPath = System.IO.Path.Combine(location, "QuamelinSmartViewLicense.Ticket");
            var exists = System.IO.File.Exists(expPath);

            return exists;
        }

        /// <summary>
        /// Returns 1 when a dongle ticket cannot be stored because no dongle is found, -1 when the
        /// status is Running afterwards, and 0 otherwise. ResetCache runs first and Product is set
        /// before any store or unblock step, so those steps work against fresh state for this
        /// product.
        /// </summary>
        public static System.Int32 ValidateLicense(System.Byte[] bytes)
        {
            Kernel.License.LicenseApi.ResetCache();

            var number = 0;

            Kernel.License.LicenseApi.Product = "QuamelinSmartViewLicense";

            if (Kernel.License.LicenseApi.IsHardkey)
            {
                var ticket = StoreDongleTicket(bytes);
                if (ticket == "DongleNotFound")
                {
                    return 1;
                }
            }
            else
            {
                // A Locked software license takes the bytes as an encrypted unblock code instead
                // of a ticket file.
                if (Kernel.License.LicenseApi.LicenseStatus == Kernel.License.LicenseApi.Status.Locked)
                {
                    UnblockLicense(bytes);
                }
                else
                {
                    StoreLicenseTicket(bytes);
                }
            }

            // Running is checked again after storing, so the return value depends on what the
            // store, activation or unblock steps left in LicenseStatus.
            if (Kernel.License.LicenseApi.LicenseStatus == Kernel.License.LicenseApi.Status.Running)
            {
                return -1;
            }

            return number;
        }

        /// <summary>
        /// The object must be a byte array, or the casts throw InvalidCastException. Null is
        /// ignored with no effect.
        /// </summary>
        private static void StoreLicenseTicket(System.Object o)
        {
            if (o == null)
            {
                return;
            }

            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                var fullPath = Kernel.License.LicenseApi.GetSharedLocation();

                var path = System.IO.Path.Combine(fullPath, "QuamelinSmartViewLicense.Ticket");
                // Any existing ticket is removed, then the bytes are written as a new file before
                // ReadFields runs, so the fields parsed below come from the new ticket.
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }

                using (var fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    fs.Write((System.Byte[]) o, 0, ((System.Byte[]) o).Length);
                }

                System.String actCode = null!;
                System.String exipirationCode = null!;

                var fields = Kernel.License.LicenseApi.ReadFields();

                // Activation happens only when the ticket carries a non-empty ActivationCode. The
                // expiration code is applied only inside that case.
                if (fields.TryGetValue("ActivationCode", out actCode) && !String.IsNullOrEmpty(actCode))
                {
                    Kernel.License.LicenseApi.ActivationCode = actCode;
                    Kernel.License.LicenseApi.Activate(Kernel.License.LicenseApi.ActivationCode);

                    // The "ExpirtationCode" key is tried first, and "ExpirationCode" only when it
                    // is absent.
                    if (!fields.TryGetValue("ExpirtationCode", out exipirationCode))
                    {
                        fields.TryGetValue("ExpirationCode", out exipirationCode);
                    }
                    if (!String.IsNullOrEmpty(exipirationCode))
                    {
                        Kernel.License.LicenseApi.ApplyExpirationCode(exipirationCode);
                        // Cleared after applying, so a later read of ExpirationCode does not
                        // return this ticket's code.
                        Kernel.License.LicenseApi.ExpirationCode = null!;
                    }
                }
            }
            else
            {
                // Off Windows the ticket goes to LicenseManager's fixed license path, and a
                // LicenseManager check then loads it.
                var filePath = LicenseControl.LicenseManager.licenseLicPath;
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }

                using (var fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    fs.Write((System.Byte[]) o, 0, ((System.Byte[]) o).Length);
                }

                LicenseControl.LicenseManager.CanRunSmartViewRuntime();
            }
        }

        /// <summary>
        /// Takes a directory path as object. Returns false when it does not exist, when any step
        /// throws, or on a platform that is neither Windows nor Linux. include adds write access
        /// and chmod adds delete access. With both false, the directory ends up read-only for
        /// everyone.
        /// </summary>
        private static System.Boolean SetDirectoryPermissions(System.Object o, System.Boolean include = false, System.Boolean chmod = false)
        {
            if (!System.IO.Directory.Exists((System.String) o))
            {
                return false;
            }

            try
            {
                if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
                {
                    var directory = new System.IO.DirectoryInfo((System.String) o);

                    var pSecurity = System.IO.FileSystemAclExtensions.GetAccessControl(directory);
                    // Every explicit and inherited rule is removed one at a time. Rules that
                    // cannot be removed are skipped rather than aborting the rest.
                    foreach (System.Security.AccessControl.FileSystemAccessRule fsr in pSecurity.GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier)))
                    {
                        try
                        {
                            pSecurity.RemoveAccessRule(fsr);
                        }
                        catch
                        {
                        }
                    }
                    // Protecting the ACL without keeping inherited rules, then saving, leaves the
                    // directory with no access rules until the single grant below is added.
                    pSecurity.SetAccessRuleProtection(true, false);
                    System.IO.FileSystemAclExtensions.SetAccessControl(directory, pSecurity);

                    System.Security.AccessControl.FileSystemRights folderRights = System.Security.AccessControl.FileSystemRights.Read;

                    if (include)
                    {
                        folderRights |= System.Security.AccessControl.FileSystemRights.Write;
                    }

                    if (chmod)
                    {
                        folderRights |= System.Security.AccessControl.FileSystemRights.DeleteSubdirectoriesAndFiles | System.Security.AccessControl.FileSystemRights.Delete;
                    }

                    // WorldSid is the Everyone group, so the final ACL grants one set of rights to
                    // all users.
                    System.Security.Principal.SecurityIdentifier sid = new System.Security.Principal.SecurityIdentifier(
                        System.Security.Principal.WellKnownSidType.WorldSid, null);

                    pSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(sid, folderRights, System.Security.AccessControl.AccessControlType.Allow));

                    System.IO.FileSystemAclExtensions.SetAccessControl(directory, pSecurity);

                    return true;
                }
                else if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
                {
                    var process = new System.Diagnostics.Process();

                    process.StartInfo.FileName = "chmod";

                    // The two flags collapse to two modes here: both false gives 555 (read and
                    // execute), any true gives 777.
                    if (!include && !chmod)
                    {
                        process.StartInfo.ArgumentList.Add("555");
                    }
                    else
                    {
                        process.StartInfo.ArgumentList.Add("777");
                    }
                    process.StartInfo.ArgumentList.Add((System.String) o);

                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.StartInfo.RedirectStandardError = true;
                    process.StartInfo.CreateNoWindow = true;
                    process.Start();

                    // The call blocks until chmod exits, and success is its exit code being zero.
                    // Redirected output is never read.
                    process.WaitForExit();

                    var result = process.ExitCode == 0;
                    return result;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Takes a file path as object and follows the same clear-then-grant pattern as
        /// SetDirectoryPermissions, returning false on a missing file, an exception or another
        /// platform.
        /// </summary>
        private static System.Boolean SetFilePermissions(System.Object o)
        {
            var path = (System.String) o;

            if (!System.IO.File.Exists(path))
            {
                return false;
            }

            try
            {
                if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
                {
                    var info = new System.IO.FileInfo(path);
                    System.Security.AccessControl.FileSecurity sc = System.IO.FileSystemAclExtensions.GetAccessControl(info);

                    foreach (System.Security.AccessControl.FileSystemAccessRule fsr in sc.GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier)))
                    {
                        try
                        {
                            sc.RemoveAccessRule(fsr);
                        }
                        catch
                        {
                        }
                    }
                    sc.SetAccessRuleProtection(true, false);
                    System.IO.FileSystemAclExtensions.SetAccessControl(info, sc);

                    var sid = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);

                    // On a file, ListDirectory and CreateFiles have the same values as ReadData
                    // and WriteData. Everyone therefore gets read, write, append, attribute and
                    // permission-read rights, but no delete right.
                    sc.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(sid,
                        System.Security.AccessControl.FileSystemRights.ListDirectory | System.Security.AccessControl.FileSystemRights.CreateFiles | System.Security.AccessControl.FileSystemRights.AppendData |
                        System.Security.AccessControl.FileSystemRights.ReadExtendedAttributes | System.Security.AccessControl.FileSystemRights.WriteExtendedAttributes |
                        System.Security.AccessControl.FileSystemRights.ReadAttributes | System.Security.AccessControl.FileSystemRights.WriteAttributes |
                        System.Security.AccessControl.FileSystemRights.ReadPermissions, System.Security.AccessControl.AccessControlType.Allow));

                    System.IO.FileSystemAclExtensions.SetAccessControl(info, sc);

                    return true;
                }
                else if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
                {
                    var process = new System.Diagnostics.Process();

                    process.StartInfo.FileName = "chmod";

                    // 666 gives read and write to owner, group and others, without execute.
                    process.StartInfo.ArgumentList.Add("666");
                    process.StartInfo.ArgumentList.Add(path);

                    process.StartInfo.RedirectStandardOutput = true;
                    process.StartInfo.RedirectStandardError = true;
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.Start();

                    process.WaitForExit();

                    var result = process.ExitCode == 0;
                    return result;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Returns "DongleNotFound" when the dongle location lookup reports it. Otherwise it writes
        /// the ticket there and returns an empty string, which ValidateLicense treats as success.
        /// </summary>
        private static System.String StoreDongleTicket(System.Object o)
        {
            var location = string.Empty;

            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                // Element 1 of the removable-disk result is used as the dongle's root folder on
                // Linux.
                location = LicenseControl.Dongle.GetSerialNumberFromRemovableDisks()[1];
            }
            else
            {
                location = Kernel.License.LicenseApi.GetDongleTicketFolder();
            }

            if (location == "DongleNotFound")
            {
                return "DongleNotFound";
            }

            WriteDongleTicket(o, location);

            return string.Empty;
        }

        /// <summary>
        /// The ticket folder is first opened with write and delete rights so an old ticket can be
        /// deleted. After the new bytes are written, files in the "usb" folder, that folder, the
        /// ticket file and the ticket folder are all narrowed again, with both folders made
        /// read-only.
        /// </summary>
        private static void WriteDongleTicket(System.Object o, System.Object root)
        {
            if (o == null)
            {
                return;
            }

            var usbFolder = string.Empty;
            var ticketFolder = string.Empty;
            System.String path;

            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                // On Linux the ticket lives in a "Ticket" subfolder as license.lic, and "usb" sits
                // beside it under the same root.
                usbFolder = System.IO.Path.Combine((String) root, "usb");
                ticketFolder = System.IO.Path.Combine((String) root, "Ticket");
                path = System.IO.Path.Combine(ticketFolder, "license.lic");

                if (System.IO.Directory.Exists(ticketFolder))
                {
                    SetDirectoryPermissions(ticketFolder, true, true);

                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                }
                else
                {
                    // A new folder gets no permission change before the write; it is narrowed only
                    // after the ticket is written.
                    System.IO.Directory.CreateDirectory(ticketFolder);
                }
            }
            else
            {
                // On Windows the "usb" folder is looked for at the drive root of the ticket
                // folder. With no drive root, usbFolder stays empty and the usb step below is
                // skipped.
                var driveRoot = System.IO.Path.GetPathRoot((String) root);
                if (!String.IsNullOrEmpty(driveRoot))
                {
                    usbFolder = System.IO.Path.Combine(driveRoot, "usb");
                }

                path = System.IO.Path.Combine((String) root, "QuamelinSmartViewLicense.Ticket");

                if (System.IO.Directory.Exists((String) root))
                {
                    SetDirectoryPermissions(root, true, true);

                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                }
            }

            // FileMode.Create makes the file or truncates it, so the bytes fully replace any
            // ticket that survived the delete.
            using (var fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                fs.Write((System.Byte[]) o, 0, ((System.Byte[]) o).Length);

                if (System.IO.Directory.Exists(usbFolder))
                {
                    var files = System.IO.Directory.GetFiles(usbFolder);

                    foreach (var file in files)
                    {
                        SetFilePermissions(file);
                    }

                    // Called with both flags false, so the usb folder ends up read-only for
                    // everyone after its files are narrowed.
                    SetDirectoryPermissions(usbFolder, false, false);
                }

                SetFilePermissions(path);

                // An empty ticketFolder means the Windows branch ran, where the ticket sits
                // directly in root, so root is the folder made read-only.
                if (String.IsNullOrEmpty(ticketFolder))
                {
                    SetDirectoryPermissions(root, false, false);
                }
                else
                {
                    SetDirectoryPermissions(ticketFolder, false, false);
                }
            }
        }

        /// <summary>
        /// The byte array is read as UTF-8 text, decrypted with LicenseApi, and the result passed
        /// to the platform's unblock call. Null input is ignored.
        /// </summary>
        private static void UnblockLicense(System.Object o)
        {
            if (o == null)
            {
                return;
            }

            var code = System.Text.Encoding.UTF8.GetString((System.Byte[]) o);
            var unblockCode = Kernel.License.LicenseApi.Decrypt(code);
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                LicenseControl.LicenseManager.UnblockComputer(unblockCode);
            }
            else
            {
                Kernel.License.LicenseApi.UnBlock(unblockCode);
            }
        }

        /// <summary>
        /// On Linux the computer is blocked only when the status is not Activated; otherwise the
        /// result stays empty. Windows always calls Block. When encrypted is true, Encrypt runs
        /// even on an empty result.
        /// </summary>
        public static System.String BlockLicense(System.Boolean encrypted)
        {
            System.String result = string.Empty;
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                if (Kernel.License.LicenseApi.LicenseStatus != Kernel.License.LicenseApi.Status.Activated)
                {
                    result = LicenseControl.LicenseManager.BlockComputer();
                }
            }
            else
            {
                result = Kernel.License.LicenseApi.Block();
            }
            if (encrypted)
            {
                result = Kernel.License.LicenseApi.Encrypt(result);
            }
            return result;
        }
    }
}
