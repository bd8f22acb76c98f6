namespace Rallerel.Herkules.SharedInterfaces.Dongle
{
	using System;

	/// <summary>
	/// Copy-protection data, serialised as "type;serial;id;".
	/// </summary>
	public class DongleData
	{
		#region Private Felder
		/// <summary>
		/// Serialnumber of the programm
		/// </summary>
		private string _serialNumber;

		/// <summary>
		/// Interne Versionsnummer
		/// </summary>
		private int _internalProgrammID;

		/// <summary>
		/// Version of the Dongle protocol Type.
		/// </summary>
		private DongleType _dongleType;
		#endregion

		public DongleData()
		{
		}

		#region Properties
		/// <summary>
		/// Serial number for the programm. Sample "20010180".
		/// </summary>
		public string SerialNumber
		{
			get{return this._serialNumber;}
			set
			{
				try
				{
					// Numeric serials are normalised through int, so leading zeros vanish: " 0042
					// " becomes "42". Non-numeric or overlong serials fall back to the trimmed
					// text. A null value throws from Trim in the fallback.
					this._serialNumber = int.Parse(value.Trim()).ToString();
				} 
				catch
				{
					this._serialNumber = value.Trim();
				}
			}
		}

		/// <summary>
		/// Interne Versionsnummer
		/// </summary>
		public int InternalProgrammID
		{
			get{return this._internalProgrammID;}
			set{this._internalProgrammID = value;}
		}

		/// <summary>
		/// Gets or sets the Dongel-Proticol type.
		/// </summary>
		public DongleType DongleType
		{
			get{return this._dongleType;}
			set{this._dongleType = value;}
		}
		#endregion


		#region Formatter
		/// <summary>
		/// Gibt die Kopierschutzdaten als Semikolon-getrennten String zurück.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Produces a trailing semicolon, so Split in Parse yields four parts; only the first
			// three are read.
			return DongleType + ";" + SerialNumber.Trim() + ";" + InternalProgrammID + ";" ;
		}
		#endregion

		/// <summary>
		/// Parses an Dongel Informationstring
		/// </summary>
		/// <param name="dongelData">string to parse.</param>
		/// <returns></returns>
		public static DongleData Parse(string dongelData)
		{
			DongleData _tReturn = new DongleData();
			try
			{
				string[] data = dongelData.Split(';');
				// The enum name must match DongleType exactly (case-sensitive); a numeric string
				// is also accepted by Enum.Parse.
				_tReturn.DongleType = (DongleType)Enum.Parse(typeof(DongleType), data[0]);
				_tReturn.SerialNumber = data[1].Trim();
				_tReturn.InternalProgrammID = int.Parse(data[2]);
			}
			catch
			{
				// Any failure, including null input or fewer than three parts, is reported as this
				// single exception and the cause is lost.
				throw new Exception("Der angegebene String ist kein gültiges Kopierschutzmodul");
			}

			return _tReturn;
		}
	}
}
