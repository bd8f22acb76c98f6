using System;

namespace Rallerel.Herkules.SharedInterfaces.Factorys 
{
	/// <summary>
	/// Summary description for IFormFactory.
	/// </summary>
	public interface IFormFactory
	{
		/// <summary>
		/// Identifies a form factory by name and Guid, and states which widget set it builds with.
		/// </summary>
		string FactoryName 
		{
			get;
		}
		DisplayType DisplayType 
		{
			get;
		}

		Guid FactoryId
		{
			get;
		}
	}
}
