namespace Rallerel.Dal.IUpdateClient {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("UpdateClient")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class UpdateClient : global::System.Data.DataSet {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ApplicationRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableApplication.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableApplication.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableApplication.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsRow[] GetApplicationSettingsRows() {
                if ((this.Table.ChildRelations["Application_ApplicationSettings"] == null)) {
                    return new ApplicationSettingsRow[0];
                }
                else {
                    return ((ApplicationSettingsRow[])(base.GetChildRows(this.Table.ChildRelations["Application_ApplicationSettings"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SettingsRow : global::System.Data.DataRow, ISettings {
            private SettingsDataTable tableSettings;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SettingsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSettings = ((SettingsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid SettingsId {
                get {
                    return ((global::System.Guid)(this[this.tableSettings.SettingsIdColumn]));
                }
                set {
                    this[this.tableSettings.SettingsIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DailyUpdate {
                get {
                    try {
                        return ((bool)(this[this.tableSettings.DailyUpdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DailyUpdate\' in table \'Settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSettings.DailyUpdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WeekdayUpdate {
                get {
                    try {
                        return ((int)(this[this.tableSettings.WeekdayUpdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WeekdayUpdate\' in table \'Settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSettings.WeekdayUpdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PackagesCachePath {
                get {
                    try {
                        return ((string)(this[this.tableSettings.PackagesCachePathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PackagesCachePath\' in table \'Settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSettings.PackagesCachePathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CheckForUpdateTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableSettings.CheckForUpdateTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CheckForUpdateTime\' in table \'Settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSettings.CheckForUpdateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UpdateBehaviour {
                get {
                    try {
                        return ((int)(this[this.tableSettings.UpdateBehaviourColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UpdateBehaviour\' in table \'Settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSettings.UpdateBehaviourColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InstallationDays {
                get {
                    try {
                        return ((int)(this[this.tableSettings.InstallationDaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstallationDays\' in table \'Settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSettings.InstallationDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDailyUpdateNull() {
                return this.IsNull(this.tableSettings.DailyUpdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDailyUpdateNull() {
                this[this.tableSettings.DailyUpdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWeekdayUpdateNull() {
                return this.IsNull(this.tableSettings.WeekdayUpdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWeekdayUpdateNull() {
                this[this.tableSettings.WeekdayUpdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackagesCachePathNull() {
                return this.IsNull(this.tableSettings.PackagesCachePathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPackagesCachePathNull() {
                this[this.tableSettings.PackagesCachePathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCheckForUpdateTimeNull() {
                return this.IsNull(this.tableSettings.CheckForUpdateTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCheckForUpdateTimeNull() {
                this[this.tableSettings.CheckForUpdateTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUpdateBehaviourNull() {
                return this.IsNull(this.tableSettings.UpdateBehaviourColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUpdateBehaviourNull() {
                this[this.tableSettings.UpdateBehaviourColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstallationDaysNull() {
                return this.IsNull(this.tableSettings.InstallationDaysColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstallationDaysNull() {
                this[this.tableSettings.InstallationDaysColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsRow[] GetApplicationSettingsRows() {
                if ((this.Table.ChildRelations["Settings_ApplicationSettings"] == null)) {
                    return new ApplicationSettingsRow[0];
                }
                else {
                    return ((ApplicationSettingsRow[])(base.GetChildRows(this.Table.ChildRelations["Settings_ApplicationSettings"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class WebserviceAddressRow : global::System.Data.DataRow {
            private WebserviceAddressDataTable tableWebserviceAddress;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WebserviceAddressRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWebserviceAddress = ((WebserviceAddressDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid WebserviceAddressId {
                get {
                    return ((global::System.Guid)(this[this.tableWebserviceAddress.WebserviceAddressIdColumn]));
                }
                set {
                    this[this.tableWebserviceAddress.WebserviceAddressIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string URL {
                get {
                    try {
                        return ((string)(this[this.tableWebserviceAddress.URLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'URL\' in table \'WebserviceAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWebserviceAddress.URLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsURLNull() {
                return this.IsNull(this.tableWebserviceAddress.URLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetURLNull() {
                this[this.tableWebserviceAddress.URLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsWebserviceAddressRow[] GetApplicationSettingsWebserviceAddressRows() {
                if ((this.Table.ChildRelations["WebserviceAddress_ApplicationSettingsWebserviceAddress"] == null)) {
                    return new ApplicationSettingsWebserviceAddressRow[0];
                }
                else {
                    return ((ApplicationSettingsWebserviceAddressRow[])(base.GetChildRows(this.Table.ChildRelations["WebserviceAddress_ApplicationSettingsWebserviceAddress"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DownloadJobRow : global::System.Data.DataRow {
            private DownloadJobDataTable tableDownloadJob;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DownloadJobRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDownloadJob = ((DownloadJobDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid DownloadJobId {
                get {
                    return ((global::System.Guid)(this[this.tableDownloadJob.DownloadJobIdColumn]));
                }
                set {
                    this[this.tableDownloadJob.DownloadJobIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Version {
                get {
                    try {
                        return ((string)(this[this.tableDownloadJob.VersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Version\' in table \'DownloadJob\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDownloadJob.VersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableDownloadJob.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'DownloadJob\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDownloadJob.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Status {
                get {
                    try {
                        return ((int)(this[this.tableDownloadJob.StatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Status\' in table \'DownloadJob\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDownloadJob.StatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreationDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDownloadJob.CreationDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreationDate\' in table \'DownloadJob\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDownloadJob.CreationDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ApplicationId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDownloadJob.ApplicationIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ApplicationId\' in table \'DownloadJob\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDownloadJob.ApplicationIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SettingsId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDownloadJob.SettingsIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SettingsId\' in table \'DownloadJob\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDownloadJob.SettingsIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsRow ApplicationSettingsRowParent {
                get {
                    return ((ApplicationSettingsRow)(this.GetParentRow(this.Table.ParentRelations["ApplicationSettings_DownloadJob"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ApplicationSettings_DownloadJob"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVersionNull() {
                return this.IsNull(this.tableDownloadJob.VersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVersionNull() {
                this[this.tableDownloadJob.VersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableDownloadJob.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableDownloadJob.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStatusNull() {
                return this.IsNull(this.tableDownloadJob.StatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStatusNull() {
                this[this.tableDownloadJob.StatusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreationDateNull() {
                return this.IsNull(this.tableDownloadJob.CreationDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreationDateNull() {
                this[this.tableDownloadJob.CreationDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsApplicationIdNull() {
                return this.IsNull(this.tableDownloadJob.ApplicationIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetApplicationIdNull() {
                this[this.tableDownloadJob.ApplicationIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSettingsIdNull() {
                return this.IsNull(this.tableDownloadJob.SettingsIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSettingsIdNull() {
                this[this.tableDownloadJob.SettingsIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DownloadPackageRow[] GetDownloadPackageRows() {
                if ((this.Table.ChildRelations["DownloadJob_DownloadPackage"] == null)) {
                    return new DownloadPackageRow[0];
                }
                else {
                    return ((DownloadPackageRow[])(base.GetChildRows(this.Table.ChildRelations["DownloadJob_DownloadPackage"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DownloadPackageRow : global::System.Data.DataRow {
            private DownloadPackageDataTable tableDownloadPackage;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DownloadPackageRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDownloadPackage = ((DownloadPackageDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid DownloadPackageId {
                get {
                    return ((global::System.Guid)(this[this.tableDownloadPackage.DownloadPackageIdColumn]));
                }
                set {
                    this[this.tableDownloadPackage.DownloadPackageIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FromVersion {
                get {
                    try {
                        return ((string)(this[this.tableDownloadPackage.FromVersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FromVersion\' in table \'DownloadPackage\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDownloadPackage.FromVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PackagePath {
                get {
                    try {
                        return ((string)(this[this.tableDownloadPackage.PackagePathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PackagePath\' in table \'DownloadPackage\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDownloadPackage.PackagePathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PackageName {
                get {
                    try {
                        return ((string)(this[this.tableDownloadPackage.PackageNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PackageName\' in table \'DownloadPackage\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDownloadPackage.PackageNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DownloadUrl {
                get {
                    try {
                        return ((string)(this[this.tableDownloadPackage.DownloadUrlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DownloadUrl\' in table \'DownloadPackage\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDownloadPackage.DownloadUrlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DownloadJobId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDownloadPackage.DownloadJobIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DownloadJobId\' in table \'DownloadPackage\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDownloadPackage.DownloadJobIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DownloadJobRow DownloadJobRow {
                get {
                    return ((DownloadJobRow)(this.GetParentRow(this.Table.ParentRelations["DownloadJob_DownloadPackage"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DownloadJob_DownloadPackage"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFromVersionNull() {
                return this.IsNull(this.tableDownloadPackage.FromVersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFromVersionNull() {
                this[this.tableDownloadPackage.FromVersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackagePathNull() {
                return this.IsNull(this.tableDownloadPackage.PackagePathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPackagePathNull() {
                this[this.tableDownloadPackage.PackagePathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageNameNull() {
                return this.IsNull(this.tableDownloadPackage.PackageNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPackageNameNull() {
                this[this.tableDownloadPackage.PackageNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDownloadUrlNull() {
                return this.IsNull(this.tableDownloadPackage.DownloadUrlColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDownloadUrlNull() {
                this[this.tableDownloadPackage.DownloadUrlColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDownloadJobIdNull() {
                return this.IsNull(this.tableDownloadPackage.DownloadJobIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDownloadJobIdNull() {
                this[this.tableDownloadPackage.DownloadJobIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LicenseRow[] GetLicenseRows() {
                if ((this.Table.ChildRelations["DownloadPackage_License"] == null)) {
                    return new LicenseRow[0];
                }
                else {
                    return ((LicenseRow[])(base.GetChildRows(this.Table.ChildRelations["DownloadPackage_License"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LicenseRow : global::System.Data.DataRow {
            private LicenseDataTable tableLicense;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LicenseRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLicense = ((LicenseDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid LicenseId {
                get {
                    return ((global::System.Guid)(this[this.tableLicense.LicenseIdColumn]));
                }
                set {
                    this[this.tableLicense.LicenseIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string License {
                get {
                    try {
                        return ((string)(this[this.tableLicense.LicenseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'License\' in table \'License\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLicense.LicenseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DownloadPackageId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableLicense.DownloadPackageIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DownloadPackageId\' in table \'License\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLicense.DownloadPackageIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DownloadPackageRow DownloadPackageRow {
                get {
                    return ((DownloadPackageRow)(this.GetParentRow(this.Table.ParentRelations["DownloadPackage_License"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DownloadPackage_License"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLicenseNull() {
                return this.IsNull(this.tableLicense.LicenseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLicenseNull() {
                this[this.tableLicense.LicenseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDownloadPackageIdNull() {
                return this.IsNull(this.tableLicense.DownloadPackageIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDownloadPackageIdNull() {
                this[this.tableLicense.DownloadPackageIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ApplicationSettingsRow : global::System.Data.DataRow {
            private ApplicationSettingsDataTable tableApplicationSettings;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ApplicationSettingsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableApplicationSettings = ((ApplicationSettingsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ApplicationId {
                get {
                    return ((global::System.Guid)(this[this.tableApplicationSettings.ApplicationIdColumn]));
                }
                set {
                    this[this.tableApplicationSettings.ApplicationIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid SettingsId {
                get {
                    return ((global::System.Guid)(this[this.tableApplicationSettings.SettingsIdColumn]));
                }
                set {
                    this[this.tableApplicationSettings.SettingsIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InstallationPath {
                get {
                    if (this.IsInstallationPathNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableApplicationSettings.InstallationPathColumn]));
                    }
                }
                set {
                    this[this.tableApplicationSettings.InstallationPathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CurrentVersion {
                get {
                    if (this.IsCurrentVersionNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableApplicationSettings.CurrentVersionColumn]));
                    }
                }
                set {
                    this[this.tableApplicationSettings.CurrentVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SerialNumber {
                get {
                    if (this.IsSerialNumberNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableApplicationSettings.SerialNumberColumn]));
                    }
                }
                set {
                    this[this.tableApplicationSettings.SerialNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationRow ApplicationRow {
                get {
                    return ((ApplicationRow)(this.GetParentRow(this.Table.ParentRelations["Application_ApplicationSettings"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["Application_ApplicationSettings"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SettingsRow SettingsRow {
                get {
                    return ((SettingsRow)(this.GetParentRow(this.Table.ParentRelations["Settings_ApplicationSettings"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["Settings_ApplicationSettings"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstallationPathNull() {
                return this.IsNull(this.tableApplicationSettings.InstallationPathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstallationPathNull() {
                this[this.tableApplicationSettings.InstallationPathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrentVersionNull() {
                return this.IsNull(this.tableApplicationSettings.CurrentVersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurrentVersionNull() {
                this[this.tableApplicationSettings.CurrentVersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSerialNumberNull() {
                return this.IsNull(this.tableApplicationSettings.SerialNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSerialNumberNull() {
                this[this.tableApplicationSettings.SerialNumberColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsWebserviceAddressRow[] GetApplicationSettingsWebserviceAddressRows() {
                if ((this.Table.ChildRelations["ApplicationSettings_ApplicationSettingsWebserviceAddress"] == null)) {
                    return new ApplicationSettingsWebserviceAddressRow[0];
                }
                else {
                    return ((ApplicationSettingsWebserviceAddressRow[])(base.GetChildRows(this.Table.ChildRelations["ApplicationSettings_ApplicationSettingsWebserviceAddress"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DownloadJobRow[] GetDownloadJobRows() {
                if ((this.Table.ChildRelations["ApplicationSettings_DownloadJob"] == null)) {
                    return new DownloadJobRow[0];
                }
                else {
                    return ((DownloadJobRow[])(base.GetChildRows(this.Table.ChildRelations["ApplicationSettings_DownloadJob"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ApplicationSettingsWebserviceAddressRow : global::System.Data.DataRow {
            private ApplicationSettingsWebserviceAddressDataTable tableApplicationSettingsWebserviceAddress;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ApplicationSettingsWebserviceAddressRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableApplicationSettingsWebserviceAddress = ((ApplicationSettingsWebserviceAddressDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid WebserviceAddressId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableApplicationSettingsWebserviceAddress.WebserviceAddressIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WebserviceAddressId\' in table \'ApplicationSettingsWebserviceAddress\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplicationSettingsWebserviceAddress.WebserviceAddressIdColumn] = value;
                }
            }
        }
    }
}
