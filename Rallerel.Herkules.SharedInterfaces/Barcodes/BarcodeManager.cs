namespace Rallerel.Herkules.SharedInterfaces.Barcodes
{
	using System;

	/// <summary>
	/// Hilfsmethoden zur Erkennung und Prüfsummenberechnung von Barcodes.
	/// </summary>
	public class BarcodeManager
	{
		#region Analyse-Methoden
		/// <summary>
		/// Ermittelt den Barcodetyp (EAN 13 oder EAN 8) anhand der Länge und der Prüfsummenmethode des Typs.
		/// </summary>
		/// <param name="input">Eingabe-String.</param>
		/// <param name="barcodeType">Ausgabeparameter für den entsprechenden Barcodetypen.</param>
		/// <returns>True wenn barcode erkannt, ansonsten false.</returns>
		public static bool IsBarcode(string input, ref BarcodeType barcodeType)
		{
			// Returns false for any length other than 13 or 8, and for null input, since the
			// exception is swallowed.
			bool _tReturn = false;

			// EAN 13
			try
			{
				if(input.Length == 13)
				{
					if(BarcodeTypen.EAN13.TestCheckSummMethod(input))
					{
						_tReturn = true;
						// barcodeType is only written on success; on failure the caller's value is
						// kept.
						barcodeType = BarcodeTypen.EAN13;
					}
				}
 
					//	EAN 8
				else if(input.Length == 8)
				{
					if(BarcodeTypen.EAN8.TestCheckSummMethod(input))
					{
						_tReturn = true;
						barcodeType = BarcodeTypen.EAN8;
					}
				}
			}
			catch
			{
			}

			return _tReturn;
		}
		#endregion
		/// <summary>
		/// Berechnet die Prüfsumme für einen EAN 8/13. Dies ist unabhängig von der jeweiligen Prüfsummenmethode von einem EAN-Barcode immer gleich. 
		/// </summary>
		/// <param name="barcode">Der entsprechende Barcode ohne Prüfsumme.</param>
		/// <returns>Prüfsumme.</returns>
		/// <exception cref="Exception">Falscher Aufaruf.</exception>
		public static int GetEANCheckSumm(string barcode)
		{
			return int.Parse(GetModulo10CheckSumm(barcode));
		}
		/// <summary>
		/// Modulo-10 check digit: counted from the right, the last digit weighs 3, the one before
		/// it 1, and so on (EAN-8 and EAN-13 alike). Example "1234567": 3+2+9+4+15+6+21=60,
		/// 60%10=0, so 0. A non-digit throws FormatException; an empty string returns "0".
		/// </summary>
		public static string GetModulo10CheckSumm(string barcode)
		{
			int _tCalcResult = 0;
			for(int i=0;i < barcode.Length;i++)
			{
				int _tDigit = int.Parse(barcode.Substring(i, 1));

				if((barcode.Length - i) % 2 == 1)
				{
					_tCalcResult = _tCalcResult + (_tDigit * 3);
				}
				else
				{
					_tCalcResult = _tCalcResult + _tDigit;
				}
			}

			// Nur die Einerstelle betrachten.
			_tCalcResult = _tCalcResult % 10;
		
			// A remainder of 0 must stay 0, otherwise the digit would be 10.
			if(_tCalcResult > 0)
			{
				_tCalcResult = 10 - _tCalcResult;
			}

			return _tCalcResult.ToString();
		}

		/// <summary>
		/// Testet die Prüfsumme eines angegebenen Barcodes.
		/// </summary>
		/// <param name="barcode">Der in prüfende Barcode.</param>
		/// <returns>True bei Erfolg, false ansonsten.</returns>
		public static bool TestModulo10CheckSumm(string barcode)
		{
			bool _tReturn = false;

			// The last character is taken as the given check digit; an empty string throws here.
			string _tCheckSumm = GetModulo10CheckSumm(barcode.Substring(0, barcode.Length - 1));
			// Test für Eingegebene Prüfsumme
			if (_tCheckSumm == barcode.Substring(barcode.Length - 1, 1))
			{
				_tReturn = true;
			}
			return _tReturn;
		}
	}
}
