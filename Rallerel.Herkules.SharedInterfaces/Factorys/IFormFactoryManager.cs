/*
 * Contract for registering form factories under a Guid and display type, looking them up by Guid,
 * and holding a settable display type.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Factorys 
{
	/// <summary>
	/// Summary description for IFormFactoryManager.
	/// </summary>
	public interface IFormFactoryManager
	{
		void RegisterFormFactory(IFormFactory factory, Guid factoryId, DisplayType type);
		IFormFactory this[Guid factoryId]
		{
			get;
		}
		DisplayType DisplayType 
		{
			get; set;
		}
	}
}
