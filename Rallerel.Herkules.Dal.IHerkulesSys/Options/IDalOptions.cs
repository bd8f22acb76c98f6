using Rallerel.Herkules.Dal.IHerkulesSys.DataSets;
using System;

namespace Rallerel.Herkules.Dal.IHerkulesSys.Options
{
    /// <summary>
    /// Contract des Datenzugriffs für Optionen
    /// </summary>
    /// <remarks>
    /// Dokumentation  : IMS_IDalOptions.doc
    /// Testfall       : TestClass_IDalOptions.cs
    /// Beschreibung   : Funktionssatz für Options-Datenzugriff.
    /// </remarks>
    public interface IDalOptions
    {
        #region Public Functions
        /// <summary>
        /// Anlegen einer Option
        /// </summary>
        /// <param name="optionId">der ID der Option</param>
        /// <param name="title">Titel der Option</param>
        /// <param name="defaultValue">Default-Wert der Option</param>
        /// <param name="dataTypeName">Name des Datentyps der Option</param>
        /// <param name="categorieId">der ID der Kategorie</param>
        /// <returns>void</returns>
        void CreateOption(Guid optionId, string title, string defaultValue, string dataTypeName, Guid categorieId);
        /// <summary>
        /// Anlegen einer User-Option-Beziehung
        /// </summary>
        /// <param name="useroptionsId">der ID des User-Options-Beziehung</param>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void CreateUserOption(Guid useroptionsId, Guid optionId);
        /// <summary>
        /// Anlegen einer Terminals-Option-Beziehung
        /// </summary>
        /// <param name="terminaloptionsId">der ID der Terminals-Options-Beziehung</param>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void CreateTerminalOption(Guid terminaloptionsId, Guid optionId);
        /// <summary>
        /// Anlegen einer Computers-Option-Beziehung
        /// </summary>
        /// <param name="computeroptionsId">der ID der Computers-Options-Beziehung</param>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void CreateComputerOption(Guid computeroptionsId, Guid optionId);
        /// <summary>
        /// Anlegen einer Modul-Option-Beziehung
        /// </summary>
        /// <param name="moduleId">der ID des Moduls</param>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void CreateModuleOptionLink(Guid moduleId, Guid optionId);
        /// <summary>
        /// Anlegen einer Computer-Option-Verbindung
        /// </summary>
        /// <param name="computerId">der ID des Computers</param>
        /// <param name="optionId">der ID der Option</param>
        /// <param name="dataValue">der Datenwert</param>
        /// <returns>void</returns>
        void CreateComputerOptionLink(Guid computerId, Guid optionId, string dataValue);
        /// <summary>
        /// Anlegen einer User-Option-Verbindung
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="optionId">der ID der Option</param>
        /// <param name="dataValue">der Datenwert</param>
        /// <returns>void</returns>
        void CreateUserOptionLink(Guid userId, Guid optionId, string dataValue);
        /// <summary>
        /// Anlegen einer Terminal-Option-Verbindung
        /// </summary>
        /// <param name="terminalId">der ID des Terminals</param>
        /// <param name="optionId">der ID der Option</param>
        /// <param name="dataValue">der Datenwert</param>
        /// <returns>void</returns>
        void CreateTerminalOptionLink(Guid terminalId, Guid optionId, string dataValue);
        /// <summary>
        /// Anlegen einer Branch-Option-Verbindung
        /// </summary>
        /// <param name="branchId">der ID der Branch</param>
        /// <param name="optionId">der ID der Option</param>
        /// <param name="dataValue">der Datenwert</param>
        /// <returns>void</returns>
        void CreateBranchOptionLink(Guid branchId, Guid optionId, string dataValue);
        /// <summary>
        /// Aktualisieren einer Option
        /// </summary>
        /// <param name="optionId">der ID der Option</param>
        /// <param name="title">Titel der Option</param>
        /// <param name="defaultValue">Default-Wert der Option</param>
        /// <param name="dataTypeName">Name des Datentyps der Option</param>
        /// <param name="categorieId">der ID der Kategorie</param>
        /// <returns>void</returns>
        void UpdateOption(Guid optionId, string title, string defaultValue, string dataTypeName, Guid categorieId);
        /// <summary>
        /// Aktualisieren einer User-Option-Beziehung
        /// </summary>
        /// <param name="useroptionsId">der ID des User-Options-Beziehung</param>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void UpdateUserOption(Guid useroptionsId, Guid optionId);
        /// <summary>
        /// Aktualisieren einer Terminals-Option-Beziehung
        /// </summary>
        /// <param name="terminaloptionsId">der ID des Terminals-Option-Beziehung</param>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void UpdateTerminalOption(Guid terminaloptionsId, Guid optionId);
        /// <summary>
        /// Aktualisieren einer Computers-Option-Beziehung
        /// </summary>
        /// <param name="computeroptionsId">der ID der Computers-Option-Beziehung</param>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void UpdateComputerOption(Guid computeroptionsId, Guid optionId);
        /// <summary>
        /// Aktualisieren einer Computer-Option-Verbindung
        /// </summary>
        /// <param name="computerId">der ID des Computers</param>
        /// <param name="optionId">der ID der Option</param>
        /// <param name="dataValue">der Datenwert</param>
        /// <returns>void</returns>
        void UpdateComputerOptionLink(Guid computerId, Guid optionId, string dataValue);
        /// <summary>
        /// Aktualisieren einer User-Option-Verbindung
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="optionId">der ID der Option</param>
        /// <param name="dataValue">der Datenwert</param>
        /// <returns>void</returns>
        void UpdateUserOptionLink(Guid userId, Guid optionId, string dataValue);
        /// <summary>
        /// Aktualisieren einer Terminal-Option-Verbindung
        /// </summary>
        /// <param name="terminalId">der ID des Terminals</param>
        /// <param name="optionId">der ID der Option</param>
        /// <param name="dataValue">der Datenwert</param>
        /// <returns>void</returns>
        void UpdateTerminalOptionLink(Guid terminalId, Guid optionId, string dataValue);
        /// <summary>
        /// Aktualisieren einer Branch-Option-Verbindung
        /// </summary>
        /// <param name="branchId">der ID der Branch</param>
        /// <param name="optionId">der ID der Option</param>
        /// <param name="dataValue">der Datenwert</param>
        /// <returns>void</returns>
        void UpdateBranchOptionLink(Guid branchId, Guid optionId, string dataValue);
        /// <summary>
        /// Löschen einer Option
        /// </summary>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void DeleteOption(Guid optionId);
        /// <summary>
        /// Löschen einer User-Option-Beziehung
        /// </summary>
        /// <param name="useroptionsId">der ID des User-Options-Beziehungs</param>
        /// <returns>void</returns>
        void DeleteUserOption(Guid useroptionsId);
        /// <summary>
        /// Löschen einer Terminals-Option-Beziehung
        /// </summary>
        /// <param name="terminaloptionsId">der ID des Terminals-Options-Beziehungs</param>
        /// <returns>void</returns>
        void DeleteTerminalOption(Guid terminaloptionsId);
        /// <summary>
        /// Löschen einer Computers-Option-Beziehung
        /// </summary>
        /// <param name="computeroptionsId">der ID des Computers-Options-Beziehung</param>
        /// <returns>void</returns>
        void DeleteComputerOption(Guid computeroptionsId);
        /// <summary>
        /// Löschen einer Modul-Option-Beziehung
        /// </summary>
        /// <param name="moduleId">der ID des Moduls</param>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void DeleteModuleOptionLink(Guid moduleId, Guid optionId);
        /// <summary>
        /// Löschen einer Computer-Option-Verbindung
        /// </summary>
        /// <param name="computerId">der ID des Computers</param>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void DeleteComputerOptionLink(Guid computerId, Guid optionId);
        /// <summary>
        /// Löschen einer User-Option-Verbindung
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void DeleteUserOptionLink(Guid userId, Guid optionId);
        /// <summary>
        /// Löschen einer Branch-Option-Verbindung
        /// </summary>
        /// <param name="branchId">der ID der Branch</param>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void DeleteBranchOptionLink(Guid branchId, Guid optionId);
        /// <summary>
        /// Löschen einer Terminal-Option-Verbindung
        /// </summary>
        /// <param name="terminalId">der ID des Terminals</param>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>void</returns>
        void DeleteTerminalOptionLink(Guid terminalId, Guid optionId);
        /// <summary>
        /// Liefert alle Options
        /// </summary>
        /// <returns>DataSetOptions</returns>
        DataSetOptions GetAllOptions();
        /// <summary>
        /// Liefert eine Option anhand ihres IDs
        /// </summary>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>DataSetOptions</returns>
        DataSetOptions GetOptionById(Guid optionId);
        /// <summary>
        /// Liefert alle User-Options die benutzt werden von einer angegebenen Option
        /// </summary>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>DataSetOptions</returns>
        DataSetOptions GetUserOptionByOptionId(Guid optionId);
        /// <summary>
        /// Liefert alle Terminals-Options die benutzt werden von einer angegebenen Option
        /// </summary>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>DataSetOptions</returns>
        DataSetOptions GetTerminalOptionByOptionId(Guid optionId);
        /// <summary>
        /// Liefert alle Computers-Options die benutzt werden von einer angegebenen Option
        /// </summary>
        /// <param name="optionId">der ID der Option</param>
        /// <returns>DataSetOptions</returns>
        DataSetOptions GetComputerOptionByOptionId(Guid optionId);
        /// <summary>
        /// Liefert alle User-Options
        /// </summary>
        /// <returns>DataSetOptions</returns>
        DataSetOptions GetAllUserOptions();
        /// <summary>
        /// Liefert alle Terminals-Options
        /// </summary>
        /// <returns>DataSetOptions</returns>
        DataSetOptions GetAllTerminalOptions();
        /// <summary>
        /// Liefert alle Computers-Options
        /// </summary>
        /// <returns>DataSetOptions</returns>
        DataSetOptions GetAllComputerOptions();
        /// <summary>
        /// Liefert alle Global-Settings 
        /// </summary>
        /// <returns>DataSetOptions</returns>
        DataSetOptions GetAllGlobalOptions();
        /// <summary>
        /// Liefert alle Branch-Settings 
        /// </summary>
        /// <returns>DataSetBranchesGlobalOptions</returns>
        DataSetBranchesGlobalOptions GetAllBranchOptions();
        /// <summary>
        /// Liefert alle Optionen, die einem bestimmten Modul zugeordnet sind
        /// </summary>
        /// <param name="moduleId">der ID des Moduls</param>
        /// <returns>DataSetOptions</returns>
        DataSetOptions GetAllOptionsByModuleId(Guid moduleId);
        /// <summary>
        /// Liefert alle Optionen einer User
        /// </summary>
        /// <param name="userId">der ID der User</param>
        /// <returns>DataSetUsersOptionsLinks</returns>
        DataSetUsersOptionsLinks GetUsersOptionsLinks(Guid userId);
        /// <summary>
        /// Returns the link rows for one user and one option, from the same
        /// DataSetUsersOptionsLinks type that GetUsersOptionsLinks returns for all of that user's
        /// options. Callers can therefore handle both results with the same code. Both parameters
        /// are Guid, so passing optionId first still compiles and quietly queries the wrong pair.
        /// Keep the userId, optionId order in every implementation and call.
        /// </summary>
        DataSetUsersOptionsLinks GetUsersOptionsLinksById(Guid userId, Guid optionId);
        /// <summary>
        /// Liefert alle Optionen einer Computers
        /// </summary>
        /// <param name="computerId">der ID der Computers</param>
        /// <returns>DataSetComputersOptionsLinks</returns>
        DataSetComputersOptionsLinks GetComputersOptionsLinks(Guid computerId);
        /// <summary>
        /// Returns the link rows for one computer and one option, as a DataSetComputersOptionsLinks
        /// like GetComputersOptionsLinks. The two Guid parameters can be swapped without a compiler
        /// error, so the order must stay computerId first, then optionId. It must match
        /// CreateComputerOptionLink, UpdateComputerOptionLink and DeleteComputerOptionLink, which
        /// use the same order.
        /// </summary>
        DataSetComputersOptionsLinks GetComputersOptionsLinksById(Guid computerId, Guid optionId);
        /// <summary>
        /// Liefert alle Optionen einer Terminals
        /// </summary>
        /// <param name="terminalId">der ID der Terminals</param>
        /// <returns>DataSetTerminalsOptionsLinks</returns>
        DataSetTerminalsOptionsLinks GetTerminalsOptionsLinks(Guid terminalId);
        /// <summary>
        /// Returns the link rows for one terminal and one option, as a DataSetTerminalsOptionsLinks
        /// like GetTerminalsOptionsLinks. The order is terminalId first, then optionId, the same as
        /// the Create, Update and Delete terminal-option-link members. Because both are Guid,
        /// swapping them is not caught when compiling.
        /// </summary>
        DataSetTerminalsOptionsLinks GetTerminalsOptionsLinksById(Guid terminalId, Guid optionId);
        /// <summary>
        /// Liefert alle Branch-Settings
        /// </summary>
        /// <param name="branchId">der ID der Branch</param>
        /// <returns>DataSetBranchesGlobalOptions</returns>
        DataSetBranchesGlobalOptions GetBranchOptions(Guid branchId);
        /// <summary>
        /// Returns the branch setting for one branch and one option, as a
        /// DataSetBranchesGlobalOptions like GetBranchOptions and GetAllBranchOptions. The order is
        /// branchId first, then optionId, the same as CreateBranchOptionLink,
        /// UpdateBranchOptionLink and DeleteBranchOptionLink. Swapped Guid arguments still compile.
        /// </summary>
        DataSetBranchesGlobalOptions GetBranchOptionsById(Guid branchId, Guid optionId);
        /// <summary>
        /// Liefert alle Optionen eines Domänenusers, die einem bestimmten Modul zugeordnet sind
        /// </summary>
        /// <param name="userId">der ID der User</param>
        /// <param name="moduleId">der ID des Moduls</param>
        /// <returns>DataSetUsersOptionsLinks</returns>
        DataSetUsersOptionsLinks GetAllUserOptionsByModuleId(Guid userId, Guid moduleId);
        /// <summary>
        /// Liefert alle Computer-Optionen, die einem bestimmten Modul zugeordnet sind
        /// </summary>
        /// <param name="computerId">der ID des Computers</param>
        /// <param name="moduleId">der ID des Moduls</param>
        /// <returns>DataSetComputersOptionsLinks</returns>
        DataSetComputersOptionsLinks GetAllComputerOptionsByModuleId(Guid computerId, Guid moduleId);
        /// <summary>
        /// Liefert alle Optionen einer Terminals, die einem bestimmten Modul zugeordnet sind
        /// </summary>
        /// <param name="terminalId">der ID des Terminals</param>
        /// <param name="moduleId">der ID des Moduls</param>
        /// <returns>DataSetTerminalsOptionsLinks</returns>
        DataSetTerminalsOptionsLinks GetAllTerminalOptionsByModuleId(Guid terminalId, Guid moduleId);
        /// <summary>
        /// Liefert alle Optionen einer Branch, die einem bestimmten Modul zugeordnet sind
        /// </summary>
        /// <param name="branchId">der ID der Branch</param>
        /// <param name="moduleId">der ID des Moduls</param>
        /// <returns>DataSetBranchesGlobalOptions</returns>
        DataSetBranchesGlobalOptions GetAllBranchOptionsByModuleId(Guid branchId, Guid moduleId);
        /// <summary>
        /// Returns global options filtered by category, as a plain DataSetOptions rather than a
        /// link data set. Unlike the ByModuleId queries, it takes no branch, user, computer or
        /// terminal id. The result therefore cannot carry a per-entity dataValue, only what
        /// DataSetOptions holds. The categorieId spelling matches the categorieId parameter of
        /// CreateOption and UpdateOption.
        /// </summary>
        DataSetOptions GetGlobalOptionsByCategorieId(Guid categorieId);
        /// <summary>
        /// Computer options of one category, returned as DataSetOptions. No computer id is taken,
        /// so the result is not narrowed to one computer. For the values set on a given computer,
        /// use GetComputersOptionsLinks or GetAllComputerOptionsByModuleId.
        /// </summary>
        DataSetOptions GetComputerOptionsByCategorieId(Guid categorieId);
        /// <summary>
        /// Terminal options of one category, returned as DataSetOptions with no terminal id. For
        /// the values set on a given terminal, use GetTerminalsOptionsLinks or
        /// GetAllTerminalOptionsByModuleId.
        /// </summary>
        DataSetOptions GetTerminalOptionsByCategorieId(Guid categorieId);
        /// <summary>
        /// User options of one category, returned as DataSetOptions with no user id. For the values
        /// set on a given user, use GetUsersOptionsLinks or GetAllUserOptionsByModuleId.
        /// </summary>
        DataSetOptions GetUserOptionsByCategorieId(Guid categorieId);

        #endregion

    }
}
