/*
 * Holds a result object and a completion flag. Each assignment of true to Finished raises
 * OnFinished synchronously on the assigning thread, even if it was already true; assigning false
 * raises nothing. Set Result before Finished so handlers can read it.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Helpers
{
	/// <summary>
	/// Summary description for WaitObject.
	/// </summary>
	public class WaitObject
	{
		#region Constructors

    public WaitObject()
		{
		}
		#endregion

    #region Properties
    private object _result;

		public object Result
		{
			get
			{
				return _result;
			}
			set
			{
				_result=value;
			}
		}

    private bool _finished=false;
    
    public bool Finished
		{
			get
			{
				return _finished;
			}
			set
			{
				_finished=value;
        if(value&&OnFinished!=null)
        {
          OnFinished(this,new EventArgs());
        }
			}
		}

		public event EventHandler OnFinished;

    #endregion

	}
}
