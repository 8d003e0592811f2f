using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace UpgradeConfig {
	// CRegistry.cs  The CRegistry class will read/write values in the windows registry

	// Define the RootKey Constants we'll be using
	public class CRegistry {
		/// <summary>
		/// HKEY_CLASSES_ROOT is declared, but no method has a case for it.
		/// </summary>
		public enum RootKey { HKEY_CURRENT_USER, HKEY_LOCAL_MACHINE, HKEY_CLASSES_ROOT, HKEY_USERS, HKEY_CURRENT_CONFIG };

		// When set, the class always reads and writes HKEY_CURRENT_USER
		public bool ForceCurrentUser;

		public CRegistry() {
			// HKEY_LOCAL_MACHINE requests honour Key until a GameEx fallback sets this flag.
			ForceCurrentUser = false;
		}

		// Get the string value of a key
		public object GetValueString(RootKey Key, string SubKey, string Entry, string DefaultValue) {
			object functionReturnValue = null;

			// Try to load the string and return it to the program
			// If it doesn't work, return the default value passed in
			Microsoft.Win32.RegistryKey cReg = null;

			try {
				// If running in HKEY_CURRENT_USER mode, return from 
				// HKEY_CURRENT_USER
				if (ForceCurrentUser) {
					cReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey);
				} else {
					switch (Key) {
						case RootKey.HKEY_CURRENT_USER:
							cReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey);
							break;
						case RootKey.HKEY_LOCAL_MACHINE:
							cReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SubKey);
							break;
						case RootKey.HKEY_USERS:
							cReg = Microsoft.Win32.Registry.Users.OpenSubKey(SubKey);
							break;
						case RootKey.HKEY_CURRENT_CONFIG:
							cReg = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey(SubKey);
							break;
					}
				}
				// When the subkey is missing, OpenSubKey returns null and this call throws, so a
				// missing key reaches the catch and yields DefaultValue. For HKEY_LOCAL_MACHINE it
				// first retries under CurrentUser. HKEY_CLASSES_ROOT has no case here, so it
				// always ends up at DefaultValue.
				functionReturnValue = cReg.GetValue(Entry, DefaultValue).ToString();
			} catch (Exception exc) {
				// SetProjectError and ClearProjectError keep the VB Err object in step with the
				// exception. Each exit from a catch clears it so callers that inspect Err see no
				// stale error.
				ProjectData.SetProjectError(exc);
				// If that failed and we're in HKEY_LOCAL_MACHINE, try it in CURRENT_USER instead- 
				// (for setup programs that didn't have Admin privilges)
				if (Key == RootKey.HKEY_LOCAL_MACHINE) {
					try {
						// Try to open CurrentUser 
						cReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey);

						// If this is GameEx, just always use current user here and forever
						if (Strings.InStr(Strings.LCase(SubKey), "gameex", CompareMethod.Binary) > 0) {
							// Once set, the flag is never cleared by this class, so every later
							// read and SetValue on this instance goes to CurrentUser whatever Key
							// says. KeyExists and CreateKey ignore it.
							ForceCurrentUser = true;
						}
						// Unlike the main path, this returns the stored object without ToString,
						// so a DWORD comes back boxed as an int rather than as text.
						functionReturnValue = cReg.GetValue(Entry, DefaultValue);
						ProjectData.ClearProjectError();
						return functionReturnValue;
					} catch (Exception exc2) {
						ProjectData.SetProjectError(exc2);
						// A failed CurrentUser retry is swallowed, and the method falls back to
						// DefaultValue.
						ProjectData.ClearProjectError();
					}
				}
				functionReturnValue = DefaultValue;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}

		// Get the int value of a key
		public int GetValueInt(RootKey Key, string SubKey, string Entry, int DefaultValue) {
			int functionReturnValue = 0;

			// Try to load the value and return it to the program
			// If it doesn't work, return the default value passed in
			Microsoft.Win32.RegistryKey cReg = null;
			try {
				// If running in HKEY_CURRENT_USER mode, return from 
				// HKEY_CURRENT_USER
				if (ForceCurrentUser) {
					cReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey);
				} else {
					switch (Key) {
						case RootKey.HKEY_CURRENT_USER:
							cReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey);
							break;
						case RootKey.HKEY_LOCAL_MACHINE:
							cReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SubKey);
							break;
						case RootKey.HKEY_USERS:
							cReg = Microsoft.Win32.Registry.Users.OpenSubKey(SubKey);
							break;
						case RootKey.HKEY_CURRENT_CONFIG:
							cReg = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey(SubKey);
							break;
					}
				}
				// ToInteger accepts numeric strings, so a stored "12" gives 12. Non-numeric text
				// throws and falls through to the catch, where it yields DefaultValue or takes the
				// CurrentUser fallback.
				functionReturnValue = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(cReg.GetValue(Entry, DefaultValue));
			} catch (Exception exc) {
				ProjectData.SetProjectError(exc);
				Exception ex = exc;
				// If that failed and we're in HKEY_LOCAL_MACHINE, try it in CURRENT_USER instead- 
				// (for setup programs that didn't have Admin privilges)
				if (Key == RootKey.HKEY_LOCAL_MACHINE) {
					try {
						// Try to open CurrentUser 
						cReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey);

						// If this is GameEx, just always use current user here and forever
						if (Strings.InStr(Strings.LCase(SubKey), "gameex", CompareMethod.Binary) > 0) {
							ForceCurrentUser = true;
						}
						functionReturnValue = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(cReg.GetValue(Entry, DefaultValue));
						ProjectData.ClearProjectError();
						return functionReturnValue;
					} catch (Exception exc2) {
						ProjectData.SetProjectError(exc2);
						ProjectData.ClearProjectError();
					}
				}
				functionReturnValue = DefaultValue;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}

		// See if a key exists
		public bool KeyExists(RootKey Key, string SubKey) {
			bool functionReturnValue = false;
			Microsoft.Win32.RegistryKey cReg = null;
			try {
				switch (Key) {
					case RootKey.HKEY_CURRENT_USER:
						cReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey);
						break;
					case RootKey.HKEY_LOCAL_MACHINE:
						cReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SubKey);
						break;
					case RootKey.HKEY_USERS:
						cReg = Microsoft.Win32.Registry.Users.OpenSubKey(SubKey);
						break;
					case RootKey.HKEY_CURRENT_CONFIG:
						cReg = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey(SubKey);
						break;
				}
				// OpenSubKey returns null for a missing key without throwing, so the catch only
				// handles failures such as denied access.
				if (!(cReg == null)) {
					functionReturnValue = true;
				} else {
					functionReturnValue = false;
				}
			} catch (Exception exc) {
				ProjectData.SetProjectError(exc);
				Exception ex = exc;
				// If that failed and we're in HKEY_LOCAL_MACHINE, try it in CURRENT_USER instead- 
				// (for setup programs that didn't have Admin privilges)
				if (Key == RootKey.HKEY_LOCAL_MACHINE) {
					try {
						// Try to open CurrentUser 
						cReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey);
						if (!(cReg == null)) {
							functionReturnValue = true;
							ProjectData.ClearProjectError();
							return functionReturnValue;
						} else {
							functionReturnValue = false;
							ProjectData.ClearProjectError();
							return functionReturnValue;
						}
					} catch (Exception exc2) {
						ProjectData.SetProjectError(exc2);
						ProjectData.ClearProjectError();
					}
				}
				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}

		// Try to create a key
		public bool CreateKey(RootKey Key, string SubKey) {
			bool functionReturnValue = false;

			// Attempt to create the subkey- if we can't, return
			// failure and exit
			try {
				switch (Key) {
					case RootKey.HKEY_CURRENT_USER:
						// CreateSubKey also opens an existing key, so this returns true when the
						// key was already there.
						Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SubKey);
						break;
					case RootKey.HKEY_LOCAL_MACHINE:
						Microsoft.Win32.Registry.LocalMachine.CreateSubKey(SubKey);
						break;
					case RootKey.HKEY_USERS:
						Microsoft.Win32.Registry.Users.CreateSubKey(SubKey);
						break;
					case RootKey.HKEY_CURRENT_CONFIG:
						Microsoft.Win32.Registry.CurrentConfig.CreateSubKey(SubKey);
						break;
				}
				functionReturnValue = true;
			} catch (Exception exc) {
				ProjectData.SetProjectError(exc);
				Exception ex = exc;
				// If that failed and we're in HKEY_LOCAL_MACHINE, try it in CURRENT_USER instead- 
				// (for setup programs that didn't have Admin privilges)
				if (Key == RootKey.HKEY_LOCAL_MACHINE) {
					try {
						// Try to open CurrentUser 
						Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SubKey);
						functionReturnValue = true;
						ProjectData.ClearProjectError();
						return functionReturnValue;
					} catch (Exception exc2) {
						ProjectData.SetProjectError(exc2);
						Exception ex2 = exc2;
						ProjectData.ClearProjectError();
					}
				}
				ProjectData.ClearProjectError();
				functionReturnValue = false;
			}
			return functionReturnValue;
		}

		// Save the value of a key- create it if it doesn't exist
		public bool SetValue(RootKey Key, string SubKey, string Item, object Value, bool CreateIfNotExist) {
			bool functionReturnValue = false;
			// Attempt to open the subkey for writing- if we can't, return
			// failure and exit
			Microsoft.Win32.RegistryKey cReg = null;
			// Opening for write under HKEY_LOCAL_MACHINE can throw without admin rights. That is
			// what drives the CurrentUser fallback.
			try {
				// If running in HKEY_CURRENT_USER mode, modify 
				// HKEY_CURRENT_USER
				if (ForceCurrentUser) {
					cReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey, true);
				} else {
					switch (Key) {
						case RootKey.HKEY_CURRENT_USER:
							cReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey, true);
							break;
						case RootKey.HKEY_LOCAL_MACHINE:
							cReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SubKey, true);
							break;
						case RootKey.HKEY_USERS:
							cReg = Microsoft.Win32.Registry.Users.OpenSubKey(SubKey, true);
							break;
						case RootKey.HKEY_CURRENT_CONFIG:
							cReg = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey(SubKey, true);
							break;
					}
				}
			} catch (Exception exc) {
				ProjectData.SetProjectError(exc);
				// If that failed and we're in HKEY_LOCAL_MACHINE, try it in CURRENT_USER instead- 
				// (for setup programs that didn't have Admin privilges)
				if (Key == RootKey.HKEY_LOCAL_MACHINE) {
					try {
						// Try to open CurrentUser 

						// If this is GameEx, just always use current user here and forever
						if (Strings.InStr(Strings.LCase(SubKey), "gameex", CompareMethod.Binary) > 0) {
							ForceCurrentUser = true;
						}
						// When the CurrentUser key does not exist, cReg is null here: it is
						// created below if asked, else the write throws and returns false.
						cReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey, true);
					} catch (Exception exc2) {
						ProjectData.SetProjectError(exc2);
						Exception ex = exc2;
						functionReturnValue = false;
						ProjectData.ClearProjectError();
						return functionReturnValue;
					}
				}
				// Might not have opened because the key doesn't exist- in case so,
				// try to create that key
				else if (CreateIfNotExist) {
					// If we couldn't create it, give up
					if (!CreateKey(Key, SubKey)) {
						functionReturnValue = false;
						ProjectData.ClearProjectError();
						return functionReturnValue;
					} else {
						// Try it again 
						try {
							switch (Key) {
								case RootKey.HKEY_CURRENT_USER:
									cReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SubKey, true);
									break;
								case RootKey.HKEY_LOCAL_MACHINE:
									cReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SubKey, true);
									break;
								case RootKey.HKEY_USERS:
									cReg = Microsoft.Win32.Registry.Users.OpenSubKey(SubKey, true);
									break;
								case RootKey.HKEY_CURRENT_CONFIG:
									cReg = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey(SubKey, true);
									break;
							}
						} catch (Exception exc3) {
							ProjectData.SetProjectError(exc3);
							Exception ex2 = exc3;
							functionReturnValue = false;
							ProjectData.ClearProjectError();
							return functionReturnValue;
						}
					}
				} else {
					functionReturnValue = false;
					ProjectData.ClearProjectError();
					return functionReturnValue;
				}
				ProjectData.ClearProjectError();
			}
			// OpenSubKey answers null for a missing key rather than throwing: create it when asked.
			if (cReg == null && CreateIfNotExist && CreateKey(ForceCurrentUser ? RootKey.HKEY_CURRENT_USER : Key, SubKey)) {
				return SetValue(Key, SubKey, Item, Value, false);
			}
			// Now we know for sure that the key exists, so try to write the value
			// in the key
			try {
				// Any null cReg, whether from a missing key not asked to be created or an
				// unlisted root, throws here and is reported as false.
				cReg.SetValue(Item, RuntimeHelpers.GetObjectValue(Value));
				cReg.Close();
				functionReturnValue = true;
			} catch (Exception exc4) {
				ProjectData.SetProjectError(exc4);
				Exception ex3 = exc4;
				// Close is wrapped separately so a second failure cannot escape. The result is
				// false either way.
				try {
					cReg.Close();
				} catch (Exception exc5) {
					ProjectData.SetProjectError(exc5);
					ProjectData.ClearProjectError();
				}
				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}

	}
}
