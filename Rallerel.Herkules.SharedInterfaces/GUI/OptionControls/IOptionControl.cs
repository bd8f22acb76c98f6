/*
 * A module form that edits one option: its value as a string, a Guid option id, a value-changed
 * event and a read-only CategoryOrderIndex.
 */
using System;
namespace Rallerel.Herkules.SharedInterfaces.GUI.OptionControls
{
	/// <summary>
	/// Summary description for IOptionControl.
	/// </summary>
	public interface IOptionControl : IModuleBaseForm
	{
        String OptionValue
			{
			get;
			set;
			}

		Guid OptionId
			{
			get;
			set;
			}

		event OptionValueChangedEventHandler OnValueChanged;

        int CategoryOrderIndex
        {
            get;
        }
	}

    /// <summary>
    /// Delegate for OnValueChanged, taking the sender and OptionValueChangedEventArgs.
    /// </summary>
    public delegate void OptionValueChangedEventHandler(object sender, OptionValueChangedEventArgs ea);

}
