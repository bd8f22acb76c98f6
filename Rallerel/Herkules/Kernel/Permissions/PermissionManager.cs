/*
 * Keeps permission state in memory and resolves it. This covers registered rights and their
 * categories, default permission sets, and per-object sets for users, user groups, terminals,
 * computers and branches, each in a Hashtable keyed by the object's Guid. CheckPermission resolves
 * one right by layering the default, user, user-group, terminal, computer and branch sets; a Deny
 * from the user level or a later one skips the remaining levels. LoadDataValues refills the caches
 * from the database, SetPermissionValues edits them, and StoreDataValues writes categories, rights
 * and every cached set back, sending an update message for each row it creates, updates or
 * deletes. Update messages from other instances trigger a full reload for branch changes, or for
 * computer changes aimed at the active computer.
 */
namespace Rallerel.Herkules.Kernel.Permissions {
    using System;
    using System.Data;
    using System.Collections;
    using System.Collections.Generic;
    using Rallerel.Herkules.SharedInterfaces.Kernel;
    using Rallerel.Herkules.SharedInterfaces.Permissions;
    using Rallerel.Herkules.SharedInterfaces.DataBase;
    using Rallerel.Herkules.Dal.IHerkulesSys.DataSets;
using Rallerel.Herkules.Dal.IHerkulesSys;
using Rallerel.Herkules.SharedInterfaces.Network;

    public class PermissionManager : IPermissionManager {

        /// <summary>
        /// Message type used both to subscribe in the constructor and as the type of every message
        /// SendPermissionSetUpdatedMessage builds, so instances exchange updates under this one
        /// name.
        /// </summary>
        public const string NETWORK_MESSAGE_PERMISSIONMANAGER_PERMISSIONUPDATED = "NETWORK_MESSAGE_PERMISSIONMANAGER_PERMISSIONUPDATED";

        /// <summary>
        /// Category id to RightsCategory. StoreCategory reads parents from here, so a category's
        /// parent must be registered as well before storing.
        /// </summary>
        private Hashtable _categories;
        /// <summary>
        /// Right id to the PermissionSet given at registration, and CheckPermission starts from a
        /// copy of it. Rights added only by LoadDataValues have no entry here.
        /// </summary>
        private Hashtable _defaultPermissions;
        /// <summary>
        /// User id to ObjectPermissionCollection, whose Collection maps right id to that user's
        /// PermissionSet. The other per-object tables below use the same two-level shape.
        /// </summary>
        private Hashtable _userPermissions;
        /// <summary>
        /// User-group id to its sets. CheckUserGroupPermission also looks up a group's direct
        /// parent here.
        /// </summary>
        private Hashtable _userGroupPermissions;
        /// <summary>
        /// Terminal id to its sets, keyed per right as above.
        /// </summary>
        private Hashtable _terminalPermissions;
        private Hashtable _computerPermissions;
        /// <summary>
        /// Branch id to its sets. SetPermissionValues files GlobalPermission edits here, and
        /// loading fills it from GetAllBranchGlobalRights.
        /// </summary>
        private Hashtable _branchPermissions;
        /// <summary>
        /// Right id to Right. SetPermissionValues ignores any right missing here, and loading skips
        /// database rows for such rights.
        /// </summary>
        private Hashtable _registeredRights;
        /// <summary>
        /// Filled lazily by the HerkulesSysDataAccess getter. The store methods go through that
        /// getter, while loading uses the application environment's data access layer instead.
        /// </summary>
        private IDalHerkulesSys _herkulesSysDataAccess;

        /// <summary>
        /// New for each instance and sent in every outgoing message header, so
        /// NetworkMessageHandler can skip messages this same instance sent.
        /// </summary>
        private Guid PermissionManagerInstanceId = Guid.NewGuid();

        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionManager"/> class.
        /// </summary>
        public PermissionManager() {
            // All tables start empty. Rights and defaults arrive through RegisterRight, and the
            // per-object sets through LoadDataValues or SetPermissionValues.
            DefaultPermissions = new Hashtable();
            UserPermissions = new Hashtable();
            UserGroupPermissions = new Hashtable();
            TerminalPermissions = new Hashtable();
            ComputerPermissions = new Hashtable();
            BranchPermissions = new Hashtable();
            RegisteredRights = new Hashtable();
            Categories = new Hashtable();

            // Subscribing here needs Kernel.Instance and its NetworkCommunicationsManager to exist
            // before any PermissionManager is constructed; a null manager makes the constructor
            // throw.
            Kernel.Instance.NetworkCommunicationsManager.SubscribeToMessageType(NETWORK_MESSAGE_PERMISSIONMANAGER_PERMISSIONUPDATED, new MessageRecievedEventHandler(NetworkMessageHandler));
        }

        /// <summary>
        /// Unlike the other tables, this one has a public setter and can be replaced as a whole
        /// from outside.
        /// </summary>
        public Hashtable Categories {
            get { return _categories; }
            set { _categories = value; }
        }

        public Hashtable DefaultPermissions {
            get { return _defaultPermissions; }
            private set { _defaultPermissions = value; }
        }

        public Hashtable UserPermissions {
            get { return _userPermissions; }
            private set { _userPermissions = value; }
        }

        public Hashtable UserGroupPermissions {
            get { return _userGroupPermissions; }
            private set { _userGroupPermissions = value; }
        }

        public Hashtable TerminalPermissions {
            get { return _terminalPermissions; }
            private set { _terminalPermissions = value; }
        }

        public Hashtable ComputerPermissions {
            get { return _computerPermissions; }
            private set { _computerPermissions = value; }
        }

        public Hashtable BranchPermissions {
            get { return _branchPermissions; }
            private set { _branchPermissions = value; }
        }

        public Hashtable RegisteredRights {
            get { return _registeredRights; }
            private set { _registeredRights = value; }
        }

        public Dal.IHerkulesSys.IDalHerkulesSys HerkulesSysDataAccess {
            get {
                // The layer is looked up once under the name HerkulesSystem and then reused. A
                // failure or a null result becomes NoDataBaseException, so no store method can run
                // without a database.
                if (_herkulesSysDataAccess == null) {
                    try {
                        // Any exception from the lookup or from the cast to IDalHerkulesSys is
                        // replaced by NoDataBaseException, and the original exception is not
                        // attached.
                        _herkulesSysDataAccess = (IDalHerkulesSys)Kernel.Instance.DataBaseManager.GetDataBaseAccessLayer("HerkulesSystem");
                    } catch {
                        throw new NoDataBaseException("Es steht momentan keine Datenbankanbindung zum Laden und Speichern der Rechte zur Verfügung!");
                    }
                }
                // Reached when the lookup returned null without throwing. The field stays null, so
                // the next access tries the lookup again.
                if (_herkulesSysDataAccess == null) {
                    throw new NoDataBaseException("Es steht momentan keine Datenbankanbindung zum Laden und Speichern der Rechte zur Verfügung!");
                }
                return _herkulesSysDataAccess;
            }
        }

