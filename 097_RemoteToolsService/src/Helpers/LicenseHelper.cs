/*
 * Reads, checks and installs the product license on Windows and on Linux, and reports hardware
 * identifiers for it. Most methods branch on the OS. The Windows side goes through LicenseApi. The
 * Linux side mostly uses LicenseManager, Dongle and LicenseControl, yet still reads
 * LicenseApi.LicenseStatus as the shared status. ValidateLicense installs a ticket in one of three
 * ways: dongle write, unblock or activation. WriteTicketFile opens up the target folder, writes
 * the ticket, then narrows permissions on the ticket, the folder and any "usb" folder.
 */
using Google.Protobuf.Collections;
using Kernel.License;
using LicenseControl;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using Status = Kernel.License.LicenseApi.Status;

namespace RemoteToolsService.Helpers
{
	public class LicenseHelper
	{
		/// <summary>
		/// Builds a flat string map of the license state for the caller. Keys added after the
		/// "status" entry are appended with MapField.Add, which rejects duplicate keys, so
		/// ReadFields must not return "status" or "ExpirationDate".
		/// </summary>
		public static MapField<string, string> GetLicenseInfo()
		{
			MapField<string, string> mapField = new MapField<string, string>();
			Status status2 = Status.Activated;
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				// The status is preset to Activated, so the value read back after CheckLicense
				// stays Activated unless the check changes it.
				LicenseApi.LicenseStatus = Status.Activated;
				LicenseApi.CheckLicense();
				Dictionary<string, string> dictionary = LicenseApi.ReadFields();
				status2 = LicenseApi.LicenseStatus;
				mapField.Add("status", status2.ToString());
				foreach (KeyValuePair<string, string> item in dictionary)
				{
					mapField.Add(item.Key, item.Value);
				}
				if (LicenseApi.ExpirationDate.HasValue)
				{
					// The expiration is sent as UTC ticks, which are 100-ns units since
					// 0001-01-01. For example, one second past that origin is sent as "10000000".
					DateTime dateTime = LicenseApi.ExpirationDate.Value.ToUniversalTime();
					string value3 = dateTime.Ticks.ToString();
					mapField.Add("ExpirationDate", value3);
				}
			}
			else
			{
				// Any OS other than Windows takes this branch. CanRunSmartViewRuntime is called
				// only for its effect on LicenseApi.LicenseStatus and LicenseManager._licenseInfo,
				// which are read next.
				LicenseApi.LicenseStatus = Status.Activated;
				LicenseManager.CanRunSmartViewRuntime();
				status2 = LicenseApi.LicenseStatus;
				mapField.Add("status", status2.ToString());
				mapField.Add("tags", LicenseManager._licenseInfo.NumberOfTags.ToString());
				mapField.Add("clients", LicenseManager._licenseInfo.NumberOfClients.ToString());
				mapField.Add("type", LicenseManager._licenseInfo.LicenseType.ToString());
				mapField.Add("serialnumber", LicenseManager._licenseInfo.LicenseSerialNumber);
				mapField.Add("version", LicenseManager._licenseInfo.LicenseVersion);
				mapField.Add("educational", LicenseManager._licenseInfo.IsEducational.ToString());
				mapField.Add("trial", LicenseManager._licenseInfo.IsTrial.ToString());
				if (LicenseManager._licenseInfo.ExpirationDate.HasValue)
				{
					DateTime dateTime = LicenseManager._licenseInfo.ExpirationDate.Value.ToUniversalTime();
					string value3 = dateTime.Ticks.ToString();
					mapField.Add("ExpirationDate", value3);
				}
			}
			return mapField;
		}

		/// <summary>
		/// A hardware key uses the dongle signature as the identifier. Otherwise the machine
		/// request number is used. Either one is encrypted when asked.
		/// </summary>
		public static string GetHardwareId(bool encrypted)
		{
			if (LicenseApi.IsHardkey)
			{
				return GetDongleId(encrypted);
			}
			return GetRequestNumber(encrypted);
		}

