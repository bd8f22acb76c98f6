/*
 * Derives the license state from the array of attached dongles. An empty array means a demo
 * version with an empty serial number and program id 0. Otherwise the first dongle's serial number
 * and program id are reported. The key manager is created on first read unless one has been set.
 */
using System;
using Rallerel.Herkules.SharedInterfaces.Dongle;
using Rallerel.Herkules.SharedInterfaces.License;

namespace Rallerel.Herkules.Kernel.License
{
	/// <summary>
	/// Lizenzstatus aus den angeschlossenen Kopierschutzmodulen (Dongles). Ohne Dongle ist das
	/// Programm eine Demoversion ohne Seriennummer.
	/// </summary>
	public class LizenzManager : ILizenzManager
	{
		/// <summary>
		/// Starts as an empty array, not null, so the Length checks in the properties below never
		/// meet null.
		/// </summary>
		private DongleData[] _attachedDongles = new DongleData[0];
		private IKeyManager _keyManager;

		public DongleData[] AttachedDongles
		{
			get { return _attachedDongles; }
		}

		public bool IsDemoVersion
		{
			get { return AttachedDongles.Length == 0; }
		}

		public bool IsMasterUser
		{
			get { return false; }
		}

		public string AktuelleSeriennummer
		{
			get { return AttachedDongles.Length > 0 ? AttachedDongles[0].SerialNumber : ""; }
		}

		public int ProgrammId
		{
			get { return AttachedDongles.Length > 0 ? AttachedDongles[0].InternalProgrammID : 0; }
		}

		public event EventHandler OnSeriennummerChanged;
		public event EventHandler OnProgrammIdChanged;
		public event EventHandler OnDemoStatusChanged;
		public event EventHandler OnMasterUserStatusChanged;

		public IKeyManager KeyManager
		{
			get
			{
				if (_keyManager == null)
					_keyManager = new KeyManager();
				return _keyManager;
			}
			set { _keyManager = value; }
		}
	}
}
