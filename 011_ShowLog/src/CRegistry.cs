/*
 * Wraps Windows registry reads and writes behind the RootKey enum and returns caller-supplied
 * defaults or false instead of throwing. Each method maps the enum to a Registry hive and opens
 * the subkey. If that throws under HKEY_LOCAL_MACHINE, it retries the same path under
 * HKEY_CURRENT_USER. ForceCurrentUser is state shared across calls on one instance: the HKLM
 * fallbacks in GetValueString, GetValueInt and SetValue set it when the subkey path contains
 * "gameex". From then on, reads of such paths and every write go straight to HKEY_CURRENT_USER.
 * SetValue relies on CreateKey to make missing keys.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ShowLog
{
	public class CRegistry
	{
		/// <summary>
		/// Starts false, and only the HKLM fallback branches set it. Nothing in this class resets
		/// it, so once true it stays true for the instance. Read methods honor it only for "gameex"
		/// subkeys; SetValue honors it for every subkey.
		/// </summary>
		public bool ForceCurrentUser;

		public CRegistry()
		{
			ForceCurrentUser = false;
		}

		public System.Object GetValueString(RootKey Key, string SubKey, string Entry, string DefaultValue)
		{
			System.Object functionReturnValue;
			RegistryKey objRootKey = null;

			try
			{
				// Kludge since KB302084 mystery not sorted out
				if ((ForceCurrentUser & Strings.InStr(Strings.LCase(SubKey), "gameex", Microsoft.VisualBasic.CompareMethod.Binary) > 0))
				{
					// InStr returns a 1-based position or 0. For example, "Software\GameEx"
					// lowercases to "software\gameex", which gives position 10, so once the flag
					// is set this read goes to HKEY_CURRENT_USER whatever Key says.
					objRootKey = Registry.CurrentUser.OpenSubKey(SubKey);
				}
				else
				{
					// HKEY_CLASSES_ROOT has no case, so objRootKey stays null and the method
					// returns DefaultValue.
					switch (Key)
					{
						case RootKey.HKEY_CURRENT_USER:
							objRootKey = Registry.CurrentUser.OpenSubKey(SubKey);
							break;
						case RootKey.HKEY_LOCAL_MACHINE:
							objRootKey = Registry.LocalMachine.OpenSubKey(SubKey, false);
							break;
						case RootKey.HKEY_USERS:
							objRootKey = Registry.Users.OpenSubKey(SubKey);
							break;
						case RootKey.HKEY_CURRENT_CONFIG:
							objRootKey = Registry.CurrentConfig.OpenSubKey(SubKey);
							break;
					}
				}

				// OpenSubKey returns null for a missing subkey rather than throwing, so this path
				// returns DefaultValue without trying the HKCU fallback.
				if (objRootKey == null)
				{
					functionReturnValue = DefaultValue;
				}
				else
				{
					// GetValue supplies DefaultValue when the key exists but the entry does not.
					functionReturnValue = objRootKey.GetValue(Entry, DefaultValue).ToString();
				}
			}

			catch (Exception)
			{
				// Only exceptions from HKEY_LOCAL_MACHINE, such as a denied open, get a second try
				// under HKEY_CURRENT_USER. Other hives go straight to DefaultValue.
				if (Key == RootKey.HKEY_LOCAL_MACHINE)
				{
					// Try reading it from CurrentUser instead
					// Most likely knowledge base article 302084 which says 
					// HKLM permissions won't work with XP since they're left write-only

					try
					{
						objRootKey = Registry.CurrentUser.OpenSubKey(SubKey);
						if ((Strings.InStr(Strings.LCase(SubKey), "gameex", Microsoft.VisualBasic.CompareMethod.Binary) > 0))
						{
							// Once this is set, later "gameex" reads and all SetValue calls on
							// this instance skip HKLM.
							ForceCurrentUser = true;
						}
						// If the HKCU subkey is missing, objRootKey is null and this throws. The
						// empty catch swallows that, and DefaultValue is returned.
						functionReturnValue = objRootKey.GetValue(Entry, DefaultValue);
						return functionReturnValue;
					}
					catch
					{
						;
					}
				}
				functionReturnValue = DefaultValue;
			}
			return functionReturnValue;
		}

		/// <summary>
		/// When the subkey is missing or Key is HKEY_CLASSES_ROOT, objRootKey is null and
		/// GetSubKeyNames throws. The catch then returns an empty array, and there is no HKCU
		/// fallback.
		/// </summary>
		public string[] GetSubKeyNames(RootKey Key, string SubKey)
		{
			string[] functionReturnValue = null;
			RegistryKey objRootKey = null;

			try
			{
				switch (Key)
				{
					case RootKey.HKEY_CURRENT_USER:
						objRootKey = Registry.CurrentUser.OpenSubKey(SubKey);
						break;
					case RootKey.HKEY_LOCAL_MACHINE:
						objRootKey = Registry.LocalMachine.OpenSubKey(SubKey);
						break;
					case RootKey.HKEY_USERS:
						objRootKey = Registry.Users.OpenSubKey(SubKey);
						break;
					case RootKey.HKEY_CURRENT_CONFIG:
						objRootKey = Registry.CurrentConfig.OpenSubKey(SubKey);
						break;
				}

				functionReturnValue = objRootKey.GetSubKeyNames();
			}

			catch (Exception)
			{
				functionReturnValue = new string[0];
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Unlike GetValueString, a missing subkey makes the GetValue call throw, so for HKLM it
		/// reaches the HKCU retry.
		/// </summary>
		public int GetValueInt(RootKey Key, string SubKey, string Entry, int DefaultValue)
		{
			int functionReturnValue;
			RegistryKey objRootKey = null;

			try
			{
				// Kludge since KB302084 mystery not sorted out
				if ((ForceCurrentUser & Strings.InStr(Strings.LCase(SubKey), "gameex", Microsoft.VisualBasic.CompareMethod.Binary) > 0))
				{
					objRootKey = Registry.CurrentUser.OpenSubKey(SubKey);
				}
				else
				{
					switch (Key)
					{
						case RootKey.HKEY_CURRENT_USER:
							objRootKey = Registry.CurrentUser.OpenSubKey(SubKey);
							break;
						case RootKey.HKEY_LOCAL_MACHINE:
							objRootKey = Registry.LocalMachine.OpenSubKey(SubKey);
							break;
						case RootKey.HKEY_USERS:
							objRootKey = Registry.Users.OpenSubKey(SubKey);
							break;
						case RootKey.HKEY_CURRENT_CONFIG:
							objRootKey = Registry.CurrentConfig.OpenSubKey(SubKey);
							break;
					}
				}

				// Conversions.ToInteger accepts stored DWORDs and numeric strings such as "42". A
				// non-numeric string throws and is handled like a failed read.
				functionReturnValue = Conversions.ToInteger(objRootKey.GetValue(Entry, DefaultValue));
			}

			catch (Exception)
			{
				// A denied open, a missing HKLM subkey and an unconvertible value all lead here.
				// So for "gameex" paths the flag below can be set even when HKLM was readable.
				if (Key == RootKey.HKEY_LOCAL_MACHINE)
				{
					// Try reading it from CurrentUser instead
					// Most likely knowledge base article 302084 which says 
					// HKLM permissions won't work with XP since they're left write-only

					try
					{
						objRootKey = Registry.CurrentUser.OpenSubKey(SubKey);
						if ((Strings.InStr(Strings.LCase(SubKey), "gameex", Microsoft.VisualBasic.CompareMethod.Binary) > 0))
						{
							ForceCurrentUser = true;
						}
						functionReturnValue = Conversions.ToInteger(objRootKey.GetValue(Entry, DefaultValue));
						return functionReturnValue;
					}
					catch
					{
						;
					}
				}
				// Reached for failures in hives other than HKLM, and when the HKCU retry also
				// throws.
				functionReturnValue = DefaultValue;
			}
			return functionReturnValue;
		}

		/// <summary>
		/// True when OpenSubKey returns a key. An exception on HKLM is retried under HKCU,
		/// HKEY_CLASSES_ROOT gives false, and ForceCurrentUser is never read or set.
		/// </summary>
		public bool KeyExists(RootKey Key, string SubKey)
		{
			bool functionReturnValue = false;
			RegistryKey objRootKey = null;
			try
			{
				switch (Key)
				{
					case RootKey.HKEY_CURRENT_USER:
						objRootKey = Registry.CurrentUser.OpenSubKey(SubKey);
						break;
					case RootKey.HKEY_LOCAL_MACHINE:
						objRootKey = Registry.LocalMachine.OpenSubKey(SubKey);
						break;
					case RootKey.HKEY_USERS:
						objRootKey = Registry.Users.OpenSubKey(SubKey);
						break;
					case RootKey.HKEY_CURRENT_CONFIG:
						objRootKey = Registry.CurrentConfig.OpenSubKey(SubKey);
						break;
				}
				if (objRootKey != null)
				{
					functionReturnValue = true;
				}
				else
				{
					functionReturnValue = false;
				}
			}

			catch (Exception)
			{
				if (Key == RootKey.HKEY_LOCAL_MACHINE)
				{
					try
					{
						objRootKey = Registry.CurrentUser.OpenSubKey(SubKey);
						if (objRootKey != null)
						{
							functionReturnValue = true;
						}
						else
						{
							functionReturnValue = false;
						}
						return functionReturnValue;
					}
					catch (Exception)
					{
					}
				}
				functionReturnValue = false;
			}
			return functionReturnValue;
		}

		/// <summary>
		/// CreateSubKey also opens a key that already exists, so existing keys give true. If HKLM
		/// throws, the key is created under HKCU and the result is still true, so true does not say
		/// which hive holds it.
		/// </summary>
		public bool CreateKey(RootKey Key, string SubKey)
		{
			bool functionReturnValue;
			try
			{
				switch (Key)
				{
					case RootKey.HKEY_CURRENT_USER:
						Registry.CurrentUser.CreateSubKey(SubKey);
						break;
					case RootKey.HKEY_LOCAL_MACHINE:
						Registry.LocalMachine.CreateSubKey(SubKey);
						break;
					case RootKey.HKEY_USERS:
						Registry.Users.CreateSubKey(SubKey);
						break;
					case RootKey.HKEY_CURRENT_CONFIG:
						Registry.CurrentConfig.CreateSubKey(SubKey);
						break;
				}

				functionReturnValue = true;
			}

			catch (Exception)
			{
				if (Key == RootKey.HKEY_LOCAL_MACHINE)
				{
					try
					{
						Registry.CurrentUser.CreateSubKey(SubKey);
						return true;
					}
					catch (Exception)
					{
					}
				}

				functionReturnValue = false;
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Returns true only when a writable key was opened, Value is non-null and the write
		/// succeeded.
		/// </summary>
		public bool SetValue(RootKey Key, string SubKey, string Item, System.Object Value, bool CreateIfNotExist)
		{
			bool functionReturnValue;
			RegistryKey objRootKey = null;

			try
			{
				// Kludge since KB302084 mystery not sorted out
				if (ForceCurrentUser)
				{
					// Unlike the read methods, this redirect skips the "gameex" test, so after any
					// fallback has set the flag, every write on this instance goes to
					// HKEY_CURRENT_USER.
					objRootKey = Registry.CurrentUser.OpenSubKey(SubKey, true);
				}
				else
				{
					switch (Key)
					{
						case RootKey.HKEY_CURRENT_USER:
							objRootKey = Registry.CurrentUser.OpenSubKey(SubKey, true);
							break;
						case RootKey.HKEY_LOCAL_MACHINE:
							objRootKey = Registry.LocalMachine.OpenSubKey(SubKey, true);
							break;
						case RootKey.HKEY_USERS:
							objRootKey = Registry.Users.OpenSubKey(SubKey, true);
							break;
						case RootKey.HKEY_CURRENT_CONFIG:
							objRootKey = Registry.CurrentConfig.OpenSubKey(SubKey, true);
							break;
					}
				}

				// The key is created in the hive the write would use, and SetValue runs again with
				// CreateIfNotExist false, so recursion stops after one level. If the key still
				// cannot be opened, that call returns false.
				if (objRootKey == null && CreateIfNotExist && CreateKey(ForceCurrentUser ? RootKey.HKEY_CURRENT_USER : Key, SubKey))
				{
					return SetValue(Key, SubKey, Item, Value, false);
				}
			}

			catch (Exception)
			{
				// This branch is reached only when opening throws. A missing key returns null
				// without throwing; it is created above when CreateIfNotExist is set, and
				// otherwise ends in the final false.
				if (Key == RootKey.HKEY_LOCAL_MACHINE)
				{
					try
					{
						// Kludge since KB302084 mystery not sorted out
						if ((Strings.InStr(Strings.LCase(SubKey), "gameex", Microsoft.VisualBasic.CompareMethod.Binary) > 0))
						{
							ForceCurrentUser = true;
						}
						// This can still be null if the key is absent under HKCU. No creation is
						// tried on this branch, and the final check then returns false.
						objRootKey = Registry.CurrentUser.OpenSubKey(SubKey, true);
					}
					catch (Exception)
					{
						functionReturnValue = false;
						return functionReturnValue;
					}
				}
				else
				{
					if (!CreateIfNotExist)
					{
						functionReturnValue = false;
						return functionReturnValue;
					}

					// For hives other than HKLM, CreateKey has no fallback, so false means the key
					// could not be created here.
					if (!(CreateKey(Key, SubKey)))
					{
						functionReturnValue = false;
						return functionReturnValue;
					}

					try
					{
						switch (Key)
						{
							case RootKey.HKEY_CURRENT_USER:
								objRootKey = Registry.CurrentUser.OpenSubKey(SubKey, true);
								break;
							case RootKey.HKEY_LOCAL_MACHINE:
								objRootKey = Registry.LocalMachine.OpenSubKey(SubKey, true);
								break;
							case RootKey.HKEY_USERS:
								objRootKey = Registry.Users.OpenSubKey(SubKey, true);
								break;
							case RootKey.HKEY_CURRENT_CONFIG:
								objRootKey = Registry.CurrentConfig.OpenSubKey(SubKey, true);
								break;
						}
					}

					catch (Exception)
					{
						functionReturnValue = false;
						return functionReturnValue;
					}
				}
			}

			try
			{
				// Both operands are bool, so & evaluates both. A null Value is never written and
				// ends in the false below.
				if (objRootKey != null & Value != null)
				{
					objRootKey.SetValue(Item, RuntimeHelpers.GetObjectValue(Value));
					// The key is closed right after the write. The catch below also closes it when
					// SetValue throws.
					objRootKey.Close();
					functionReturnValue = true;
					return functionReturnValue;
				}
			}

			catch (Exception)
			{
				try
				{
					objRootKey.Close();
				}
				catch (Exception)
				{
				}
				functionReturnValue = false;
				return functionReturnValue;
			}

			// Reached when no writable key was obtained or Value is null.
			functionReturnValue = false;
			return functionReturnValue;
		}
		/// <summary>
		/// HKEY_CLASSES_ROOT has no case in any switch in this class, so passing it opens nothing.
		/// Reads return their defaults and KeyExists returns false.
		/// </summary>
		public enum RootKey
		{
			HKEY_CURRENT_USER = 0,
			HKEY_LOCAL_MACHINE = 1,
			HKEY_CLASSES_ROOT = 2,
			HKEY_USERS = 3,
			HKEY_CURRENT_CONFIG = 4
		}
	}
}
