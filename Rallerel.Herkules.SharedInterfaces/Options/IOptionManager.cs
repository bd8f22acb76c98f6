/*
 * Registry of options and option categories, each kept in a Hashtable and each with a registration
 * event; single options are looked up by Guid. LoadDataValues has start and finish events and a
 * LoadingDataValues flag. SendOptionUpdatedMessage takes the option id, its OptionType and a
 * linked id.
 */
using System;
using System.Collections;

namespace Rallerel.Herkules.SharedInterfaces.Options
{
	/// <summary>
	/// Summary description for IOptionManager.
	/// </summary>
	public interface IOptionManager
	{
		void LoadDataValues();

		event EventHandler OnStartedLoadingDataValues;

		event EventHandler OnFinishedLoadingDataValues;

		void StoreDataValues();

		void RegisterOptionCategorie(OptionCategorie categorie);

		void RegisterOption(Option option);

		Option this[Guid optionId]
		{
			get;
		}

		Hashtable Options
		{
			get;
		}

		Hashtable OptionCategories
		{
			get;
		}

		event EventHandler OnOptionRegistered;
		event EventHandler OnOptionCategorieRegistered;


		bool LoadingDataValues
		{
			get;
		}

        void SendOptionUpdatedMessage(Guid optionId, OptionType optionType, object LinkedId);
    }
}
