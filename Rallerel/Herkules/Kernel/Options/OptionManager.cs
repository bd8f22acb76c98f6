/*
 * Holds the program's options and option categories in two Guid-keyed tables, and moves their
 * definitions and values between those tables and the HerkulesSystem database. After
 * RegisterOption, each change to an option value is written to the database by StoreOptionValue
 * and announced to other instances by multicast. Incoming announcements from other instances make
 * LoadDataValues reload the branch and computer values. The LoadingDataValues flag ties these
 * paths together: while it is set, value changes are not written back. The constructor needs the
 * kernel's network manager, and every database access goes through the lazily fetched
 * HerkulesSysDataAccess layer.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

using Rallerel.Herkules.SharedInterfaces;
using Rallerel.Herkules.SharedInterfaces.Options;
using Rallerel.Herkules.SharedInterfaces.Network;
using Rallerel.Herkules.SharedInterfaces.DataBase;
using Rallerel.Herkules.SharedInterfaces.Modules;
using Rallerel.Herkules.Dal.IHerkulesSys;
using Rallerel.Herkules.Dal.IHerkulesSys.DataSets;

namespace Rallerel.Herkules.Kernel.Options
{
    public class OptionManager : IOptionManager
    {
        /// <summary>
        /// Message type used both to subscribe in the constructor and to tag outgoing messages, so
        /// senders and receivers match on this one string.
        /// </summary>
        public const string NETWORK_MESSAGE_OPTIONSMANAGER_OPTIONUPDATED = "NETWORK_MESSAGE_OPTIONSMANAGER_OPTIONUPDATED";

        #region Vars and Template Methode
        #region EventHandler

        /// <summary>
        /// EventHandler der beim Starten des Ladens der DataDrivenOptionValues aufgerufen wird
        /// </summary>
        public event EventHandler OnStartedLoadingDataValues;

        /// <summary>
        /// EventHandler der beim Ende des Ladens der DataDrivenOptionValues aufgerufen wird
        /// </summary>
        public event EventHandler OnFinishedLoadingDataValues;
        #endregion

        #region Network Handling
        /// <summary>
        /// Ignores messages that carry this instance's own id. A GlobalOption message reloads all
        /// values whatever BranchId it carries. A ComputerOption message reloads only when its
        /// ComputerId is the active computer. Other option types and other message types are
        /// ignored.
        /// </summary>
        private void NetworkMessageHandler(object sender, MessageRecievedEventArgs ea)
        {
            NetworkMessageHelper msgHelper = new NetworkMessageHelper(ea.Message);

            // Skips messages whose header id equals this instance's id, so the change this
            // instance just stored and sent does not trigger a reload of itself. The header entry
            // must be text in Guid format, or the Guid constructor throws.
            if (new Guid(msgHelper.ReadHeaderEntry("OptionManagerInstanceId"))
                == this.OptionManagerInstanceId) return;

            switch (ea.Message.MessageType)
            {
                case NETWORK_MESSAGE_OPTIONSMANAGER_OPTIONUPDATED:
                    #region NETWORK_MESSAGE_OPTIONSMANAGER_OPTIONUPDATED
                    // The body text is turned back into OptionType by Enum.Parse, which throws
                    // when the text names no member.
                    switch ((OptionType)Enum.Parse(
                                                   typeof(OptionType),
                                                   msgHelper.ReadBodyEntry("OptionType")))
                    {
                        case OptionType.GlobalOption:
                            // No branch check here: every other instance reloads both its branch
                            // and computer values.
                            LoadDataValues();
                            break;
                        case OptionType.ComputerOption:
                            Guid msg_ComputerId = new Guid(msgHelper.ReadBodyEntry("ComputerId"));

                            // ActiveComputer must be set when such a message arrives, because its
                            // ComputerId is read without a null check.
                            if (msg_ComputerId == Kernel.Instance.ApplicationEnvironment.ActiveComputer.ComputerId)
                            {
                                LoadDataValues();
                            }
                            break;
                    }
                    #endregion
                    break;
            }
        }
        #endregion
        #endregion
        #region Constructor

        /// <summary>
        /// Subscribes at construction time, so Kernel.Instance.NetworkCommunicationsManager must
        /// already exist when an OptionManager is created.
        /// </summary>
        public OptionManager()
		{
            Kernel.Instance.NetworkCommunicationsManager.SubscribeToMessageType(
                NETWORK_MESSAGE_OPTIONSMANAGER_OPTIONUPDATED,
                new MessageRecievedEventHandler(NetworkMessageHandler));
		}
        #endregion

        #region OptionManagerInstanceId
        /// <summary>
        /// A fresh Guid for each instance. It is written into every sent header and compared
        /// against incoming headers to recognise this instance's own messages.
        /// </summary>
        Guid _optionManagerInstanceId = Guid.NewGuid();

        public Guid OptionManagerInstanceId
        {
            get { return _optionManagerInstanceId; }
            // Replacing the id changes which incoming messages count as this instance's own.
            set { _optionManagerInstanceId = value; }
        }

        #endregion
        #region SendOptionUpdatedMessage
        /// <summary>
        /// Builds an update message with this instance's id in the header and the option id, the
        /// option type and the linked id in the body. LinkedId goes under a key that depends on the
        /// option type. The message is only sent when a multicast address is configured.
        /// </summary>
        public void SendOptionUpdatedMessage(Guid optionId, OptionType optionType, 
                                                object LinkedId)
        {
            NetworkMessage msg = new NetworkMessage();
            msg.MessageType = NETWORK_MESSAGE_OPTIONSMANAGER_OPTIONUPDATED;

            NetworkMessageHelper msgHelper = new NetworkMessageHelper(msg);

            // Receivers read this header entry in NetworkMessageHandler to drop their own
            // messages.
            msgHelper.AppendHeaderEntry("OptionManagerInstanceId", OptionManagerInstanceId);

            msgHelper.AppendBodyEntry("OptionId", optionId);
            msgHelper.AppendBodyEntry("OptionType", optionType);
            // The key name must match what the receiver reads, e.g. "ComputerId" for
            // OptionType.ComputerOption.
            switch (optionType)
            {
                case OptionType.GlobalOption:
                    msgHelper.AppendBodyEntry("BranchId", LinkedId);
                    break;
                case OptionType.ComputerOption:
                    msgHelper.AppendBodyEntry("ComputerId", LinkedId);
                    break;
                // Terminal and user ids are written, but NetworkMessageHandler has no case for
                // these types, so receiving OptionManagers ignore them.
                case OptionType.TerminalOption:
                    msgHelper.AppendBodyEntry("TerminalId", LinkedId);
                    break;
                case OptionType.UserOption:
                    msgHelper.AppendBodyEntry("UserId", LinkedId);
                    break;
            }
            // Gesendet wird an die Multicast-Gruppe des Kernels, sobald sie eingestellt ist.
            Network.NetworkCommunicationsManager network = (Network.NetworkCommunicationsManager)Kernel.Instance.NetworkCommunicationsManager;
            // The manager is cast to the concrete Network class, so another implementation fails
            // with InvalidCastException. Without an address the call returns quietly, and the
            // caller gets no sign that nothing was sent.
            if (network.McastAddress != null)
                network.SendMulticastMessage(network.McastAddress, network.LocalIPAddr, network.McastPort, msgHelper.Message);
        }
        #endregion
        #region LoadingDataValues

        bool _loadingDataValues = false;
        /// <summary>
        /// Besides recording the state, the setter raises OnStartedLoadingDataValues when set to
        /// true and OnFinishedLoadingDataValues when set to false. It raises them even if the value
        /// does not change. option_OnValueChanged reads the flag to stop write-backs during a load.
        /// </summary>
        public bool LoadingDataValues
        {
            get { return _loadingDataValues; }
            set
            {
                // The field is set before the events are raised, so handlers already see the new
                // state.
                _loadingDataValues = value;

                if (value == true && OnStartedLoadingDataValues != null)
                {
                    OnStartedLoadingDataValues(this, new EventArgs());
                }
                else if (value == false && OnFinishedLoadingDataValues != null)
                {
                    OnFinishedLoadingDataValues(this, new EventArgs());
                }
            }
        }
        #endregion

        #region LoadDataValues
        /// <summary>
        /// Loads the stored values for the active branch first and then for the active computer. An
        /// option with both kinds of value therefore ends with the computer value. Ids with no
        /// registered option are skipped. The flag is raised around the whole load and reset in
        /// finally, so the value-change handler does not store and re-broadcast the loaded values.
        /// </summary>
        public void LoadDataValues()
        {
            LoadingDataValues = true;
            try
            {
                // Without an active branch the branch values are skipped, and only the computer
                // part below runs.
                if (Kernel.Instance.ApplicationEnvironment.ActiveBranch != null)
                {
                    Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetBranchesGlobalOptions
                                                        branchOptions =
                                    HerkulesSysDataAccess.Options.GetBranchOptions(
                                            Kernel.Instance.ApplicationEnvironment.ActiveBranch.BranchId);

                    for (int i = 0; i < branchOptions.BranchesGlobalOptions.Count; i++)
                    {
                        // The indexer returns null for ids that were never registered, so stored
                        // values of unknown options are skipped.
                        Option option = this[branchOptions.BranchesGlobalOptions[i].OptionId];
                        if (option != null)
                        {
                            // String values are taken as they are and Guid values go through the
                            // Guid constructor. Any other type must offer a static Parse(string),
                            // found by reflection.
                            if (option.DataType != typeof(String) &&
                                option.DataType != typeof(Guid))
                            {
                                // Finds a public Parse(string) on the option's type. Example:
                                // DataType Int32 with DataValue "42" finds Int32.Parse and yields
                                // a boxed 42.
                                MethodInfo parseMethod =
                                    option.DataType.GetMethod("Parse", new Type[] { typeof(String) });

                                if (parseMethod != null && parseMethod.IsStatic)
                                {

                                    string value = branchOptions.BranchesGlobalOptions[i].DataValue;

                                    // The target object is ignored because the method is static. A
                                    // parse failure surfaces as a TargetInvocationException
                                    // wrapping the parser's exception.
                                    object parsedValue = parseMethod.Invoke(this, new object[] { value });

                                    if (option.Value != parsedValue)
                                    {
                                        // This assignment raises OnValueChanged, but the
                                        // LoadingDataValues flag keeps option_OnValueChanged from
                                        // storing it again.
                                        option.Value = parsedValue;
                                    }
                                }
                                else
                                {
                                    // A type without a static Parse(string) aborts the whole load
                                    // with this message. The remaining options stay unloaded, but
                                    // finally still resets the flag.
                                    string msg = "Die Gespeicherte Option \"{0}\" konnte nicht geladen werden, da Sie einen ungültigen Datentypen (\"{1}\") verwendet! \nDie Methode \"static Parse(string)\" muss unterstützt werden!";
                                    msg = string.Format(msg, option.Name, option.DataType.FullName);
                                    throw new Exception(msg);
                                }
                            }
                            else
                            {
                                if (option.DataType == typeof(String))
                                {
                                    option.Value = branchOptions.BranchesGlobalOptions[i].DataValue;
                                }
                                else
                                {
                                    // The Guid constructor throws FormatException for text that is
                                    // not in Guid format, which also aborts the load.
                                    option.Value = new Guid(branchOptions.BranchesGlobalOptions[i].DataValue);
                                }
                            }
                        }
                    }
                }

                // Same conversion rules as the branch loop. Because this runs second, it
                // overwrites branch values for the same option.
                if (Kernel.Instance.ApplicationEnvironment.ActiveComputer != null)
                {
                    Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetComputersOptionsLinks
                                                        computerOption =
                                    HerkulesSysDataAccess.Options.GetComputersOptionsLinks(
                                            Kernel.Instance.ApplicationEnvironment.ActiveComputer.ComputerId);

                    for (int i = 0; i < computerOption.ComputersOptionsLinks.Count; i++)
                    {
                        // Unregistered option ids are skipped here as well.
                        Option option = this[computerOption.ComputersOptionsLinks[i].OptionId];
                        if (option != null)
                        {
                            if (option.DataType != typeof(String) &&
                                option.DataType != typeof(Guid))
                            {
                                MethodInfo parseMethod =
                                    option.DataType.GetMethod("Parse", new Type[] { typeof(String) });

                                if (parseMethod != null && parseMethod.IsStatic)
                                {

                                    string value = computerOption.ComputersOptionsLinks[i].DataValue;

                                    // Static Parse is invoked on the stored text; failures arrive
                                    // wrapped in TargetInvocationException.
                                    object parsedValue = parseMethod.Invoke(this, new object[] { value });

                                    if (option.Value != parsedValue)
                                    {
                                        option.Value = parsedValue;
                                    }
                                }
                                else
                                {
                                    string msg = "Die Gespeicherte Option \"{0}\" konnte nicht geladen werden, da Sie einen ungültigen Datentypen (\"{1}\") verwendet! \nDie Methode \"static Parse(string)\" muss unterstützt werden!";
                                    msg = string.Format(msg, option.Name, option.DataType.FullName);
                                    // Stops the load at the first computer option whose type
                                    // cannot be parsed.
                                    throw new Exception(msg);
                                }
                            }
                            else
                            {
                                if (option.DataType == typeof(String))
                                {
                                    option.Value = computerOption.ComputersOptionsLinks[i].DataValue;
                                }
                                else
                                {
                                    // Guid-typed computer values must be text in Guid format.
                                    option.Value = new Guid(computerOption.ComputersOptionsLinks[i].DataValue);
                                }
                            }
                        }
                    }
                }

            }
            finally
            {
                // Runs on success and on failure alike, so OnFinishedLoadingDataValues is always
                // raised and value changes are stored again afterwards.
                LoadingDataValues = false;
            }
        }
        #endregion
        #region StoreDataValues

        #region HerkulesSysDataAccess
        /// <summary>
        /// Cache for the data access layer, filled on first use by the property below.
        /// </summary>
        private IDalHerkulesSys _herkulesSysDataAccess = null;

        /// <summary>
        /// Hält die IHerkulesSys Datenzugriffsschicht vor
        /// </summary>
        public IDalHerkulesSys HerkulesSysDataAccess
        {
            // On first use, asks the DataBaseManager for the layer named "HerkulesSystem" and
            // casts it to IDalHerkulesSys. A null result is not kept, so every later access asks
            // again. If no layer is available, NoDataBaseException is thrown instead of returning
            // null.
            get
            {
                if (_herkulesSysDataAccess == null)
                {
                    _herkulesSysDataAccess = (IDalHerkulesSys)Kernel.Instance.DataBaseManager.GetDataBaseAccessLayer("HerkulesSystem");
                }

                if (_herkulesSysDataAccess == null)
                {
                    throw new NoDataBaseException("Es steht momentan keine Datenbankanbindung zum Laden und Speichern der Optionen zur Verfügung!");
                }

                return _herkulesSysDataAccess;
            }
        }
        #endregion

        /// <summary>
        /// Writes every registered category and option definition to the database, categories
        /// first, so that the categories exist before options that refer to them are created. A
        /// missing option is created together with its module, its branch link, its module-option
        /// link and, for computer options, a computer option row. An existing option is updated
        /// only when its definition changed. Errors for one option are swallowed, so the rest are
        /// still stored.
        /// </summary>
        public void StoreDataValues()
        {
            #region Store Option Categories
            foreach (DictionaryEntry de in OptionCategories)
            {
                // Exact type test: entries whose type is derived from OptionCategorie are not
                // stored.
                if (de.Value.GetType() == typeof(OptionCategorie))
                {
                    StoreOptionCategorie(((OptionCategorie)de.Value).CategorieId);   
                }
            }
            #endregion
            #region Store Options
            foreach (DictionaryEntry de in this.Options)
            {
                // Likewise, only entries whose exact type is Option are stored; derived types are
                // skipped.
                if (de.Value.GetType() == typeof(Option))
                {
                    try
                    {
                        Option option = (Option)de.Value;

                        // Get Option from Database
                        Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetOptions
                            ds = HerkulesSysDataAccess.Options.GetOptionById(option.OptionId);

                        // Option doesnt Exist : Create + Module-BranchLink + Module-ComputerLink
                        if (ds.Options.Count == 0)
                        {
                            // Create Option
                            HerkulesSysDataAccess.Options.CreateOption(
                                                    option.OptionId, option.Name,
                                                    ((Object)option.DefaultValue).ToString(),
                                                    option.DataType.FullName, option.CategorieId);

                            // Module setup has its own empty catch, so a failure here, for example
                            // a module missing from ModuleManager, still lets the computer option
                            // step below run.
                            try
                            {
                                // A module missing from the database is created under the name
                                // from the kernel's ModuleManager and linked to the active branch.
                                if (HerkulesSysDataAccess.Modules.GetModuleById(option.ModuleId).Tables[0].Rows.Count == 0)
                                {
                                    string moduleName = ((ModuleBase)Kernel.Instance.ModuleManager.Modules[option.ModuleId]).ModuleName;

                                    HerkulesSysDataAccess.Modules.CreateModule(option.ModuleId, moduleName);
                                    HerkulesSysDataAccess.Modules.CreateBranchesModuleLink(Kernel.Instance.ApplicationEnvironment.ActiveBranch.BranchId, option.ModuleId);
                                }
                                // The module-option link is only made when the option itself was
                                // just created.
                                HerkulesSysDataAccess.Options.CreateModuleOptionLink(option.ModuleId, option.OptionId);
                            }
                            catch
                            {
                            }

                            // Only options whose default type is ComputerOption get an extra row,
                            // under a new Guid. Other types get nothing here.
                            switch (option.DefaultOptionType)
                            {
                                case OptionType.ComputerOption:
                                    HerkulesSysDataAccess.Options.CreateComputerOption(Guid.NewGuid(), option.OptionId);
                                    break;
                            }
                        }
                        else
                        {
                            // The database row is updated only when its category, type name,
                            // default text or title differs from the registered option, so
                            // unchanged options cause no write.
                            if (ds.Options[0].CategorieId != option.CategorieId ||
                                    option.DataType.ToString() != ds.Options[0].DataTypeName ||
                                    ds.Options[0].DefaultValue != ((Object)option.DefaultValue).ToString() ||
                                        ds.Options[0].Title != option.Name)
                            {
                                // The type name is written from DataType.ToString() here, while
                                // CreateOption above uses DataType.FullName.
                                HerkulesSysDataAccess.Options.UpdateOption(option.OptionId, option.Name,
                                                    ((Object)option.DefaultValue).ToString(),
                                                    option.DataType.ToString(), option.CategorieId);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            #endregion
        }
        #endregion
        #region StoreOptionValue

        /// <summary>
        /// Writes the current value of one option as a link row and then broadcasts the change. The
        /// database decides the kind: an option listed among the global options is stored for the
        /// active branch. Otherwise an option listed among the computer options is stored for the
        /// active computer. Any other option throws. The option is looked up in
        /// Kernel.Instance.OptionManager rather than in this instance. The value is stored via
        /// ToString(), so it must not be null.
        /// </summary>
        public void StoreOptionValue(Guid optionId)
        {
            // An unregistered id gives null, and the method then does nothing.
            Option option = (Option)Kernel.Instance.OptionManager.Options[optionId];
            
            if (option != null)
            {
                // Get Option from Database
                DataSetOptions newData = HerkulesSysDataAccess.Options.GetAllGlobalOptions();

                // FindByOptionId returns null when the row is absent. Global options are checked
                // first, so an id listed as both is stored as a branch value.
                if (newData.Options.FindByOptionId(optionId) != null)
                {
                    // Check if Option is Assigned to this Branch
                    if (HerkulesSysDataAccess.Options.GetBranchOptionsById(
                    Kernel.Instance.ApplicationEnvironment.ActiveBranch.BranchId,
                        optionId).BranchesGlobalOptions.Count > 0)
                    {
                        // Update Option in Database
                        HerkulesSysDataAccess.Options.UpdateBranchOptionLink(
                                            Kernel.Instance.ApplicationEnvironment.ActiveBranch.BranchId,
                                                option.OptionId, ((Object)option.Value).ToString());
                    }
                    else
                    {
                        // Insert Option in Database for this Branch
                        HerkulesSysDataAccess.Options.CreateBranchOptionLink(
                            Kernel.Instance.ApplicationEnvironment.ActiveBranch.BranchId,
                                option.OptionId, ((Object)option.Value).ToString());
                    }
                    // Sent only after the database write, so other instances read the new value
                    // when they reload. Every receiving instance reloads, whatever its branch.
                    SendOptionUpdatedMessage(optionId, OptionType.GlobalOption,
                                                Kernel.Instance.ApplicationEnvironment.ActiveBranch.BranchId);
                }
                else
                {
                    // Computer options are tried only when the id is not a global option.
                    newData = HerkulesSysDataAccess.Options.GetAllComputerOptions();
                    if (newData.Options.FindByOptionId(optionId) != null)
                    {
                        // Check if Option is Assigned to this Computer
                        if (HerkulesSysDataAccess.Options.GetComputersOptionsLinksById(
                        Kernel.Instance.ApplicationEnvironment.ActiveComputer.ComputerId,
                            optionId).ComputersOptionsLinks.Count > 0)
                        {
                            // Update Computer Option in Database
                            HerkulesSysDataAccess.Options.UpdateComputerOptionLink(
                                Kernel.Instance.ApplicationEnvironment.ActiveComputer.ComputerId,
                                    optionId, ((Object)option.Value).ToString());
                        }
                        else
                        {
                            // Insert Computer Option in Database for this Computer
                            HerkulesSysDataAccess.Options.CreateComputerOptionLink(
                                Kernel.Instance.ApplicationEnvironment.ActiveComputer.ComputerId,
                                    optionId, ((Object)option.Value).ToString());
                        }
                        // Receivers reload only if this computer id is their active computer.
                        SendOptionUpdatedMessage(optionId, OptionType.ComputerOption,
                                                Kernel.Instance.ApplicationEnvironment.ActiveComputer.ComputerId);
                    }
                    else
                    {
                        // Reached for an option that is registered in memory but not yet in the
                        // database as global or computer option, for example before
                        // StoreDataValues has run for it.
                        throw new NotImplementedException("Dieser OptionsTyp wird zur Zeit noch nicht unterstützt!");
                    }
                }
            }
        }
        #endregion
        #region OptionCategories
        /// <summary>
        /// Registered categories keyed by CategorieId, filled by RegisterOptionCategorie.
        /// </summary>
        Hashtable _optionCategories = new Hashtable();

        public System.Collections.Hashtable OptionCategories
        {
            get { return _optionCategories; }
        }
        /// <summary>
        /// Creates or updates one category in the database, first storing its parent by recursion
        /// when the parent is missing. Example: category C with parent P, neither in the database:
        /// P is created first, then C with P as parent. The category and any stored parent must be
        /// registered in OptionCategories, or the lookup gives null and accessing its members
        /// throws.
        /// </summary>
        private void StoreOptionCategorie(Guid categorieId)
        {
            // Get Option Categories from Database
            Rallerel.Herkules.Dal.IHerkulesSys.DataSets.DataSetCategories ds =
                HerkulesSysDataAccess.Categories.GetCategorieById(
                    categorieId);

            // Get Active Category
            OptionCategorie category = (OptionCategorie)OptionCategories[categorieId];

            // Option Categorie is missing in Database
            if (ds.Categories.Count == 0)
            {
                // Categorie is not a root Entry
                if (category.ParentCategorieId != Guid.Empty)
                {
                    // Parent Categorie is not in Database
                    if (HerkulesSysDataAccess.Categories.GetCategorieById(category.ParentCategorieId).Categories.Count == 0)
                    {
                        // Store Parent Categorie in Database first
                        StoreOptionCategorie(category.ParentCategorieId);
                    }
                    // Add Categorie to Database
                    HerkulesSysDataAccess.Categories.CreateCategorie(category.Name, category.CategorieId, category.ParentCategorieId);
                }
                else
                {
                    // Add Categorie to Database
                    HerkulesSysDataAccess.Categories.CreateCategorie(category.Name, category.CategorieId);
                }
            }
            // Categorie is already in Database
            else
            {
                Guid parentId;
                try
                {
                    // Reading the parent of a root row stored with a null parent throws on the
                    // typed row. The catch maps that to Guid.Empty, which matches root categories
                    // in memory.
                    parentId = ds.Categories[0].ParentCategorieId;
                }
                catch
                {
                    parentId = Guid.Empty;
                }

                // Writes only when the title or the parent has changed.
                if (ds.Categories[0].Title != category.Name ||
                        parentId != category.ParentCategorieId)
                {
                    // Category is not a root Categorie
                    if (category.ParentCategorieId != Guid.Empty)
                    {
                        // Parent Categorie is not in Database
                        if (HerkulesSysDataAccess.Categories.GetCategorieById(category.ParentCategorieId).Categories.Count == 0)
                        {
                            // Store Parent in Database first
                            StoreOptionCategorie(category.ParentCategorieId);
                        }
                        // Update Categorie
                        HerkulesSysDataAccess.Categories.UpdateCategorie(
                            category.CategorieId, category.Name, category.ParentCategorieId);
                    }
                    else
                    {
                        // Update Categorie
                        HerkulesSysDataAccess.Categories.UpdateCategorie(
                            category.CategorieId, category.Name);
                    }
                }
            }
        }
        #endregion
        #region Options
        
        /// <summary>
        /// Registered options keyed by OptionId, filled by RegisterOption and read by the indexer
        /// and by the load and store methods.
        /// </summary>
        Hashtable _options = new Hashtable();

        public System.Collections.Hashtable Options
        {
            get { return _options; }
        }
        #endregion

        #region EventHandler

        /// <summary>
        /// EventHandler der OnOptionCategorieRegistered aufgerufen wird
        /// </summary>
        public event EventHandler OnOptionCategorieRegistered;

        /// <summary>
        /// EventHandler der OnOptionRegistered aufgerufen wird
        /// </summary>
        public event EventHandler OnOptionRegistered;
        #endregion
        #region this
        /// <summary>
        /// Returns null for unknown ids rather than throwing, because a Hashtable lookup of a
        /// missing key gives null.
        /// </summary>
        public Option this[Guid optionId]
        {
            get
            {
                return (Option)Options[optionId];
            }
        }
        #endregion

        #region RegisterOption
        /// <summary>
        /// Adds the option and subscribes to its value changes, so that later changes are stored
        /// and broadcast. A duplicate OptionId makes Hashtable.Add throw before the handler is
        /// attached or the event is raised.
        /// </summary>
        public void RegisterOption(Option option)
        {
            Options.Add(option.OptionId, option);

            option.OnValueChanged += new EventHandler(option_OnValueChanged);

            if (OnOptionRegistered != null)
            {
                OnOptionRegistered(this, new EventArgs());
            }
        }
        #endregion
        #region RegisterOptionCategorie
        /// <summary>
        /// A duplicate CategorieId makes Hashtable.Add throw, and OnOptionCategorieRegistered is
        /// then not raised.
        /// </summary>
        public void RegisterOptionCategorie(OptionCategorie categorie)
        {
            OptionCategories.Add(categorie.CategorieId, categorie);

            if (OnOptionCategorieRegistered != null)
            {
				OnOptionCategorieRegistered(this, new EventArgs());
            }
        }
        #endregion

        #region OnValueChanged
        /// <summary>
        /// Outside a load, each value change is written to the database and broadcast through
        /// StoreOptionValue. During LoadDataValues the change came from the database itself and is
        /// not written back.
        /// </summary>
        void option_OnValueChanged(object sender, EventArgs e)
        {
            if (!LoadingDataValues)
            {
                Option option = (Option)sender;

                StoreOptionValue(option.OptionId);
            }
        }
        #endregion
    }
}