        /// <summary>
        /// Returns null for an id never registered or loaded, instead of throwing. The indexer and
        /// every Check method pass that null along.
        /// </summary>
        private Right GetRight(Guid rightId) {
            Right r = null;
            if (RegisteredRights.ContainsKey(rightId)) {
                r = (Right)RegisteredRights[rightId];
            }
            return r;
        }

        public event EventHandler OnStartedLoadingDataValues;

        public event EventHandler OnFinishedLoadingDataValues;

        public event EventHandler OnStartedStoringDataValues;

        public event EventHandler OnFinishedStoringDataValues;

        public event EventHandler<PermissionSetChangedEventArgs> OnPermissionSetChanged;
        /// <summary>
        /// Raises OnPermissionSetChanged with this manager as sender, and does nothing while no
        /// handler is attached.
        /// </summary>
        private void OnOnPermissionSetChanged(PermissionSetChangedEventArgs ea) 
        {
            if (OnPermissionSetChanged != null) OnPermissionSetChanged(this, ea);
        }

        /// <summary>
        /// Liefert einen registrierten Recht zurück.
        /// </summary>
        /// <param name="rightId">The right id.</param>
        /// <returns>das Recht oder null</returns>
        public Right this[Guid rightId] {
            // An unknown id gives null, and the Check methods then build their empty sets around
            // that null Right.
            get { return GetRight(rightId); }
        }

        /// <summary>
        /// Registriert neue Recht-Gruppen.
        /// </summary>
        /// <param name="category">The category.</param>
        public void RegisterRightCategory(RightsCategory category) {
            // Hashtable.Add throws ArgumentException for a category id already registered, unlike
            // RegisterRight, which skips duplicates.
            Categories.Add(category.CategoryId, category);
        }

        /// <summary>
        /// Registriert neue Rechte.
        /// </summary>
        /// <param name="right">The right.</param>
        /// <param name="defaultPermission">The default permission.</param>
        public void RegisterRight(Right right, PermissionSet defaultPermission, Guid moduleId) {
            // A second registration of the same id is ignored, so the first Right object stays.
            if (!RegisteredRights.ContainsKey(right.RightId)) {
                RegisteredRights.Add(right.RightId, right);
            }

            // Keyed by the default set's own Right id, not by right.RightId. A default already
            // present for that id is kept and the new one dropped.
            if (!DefaultPermissions.ContainsKey(defaultPermission.Right.RightId)) {
                DefaultPermissions.Add(defaultPermission.Right.RightId, defaultPermission);
            }
        }

        /// <summary>
        /// Überprüft den Rechtesatz der zur Zeit aktiven Bildschirmelemente.
        /// </summary>
        /// <param name="rightId">Die aktiven Rechte des aktiven Rechtesatzes.</param>
        public PermissionSet CheckPermission(Guid rightId) {
            // Starting point when no default is registered: Allow and Deny both false, so the
            // right counts as not allowed.
            PermissionSet v = new PermissionSet(this[rightId], false, false);
            bool deny = false;
            if (DefaultPermissions.ContainsKey(rightId)) {
                PermissionSet d = (PermissionSet)DefaultPermissions[rightId];
                // Copied so that the flags set below never reach the stored default.
                v = new PermissionSet(d.Right, d.Allow, d.Deny);
            }
            #region Prüfung des BenutzerRecht
            // Without an active user this step is skipped and deny stays false, so a default Deny
            // does not skip the later levels. v.Deny still keeps those levels from adding Allow.
            if (Kernel.Instance.ApplicationEnvironment.ActiveUser != null) {
                // CheckUserPermission never returns null. It returns an empty set (Allow=false,
                // Deny=false) when the user has no entry; then the registered default in v
                // stays, and otherwise the user's own set replaces it.
                PermissionSet p = CheckUserPermission(rightId, Kernel.Instance.ApplicationEnvironment.ActiveUser.UserId);
                if (p != null && (p.Allow || p.Deny)) {
                    v = new PermissionSet(p.Right, p.Allow, p.Deny);
                }
                // Groups are consulted only when the user level left no Deny, so a user-level Deny
                // wins over any group Allow.
                if (!v.Deny) 
                {
                    if (Kernel.Instance.ApplicationEnvironment.ActiveUser.UserGroups.Count > 0) 
                    {
                        // ug collects all of the user's groups. A Deny from any group sets
                        // ug.Deny, but an Allow counts only from groups read before the first
                        // Deny. Groups A (Allow) then B (Deny) give Allow and Deny both true; B
                        // then A give only Deny.
                        PermissionSet ug = new PermissionSet(this[rightId], false, false);
                        foreach (UserGroup userGroup in Kernel.Instance.ApplicationEnvironment.ActiveUser.UserGroups) 
                        {
                            // This overload also merges one parent level of the group into the
                            // result.
                            PermissionSet up = CheckUserGroupPermission(rightId, userGroup);
                            if (up != null) 
                            {
                                if (up.Deny) 
                                {
                                    ug.Deny = true;
                                }
                                if (up.Allow && !ug.Deny) 
                                {
                                    ug.Allow = true;
                                }
                            }
                        }
                        // A group Deny is added to v even where the user level allowed. A group
                        // Allow is added even when a group also denied, so v can end with both
                        // flags true.
                        if (ug.Deny) 
                        {
                            v.Deny = true;
                        }
                        if (ug.Allow) 
                        {
                            v.Allow = true;
                        }
                    }
                }
                // deny now gates the three object levels below; once it is true, none of them is
                // read.
                deny = v.Deny;
            }
            #endregion

            #region Prüfung des Terminalrechtes
            // A terminal Allow counts only while v has no Deny, but a terminal Deny always counts.
            // Example: with an empty default, no user entries and a terminal Allow, the result is
            // Allow true, Deny false; a later computer Deny then adds Deny but leaves Allow true.
            if (!deny && Kernel.Instance.ApplicationEnvironment.ActiveTerminal != null) {
                PermissionSet vt = CheckTerminalPermission(rightId, Kernel.Instance.ApplicationEnvironment.ActiveTerminal.TerminalId);
                if (vt.Allow && !v.Deny) {
                    v.Allow = true;
                }
                if (vt.Deny) {
                    v.Deny = true;
                }

                deny = v.Deny;
            }
            #endregion

            #region Prüfung des Rechnerrechtes
            // Same merge as the terminal level, for the active computer.
            if (!deny && Kernel.Instance.ApplicationEnvironment.ActiveComputer != null) {
                PermissionSet vt = CheckComputerPermission(rightId, Kernel.Instance.ApplicationEnvironment.ActiveComputer.ComputerId);
                if (vt.Allow && !v.Deny) {
                    v.Allow = true;
                }
                if (vt.Deny) {
                    v.Deny = true;
                }

                deny = v.Deny;
            }
            #endregion

            #region Prüfung des Arbeitsgruppenrechte
            // Branch level comes last, with the same merge; its deny result is not read
            // afterwards.
            if (!deny && Kernel.Instance.ApplicationEnvironment.ActiveBranch != null) {
                PermissionSet vt = CheckBranchPermission(rightId, Kernel.Instance.ApplicationEnvironment.ActiveBranch.BranchId);
                if (vt.Allow && !v.Deny) {
                    v.Allow = true;
                }
                if (vt.Deny) {
                    v.Deny = true;
                }

                deny = v.Deny;
            }
            #endregion

            // The caller gets v, a copy: the stored default and user sets stay as they were.
            return v;
        }

