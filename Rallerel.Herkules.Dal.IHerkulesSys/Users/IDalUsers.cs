using System;
using Rallerel.Herkules.Dal.IHerkulesSys.DataSets;

namespace Rallerel.Herkules.Dal.IHerkulesSys.Users
{
    /// <summary>
    /// Contract des Datenzugriff für Benutzerkonten/-gruppen
    /// </summary>
    /// <remarks>
    /// Dokumentation  : IMS_IDalUsers.doc
    /// Testfall       : TestClass_IDalUsers.cs
    /// Beschreibung   : Funktionssatz für Users-Datenzugriff.
    /// </remarks>
    public interface IDalUsers
    {
        #region Public Functions
        /// <summary>
        /// Anlegen eines Benutzerkontos
        /// </summary>
        /// <param name="loginName">der Logname des Users</param>
        /// <param name="password">das Passwort des Users</param>
        /// <param name="adressenId">der ID desr Adresse</param>
        /// <returns>Guid</returns>
        Guid CreateUser(string loginName, string password, Guid adressenId);

        /// <summary>
        /// Anlegen eines Benutzerkontos
        /// </summary>
        /// <param name="loginName">der Logname des Users</param>
        /// <param name="password">das Passwort des Users</param>
        /// <returns>Guid</returns>
        Guid CreateUser(string loginName, string password);

        /// <summary>
        /// Anlegen einer Branch-Benutzer-Beziehung
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="branchId">der ID des Branchs</param>
        /// <returns>void</returns>
        void CreateBranchesUserLink(Guid userId, Guid branchId);
        /// <summary>
        /// Anlegen einer Benutzergruppe
        /// </summary>
        /// <param name="title">der Titel der Usergroup</param>
        /// <param name="branchId">der ID der Branch</param>
        /// <param name="parentGroupId">der ID der Parentgroup</param>
        /// <returns>Guid</returns>
        Guid CreateUserGroup(string title, Guid branchId, Guid parentGroupId);
        /// <summary>
        /// Anlegen einer Benutzergruppe
        /// </summary>
        /// <param name="title">der Titel der Usergroup</param>
        /// <param name="branchId">der ID der Branch</param>
        /// <returns>Guid</returns>
        Guid CreateUserGroup(string title, Guid branchId);