		private static string GetRequestNumber(bool encrypted)
		{
			var requestNumber = string.Empty;
			// Only Linux uses the LicenseControl machine identifier. Windows and every other OS
			// ask LicenseApi.
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				requestNumber = LicenseControl.LicenseControl.GetMachineIdentifier();
			}
			else
			{
				requestNumber = LicenseApi.GetRequestNumber();
			}
			if (encrypted)
			{
				requestNumber = LicenseApi.Encrypt(requestNumber);
			}
			return requestNumber;
		}

		private static string GetDongleId(bool encrypted)
		{
			string assinatura = string.Empty;

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				// Element 0 of the removable-disk result is taken as the serial number.
				// WriteDongleTicket uses element 1 as the ticket folder.
				assinatura = Dongle.GetSerialNumberFromRemovableDisks()[0];
				if (string.IsNullOrEmpty(assinatura))
				{
					return "DongleNotFound";
				}
			}
			else
			{
				// Because ";hk" is appended before the test, an equality check would never match,
				// so Contains is used to spot the not-found marker.
				assinatura = LicenseApi.GetDongleSignature() + ";hk";
				if (assinatura.Contains("DongleNotFound"))
				{
					return "DongleNotFound";
				}
			}

			if (encrypted)
			{
				assinatura = LicenseApi.Encrypt(assinatura);
			}
			return assinatura;
		}

		/// <summary>
		/// Re-runs the platform's check without presetting the status first, then returns the
		/// numeric value of LicenseApi.LicenseStatus.
		/// </summary>
		public static int GetLicenseStatus()
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				LicenseManager.CanRunSmartViewRuntime();
			}
			else
			{
				LicenseApi.CheckLicense();
			}
			return (int)LicenseApi.LicenseStatus;
		}

		/// <summary>
		/// Reports only whether a license file exists, not whether it is valid. Non-Windows systems
		/// ask LicenseManager. Windows looks for the ticket file in the dongle or shared location.
		/// </summary>
		public static bool HasLicense()
		{
			string location;
			string path;
			if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				return LicenseManager.CheckLicenseLicExists();
			}
			if (LicenseApi.IsHardkey)
			{
				location = LicenseApi.GetDongleSignature();
			}
			else
			{
				location = LicenseApi.GetSharedLocation();
			}
			string ticketFileName = "QuamelinSmartViewLicense.Ticket";
			path = Path.Combine(location, ticketFileName);
			// A missing directory means no ticket, so false is returned before the file lookup.
			if (!Directory.Exists(location))
			{
				return false;
			}
			return File.Exists(path);
		}

		/// <summary>
		/// Returns -1 if the status is Activated afterwards, 1 if no dongle was found, and 0
		/// otherwise. The status check also runs after a successful dongle write.
		/// </summary>
		public static int ValidateLicense(byte[] bytes)
		{
			int ret = 0;

			// The cache is cleared and Product set first, so the calls below use this product and
			// do not reuse earlier results.
			LicenseApi.ResetCache();
			LicenseApi.Product = "QuamelinSmartViewLicense";
			if (LicenseApi.IsHardkey)
			{
				var status = WriteDongleTicket(bytes);
				if (status == "DongleNotFound")
				{
					return 1;
				}
			}
			else if (LicenseApi.LicenseStatus == Status.Blocked)
			{
				UnblockLicense(bytes);
			}
			else
			{
				ActivateLicense(bytes);
			}

			if (LicenseApi.LicenseStatus == Status.Activated)
			{
				return -1;
			}
			return ret;
		}

		/// <summary>
		/// Writes the bytes as the license file. On Windows it then activates using the codes read
		/// back from that ticket. On other systems it only re-runs the runtime check. A null
		/// argument does nothing.
		/// </summary>
		private static void ActivateLicense(object o)
		{
			if (o == null)
			{
				return;
			}
			string sharedLocation = null;
			string ticketFileName;
			string licenseLicPath;

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
			{
				sharedLocation = LicenseApi.GetSharedLocation();
				ticketFileName = "QuamelinSmartViewLicense.Ticket";
				string path = Path.Combine(sharedLocation, ticketFileName);
				if (Directory.Exists(sharedLocation) && File.Exists(path))
				{
					File.Delete(path);
				}
				using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
				{
					fileStream.Write((byte[])o, 0, ((byte[])o).Length);
				}
			}
			else
			{
				licenseLicPath = LicenseManager.licenseLicPath;
				if (System.IO.File.Exists(licenseLicPath))
				{
					System.IO.File.Delete(licenseLicPath);
				}
				using (FileStream fileStream2 = new FileStream(licenseLicPath, FileMode.Create, FileAccess.Write))
				{
					fileStream2.Write((byte[])o, 0, ((byte[])o).Length);
				}
				LicenseManager.CanRunSmartViewRuntime();
				return;
			}
			// Fields are read after the write, so they come from the new ticket. Without a
			// non-empty ActivationCode, nothing is activated.
			Dictionary<string, string> dictionary = LicenseApi.ReadFields();
			if (!dictionary.TryGetValue("ActivationCode", out var value2) || string.IsNullOrEmpty(value2))
			{
				return;
			}
			LicenseApi.ActivationCode = value2;
			LicenseApi.Activate(LicenseApi.ActivationCode);
			string value = null;
			// The expiration code is looked up under "ExpirtationCode" first, then under
			// "ExpirationCode".
			if (!dictionary.TryGetValue("ExpirtationCode", out value))
			{
				dictionary.TryGetValue("ExpirationCode", out value);
			}
			if (!string.IsNullOrEmpty(value))
			{
				LicenseApi.ApplyExpirationCode(value);
				LicenseApi.ExpirationCode = null;
			}
		}

		/// <summary>
		/// Replaces all permissions on a directory. On Windows, every rule is removed and
		/// inheritance cut. Then Everyone gets Read, plus Write if otherUsers, plus delete rights
		/// if recursion. On Linux, chmod sets 777 if either flag is set, else 555. It returns false
		/// if the path is missing, on any exception, or on a non-zero chmod exit. It also returns
		/// false on other OSes.
		/// </summary>
		private static bool SetDirectoryPermissions(object o, bool otherUsers = false, bool recursion = false)
		{
			bool result = false;

			if (!Directory.Exists((string)o))
			{
				return false;
			}

			try
			{
				FileSystemRights rights;
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
				{
					DirectoryInfo directoryInfo = new DirectoryInfo((string)o);
					DirectorySecurity accessControl = directoryInfo.GetAccessControl();
					foreach (FileSystemAccessRule accessRule in accessControl.GetAccessRules(includeExplicit: true, includeInherited: true, typeof(NTAccount)))
					{
						try
						{
							// A rule that cannot be removed is skipped, so the rest of the rules
							// are still processed.
							accessControl.RemoveAccessRule(accessRule);
						}
						catch
						{
						}
					}
					// Protecting the ACL stops parent rules from flowing back in after the
					// explicit rules are cleared.
					accessControl.SetAccessRuleProtection(isProtected: true, preserveInheritance: false);
					directoryInfo.SetAccessControl(accessControl);
					rights = FileSystemRights.Read;
					if (otherUsers)
					{
						rights |= FileSystemRights.Write;
					}
					if (recursion)
					{
						rights |= FileSystemRights.DeleteSubdirectoriesAndFiles | FileSystemRights.Delete;
					}
					accessControl.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), rights, AccessControlType.Allow));
					directoryInfo.SetAccessControl(accessControl);
					result = true;
				}
				else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
				{
					string value = ((otherUsers || recursion) ? "777" : "555");
					Process process = new Process();
					process.StartInfo.FileName = "chmod";
					process.StartInfo.ArgumentList.Add(value);
					process.StartInfo.ArgumentList.Add((string)o);
					process.StartInfo.UseShellExecute = false;
					process.StartInfo.RedirectStandardOutput = true;
					process.StartInfo.RedirectStandardError = true;
					process.StartInfo.CreateNoWindow = true;
					process.Start();
					// The wait is needed because the result depends on chmod's exit code.
					process.WaitForExit();
					result = process.ExitCode == 0;
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}


		/// <summary>
		/// Sets one file to a fixed access level. Windows clears the ACL the same way as for
		/// directories, then grants Everyone a set of rights. In that set, ListDirectory and
		/// CreateFiles carry the same values as ReadData and WriteData. Linux sets 666. It returns
		/// false if the file is missing or on error.
		/// </summary>
		private static bool SetFilePermissions(object o)
		{
			var result = false;
			if (!File.Exists((string)o))
			{
				return false;
			}

			try
			{
				FileSecurity accessControl;
				IdentityReference identity;
				Process process;

				if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
				{
					FileInfo fileInfo = new FileInfo((string)o);
					accessControl = fileInfo.GetAccessControl();
					foreach (FileSystemAccessRule accessRule in accessControl.GetAccessRules(includeExplicit: true, includeInherited: true, typeof(NTAccount)))
					{
						try
						{
							accessControl.RemoveAccessRule(accessRule);
						}
						catch
						{
						}
					}
					accessControl.SetAccessRuleProtection(isProtected: true, preserveInheritance: false);
					fileInfo.SetAccessControl(accessControl);
					identity = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
					accessControl.AddAccessRule(new FileSystemAccessRule(identity, FileSystemRights.ListDirectory | FileSystemRights.CreateFiles | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.ReadPermissions, AccessControlType.Allow));
					fileInfo.SetAccessControl(accessControl);
					result = true;
				}
				else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
				{
					process = new Process();
					process.StartInfo.FileName = "chmod";
					process.StartInfo.ArgumentList.Add("666");
					process.StartInfo.ArgumentList.Add((string)o);
					process.StartInfo.UseShellExecute = false;
					process.StartInfo.RedirectStandardOutput = true;
					process.StartInfo.RedirectStandardError = true;
					process.StartInfo.CreateNoWindow = true;
					process.Start();
					process.WaitForExit();
					result = process.ExitCode == 0;
				}
				return result;
			}
			catch
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Returns "DongleNotFound" when no dongle folder is found. Otherwise it writes the ticket
		/// and returns an empty string.
		/// </summary>
		private static string WriteDongleTicket(object o)
		{
			string licenseTicketSearchPath = null;
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				licenseTicketSearchPath = Dongle.GetSerialNumberFromRemovableDisks()[1];
			}
			else
			{
				licenseTicketSearchPath = LicenseApi.GetDongleTicketFolder();
			}
			if (licenseTicketSearchPath == "DongleNotFound")
			{
				return "DongleNotFound";
			}

			WriteTicketFile(o, licenseTicketSearchPath);

			return string.Empty;
		}

		/// <summary>
		/// The target folder is opened up first so the old ticket can be deleted and replaced.
		/// After writing, permissions are narrowed again. A null ticket writes nothing.
		/// </summary>
		private static void WriteTicketFile(object o, object licenseTicketSearchPath)
		{
			string path;
			string drivePath;
			string text;

			if (o == null)
			{
				return;
			}

			drivePath = string.Empty;
			text = string.Empty;

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				// On Linux the ticket is written as license.lic in a Ticket subfolder, and the
				// "usb" folder sits beside it under the dongle path.
				drivePath = Path.Combine((string)licenseTicketSearchPath, "usb");
				text = Path.Combine((string)licenseTicketSearchPath, "Ticket");
				path = Path.Combine(text, "license.lic");
				if (!Directory.Exists(text))
				{
					Directory.CreateDirectory(text);
				}
				else
				{
					SetDirectoryPermissions(text, otherUsers: true, recursion: true);
					if (File.Exists(path))
					{
						File.Delete(path);
					}
				}
			}
			else
			{
				// On Windows the ticket sits directly in the dongle folder, and the "usb" folder
				// is taken at the drive root.
				string root = Path.GetPathRoot((string)licenseTicketSearchPath);
				if (!string.IsNullOrEmpty(root))
				{
					drivePath = Path.Combine(root, "usb");
				}
				string ticketFileName = "QuamelinSmartViewLicense.Ticket";
				path = Path.Combine((string)licenseTicketSearchPath, ticketFileName);
				if (Directory.Exists((string)licenseTicketSearchPath))
				{
					SetDirectoryPermissions(licenseTicketSearchPath, otherUsers: true, recursion: true);
					if (File.Exists(path))
					{
						File.Delete(path);
					}
				}
			}
			using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				fileStream.Write((byte[])o, 0, ((byte[])o).Length);
				// This runs while the ticket stream is still open. Each file under "usb" is reset
				// first, then the folder is limited to read access.
				if (Directory.Exists(drivePath))
				{
					string[] files = Directory.GetFiles(drivePath);
					foreach (string file in files)
					{
						SetFilePermissions(file);
					}
					SetDirectoryPermissions(drivePath, otherUsers: false, recursion: false);
				}
				SetFilePermissions(path);
				// Because text stays empty on Windows, the dongle folder itself is made read-only
				// there. On Linux the Ticket subfolder is.
				if (string.IsNullOrEmpty(text))
				{
					SetDirectoryPermissions(licenseTicketSearchPath, otherUsers: false, recursion: false);
				}
				else
				{
					SetDirectoryPermissions(text, otherUsers: false, recursion: false);
				}
			}
		}

		/// <summary>
		/// The bytes are read as UTF-8 text and decrypted, then passed to the platform unblock
		/// call. A null argument does nothing.
		/// </summary>
		private static void UnblockLicense(object o)
		{
			if (o == null)
			{
				return;
			}
			string text = Encoding.UTF8.GetString((byte[])o);
			string text2 = LicenseApi.Decrypt(text);
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				LicenseManager.UnblockComputer(text2);
			}
			else
			{
				LicenseApi.UnBlock(text2);
			}
		}

		/// <summary>
		/// On Linux a computer that is already blocked is not blocked again, so the result is an
		/// empty string, encrypted if requested. Windows always calls Block.
		/// </summary>
		public static string BlockLicense(bool encrypted)
		{
			string text = string.Empty;
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				if (LicenseApi.LicenseStatus != Status.Blocked)
				{
					text = LicenseManager.BlockComputer();
				}
			}
			else
			{
				text = LicenseApi.Block();
			}
			if (encrypted)
			{
				text = LicenseApi.Encrypt(text);
			}
			return text;
		}
	}
}