        /// <summary>
        /// Überprüft den Benutzerrechtesatz.
        /// </summary>
        /// <param name="rightId">Die aktiven Rechte des Rechtesatzes.</param>
        /// <param name="userId">Die Id des Benutzers.</param>
        /// <returns>
        /// Liefert den zugehörigen Rechtesatz zurück oder einen leeren Rechtesatz falls keiner vorhanden ist.
        /// </returns>
        public PermissionSet CheckUserPermission(Guid rightId, Guid userId) {
            // Empty set when the user has no collection or no entry for the right; otherwise the
            // set stored in UserPermissions for that right.
            PermissionSet v = new PermissionSet(this[rightId], false, false);
            if (UserPermissions.ContainsKey(userId)) {
                ObjectPermissionCollection rc = (ObjectPermissionCollection)UserPermissions[userId];
                if (rc.Collection.ContainsKey(rightId)) {
                    v = (PermissionSet)rc.Collection[rightId];
                }
            }
            return v;
        }

        /// <summary>
        /// Überprüft den Benutzergrupperechtesatz.
        /// </summary>
        /// <param name="rightId">Die aktiven Rechte des Rechtesatzes.</param>
        /// <param name="userGroup">Die Benutzergruppe.</param>
        /// <returns>
        /// Liefert den zugehörigen Rechtesatz zurück oder einen leeren Rechtesatz falls keiner vorhanden ist.
        /// </returns>
        public PermissionSet CheckUserGroupPermission(Guid rightId, UserGroup userGroup) {
            PermissionSet v = new PermissionSet(this[rightId], false, false);
            if (UserGroupPermissions.ContainsKey(userGroup.UserGroupId)) {
                ObjectPermissionCollection rc = (ObjectPermissionCollection)UserGroupPermissions[userGroup.UserGroupId];
                if (rc.Collection.ContainsKey(rightId)) {
                    // A copy, so that the parent's values merged below stay out of the stored set.
                    PermissionSet s = (PermissionSet)rc.Collection[rightId];
                    v = new PermissionSet(s.Right, s.Allow, s.Deny);
                }
            }
            // Only the direct parent is merged. The parent is read through the Guid overload,
            // which does not follow ParentUserGroup, so a grandparent's entry is not read here.
            if (userGroup.ParentUserGroup != null) {
                PermissionSet vt = CheckUserGroupPermission(rightId, userGroup.ParentUserGroup.UserGroupId);
                // A parent Deny always carries over; a parent Allow carries over only when neither
                // this group nor its parent denied.
                if (vt.Deny) {
                    v.Deny = true;
                }
                if (vt.Allow && !v.Deny) {
                    v.Allow = true;
                }
            }

            return v;
        }

        /// <summary>
        /// Überprüft den Benutzergrupperechtesatz.
        /// </summary>
        /// <param name="rightId">Die aktiven Rechte des Rechtesatzes.</param>
        /// <param name="userGroupId">Die Id der Benutzergruppe.</param>
        /// <returns>
        /// Liefert den zugehörigen Rechtesatz zurück oder einen leeren Rechtesatz falls keiner vorhanden ist.
        /// </returns>
        public PermissionSet CheckUserGroupPermission(Guid rightId, Guid userGroupId) {
            // Looks up one group id only, with no parent merge, and gives an empty set when
            // nothing is stored.
            PermissionSet v = new PermissionSet(this[rightId], false, false);
            if (UserGroupPermissions.ContainsKey(userGroupId)) {
                ObjectPermissionCollection rc = (ObjectPermissionCollection)UserGroupPermissions[userGroupId];
                if (rc.Collection.ContainsKey(rightId)) {
                    v = (PermissionSet)rc.Collection[rightId];
                }
            }
            return v;
        }

        /// <summary>
        /// Überprüft den Terminalrechtesatz.
        /// </summary>
        /// <param name="rightId">Die aktiven Rechte des Rechtesatzes.</param>
        /// <param name="terminalId">Die Id des Terminals.</param>
        /// <returns>
        /// Liefert den zugehörigen Rechtesatz zurück oder einen leeren Rechtesatz falls keiner vorhanden ist.
        /// </returns>
        public PermissionSet CheckTerminalPermission(Guid rightId, Guid terminalId) {
            // Empty set when the terminal has no collection or no entry for this right; otherwise
            // the stored set for it.
            PermissionSet v = new PermissionSet(this[rightId], false, false);
            if (TerminalPermissions.ContainsKey(terminalId)) {
                ObjectPermissionCollection rc = (ObjectPermissionCollection)TerminalPermissions[terminalId];
                if (rc.Collection.ContainsKey(rightId)) {
                    v = (PermissionSet)rc.Collection[rightId];
                }
            }
            return v;
        }

        /// <summary>
        /// Überprüft den Rechnerrechtesatz.
        /// </summary>
        /// <param name="rightId">Die aktiven Rechte des Rechtesatzes.</param>
        /// <param name="computerId">Die Id des Rechners.</param>
        /// <returns>
        /// Liefert den zugehörigen Rechtesatz zurück oder einen leeren Rechtesatz falls keiner vorhanden ist.
        /// </returns>
        public PermissionSet CheckComputerPermission(Guid rightId, Guid computerId) {
            // Same lookup as for terminals, in ComputerPermissions.
            PermissionSet v = new PermissionSet(this[rightId], false, false);
            if (ComputerPermissions.ContainsKey(computerId)) {
                ObjectPermissionCollection rc = (ObjectPermissionCollection)ComputerPermissions[computerId];
                if (rc.Collection.ContainsKey(rightId)) {
                    v = (PermissionSet)rc.Collection[rightId];
                }
            }
            return v;
        }

        /// <summary>
        /// Überprüft den Rechtesatz.
        /// </summary>
        /// <param name="rightId">Die aktiven Rechte des Rechtesatzes.</param>
        /// <param name="branchId">Die Id der Arbeitsgruppe.</param>
        /// <returns>
        /// Liefert den zugehörigen Rechtesatz zurück oder einen leeren Rechtesatz falls keiner vorhanden ist.
        /// </returns>
        public PermissionSet CheckBranchPermission(Guid rightId, Guid branchId) {
            // Same lookup in BranchPermissions, the table that GlobalPermission edits and branch
            // loading fill.
            PermissionSet v = new PermissionSet(this[rightId], false, false);
            if (BranchPermissions.ContainsKey(branchId)) {
                ObjectPermissionCollection rc = (ObjectPermissionCollection)BranchPermissions[branchId];
                if (rc.Collection.ContainsKey(rightId)) {
                    v = (PermissionSet)rc.Collection[rightId];
                }
            }
            return v;
        }

