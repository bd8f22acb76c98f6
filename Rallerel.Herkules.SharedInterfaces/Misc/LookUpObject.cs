namespace Rallerel.Herkules.SharedInterfaces.Misc
{
	/// <summary>
	/// Verknüpft einen Wert mit einem Anzeigenamen.
	/// </summary>
	/// <typeparam name="T">Der Typ des Wertes.</typeparam>
	/// <typeparam name="X">Der Typ des Anzeigewertes.</typeparam>
	public class LookUpObject<T, X>
	{
		#region Private Felder
		private T _value;
		private X _displayText;
		/// <summary>
		/// Placeholder {0} is Value and {1} is DisplayText; e.g. value 7 and text "Kasse" show as
		/// "7 Kasse".
		/// </summary>
		private string _displayFormat = "{0} {1}";
		#endregion

		#region Konstruktoren
		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		/// <param name="value">Der mit dem Anzeigenamen zu koppelnde Wert.</param>
		/// <param name="displayText">Der Operator Lesbare Anzeigename des virtuellen Wertes.</param>
		public LookUpObject(T value, X displayText)
		{
			Value = value;
			DisplayText = displayText;
		}

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		/// <param name="value">Der mit dem Anzeigenamen zu koppelnde Wert.</param>
		/// <param name="displayText">Der Operator Lesbare Anzeigename des virtuellen Wertes.</param>
		/// <param name="displayFormat">Formatausgabe des Lookups.</param>
		public LookUpObject(T value, X displayText, string displayFormat)
		{
			Value = value;
			DisplayText = displayText;
			// A format with placeholders beyond {1}, or a null format, makes ToString throw.
			DisplayFormat = displayFormat;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the with the DisplayText linked value.
		/// </summary>
		public T Value
		{
			get{return this._value;}
			set{this._value = value;}
		}

		/// <summary>
		/// Gets or sets the Format to display the value and the DisplayText
		/// </summary>
		public string DisplayFormat
		{
			get{return this._displayFormat;}
			set{this._displayFormat = value;}
		}

		/// <summary>
		/// Gets or sets the operator readable DisplayText.
		/// </summary>
		public X DisplayText
		{
			get{return this._displayText;}
			set{this._displayText = value;}
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Gibt den Operator lesbaren Anzeigenamen des Lookups zurück.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Drives the text shown when this object is bound to a list control.
			return string.Format(this.DisplayFormat, this.Value, this.DisplayText);
		}
		#endregion
	}
}