        /// <summary>
        /// Anlegen einer Benutzer-Benutzergruppe-Beziehung
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="userGroupId">der ID des Usergroups</param>
        /// <returns>void</returns>
        void CreateUserUserGroupLink(Guid userId, Guid userGroupId);
        /// <summary>
        /// Anlegen einer User-FormProperty
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="formPropertiesId">der ID der FormProperty</param>
        /// <param name="dataStream">der Datenstrom</param>
        /// <returns>void</returns>
        void CreateUserFormProperty(Guid userId, Guid formPropertiesId, string dataStream);
        /// <summary>
        /// Aktualisieren eines Benutzerkontos
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="loginName">der Logname des Users</param>
        /// <param name="password">das Passwort des Users</param>
        /// <param name="adressenId">der ID der Adresse</param>
        /// <returns>void</returns>
        void UpdateUser(Guid userId, string loginName, string password, Guid adressenId);
        /// <summary>
        /// Aktualisieren eines Benutzerkontos
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="loginName">der Logname des Users</param>
        /// <param name="password">das Passwort des Users</param>
        /// <returns>void</returns>
        void UpdateUser(Guid userId, string loginName, string password);
        /// <summary>
        /// Aktualisieren einer Benutzergruppe
        /// </summary>
        /// <param name="userGroupId">der ID der Usergruppe</param>
        /// <param name="title">der Titel der Usergroup</param>
        /// <param name="branchId">der ID der Branch</param>
        /// <param name="parentGroupId">der ID der Parentgroup</param>
        /// <returns>void</returns>
        void UpdateUserGroup(Guid userGroupId, string title, Guid branchId, Guid parentGroupId);
        /// <summary>
        /// Aktualisieren einer Benutzergruppe
        /// </summary>
        /// <param name="userGroupId">der ID der Usergruppe</param>
        /// <param name="title">der Titel der Usergroup</param>
        /// <param name="branchId">der ID der Branch</param>
        /// <returns>void</returns>
        void UpdateUserGroup(Guid userGroupId, string title, Guid branchId);
        /// <summary>
        /// Aktualisieren einer User-FormProperty
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="formPropertiesId">der ID der FormProperty</param>
        /// <param name="dataStream">der Datenstrom</param>
        /// <returns>void</returns>
        void UpdateUserFormProperty(Guid userId, Guid formPropertiesId, string dataStream);
        /// <summary>
        /// Löschen eines Benutzerkontos
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <returns>void</returns>
        void DeleteUser(Guid userId);
        /// <summary>
        /// Löschen einer Branch-Benutzer-Beziehung
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="branchId">der ID des Branchs</param>
        /// <returns>void</returns>
        void DeleteBranchesUserLink(Guid userId, Guid branchId);
        /// <summary>
        /// Löschen einer Benutzergruppe
        /// </summary>
        /// <param name="userGroupId">der ID des Usergroups</param>
        /// <returns>void</returns>
        void DeleteUserGroup(Guid userGroupId);
        /// <summary>
        /// Löschen einer Benutzer-Benutzergruppe-Beziehung
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="userGroupId">der ID des Usergroups</param>
        /// <returns>void</returns>
        void DeleteUserUserGroupLink(Guid userId, Guid userGroupId);
        /// <summary>
        /// Löschen einer UserFormProperty
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="formPropertiesId">der ID der FormProperty</param>
        /// <returns>void</returns>
        void DeleteUserFormPropertie(Guid userId, Guid formPropertiesId);
        /// <summary>
        /// Liefert einen Benutzerkonto anhand ihres IDs
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <returns>DataSetUsers</returns>
        DataSetUsers GetUserById(Guid userId);
        /// <summary>
        /// Liefert einen Benutzerkonto anhand ihres loginname
        /// </summary>
        /// <param name="loginName">der Loginname des Users</param>
        /// <param name="password">das Passwort des Users</param>
        /// <returns>DataSetUsers</returns>
        DataSetUsers GetUserByLogin(string loginName, string password);
        /// <summary>
        /// Liefert alle Benutzerkontos einer Branch
        /// </summary>
        /// <param name="branchId">der ID der Branch</param>
        /// <returns>DataSetUsers</returns>
        DataSetUsers GetUsersByBranchId(Guid branchId);
        /// <summary>
        /// Liefert alle Benutzerkontos
        /// </summary>
        /// <returns>DataSetUsers</returns>
        DataSetUsers GetUsers();
        /// <summary>
        /// Liefert alle Benutzerkonten einer Benutzergruppe anhand ihres IDs
        /// </summary>
        /// <param name="userGroupId">der ID des Usergroups</param>
        /// <returns>DataSetUserGroups</returns>
        DataSetUserGroups GetUsersByUserGroupId(Guid userGroupId);
        /// <summary>
        /// Liefert einen Benutzergruppe anhand ihres IDs
        /// </summary>
        /// <param name="userGroupId">der ID des Usergroups</param>
        /// <returns>DataSetUserGroups</returns>
        DataSetUserGroups GetUserGroupById(Guid userGroupId);
        /// <summary>
        /// Liefert alle Benutzergruppen einer Branch 
        /// </summary>
        /// <param name="branchId">der ID des Branches</param>
        /// <returns>DataSetUserGroups</returns>
        DataSetUserGroups GetUserGroupsByBranchId(Guid branchId);
        /// <summary>
        /// Liefert alle Benutzergruppen eines Benutzkonto 
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <returns>DataSetUserGroups</returns>
        DataSetUserGroups GetUserGroupsByUserId(Guid userId);
        /// <summary>
        /// Liefert alle Benutzergruppen
        /// </summary>
        /// <returns>DataSetUserGroups</returns>
        DataSetUserGroups GetUserGroups();
        /// <summary>
        /// Liefert eine Usererfassungs-Maske
        /// </summary>
        /// <param name="userId">der ID des Users</param>
        /// <param name="formPropertiesId">der ID der Formproperty</param>
        /// <returns>string</returns>
        string GetUserFormPropertie(Guid userId, Guid formPropertiesId);
        #endregion

    }
}