        /// <summary>
        /// Setzt den Rechtesatz.
        /// </summary>
        /// <param name="rightId">Die aktiven Rechte des Rechtesatzes.</param>
        public void SetPermissionValues(Guid rightId, Guid permissionObjectId, PermissionObjectType permissionType, PermissionSet values) {
            // Always stores right away, so every call writes the whole cache back through
            // StoreDataValues.
            SetPermissionValues(rightId, permissionObjectId, permissionType, values, true);
        }

        /// <summary>
        /// Sets the permission values.
        /// </summary>
        /// <param name="rightId">The right id.</param>
        /// <param name="permissionObjectId">The permission object id.</param>
        /// <param name="permissionType">Type of the permission.</param>
        /// <param name="values">The values.</param>
        /// <param name="autoStore">if set to <c>true</c> [auto store].</param>
        public void SetPermissionValues(Guid rightId, Guid permissionObjectId, PermissionObjectType permissionType, PermissionSet values, bool autoStore) {
            // Ids missing from RegisteredRights are ignored silently, and then nothing is stored
            // either.
            if (RegisteredRights.ContainsKey(rightId)) {
                switch (permissionType) {
                    // GlobalPermission sets go into BranchPermissions, with permissionObjectId as
                    // the branch id. All five cases follow the same three paths shown here.
                    case PermissionObjectType.GlobalPermission:
                        if (BranchPermissions.ContainsKey(permissionObjectId)) {
                            ObjectPermissionCollection ac = (ObjectPermissionCollection)BranchPermissions[permissionObjectId];
                            if (ac.Collection.ContainsKey(rightId)) {
                                // Existing entry: only the two flags are copied in; the stored set
                                // stays and values is not kept.
                                PermissionSet p = (PermissionSet)ac.Collection[rightId];
                                p.Allow = values.Allow;
                                p.Deny = values.Deny;
                            } else {
                                // New entry for an object already present: values itself is added,
                                // with its Right overwritten by the registered Right.
                                values.Right = (Right)RegisteredRights[rightId];
                                ac.Collection.Add(rightId, values);
                            }
                        } else {
                            // No collection yet for this object, so one is created holding only
                            // this right.
                            ObjectPermissionCollection ac = new ObjectPermissionCollection(permissionObjectId);
                            values.Right = (Right)RegisteredRights[rightId];
                            ac.Collection.Add(rightId, values);
                            BranchPermissions.Add(permissionObjectId, ac);
                        }
                        break;
                    // Computer sets take the same three paths, in ComputerPermissions.
                    case PermissionObjectType.ComputerPermission:
                        if (ComputerPermissions.ContainsKey(permissionObjectId)) {
                            ObjectPermissionCollection ac = (ObjectPermissionCollection)ComputerPermissions[permissionObjectId];
                            if (ac.Collection.ContainsKey(rightId)) {
                                PermissionSet p = (PermissionSet)ac.Collection[rightId];
                                p.Allow = values.Allow;
                                p.Deny = values.Deny;
                            } else {

                                values.Right = (Right)RegisteredRights[rightId];
                                ac.Collection.Add(rightId, values);
                            }
                        } else {
                            ObjectPermissionCollection ac = new ObjectPermissionCollection(permissionObjectId);
                            values.Right = (Right)RegisteredRights[rightId];
                            ac.Collection.Add(rightId, values);
                            ComputerPermissions.Add(permissionObjectId, ac);
                        }
                        break;
                    // Terminal sets take the same three paths, in TerminalPermissions.
                    case PermissionObjectType.TerminalPermission:
                        if (TerminalPermissions.ContainsKey(permissionObjectId)) {
                            ObjectPermissionCollection ac = (ObjectPermissionCollection)TerminalPermissions[permissionObjectId];
                            if (ac.Collection.ContainsKey(rightId)) {
                                PermissionSet p = (PermissionSet)ac.Collection[rightId];
                                p.Allow = values.Allow;
                                p.Deny = values.Deny;
                            } else {
                                values.Right = (Right)RegisteredRights[rightId];
                                ac.Collection.Add(rightId, values);
                            }
                        } else {
                            ObjectPermissionCollection ac = new ObjectPermissionCollection(permissionObjectId);
                            values.Right = (Right)RegisteredRights[rightId];
                            ac.Collection.Add(rightId, values);
                            TerminalPermissions.Add(permissionObjectId, ac);
                        }
                        break;
                    // User-group sets take the same three paths; CheckUserGroupPermission reads
                    // them from here.
                    case PermissionObjectType.UserGroupPermission:
                        if (UserGroupPermissions.ContainsKey(permissionObjectId)) {
                            ObjectPermissionCollection ac = (ObjectPermissionCollection)UserGroupPermissions[permissionObjectId];
                            if (ac.Collection.ContainsKey(rightId)) {
                                PermissionSet p = (PermissionSet)ac.Collection[rightId];
                                p.Allow = values.Allow;
                                p.Deny = values.Deny;
                            } else {
                                values.Right = (Right)RegisteredRights[rightId];
                                ac.Collection.Add(rightId, values);
                            }
                        } else {
                            ObjectPermissionCollection ac = new ObjectPermissionCollection(permissionObjectId);
                            values.Right = (Right)RegisteredRights[rightId];
                            ac.Collection.Add(rightId, values);
                            UserGroupPermissions.Add(permissionObjectId, ac);
                        }
                        break;
                    // User sets take the same three paths, in UserPermissions.
                    case PermissionObjectType.UserPermission:
                        if (UserPermissions.ContainsKey(permissionObjectId)) {
                            ObjectPermissionCollection ac = (ObjectPermissionCollection)UserPermissions[permissionObjectId];
                            if (ac.Collection.ContainsKey(rightId)) {
                                PermissionSet p = (PermissionSet)ac.Collection[rightId];
                                p.Allow = values.Allow;
                                p.Deny = values.Deny;
                            } else {
                                values.Right = (Right)RegisteredRights[rightId];
                                ac.Collection.Add(rightId, values);
                            }
                        } else {
                            ObjectPermissionCollection ac = new ObjectPermissionCollection(permissionObjectId);
                            values.Right = (Right)RegisteredRights[rightId];
                            ac.Collection.Add(rightId, values);
                            UserPermissions.Add(permissionObjectId, ac);
                        }
                        break;
                }
                // With autoStore, every cached set is written, not only the one changed here. A
                // set with Allow and Deny both false stays in the cache, but on store it deletes
                // its database row.
                if (autoStore) {
                    StoreDataValues();
                }
            }
        }

        #region Loading und Storing Privates
        /// <summary>
        /// Progress flags behind LoadingDataValues and StoringDataValues; setting them through
        /// those properties raises the matching events.
        /// </summary>
        private bool _loadingDataValues = false;
        private bool _storingDataValues = false;

