/*
 * Event data that pairs an option Guid with a value given as a string. The parameterless
 * constructor leaves both unset, so a caller who uses it must fill OptionId and OptionValue
 * through the setters.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.GUI.OptionControls
{
	public class OptionValueChangedEventArgs:EventArgs
	{
		public OptionValueChangedEventArgs()
		{
			
		}
		public OptionValueChangedEventArgs(Guid optionId,string optionValue)
		{
			OptionId=optionId;
			OptionValue = optionValue;
		}
		private string _optionValue;

		public string OptionValue
		{
			get
			{
				return _optionValue;
			}
			set
			{
				_optionValue=value;
			}
		}

		private Guid _optionId;

		public Guid OptionId
		{
			get
			{
				return _optionId;
			}
			set
			{
				_optionId=value;
			}
		}


	}
}
