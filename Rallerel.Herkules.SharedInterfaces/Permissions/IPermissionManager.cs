using System;
using Rallerel.Herkules.SharedInterfaces.Kernel;
namespace Rallerel.Herkules.SharedInterfaces.Permissions
{

	/// <summary>
	/// Summary description for IPermissionManager.
	/// </summary>
	public interface IPermissionManager
	{
        # region Initialisierung

        /// <summary>
        /// Registiert eine Rechtekategorie
        /// </summary>
        /// <param name="category">Hinzuzufügede Kategorie</param>
        void RegisterRightCategory(RightsCategory category);

        /// <summary>
        /// Registriert ein Recht zu einem Modul.
        /// </summary>
        /// <param name="right">Hinzuzufügendes Recht</param>
        /// <param name="defaultPermission">Default-Werte für des Recht</param>
        /// <param name="moduleId">Kategorie zu welcher das Recht gehört</param>
        void RegisterRight(Right right, PermissionSet defaultPermission, Guid moduleId);

        #endregion
        
        #region Prüfung
        
        /// <summary>
        /// Richtet ein Recht und Gibt den Wert Bezogen auf das aktive Benutzerprofil zurück.
        /// </summary>
        /// <param name="rightId">Id des Rechtes</param>
        /// <returns>Rechtewert des aktiven Benutzers</returns>
        PermissionSet CheckPermission(Guid rightId);
		
        /// <summary>
        /// Richtet ein Recht und Gibt den Wert Bezogen auf den Benutzer zurück.
        /// </summary>
        /// <param name="rightId">Id des Rechtes</param>
        /// <param name="userId">Zu prüfender Benutzer</param>
        /// <returns>Rechtewert des Benutzers</returns>
        PermissionSet CheckUserPermission(Guid rightId, Guid userId);
		
        /// <summary>
        /// Richtet ein Recht und Gibt den Wert Bezogen auf die Benutzergruppe zurück.
        /// </summary>
        /// <param name="rightId">Id des Rechtes</param>
        /// <param name="userGroupId">Zu prüfende Benutzergruppe</param>
        /// <returns>Rechtewert der Benutzergruppe</returns>
        PermissionSet CheckUserGroupPermission(Guid rightId, Guid userGroupId);

        /// <summary>
        /// Richtet ein Recht und Gibt den Wert Bezogen auf die Benutzergruppe zurück.
        /// </summary>
        /// <param name="rightId">Id des Rechtes</param>
        /// <param name="userGroup">Zu prüfende Benutzergruppe</param>
        /// <returns>Rechtewert der Benutzergruppe</returns>
        PermissionSet CheckUserGroupPermission(Guid rightId, UserGroup userGroup);

        /// <summary>
        /// Richtet ein Recht und Gibt den Wert Bezogen auf das Terminal zurück.
        /// </summary>
        /// <param name="rightId">Id des Rechtes</param>
        /// <param name="terminalId">Zu prüfendes Terminal</param>
        /// <returns>Rechtewert des Terminals</returns>
        PermissionSet CheckTerminalPermission(Guid rightId, Guid terminalId);

        /// <summary>
        /// Richtet ein Recht und Gibt den Wert Bezogen auf den Computer zurück.
        /// </summary>
        /// <param name="rightId">Id des Rechtes</param>
        /// <param name="computerId">Zu prüfender Computer</param>
        /// <returns>Rechtewert des Computers</returns>
        PermissionSet CheckComputerPermission(Guid rightId, Guid computerId);

        /// <summary>
        /// Richtet ein Recht und Gibt den Wert Bezogen die Filiale zurück.
        /// </summary>
        /// <param name="rightId">Id des Rechtes</param>
        /// <param name="branchId">Zu prüfende Filiale</param>
        /// <returns>Rechtewert der Filiale</returns>
        PermissionSet CheckBranchPermission(Guid rightId, Guid branchId);
        
        #endregion

        #region Behandlung der Rechtewerte

        /// <summary>
        /// Event wird aufgerufen sobald das Updaten der Rechtewerte aus der Datenbank beginnt.
        /// </summary>
        event EventHandler OnStartedLoadingDataValues;

        /// <summary>
        /// Event wird aufgerufen soblad das Updaten der Rechtewerte aus der Datenbank beendet ist.
        /// </summary>
        event EventHandler OnFinishedLoadingDataValues;
        
        /// <summary>
        /// Event wird aufgerufen sobald das Updaten der Rechtewerte in die Datenbank beginnt.
        /// </summary>
        event EventHandler OnStartedStoringDataValues;

        /// <summary>
        /// Event wird aufgerufen soblad das Updaten der Rechtewerte in die Datenbank beendet ist.
        /// </summary>
        event EventHandler OnFinishedStoringDataValues;

        
        /// <summary>
        /// Event wird aufgerufen wenn einen der Rechtewerte verändert wurde.
        /// </summary>
        event EventHandler<PermissionSetChangedEventArgs> OnPermissionSetChanged;
        
        /// <summary>
        /// Lädt die Rechtewerte aus der Datenbank.
        /// </summary>
        void LoadDataValues();
        
        #region overloaded methods

        /// <summary>
        /// Lädt die Rechtewerte aus der Datenbank.
        /// </summary>
        /// <param name="loadAll">Hiermit wird festgelegt, ob nur die Rechtewerte für den aktiven Benutzer oder die Rechtewerte aller Benutzer geladen werden sollen.</param>
        void LoadDataValues(bool loadAll);

        #endregion overloaded methods

        /// <summary>
        /// Speichert die Rechtewerte in der Datenbank.
        /// </summary>
        void StoreDataValues();

        /// <summary>
        /// Ändert die Rechtewerte für ein Recht zu einem Rechtgebenden Objekt.
        /// </summary>
        /// <param name="rightId">Id des zu verändernden Rechtes</param>
        /// <param name="permissionObjectId">Id des Objektes für welches das Recht geändert werden soll</param>
        /// <param name="permissionType">Typ des Objektes</param>
        /// <param name="values">Werte</param>
        void SetPermissionValues(Guid rightId, Guid permissionObjectId, PermissionObjectType permissionType, PermissionSet values);

        #region overloaded methods

        /// <summary>
        /// Ändert die Rechtewerte für ein Recht zu einem Rechtgebenden Objekt.
        /// </summary>
        /// <param name="rightId">Id des Rechtes zu welchem eine Änderung vorgenommen werden soll</param>
        /// <param name="permissionObjectId">Id des rechtgebenden Objetktes</param>
        /// <param name="permissionType">Typ des rechtgebenden Objektes</param>
        /// <param name="values">Werte</param>
        /// <param name="autoStore">Speichert die Rechtewerte nach der Änderung automatisch in der Datenbank.</param>
        void SetPermissionValues(Guid rightId, Guid permissionObjectId, PermissionObjectType permissionType, PermissionSet values, bool autoStore);

        #endregion overloaded method

        #endregion
    }
	
    /// <summary>
	/// Enumeration zur Festlegung des Typen eines Rechtgebenden Objektes.
	/// </summary>
	public enum PermissionObjectType : int
	{
		/// <summary>
		/// Type of object a permission value is held for, from global down to a single user.
		/// </summary>
		GlobalPermission = 0,
		ComputerPermission = 1,
		TerminalPermission = 2,
        /// <summary>
        /// Value 3 stands for a user group; CheckUserGroupPermission returns values for it.
        /// </summary>
        UserGroupPermission = 3,
        /// <summary>
        /// Value 4 stands for a single user, the narrowest scope listed.
        /// </summary>
        UserPermission = 4
	}
}