        public bool LoadingDataValues {
            get { return _loadingDataValues; }
            // Setting true raises the started event, setting false the finished event.
            set {
                _loadingDataValues = value;
                if (value && OnStartedLoadingDataValues != null) {
                    OnStartedLoadingDataValues(this, new EventArgs());
                } else if (!value) {
                    if (OnFinishedLoadingDataValues != null) {
                        OnFinishedLoadingDataValues(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as LoadingDataValues: true raises the started event, false the finished
        /// one, even when the flag was already false.
        /// </summary>
        public bool StoringDataValues {
            get { return _storingDataValues; }
            set {
                _storingDataValues = value;
                if (value && OnStartedStoringDataValues != null) {
                    OnStartedStoringDataValues(this, new EventArgs());
                } else if (!value) {
                    if (OnFinishedStoringDataValues != null) {
                        OnFinishedStoringDataValues(this, new EventArgs());
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Full reload: LoadDataValues(true) reads every right and the sets of every object.
        /// </summary>
        public void LoadDataValues() {
            LoadDataValues(true);
        }
        /// <summary>
        /// Laden der rechtesätze und verteilen auf die zugehörigen objekte.
        /// </summary>
        /// <param name="loadAll">
        /// Wenn <c>loadAll == true</c> wird der komplette datenbestand geladen. Andernfalls wird nur
        /// der datenbestand für terminal, arbeitsgruppe und nutzer geladen.
        /// </param>
        public void LoadDataValues(bool loadAll) {
            try {
                // Raises OnStartedLoadingDataValues before any database read.
                LoadingDataValues = true;

                // Rechte
                if (loadAll) {
                    // Rights are read through the application environment's data access layer,
                    // which needs ApplicationEnvironment to be that concrete type; the cast throws
                    // otherwise.
                    DataSet rdt = ((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).DataAccessLayerSystem.Rights.GetAllRights();
                    if (rdt.Tables.Count > 0) {
                        foreach (DataRow row in rdt.Tables[0].Rows) {
                            Guid rightId = (Guid)row["RightId"];
                            // Rights already registered keep their in-memory Right. Only unknown
                            // ids are added, with the category id from the row and no default set.
                            if (!RegisteredRights.ContainsKey(rightId)) {
                                string rightTitle = row["Title"].ToString();
                                Guid categorieId = (Guid)row["CategoryId"];
                                Right right = new Right(rightId, rightTitle, categorieId, "");
                                RegisteredRights.Add(rightId, right);
                            }
                        }
                    }
                }

                // Arbeitsgruppen
                BranchPermissions.Clear();
                // Each table is cleared before its ids are gathered. With loadAll false only the
                // active object's entries remain, and an exception part way leaves the table
                // partly filled.
                List<Guid> branchIds = new List<Guid>();
                if (loadAll) {
                    DataSetBranches bdt = ((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).DataAccessLayerSystem.Branches.GetBranches();
                    foreach (DataSetBranches.BranchesRow row in bdt.Branches) {
                        branchIds.Add(row.BranchId);
                    }
                } else {
                    if (Kernel.Instance.ApplicationEnvironment.ActiveBranch != null) {
                        branchIds.Add(Kernel.Instance.ApplicationEnvironment.ActiveBranch.BranchId);
                    }
                }
                // One database read per id. An object without rows gets no collection at all, so
                // the Check methods return an empty set for it.
                foreach (Guid branchId in branchIds) {
                    DataSet rdt = ((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).DataAccessLayerSystem.Rights.GetAllBranchGlobalRights(branchId);
                    if (rdt.Tables.Count > 0) {
                        if (rdt.Tables[0].Rows.Count > 0) {
                            ObjectPermissionCollection rc = new ObjectPermissionCollection(branchId);
                            foreach (DataRow row in rdt.Tables[0].Rows) {
                                Guid rightId = new Guid(row["RightId"].ToString());
                                // Rows naming rights not in RegisteredRights are skipped, so an
                                // object whose rows all name unknown rights still gets an empty
                                // collection.
                                if (RegisteredRights.ContainsKey(rightId)) {
                                    Right right = (Right)RegisteredRights[rightId];
                                    rc.Collection.Add(right.RightId, new PermissionSet(right, (bool)row["Allow"], (bool)row["Deny"]));
                                }
                            }
                            BranchPermissions.Add(branchId, rc);
                        }
                    }
                }

                // Computer
                ComputerPermissions.Clear();
                // Computers follow the branch pattern: all computers with loadAll, otherwise only
                // the active one.
                List<Guid> computerIds = new List<Guid>();
                if (loadAll) {
                    DataSetComputers cdt = ((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).DataAccessLayerSystem.Computers.GetComputers();
                    foreach (DataSetComputers.ComputersRow row in cdt.Computers) {
                        computerIds.Add(row.ComputerId);
                    }
                } else {
                    if (Kernel.Instance.ApplicationEnvironment.ActiveComputer != null) {
                        computerIds.Add(Kernel.Instance.ApplicationEnvironment.ActiveComputer.ComputerId);
                    }
                }
                foreach (Guid computerId in computerIds) {
                    DataSet rdt = ((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).DataAccessLayerSystem.Rights.GetAllComputerRights(computerId);
                    if (rdt.Tables.Count > 0) {
                        if (rdt.Tables[0].Rows.Count > 0) {
                            ObjectPermissionCollection rc = new ObjectPermissionCollection(computerId);
                            foreach (DataRow row in rdt.Tables[0].Rows) {
                                Guid rightId = new Guid(row["RightId"].ToString());
                                if (RegisteredRights.ContainsKey(rightId)) {
                                    Right right = (Right)RegisteredRights[rightId];
                                    rc.Collection.Add(right.RightId, new PermissionSet(right, (bool)row["Allow"], (bool)row["Deny"]));
                                }
                            }
                            ComputerPermissions.Add(computerId, rc);
                        }
                    }
                }

                // Terminals
                TerminalPermissions.Clear();
                // Terminals follow the same pattern: all terminals with loadAll, otherwise only
                // the active one.
                List<Guid> terminalIds = new List<Guid>();
                if (loadAll) {
                    DataSetTerminals tdt = ((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).DataAccessLayerSystem.Terminals.GetTerminals();
                    foreach (DataSetTerminals.TerminalsRow row in tdt.Terminals) {
                        terminalIds.Add(row.TerminalId);
                    }
                } else {
                    if (Kernel.Instance.ApplicationEnvironment.ActiveTerminal != null) {
                        terminalIds.Add(Kernel.Instance.ApplicationEnvironment.ActiveTerminal.TerminalId);
                    }
                }
                foreach (Guid terminalId in terminalIds) {
                    DataSet rdt = ((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).DataAccessLayerSystem.Rights.GetAllTerminalRights(terminalId);
                    if (rdt.Tables.Count > 0) {
                        if (rdt.Tables[0].Rows.Count > 0) {
                            ObjectPermissionCollection rc = new ObjectPermissionCollection(terminalId);
                            foreach (DataRow row in rdt.Tables[0].Rows) {
                                Guid rightId = new Guid(row["RightId"].ToString());
                                if (RegisteredRights.ContainsKey(rightId)) {
                                    Right right = (Right)RegisteredRights[rightId];
                                    rc.Collection.Add(right.RightId, new PermissionSet(right, (bool)row["Allow"], (bool)row["Deny"]));
                                }
                            }
                            TerminalPermissions.Add(terminalId, rc);
                        }
                    }
                }

                // UserGroups
                UserGroupPermissions.Clear();
                // Groups: with loadAll every group; otherwise the active user's groups plus all
                // their ancestors, since CheckPermission consults group parents.
                List<Guid> userGroupIds = new List<Guid>();
                if (loadAll) {
                    DataSetUserGroups ugdt = ((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).DataAccessLayerSystem.Users.GetUserGroups();
                    foreach (DataSetUserGroups.UserGroupsRow row in ugdt.UserGroups) {
                        userGroupIds.Add(row.UserGroupId);
                    }
                } else {
                    if (Kernel.Instance.ApplicationEnvironment.ActiveUser != null) {
                        foreach (UserGroup ug in Kernel.Instance.ApplicationEnvironment.ActiveUser.UserGroups) {
                            UserGroup ugt = ug;
                            // The loop stops only at a null ParentUserGroup, so the chain of
                            // parents must end there.
                            while (ugt != null) {
                                if (!userGroupIds.Contains(ugt.UserGroupId))
                                    userGroupIds.Add(ugt.UserGroupId);
                                ugt = ugt.ParentUserGroup;
                            }
                        }
                    }
                }
                // Each id is listed once, also a parent shared by several of the user's groups.
                // UserGroupPermissions.Add expects every id only once.
                foreach (Guid userGroupId in userGroupIds) {
                    DataSet rdt = ((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).DataAccessLayerSystem.Rights.GetAllUserGroupRights(userGroupId);
                    if (rdt.Tables.Count > 0) {
                        if (rdt.Tables[0].Rows.Count > 0) {
                            ObjectPermissionCollection rc = new ObjectPermissionCollection(userGroupId);
                            foreach (DataRow row in rdt.Tables[0].Rows) {
                                Guid rightId = new Guid(row["RightId"].ToString());
                                if (RegisteredRights.ContainsKey(rightId)) {
                                    Right right = (Right)RegisteredRights[rightId];
                                    rc.Collection.Add(right.RightId, new PermissionSet(right, (bool)row["Allow"], (bool)row["Deny"]));
                                }
                            }
                            UserGroupPermissions.Add(userGroupId, rc);
                        }
                    }
                }

                // Users
                UserPermissions.Clear();
                // Users: all users with loadAll, otherwise only the active user.
                List<Guid> userIds = new List<Guid>();
                if (loadAll) {
                    DataSetUsers udt = ((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).DataAccessLayerSystem.Users.GetUsers();
                    foreach (DataSetUsers.UsersRow row in udt.Users) {
                        userIds.Add(row.UserId);
                    }
                } else {
                    if (Kernel.Instance.ApplicationEnvironment.ActiveUser != null) {
                        userIds.Add(Kernel.Instance.ApplicationEnvironment.ActiveUser.UserId);
                    }
                }
                foreach (Guid userId in userIds) {
                    DataSet rdt = ((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).DataAccessLayerSystem.Rights.GetAllUserRights(userId);
                    if (rdt.Tables.Count > 0) {
                        if (rdt.Tables[0].Rows.Count > 0) {
                            ObjectPermissionCollection rc = new ObjectPermissionCollection(userId);
                            foreach (DataRow row in rdt.Tables[0].Rows) {
                                Guid rightId = new Guid(row["RightId"].ToString());
                                if (RegisteredRights.ContainsKey(rightId)) {
                                    Right right = (Right)RegisteredRights[rightId];
                                    rc.Collection.Add(right.RightId, new PermissionSet(right, (bool)row["Allow"], (bool)row["Deny"]));
                                }
                            }
                            UserPermissions.Add(userId, rc);
                        }
                    }
                }
            } finally {
                // The finally block resets the flag, and with it raises the finished event, even
                // when loading stops part way; the error goes on to the caller.
                LoadingDataValues = false;
            }
        }

        /// <summary>
        /// Writes every category, every registered right and every cached per-object set. Each
        /// entry costs at least one database read to compare against.
        /// </summary>
        public void StoreDataValues() {
            try {
                StoringDataValues = true;

                // Categories go first and rights second, so a right's category row exists before
                // the right refers to it.
                foreach (Guid categoryId in Categories.Keys) {
                    StoreCategory(categoryId);
                }

                // Every registered right is written, including rights that only came in from the
                // database during loading.
                foreach (Guid rightId in RegisteredRights.Keys) {
                    StoreRight(rightId);
                }

                // Per-object sets follow in the order branch, computer, terminal, user group,
                // user. Each Store method sends its own update message for each row it changes.
                foreach (Guid branchId in BranchPermissions.Keys) {
                    foreach (Guid rightId in ((ObjectPermissionCollection)BranchPermissions[branchId]).Collection.Keys) {
                        StoreBranchPermission(branchId, rightId);
                    }
                }

                foreach (Guid computerId in ComputerPermissions.Keys) {
                    foreach (Guid rightId in ((ObjectPermissionCollection)ComputerPermissions[computerId]).Collection.Keys) {
                        StoreComputerPermission(computerId, rightId);
                    }
                }

                foreach (Guid terminalId in TerminalPermissions.Keys) {
                    foreach (Guid rightId in ((ObjectPermissionCollection)TerminalPermissions[terminalId]).Collection.Keys) {
                        StoreTerminalPermission(terminalId, rightId);
                    }
                }

                foreach (Guid userGroupId in UserGroupPermissions.Keys) {
                    foreach (Guid rightId in ((ObjectPermissionCollection)UserGroupPermissions[userGroupId]).Collection.Keys) {
                        StoreUserGroupPermission(userGroupId, rightId);
                    }
                }

                foreach (Guid userId in UserPermissions.Keys) {
                    foreach (Guid rightId in ((ObjectPermissionCollection)UserPermissions[userId]).Collection.Keys) {
                        StoreUserPermission(userId, rightId);
                    }
                }
            } finally {
                // This always runs, so the finished event fires even after an exception in the
                // middle of storing; the error goes on to the caller.
                StoringDataValues = false;
            }
        }

        /// <summary>
        /// Creates the right row when none exists; otherwise updates it only when the title or
        /// category differs from the in-memory Right.
        /// </summary>
        private void StoreRight(Guid rightId) {
            DataSet dt = HerkulesSysDataAccess.Rights.GetRightById(rightId);
            Right right = (Right)RegisteredRights[rightId];
            if (dt.Tables.Count > 0 && dt.Tables[0].Rows.Count > 0) {
                Guid oid = (Guid)dt.Tables[0].Rows[0]["RightId"];
                string otitle = dt.Tables[0].Rows[0]["Title"].ToString();
                Guid ocid = (Guid)dt.Tables[0].Rows[0]["CategoryId"];
                if ((ocid.CompareTo(right.CategoryId) != 0) || (otitle != right.Title)) {
                    HerkulesSysDataAccess.Rights.UpdateRight(rightId, right.Title, right.CategoryId);
                }
            } else {
                HerkulesSysDataAccess.Rights.CreateRight(rightId, right.Title, right.CategoryId);
            }
        }

        private void StoreCategory(Guid categoryId) {
            DataSetCategories cdt = HerkulesSysDataAccess.Categories.GetCategorieById(categoryId);
            RightsCategory category = (RightsCategory)Categories[categoryId];
            // No row yet, so the parent is stored first and its row exists before the child
            // references it. The parent must be in Categories, and the parent chain must end at
            // Guid.Empty, or the recursion does not stop.
            if (cdt.Categories.Count == 0) {
                if (category.ParentCategoryId.CompareTo(Guid.Empty) != 0) {
                    StoreCategory(category.ParentCategoryId);
                    HerkulesSysDataAccess.Categories.CreateCategorie(category.Name, category.CategoryId, category.ParentCategoryId);
                } else {
                    HerkulesSysDataAccess.Categories.CreateCategorie(category.Name, category.CategoryId);
                }
            } else {
                Guid pcid;
                // Any exception while reading the parent id is treated as having no parent,
                // Guid.Empty.
                try {
                    pcid = cdt.Categories[0].ParentCategorieId;
                } catch {
                    pcid = Guid.Empty;
                }
                // Only a changed title or parent leads to a write, and a changed parent is stored
                // first, as in the create branch.
                if ((cdt.Categories[0].Title != category.Name) || (pcid != category.ParentCategoryId)) {
                    if (category.ParentCategoryId != Guid.Empty) {
                        StoreCategory(category.ParentCategoryId);
                        HerkulesSysDataAccess.Categories.UpdateCategorie(category.CategoryId, category.Name, category.ParentCategoryId);
                    } else {
                        HerkulesSysDataAccess.Categories.UpdateCategorie(category.CategoryId, category.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Reconciles one cached computer set with its database row. It is called for each key of
        /// ComputerPermissions, so both guards hold on that path.
        /// </summary>
        private void StoreComputerPermission(Guid computerId, Guid rightId) {
            if (ComputerPermissions.ContainsKey(computerId)) {
                DataSet cdt = HerkulesSysDataAccess.Rights.GetComputerRight(computerId, rightId);
                ObjectPermissionCollection ac = (ObjectPermissionCollection)ComputerPermissions[computerId];
                if (ac.Collection.ContainsKey(rightId)) {
                    PermissionSet p = (PermissionSet)ac.Collection[rightId];
                    // Five cases follow from whether a row exists and whether the set has a flag.
                    // Row with flags: update when they differ, nothing when they match. Row with
                    // both flags false: delete. No row and a flag: create. No row and no flag:
                    // nothing. Each write sends one update message.
                    if (cdt.Tables.Count > 0 && cdt.Tables[0].Rows.Count > 0) {
                        if (p.Allow || p.Deny) {
                            // Only the first row returned is compared.
                            if (((bool)cdt.Tables[0].Rows[0]["Allow"] != p.Allow) || ((bool)cdt.Tables[0].Rows[0]["Deny"] != p.Deny)) {
                                HerkulesSysDataAccess.Rights.UpdateComputerRightLink(computerId, rightId, p.Allow, p.Deny);
                                SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.ComputerPermission, computerId);
                            }
                        } else {
                            // A set cleared to Allow false and Deny false removes the link, while
                            // the empty set itself stays in the cache.
                            HerkulesSysDataAccess.Rights.DeleteComputerRightLink(computerId, rightId);
                            SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.ComputerPermission, computerId);
                        }
                    } else {
                        if (p.Allow || p.Deny) {
                            HerkulesSysDataAccess.Rights.CreateComputerRightLink(computerId, rightId, p.Allow, p.Deny);
                            SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.ComputerPermission, computerId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same cases as StoreComputerPermission, for terminal links.
        /// </summary>
        private void StoreTerminalPermission(Guid terminalId, Guid rightId) {
            if (TerminalPermissions.ContainsKey(terminalId)) {
                DataSet cdt = HerkulesSysDataAccess.Rights.GetTerminalRight(terminalId, rightId);
                ObjectPermissionCollection ac = (ObjectPermissionCollection)TerminalPermissions[terminalId];
                if (ac.Collection.ContainsKey(rightId)) {
                    PermissionSet p = (PermissionSet)ac.Collection[rightId];
                    if (cdt.Tables.Count > 0 && cdt.Tables[0].Rows.Count > 0) {
                        if (p.Allow || p.Deny) {
                            if (((bool)cdt.Tables[0].Rows[0]["Allow"] != p.Allow) || ((bool)cdt.Tables[0].Rows[0]["Deny"] != p.Deny)) {
                                HerkulesSysDataAccess.Rights.UpdateTerminalRightLink(terminalId, rightId, p.Allow, p.Deny);
                                SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.TerminalPermission, terminalId);
                            }
                        } else {
                            HerkulesSysDataAccess.Rights.DeleteTerminalRightLink(terminalId, rightId);
                            SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.TerminalPermission, terminalId);
                        }
                    } else {
                        if (p.Allow || p.Deny) {
                            HerkulesSysDataAccess.Rights.CreateTerminalRightLink(terminalId, rightId, p.Allow, p.Deny);
                            SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.TerminalPermission, terminalId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same cases, for user-group links; the message carries UserGroupPermission.
        /// </summary>
        private void StoreUserGroupPermission(Guid userGroupId, Guid rightId) {
            if (UserGroupPermissions.ContainsKey(userGroupId)) {
                DataSet cdt = HerkulesSysDataAccess.Rights.GetUserGroupRight(userGroupId, rightId);
                ObjectPermissionCollection ac = (ObjectPermissionCollection)UserGroupPermissions[userGroupId];
                if (ac.Collection.ContainsKey(rightId)) {
                    PermissionSet p = (PermissionSet)ac.Collection[rightId];
                    if (cdt.Tables.Count > 0 && cdt.Tables[0].Rows.Count > 0) {
                        if (p.Allow || p.Deny) {
                            if (((bool)cdt.Tables[0].Rows[0]["Allow"] != p.Allow) || ((bool)cdt.Tables[0].Rows[0]["Deny"] != p.Deny)) {
                                HerkulesSysDataAccess.Rights.UpdateUserGroupRightLink(userGroupId, rightId, p.Allow, p.Deny);
                                SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.UserGroupPermission, userGroupId);
                            }
                        } else {
                            HerkulesSysDataAccess.Rights.DeleteUserGroupRightLink(userGroupId, rightId);
                            SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.UserGroupPermission, userGroupId);
                        }
                    } else {
                        if (p.Allow || p.Deny) {
                            HerkulesSysDataAccess.Rights.CreateUserGroupRightLink(userGroupId, rightId, p.Allow, p.Deny);
                            SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.UserGroupPermission, userGroupId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same cases, for user links; the message carries UserPermission and the user id.
        /// </summary>
        private void StoreUserPermission(Guid userId, Guid rightId) {
            if (UserPermissions.ContainsKey(userId)) {
                DataSet cdt = HerkulesSysDataAccess.Rights.GetUserRight(userId, rightId);
                ObjectPermissionCollection ac = (ObjectPermissionCollection)UserPermissions[userId];
                if (ac.Collection.ContainsKey(rightId)) {
                    PermissionSet p = (PermissionSet)ac.Collection[rightId];
                    if (cdt.Tables.Count > 0 && cdt.Tables[0].Rows.Count > 0) {
                        if (p.Allow || p.Deny) {
                            if (((bool)cdt.Tables[0].Rows[0]["Allow"] != p.Allow) || ((bool)cdt.Tables[0].Rows[0]["Deny"] != p.Deny)) {
                                HerkulesSysDataAccess.Rights.UpdateUserRightLink(userId, rightId, p.Allow, p.Deny);
                                SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.UserPermission, userId);
                            }
                        } else {
                            HerkulesSysDataAccess.Rights.DeleteUserRightLink(userId, rightId);
                            SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.UserPermission, userId);
                        }
                    } else {
                        if (p.Allow || p.Deny) {
                            HerkulesSysDataAccess.Rights.CreateUserRightLink(userId, rightId, p.Allow, p.Deny);
                            SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.UserPermission, userId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same cases, for branch links; the message is sent as GlobalPermission with the branch
        /// id.
        /// </summary>
        private void StoreBranchPermission(Guid branchId, Guid rightId) {
            if (BranchPermissions.ContainsKey(branchId)) {
                DataSet cdt = HerkulesSysDataAccess.Rights.GetBranchGlobalRight(branchId, rightId);
                ObjectPermissionCollection ac = (ObjectPermissionCollection)BranchPermissions[branchId];
                if (ac.Collection.ContainsKey(rightId)) {
                    PermissionSet p = (PermissionSet)ac.Collection[rightId];
                    if (cdt.Tables.Count > 0 && cdt.Tables[0].Rows.Count > 0) {
                        if (p.Allow || p.Deny) {
                            if (((bool)cdt.Tables[0].Rows[0]["Allow"] != p.Allow) || ((bool)cdt.Tables[0].Rows[0]["Deny"] != p.Deny)) {
                                HerkulesSysDataAccess.Rights.UpdateBranchGlobalRightLink(branchId, rightId, p.Allow, p.Deny);
                                SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.GlobalPermission, branchId);
                            }
                        } else {
                            HerkulesSysDataAccess.Rights.DeleteBranchGlobalRightLink(branchId, rightId);
                            SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.GlobalPermission, branchId);
                        }
                    } else {
                        if (p.Allow || p.Deny) {
                            HerkulesSysDataAccess.Rights.CreateBranchGlobalRightLink(branchId, rightId, p.Allow, p.Deny);
                            SendPermissionSetUpdatedMessage(rightId, PermissionObjectType.GlobalPermission, branchId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handled alle Nachrichten im Bezug auf Rechte
        /// </summary>
        /// <param name="sender">sender der Nachricht</param>
        /// <param name="ea">zugehörige Networknachricht</param>
        private void NetworkMessageHandler(object sender, MessageRecievedEventArgs ea) {
            // Reads the header and body entries written by SendPermissionSetUpdatedMessage.
            NetworkMessageHelper _message = new NetworkMessageHelper(ea.Message);

            // Messages carrying this instance's own id are dropped, so its own stores do not
            // trigger a reload here.
            if (new Guid(_message.ReadHeaderEntry("PermissionManagerInstanceId")) != PermissionManagerInstanceId) {
                switch (ea.Message.MessageType) {
                    case NETWORK_MESSAGE_PERMISSIONMANAGER_PERMISSIONUPDATED:
                        // Only GlobalPermission and ComputerPermission messages are handled.
                        // Terminal, user-group and user updates from other instances leave the
                        // caches as they are.
                        switch ((PermissionObjectType)Enum.Parse(typeof(PermissionObjectType), _message.ReadBodyEntry("PermissionObjectType"))) {
                            case PermissionObjectType.GlobalPermission:
                                // Any branch change reloads everything, whatever BranchId the body
                                // carries.
                                LoadDataValues();
                                break;
                            case PermissionObjectType.ComputerPermission:
                                Guid computerId = new Guid(_message.ReadBodyEntry("ComputerId"));
                                // Reloads only when the change is for the active computer.
                                // ActiveComputer is read without a null check, so this path needs
                                // an active computer.
                                if (computerId == Kernel.Instance.ApplicationEnvironment.ActiveComputer.ComputerId) {
                                    LoadDataValues();
                                }
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds one update message for one right and one object and multicasts it. The store
        /// methods call it after each database write.
        /// </summary>
        public void SendPermissionSetUpdatedMessage(Guid rightId, PermissionObjectType objectType, Guid objectId) {
            NetworkMessage nm = new NetworkMessage();
            nm.MessageType = NETWORK_MESSAGE_PERMISSIONMANAGER_PERMISSIONUPDATED;
            NetworkMessageHelper _messsage = new NetworkMessageHelper(nm);
            // The instance id goes into the header so the receiving NetworkMessageHandler can tell
            // its own messages apart.
            _messsage.AppendHeaderEntry("PermissionManagerInstanceId", PermissionManagerInstanceId);
            _messsage.AppendBodyEntry("RightId", rightId);
            _messsage.AppendBodyEntry("PermissionObjectType", objectType);
            // The object id is filed under a key named after its kind; for example, receivers read
            // ComputerId for computer messages.
            switch (objectType) {
                case PermissionObjectType.GlobalPermission:
                    _messsage.AppendBodyEntry("BranchId", objectId);
                    break;
                case PermissionObjectType.ComputerPermission:
                    _messsage.AppendBodyEntry("ComputerId", objectId);
                    break;
                case PermissionObjectType.TerminalPermission:
                    _messsage.AppendBodyEntry("TerminalId", objectId);
                    break;
                case PermissionObjectType.UserGroupPermission:
                    _messsage.AppendBodyEntry("UserGroupId", objectId);
                    break;
                case PermissionObjectType.UserPermission:
                    _messsage.AppendBodyEntry("UserId", objectId);
                    break;
            }
            // Gesendet wird an die Multicast-Gruppe des Kernels, sobald sie eingestellt ist.
            Network.NetworkCommunicationsManager network = (Network.NetworkCommunicationsManager)Kernel.Instance.NetworkCommunicationsManager;
            // The kernel's manager is cast to the concrete Network.NetworkCommunicationsManager
            // for its multicast members. With no address set, the message is dropped without
            // error.
            if (network.McastAddress != null)
                network.SendMulticastMessage(network.McastAddress, network.LocalIPAddr, network.McastPort, _messsage.Message);
        }
    }
}
