/*
 * Describes one option: a Guid, a default value fixed at construction, a default OptionType and a
 * control-creation delegate, with category, module, name and data type set afterwards. Value falls
 * back to DefaultValue while nothing non-null is stored, and raises OnValueChanged when its stored
 * value changes.
 */
using System;

using Rallerel.Herkules.SharedInterfaces.GUI.OptionControls;

namespace Rallerel.Herkules.SharedInterfaces.Options
{

	public class Option
	{
		#region Constructors
		public Option(Guid optionId,object defaultValue,OptionType defaultOptionType)
		{
			OptionId=optionId;
      // Written to the field because DefaultValue has no setter; this is the only place it is ever
      // assigned.
      _defaultValue = defaultValue;
			DefaultOptionType=defaultOptionType;
		}
    #endregion
    #region Properties

    private OptionType _defaultOptionType;

		public OptionType DefaultOptionType
		{
			get
			{
				return _defaultOptionType;
			}
			set
			{
				_defaultOptionType=value;
			}
		}

		private Type _dataType;

		public System.Type DataType
		{
			get
			{
				return _dataType;
			}
			set
			{
				_dataType=value;
			}
		}
		private CreateOptionControlEventHandler _createOptionControl;

		public CreateOptionControlEventHandler CreateOptionControl
		{
			get
			{
				return _createOptionControl;
			}
			set
			{
				_createOptionControl=value;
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

    private object _value;

    /// <summary>
    /// Der aktuell von der Options- Klasse verwendetet Wert.
    /// </summary>
    public object Value
    {
      get
      {
        // A stored null means the default is used, so assigning null later makes Value return
        // DefaultValue again.
        if(_value==null)
        {
          return DefaultValue;
        }
        else
          return _value;
      }
      set
      {
        // This compares object references, not contents, so assigning a freshly boxed 5 over a
        // stored boxed 5 still raises the event.
        if(_value!=value)
        {
          _value=value;
          if(OnValueChanged!=null)
          {
            // Raised synchronously after the field is updated, so handlers that read Value see the
            // new value.
            OnValueChanged(this,new EventArgs());
          }
        }
      }
    }

		public event EventHandler OnValueChanged;

    private object _defaultValue;

		public object DefaultValue
		{
			get
			{
				return _defaultValue;
			}
		}

		private Guid _categorieId;

		public Guid CategorieId
		{
			get
			{
				return _categorieId;
			}
			set
			{
				_categorieId=value;
			}
		}

		private Guid _moduleId;

		public Guid ModuleId
		{
			get
			{
				return _moduleId;
			}
			set
			{
				_moduleId=value;
			}
		}

    private string _name;

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        _name=value;
      }
    }

    #endregion
  }
}
