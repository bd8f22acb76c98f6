using System.Data;
using System;

namespace Rallerel.Herkules.Dal.IHerkulesSys.Rights
{
    /// <summary>
    /// Contract des Datenzugriff für Rechte/Berechtigungen
    /// </summary>
    /// <remarks>
    /// Dokumentation  : IMS_IDalRights.doc
    /// Testfall       : TestClass_IDalRights.cs
    /// Beschreibung   : Funktionssatz für Rights-Datenzugriff.
    /// </remarks>
    public interface IDalRights
    {
        #region Public Functions
        /// <summary>
        /// Anlegen eines Rechts
        /// </summary>
        /// <param name="rightId">die ID des Rechts</param>
        /// <param name="title">der Titel des Rechts</param>
        /// <param name="categoryId">der ID des Kattegorie</param>
        /// <returns>void</returns>
        void CreateRight(Guid rightId, string title, Guid categoryId);
        /// <summary>
        /// Anlegen einer Modul-Recht-Verbindung
        /// </summary>
        /// <param name="moduleId">der ID des Modul</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <returns>void</returns>
        void CreateModuleRightLink(Guid moduleId, Guid rightId);
        /// <summary>
        /// Anlegen einer Branch-Recht-Verbindung
        /// </summary>
        /// <param name="branchId">der ID der Branch</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <param name="allow">der Flag allow</param>
        /// <param name="deny">der Flag deny</param>
        /// <returns>void</returns>
        void CreateBranchGlobalRightLink(Guid branchId, Guid rightId, bool allow, bool deny);
        /// <summary>
        /// Anlegen einer Terminal-Recht-Verbindung
        /// </summary>
        /// <param name="terminalId">der ID des Terminals</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <param name="allow">der Flag allow</param>
        /// <param name="deny">der Flag deny</param>
        /// <returns>void</returns>
        void CreateTerminalRightLink(Guid terminalId, Guid rightId, bool allow, bool deny);
        /// <summary>
        /// Anlegen einer Computer-Recht-Verbindung
        /// </summary>
        /// <param name="computerId">der ID des Computers</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <param name="allow">der Flag allow</param>
        /// <param name="deny">der Flag deny</param>
        /// <returns>void</returns>
        void CreateComputerRightLink(Guid computerId, Guid rightId, bool Allow, bool Deny);
        /// <summary>
        /// Anlegen einer User-Recht-Verbindung
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <param name="allow">der Flag allow</param>
        /// <param name="deny">der Flag deny</param>
        /// <returns>void</returns>
        void CreateUserRightLink(Guid userId, Guid rightId, bool Allow, bool Deny);
        /// <summary>
        /// Anlegen einer UserGroup-Recht-Verbindung
        /// </summary>
        /// <param name="userGroupId">der ID der UserGruppe</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <param name="allow">der Flag allow</param>
        /// <param name="deny">der Flag deny</param>
        /// <returns>void</returns>
        void CreateUserGroupRightLink(Guid userGroupId, Guid rightId, bool Allow, bool Deny);
        /// <summary>
        /// Aktualisieren eines Rechts
        /// </summary>
        /// <param name="rightId">der ID des Rechts</param>
        /// <param name="title">der Titel des Rechts</param>
        /// <param name="categoryId">der ID des Kattegorie</param>
        /// <returns>void</returns>
        void UpdateRight(Guid rightId, string title, Guid categoryId);
        /// <summary>
        /// Aktualisieren einer Branch-Recht-Verbindung
        /// </summary>
        /// <param name="branchId">der ID der Branch</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <param name="allow">der Flag allow</param>
        /// <param name="deny">der Flag deny</param>
        /// <returns>void</returns>
        void UpdateBranchGlobalRightLink(Guid branchId, Guid rightId, bool Allow, bool Deny);
        /// <summary>
        /// Aktualisieren einer Terminal-Recht-Verbindung
        /// </summary>
        /// <param name="terminalId">der ID des Terminals</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <param name="allow">der Flag allow</param>
        /// <param name="deny">der Flag deny</param>
        /// <returns>void</returns>
        void UpdateTerminalRightLink(Guid terminalId, Guid rightId, bool Allow, bool Deny);
        /// <summary>
        /// Aktualisieren einer Computer-Recht-Verbindung
        /// </summary>
        /// <param name="computerId">der ID des Computers</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <param name="allow">der Flag allow</param>
        /// <param name="deny">der Flag deny</param>
        /// <returns>void</returns>
        void UpdateComputerRightLink(Guid computerId, Guid rightId, bool Allow, bool Deny);
        /// <summary>
        /// Aktualisieren einer User-Recht-Verbindung
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <param name="allow">der Flag allow</param>
        /// <param name="deny">der Flag deny</param>
        /// <returns>void</returns>
        void UpdateUserRightLink(Guid userId, Guid rightId, bool Allow, bool Deny);
        /// <summary>
        /// Aktualisieren einer UserGroup-Recht-Verbindung
        /// </summary>
        /// <param name="userGroupId">der ID der UserGruppe</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <param name="allow">der Flag allow</param>
        /// <param name="deny">der Flag deny</param>
        /// <returns>void</returns>
        void UpdateUserGroupRightLink(Guid userGroupId, Guid rightId, bool Allow, bool Deny);
        /// <summary>
        /// Löschen eines Rechts
        /// </summary>
        /// <param name="rightId">der ID des Rechts</param>
        /// <returns>void</returns>
        void DeleteRight(Guid rightId);
        /// <summary>
        /// Löschen einer Modul-Recht-Verbindung
        /// </summary>
        /// <param name="moduleId">der ID des Modul</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <returns>void</returns>
        void DeleteModuleRightLink(Guid moduleId, Guid rightId);
        /// <summary>
        /// Löschen einer Branch-Recht-Verbindung
        /// </summary>
        /// <param name="branchId">der ID der Branch</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <returns>void</returns>
        void DeleteBranchGlobalRightLink(Guid branchId, Guid rightId);
        /// <summary>
        /// Löschen einer Terminal-Recht-Verbindung
        /// </summary>
        /// <param name="terminalId">der ID des Terminals</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <returns>void</returns>
        void DeleteTerminalRightLink(Guid terminalId, Guid rightId);
        /// <summary>
        /// Löschen einer Computer-Recht-Verbindung
        /// </summary>
        /// <param name="computerId">der ID des Computers</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <returns>void</returns>
        void DeleteComputerRightLink(Guid computerId, Guid rightId);
        /// <summary>
        /// Löschen einer User-Recht-Verbindung
        /// </summary>
        /// <param name="userId">der ID des User</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <returns>void</returns>
        void DeleteUserRightLink(Guid userId, Guid rightId);
        /// <summary>
        /// Löschen einer UserGroup-Recht-Verbindung
        /// </summary>
        /// <param name="userGroupId">der ID der UserGruppe</param>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <returns>void</returns>
        void DeleteUserGroupRightLink(Guid userGroupId, Guid rightId);
        /// <summary>
        /// Liefert alle Rechts
        /// </summary>
        /// <returns>DataSet</returns>
        DataSet GetAllRights();
        /// <summary>
        /// Liefert ein Recht anhand ihres IDs
        /// </summary>
        /// <param name="rightId">der ID des Rechtes</param>
        /// <returns>DataSet</returns>
        DataSet GetRightById(Guid rightId);
        /// <summary>
        /// Liefert alle Rechte die einem Module zugeordnet sind
        /// </summary>
        /// <param name="moduleId">der ID des Modules</param>
        /// <returns>DataSet</returns>
        DataSet GetAllRightsByModuleId(Guid moduleId);
        /// <summary>
        /// Liefert alle Rights einer User
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <returns>DataSet</returns>
        DataSet GetAllUserRights(Guid userId);
        /// <summary>
        /// Liefert alle Rights einer User-Group
        /// </summary>
        /// <param name="userGroupId">der ID der UserGroup</param>
        /// <returns>DataSet</returns>
        DataSet GetAllUserGroupRights(Guid userGroupId);
        /// <summary>
        /// Liefert alle Rights eines Computers
        /// </summary>
        /// <param name="computerId">der ID des Computers</param>
        /// <returns>DataSet</returns>
        DataSet GetAllComputerRights(Guid computerId);
        /// <summary>
        /// Liefert alle Rights eines Branch ohne Terminals
        /// </summary>
        /// <param name="branchId">der ID der Branch</param>
        /// <returns>DataSet</returns>
        DataSet GetAllBranchGlobalRights(Guid branchId);
        /// <summary>
        /// Liefert alle Rights eines Terminal
        /// </summary>
        /// <param name="terminalId">der ID des Terminals</param>
        /// <returns>DataSet</returns>
        DataSet GetAllTerminalRights(Guid terminalId);
        /// <summary>
        /// Liefert alle Rights einer User nach Module
        /// </summary>
        /// <param name="userId">der ID des User</param>
        /// <param name="moduleId">der ID des Moduls</param>
        /// <returns>DataSet</returns>
        DataSet GetAllUserRightsByModuleId(Guid userId, Guid moduleId);
        /// <summary>
        /// Liefert alle Rights einer User-Group nach Module
        /// </summary>
        /// <param name="userGroupId">der ID der UserGroup</param>
        /// <param name="moduleId">der ID des Moduls</param>
        /// <returns>DataSet</returns>
        DataSet GetAllUserGroupRightsByModuleId(Guid userGroupId, Guid moduleId);
        /// <summary>
        /// Liefert alle Rights eines Computer nach Module
        /// </summary>
        /// <param name="computerId">der ID des Computer</param>
        /// <param name="moduleId">der ID des Moduls</param>
        /// <returns>DataSet</returns>
        DataSet GetAllComputerRightsByModuleId(Guid computerId, Guid moduleId);
        /// <summary>
        /// Liefert alle Rights eines Terminal nach Module
        /// </summary>
        /// <param name="terminalId">der ID des Terminals</param>
        /// <param name="moduleId">der ID des Moduls</param>
        /// <returns>DataSet</returns>
        DataSet GetAllTerminalRightsByModuleId(Guid terminalId, Guid moduleId);

        /// <summary>
        /// Returns the link between one branch and one right, including its allow and deny flags as
        /// set by CreateBranchGlobalRightLink and UpdateBranchGlobalRightLink. The result is an
        /// untyped DataSet, unlike the typed sets in the options contract, so callers read columns
        /// by name. Both parameters are Guid; keep branchId first and rightId second, matching the
        /// Create, Update and Delete members.
        /// </summary>
        DataSet GetBranchGlobalRight(Guid branchId, Guid rightId);
        /// <summary>
        /// Returns the link between one computer and one right with its allow and deny flags, as an
        /// untyped DataSet. The first parameter is named computerlId here but computerId in the
        /// other computer members. Callers that pass arguments by position are not affected. Keep
        /// the computer id first and rightId second, since swapped Guid values compile.
        /// </summary>
        DataSet GetComputerRight(Guid computerlId, Guid rightId);
        /// <summary>
        /// Returns the link between one user group and one right with its allow and deny flags, as
        /// an untyped DataSet. The order is userGroupId first, then rightId, the same as
        /// CreateUserGroupRightLink, UpdateUserGroupRightLink and DeleteUserGroupRightLink.
        /// </summary>
        DataSet GetUserGroupRight(Guid userGroupId, Guid rightId);
        /// <summary>
        /// Returns the link between one user and one right with its allow and deny flags, as an
        /// untyped DataSet. It covers only the direct user link. A user's groups have their own
        /// links, read through GetUserGroupRight. Keep userId first and rightId second.
        /// </summary>
        DataSet GetUserRight(Guid userId, Guid rightId);
        /// <summary>
        /// Returns the link between one terminal and one right with its allow and deny flags, as an
        /// untyped DataSet. The order is terminalId first, then rightId, the same as the Create,
        /// Update and Delete terminal-right-link members. Both are Guid, so a swap is not caught
        /// when compiling.
        /// </summary>
        DataSet GetTerminalRight(Guid terminalId, Guid rightId);
        /// <summary>
        /// Liefert alle Rechte einer Kategorie
        /// </summary>
        /// <param name="categoryId">der ID der Kategorie</param>
        /// <returns>DataSet</returns>
        DataSet GetRightsByCategoryId(Guid categoryId);
        #endregion
    }
}
