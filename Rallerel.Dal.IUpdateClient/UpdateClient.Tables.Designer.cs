namespace Rallerel.Dal.IUpdateClient {
    
    
    public partial class UpdateClient {
        
        private ApplicationDataTable tableApplication;
        
        private SettingsDataTable tableSettings;
        
        private WebserviceAddressDataTable tableWebserviceAddress;
        
        private ApplicationSettingsDataTable tableApplicationSettings;
        
        private ApplicationSettingsWebserviceAddressDataTable tableApplicationSettingsWebserviceAddress;
        
        private DownloadJobDataTable tableDownloadJob;
        
        private DownloadPackageDataTable tableDownloadPackage;
        
        private LicenseDataTable tableLicense;
        
        private UserAccountsDataTable tableUserAccounts;
        
        private AdminLoginDataTable tableAdminLogin;
        
        private InstallationReminderDataTable tableInstallationReminder;
        
        private global::System.Data.DataRelation relationApplication_ApplicationSettings;
        
        private global::System.Data.DataRelation relationSettings_ApplicationSettings;
        
        private global::System.Data.DataRelation relationApplicationSettings_ApplicationSettingsWebserviceAddress;
        
        private global::System.Data.DataRelation relationWebserviceAddress_ApplicationSettingsWebserviceAddress;
        
        private global::System.Data.DataRelation relationApplicationSettings_DownloadJob;
        
        private global::System.Data.DataRelation relationDownloadJob_DownloadPackage;
        
        private global::System.Data.DataRelation relationDownloadPackage_License;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public UpdateClient() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ApplicationDataTable Application {
            get {
                return this.tableApplication;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SettingsDataTable Settings {
            get {
                return this.tableSettings;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public WebserviceAddressDataTable WebserviceAddress {
            get {
                return this.tableWebserviceAddress;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ApplicationSettingsDataTable ApplicationSettings {
            get {
                return this.tableApplicationSettings;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ApplicationSettingsWebserviceAddressDataTable ApplicationSettingsWebserviceAddress {
            get {
                return this.tableApplicationSettingsWebserviceAddress;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DownloadJobDataTable DownloadJob {
            get {
                return this.tableDownloadJob;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DownloadPackageDataTable DownloadPackage {
            get {
                return this.tableDownloadPackage;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LicenseDataTable License {
            get {
                return this.tableLicense;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public UserAccountsDataTable UserAccounts {
            get {
                return this.tableUserAccounts;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public AdminLoginDataTable AdminLogin {
            get {
                return this.tableAdminLogin;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public InstallationReminderDataTable InstallationReminder {
            get {
                return this.tableInstallationReminder;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "UpdateClient";
            this.Namespace = "http://tempuri.org/UpdateClient.xsd";
            this.EnforceConstraints = true;
            this.tableApplication = new ApplicationDataTable();
            base.Tables.Add(this.tableApplication);
            this.tableSettings = new SettingsDataTable();
            base.Tables.Add(this.tableSettings);
            this.tableWebserviceAddress = new WebserviceAddressDataTable();
            base.Tables.Add(this.tableWebserviceAddress);
            this.tableApplicationSettings = new ApplicationSettingsDataTable();
            base.Tables.Add(this.tableApplicationSettings);
            this.tableApplicationSettingsWebserviceAddress = new ApplicationSettingsWebserviceAddressDataTable();
            base.Tables.Add(this.tableApplicationSettingsWebserviceAddress);
            this.tableDownloadJob = new DownloadJobDataTable();
            base.Tables.Add(this.tableDownloadJob);
            this.tableDownloadPackage = new DownloadPackageDataTable();
            base.Tables.Add(this.tableDownloadPackage);
            this.tableLicense = new LicenseDataTable();
            base.Tables.Add(this.tableLicense);
            this.tableUserAccounts = new UserAccountsDataTable();
            base.Tables.Add(this.tableUserAccounts);
            this.tableAdminLogin = new AdminLoginDataTable();
            base.Tables.Add(this.tableAdminLogin);
            this.tableInstallationReminder = new InstallationReminderDataTable();
            base.Tables.Add(this.tableInstallationReminder);
            this.relationApplication_ApplicationSettings = new global::System.Data.DataRelation("Application_ApplicationSettings", new global::System.Data.DataColumn[] {
                        this.tableApplication.ApplicationIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableApplicationSettings.ApplicationIdColumn}, true);
            this.Relations.Add(this.relationApplication_ApplicationSettings);
            this.relationSettings_ApplicationSettings = new global::System.Data.DataRelation("Settings_ApplicationSettings", new global::System.Data.DataColumn[] {
                        this.tableSettings.SettingsIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableApplicationSettings.SettingsIdColumn}, true);
            this.Relations.Add(this.relationSettings_ApplicationSettings);
            this.relationApplicationSettings_ApplicationSettingsWebserviceAddress = new global::System.Data.DataRelation("ApplicationSettings_ApplicationSettingsWebserviceAddress", new global::System.Data.DataColumn[] {
                        this.tableApplicationSettings.ApplicationIdColumn, this.tableApplicationSettings.SettingsIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableApplicationSettingsWebserviceAddress.ApplicationIdColumn, this.tableApplicationSettingsWebserviceAddress.SettingsIdColumn}, true);
            this.Relations.Add(this.relationApplicationSettings_ApplicationSettingsWebserviceAddress);
            this.relationWebserviceAddress_ApplicationSettingsWebserviceAddress = new global::System.Data.DataRelation("WebserviceAddress_ApplicationSettingsWebserviceAddress", new global::System.Data.DataColumn[] {
                        this.tableWebserviceAddress.WebserviceAddressIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableApplicationSettingsWebserviceAddress.WebserviceAddressIdColumn}, true);
            this.Relations.Add(this.relationWebserviceAddress_ApplicationSettingsWebserviceAddress);
            this.relationApplicationSettings_DownloadJob = new global::System.Data.DataRelation("ApplicationSettings_DownloadJob", new global::System.Data.DataColumn[] {
                        this.tableApplicationSettings.ApplicationIdColumn, this.tableApplicationSettings.SettingsIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDownloadJob.ApplicationIdColumn, this.tableDownloadJob.SettingsIdColumn}, true);
            this.Relations.Add(this.relationApplicationSettings_DownloadJob);
            this.relationDownloadJob_DownloadPackage = new global::System.Data.DataRelation("DownloadJob_DownloadPackage", new global::System.Data.DataColumn[] {
                        this.tableDownloadJob.DownloadJobIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDownloadPackage.DownloadJobIdColumn}, true);
            this.Relations.Add(this.relationDownloadJob_DownloadPackage);
            this.relationDownloadPackage_License = new global::System.Data.DataRelation("DownloadPackage_License", new global::System.Data.DataColumn[] {
                        this.tableDownloadPackage.DownloadPackageIdColumn}, new global::System.Data.DataColumn[] {
                        this.tableLicense.DownloadPackageIdColumn}, true);
            this.Relations.Add(this.relationDownloadPackage_License);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ApplicationDataTable : global::System.Data.TypedTableBase<ApplicationRow> {
            
            private global::System.Data.DataColumn columnApplicationId;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnDescription;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationDataTable() {
                this.TableName = "Application";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ApplicationIdColumn {
                get {
                    return this.columnApplicationId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DescriptionColumn {
                get {
                    return this.columnDescription;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationRow this[int index] {
                get {
                    return ((ApplicationRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddApplicationRow(ApplicationRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationRow NewApplicationRow() {
                return ((ApplicationRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationRow FindByApplicationId(global::System.Guid ApplicationId) {
                return ((ApplicationRow)(this.Rows.Find(new object[] {
                            ApplicationId})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnApplicationId = new global::System.Data.DataColumn("ApplicationId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApplicationId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnApplicationId}, true));
                this.columnApplicationId.AllowDBNull = false;
                this.columnApplicationId.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ApplicationRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ApplicationRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SettingsDataTable : global::System.Data.TypedTableBase<SettingsRow> {
            
            private global::System.Data.DataColumn columnSettingsId;
            
            private global::System.Data.DataColumn columnDailyUpdate;
            
            private global::System.Data.DataColumn columnWeekdayUpdate;
            
            private global::System.Data.DataColumn columnPackagesCachePath;
            
            private global::System.Data.DataColumn columnCheckForUpdateTime;
            
            private global::System.Data.DataColumn columnUpdateBehaviour;
            
            private global::System.Data.DataColumn columnInstallationDays;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SettingsDataTable() {
                this.TableName = "Settings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SettingsIdColumn {
                get {
                    return this.columnSettingsId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DailyUpdateColumn {
                get {
                    return this.columnDailyUpdate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WeekdayUpdateColumn {
                get {
                    return this.columnWeekdayUpdate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PackagesCachePathColumn {
                get {
                    return this.columnPackagesCachePath;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CheckForUpdateTimeColumn {
                get {
                    return this.columnCheckForUpdateTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UpdateBehaviourColumn {
                get {
                    return this.columnUpdateBehaviour;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InstallationDaysColumn {
                get {
                    return this.columnInstallationDays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SettingsRow this[int index] {
                get {
                    return ((SettingsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSettingsRow(SettingsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SettingsRow NewSettingsRow() {
                return ((SettingsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnSettingsId = new global::System.Data.DataColumn("SettingsId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSettingsId);
                this.columnDailyUpdate = new global::System.Data.DataColumn("DailyUpdate", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDailyUpdate);
                this.columnWeekdayUpdate = new global::System.Data.DataColumn("WeekdayUpdate", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWeekdayUpdate);
                this.columnPackagesCachePath = new global::System.Data.DataColumn("PackagesCachePath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackagesCachePath);
                this.columnCheckForUpdateTime = new global::System.Data.DataColumn("CheckForUpdateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckForUpdateTime);
                this.columnUpdateBehaviour = new global::System.Data.DataColumn("UpdateBehaviour", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUpdateBehaviour);
                this.columnInstallationDays = new global::System.Data.DataColumn("InstallationDays", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstallationDays);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSettingsId}, true));
                this.columnSettingsId.AllowDBNull = false;
                this.columnSettingsId.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SettingsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SettingsRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class WebserviceAddressDataTable : global::System.Data.TypedTableBase<WebserviceAddressRow> {
            
            private global::System.Data.DataColumn columnWebserviceAddressId;
            
            private global::System.Data.DataColumn columnURL;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WebserviceAddressDataTable() {
                this.TableName = "WebserviceAddress";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WebserviceAddressIdColumn {
                get {
                    return this.columnWebserviceAddressId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn URLColumn {
                get {
                    return this.columnURL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WebserviceAddressRow this[int index] {
                get {
                    return ((WebserviceAddressRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddWebserviceAddressRow(WebserviceAddressRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WebserviceAddressRow NewWebserviceAddressRow() {
                return ((WebserviceAddressRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WebserviceAddressRow FindByWebserviceAddressId(global::System.Guid WebserviceAddressId) {
                return ((WebserviceAddressRow)(this.Rows.Find(new object[] {
                            WebserviceAddressId})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnWebserviceAddressId = new global::System.Data.DataColumn("WebserviceAddressId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWebserviceAddressId);
                this.columnURL = new global::System.Data.DataColumn("URL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnURL);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnWebserviceAddressId}, true));
                this.columnWebserviceAddressId.AllowDBNull = false;
                this.columnWebserviceAddressId.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WebserviceAddressRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(WebserviceAddressRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ApplicationSettingsDataTable : global::System.Data.TypedTableBase<ApplicationSettingsRow> {
            
            private global::System.Data.DataColumn columnApplicationId;
            
            private global::System.Data.DataColumn columnSettingsId;
            
            private global::System.Data.DataColumn columnInstallationPath;
            
            private global::System.Data.DataColumn columnCurrentVersion;
            
            private global::System.Data.DataColumn columnSerialNumber;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsDataTable() {
                this.TableName = "ApplicationSettings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ApplicationIdColumn {
                get {
                    return this.columnApplicationId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SettingsIdColumn {
                get {
                    return this.columnSettingsId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InstallationPathColumn {
                get {
                    return this.columnInstallationPath;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurrentVersionColumn {
                get {
                    return this.columnCurrentVersion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SerialNumberColumn {
                get {
                    return this.columnSerialNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsRow this[int index] {
                get {
                    return ((ApplicationSettingsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddApplicationSettingsRow(ApplicationSettingsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsRow NewApplicationSettingsRow() {
                return ((ApplicationSettingsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsRow FindByApplicationIdSettingsId(global::System.Guid ApplicationId, global::System.Guid SettingsId) {
                return ((ApplicationSettingsRow)(this.Rows.Find(new object[] {
                            ApplicationId, SettingsId})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnApplicationId = new global::System.Data.DataColumn("ApplicationId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApplicationId);
                this.columnSettingsId = new global::System.Data.DataColumn("SettingsId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSettingsId);
                this.columnInstallationPath = new global::System.Data.DataColumn("InstallationPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstallationPath);
                this.columnCurrentVersion = new global::System.Data.DataColumn("CurrentVersion", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrentVersion);
                this.columnSerialNumber = new global::System.Data.DataColumn("SerialNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSerialNumber);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnApplicationId, this.columnSettingsId}, true));
                this.columnApplicationId.AllowDBNull = false;
                this.columnSettingsId.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ApplicationSettingsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ApplicationSettingsRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ApplicationSettingsWebserviceAddressDataTable : global::System.Data.TypedTableBase<ApplicationSettingsWebserviceAddressRow> {
            
            private global::System.Data.DataColumn columnApplicationId;
            
            private global::System.Data.DataColumn columnSettingsId;
            
            private global::System.Data.DataColumn columnWebserviceAddressId;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsWebserviceAddressDataTable() {
                this.TableName = "ApplicationSettingsWebserviceAddress";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ApplicationIdColumn {
                get {
                    return this.columnApplicationId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SettingsIdColumn {
                get {
                    return this.columnSettingsId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WebserviceAddressIdColumn {
                get {
                    return this.columnWebserviceAddressId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsWebserviceAddressRow this[int index] {
                get {
                    return ((ApplicationSettingsWebserviceAddressRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddApplicationSettingsWebserviceAddressRow(ApplicationSettingsWebserviceAddressRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ApplicationSettingsWebserviceAddressRow NewApplicationSettingsWebserviceAddressRow() {
                return ((ApplicationSettingsWebserviceAddressRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnApplicationId = new global::System.Data.DataColumn("ApplicationId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApplicationId);
                this.columnSettingsId = new global::System.Data.DataColumn("SettingsId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSettingsId);
                this.columnWebserviceAddressId = new global::System.Data.DataColumn("WebserviceAddressId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWebserviceAddressId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnApplicationId, this.columnSettingsId, this.columnWebserviceAddressId}, true));
                this.columnApplicationId.AllowDBNull = false;
                this.columnSettingsId.AllowDBNull = false;
                this.columnWebserviceAddressId.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ApplicationSettingsWebserviceAddressRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ApplicationSettingsWebserviceAddressRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DownloadJobDataTable : global::System.Data.TypedTableBase<DownloadJobRow> {
            
            private global::System.Data.DataColumn columnDownloadJobId;
            
            private global::System.Data.DataColumn columnVersion;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnStatus;
            
            private global::System.Data.DataColumn columnCreationDate;
            
            private global::System.Data.DataColumn columnApplicationId;
            
            private global::System.Data.DataColumn columnSettingsId;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DownloadJobDataTable() {
                this.TableName = "DownloadJob";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DownloadJobIdColumn {
                get {
                    return this.columnDownloadJobId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VersionColumn {
                get {
                    return this.columnVersion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StatusColumn {
                get {
                    return this.columnStatus;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreationDateColumn {
                get {
                    return this.columnCreationDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ApplicationIdColumn {
                get {
                    return this.columnApplicationId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SettingsIdColumn {
                get {
                    return this.columnSettingsId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DownloadJobRow this[int index] {
                get {
                    return ((DownloadJobRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDownloadJobRow(DownloadJobRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DownloadJobRow NewDownloadJobRow() {
                return ((DownloadJobRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DownloadJobRow FindByDownloadJobId(global::System.Guid DownloadJobId) {
                return ((DownloadJobRow)(this.Rows.Find(new object[] {
                            DownloadJobId})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnDownloadJobId = new global::System.Data.DataColumn("DownloadJobId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDownloadJobId);
                this.columnVersion = new global::System.Data.DataColumn("Version", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersion);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnStatus = new global::System.Data.DataColumn("Status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatus);
                this.columnCreationDate = new global::System.Data.DataColumn("CreationDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreationDate);
                this.columnApplicationId = new global::System.Data.DataColumn("ApplicationId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApplicationId);
                this.columnSettingsId = new global::System.Data.DataColumn("SettingsId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSettingsId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnDownloadJobId}, true));
                this.columnDownloadJobId.AllowDBNull = false;
                this.columnDownloadJobId.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DownloadJobRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(DownloadJobRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DownloadPackageDataTable : global::System.Data.TypedTableBase<DownloadPackageRow> {
            
            private global::System.Data.DataColumn columnDownloadPackageId;
            
            private global::System.Data.DataColumn columnFromVersion;
            
            private global::System.Data.DataColumn columnPackagePath;
            
            private global::System.Data.DataColumn columnPackageName;
            
            private global::System.Data.DataColumn columnDownloadUrl;
            
            private global::System.Data.DataColumn columnDownloadJobId;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DownloadPackageDataTable() {
                this.TableName = "DownloadPackage";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DownloadPackageIdColumn {
                get {
                    return this.columnDownloadPackageId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FromVersionColumn {
                get {
                    return this.columnFromVersion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PackagePathColumn {
                get {
                    return this.columnPackagePath;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PackageNameColumn {
                get {
                    return this.columnPackageName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DownloadUrlColumn {
                get {
                    return this.columnDownloadUrl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DownloadJobIdColumn {
                get {
                    return this.columnDownloadJobId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DownloadPackageRow this[int index] {
                get {
                    return ((DownloadPackageRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDownloadPackageRow(DownloadPackageRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DownloadPackageRow NewDownloadPackageRow() {
                return ((DownloadPackageRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnDownloadPackageId = new global::System.Data.DataColumn("DownloadPackageId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDownloadPackageId);
                this.columnFromVersion = new global::System.Data.DataColumn("FromVersion", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFromVersion);
                this.columnPackagePath = new global::System.Data.DataColumn("PackagePath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackagePath);
                this.columnPackageName = new global::System.Data.DataColumn("PackageName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageName);
                this.columnDownloadUrl = new global::System.Data.DataColumn("DownloadUrl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDownloadUrl);
                this.columnDownloadJobId = new global::System.Data.DataColumn("DownloadJobId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDownloadJobId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnDownloadPackageId}, true));
                this.columnDownloadPackageId.AllowDBNull = false;
                this.columnDownloadPackageId.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DownloadPackageRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(DownloadPackageRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LicenseDataTable : global::System.Data.TypedTableBase<LicenseRow> {
            
            private global::System.Data.DataColumn columnLicenseId;
            
            private global::System.Data.DataColumn columnLicense;
            
            private global::System.Data.DataColumn columnDownloadPackageId;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LicenseDataTable() {
                this.TableName = "License";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseIdColumn {
                get {
                    return this.columnLicenseId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseColumn {
                get {
                    return this.columnLicense;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DownloadPackageIdColumn {
                get {
                    return this.columnDownloadPackageId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LicenseRow this[int index] {
                get {
                    return ((LicenseRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddLicenseRow(LicenseRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LicenseRow NewLicenseRow() {
                return ((LicenseRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnLicenseId = new global::System.Data.DataColumn("LicenseId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseId);
                this.columnLicense = new global::System.Data.DataColumn("License", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicense);
                this.columnDownloadPackageId = new global::System.Data.DataColumn("DownloadPackageId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDownloadPackageId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnLicenseId}, true));
                this.columnLicenseId.AllowDBNull = false;
                this.columnLicenseId.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LicenseRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(LicenseRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class UserAccountsDataTable : global::System.Data.TypedTableBase<UserAccountsRow> {
            
            private global::System.Data.DataColumn columnUserAccountsId;
            
            private global::System.Data.DataColumn columnUserName;
            
            private global::System.Data.DataColumn columnDomain;
            
            private global::System.Data.DataColumn columnPassword;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public UserAccountsDataTable() {
                this.TableName = "UserAccounts";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserAccountsIdColumn {
                get {
                    return this.columnUserAccountsId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserNameColumn {
                get {
                    return this.columnUserName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DomainColumn {
                get {
                    return this.columnDomain;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PasswordColumn {
                get {
                    return this.columnPassword;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public UserAccountsRow this[int index] {
                get {
                    return ((UserAccountsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddUserAccountsRow(UserAccountsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public UserAccountsRow NewUserAccountsRow() {
                return ((UserAccountsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public UserAccountsRow FindByUserAccountsId(global::System.Guid UserAccountsId) {
                return ((UserAccountsRow)(this.Rows.Find(new object[] {
                            UserAccountsId})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnUserAccountsId = new global::System.Data.DataColumn("UserAccountsId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserAccountsId);
                this.columnUserName = new global::System.Data.DataColumn("UserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserName);
                this.columnDomain = new global::System.Data.DataColumn("Domain", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDomain);
                this.columnPassword = new global::System.Data.DataColumn("Password", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPassword);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnUserAccountsId}, true));
                this.columnUserAccountsId.AllowDBNull = false;
                this.columnUserAccountsId.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new UserAccountsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(UserAccountsRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AdminLoginDataTable : global::System.Data.TypedTableBase<AdminLoginRow> {
            
            private global::System.Data.DataColumn columnAdminLoginId;
            
            private global::System.Data.DataColumn columnPassword;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AdminLoginDataTable() {
                this.TableName = "AdminLogin";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AdminLoginIdColumn {
                get {
                    return this.columnAdminLoginId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PasswordColumn {
                get {
                    return this.columnPassword;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AdminLoginRow this[int index] {
                get {
                    return ((AdminLoginRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddAdminLoginRow(AdminLoginRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AdminLoginRow NewAdminLoginRow() {
                return ((AdminLoginRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AdminLoginRow FindByAdminLoginId(global::System.Guid AdminLoginId) {
                return ((AdminLoginRow)(this.Rows.Find(new object[] {
                            AdminLoginId})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnAdminLoginId = new global::System.Data.DataColumn("AdminLoginId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAdminLoginId);
                this.columnPassword = new global::System.Data.DataColumn("Password", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPassword);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnAdminLoginId}, true));
                this.columnAdminLoginId.AllowDBNull = false;
                this.columnAdminLoginId.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AdminLoginRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(AdminLoginRow);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class InstallationReminderDataTable : global::System.Data.TypedTableBase<InstallationReminderRow> {
            
            private global::System.Data.DataColumn columnInstallationReminderId;
            
            private global::System.Data.DataColumn columnTimeInterval;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InstallationReminderDataTable() {
                this.TableName = "InstallationReminder";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InstallationReminderIdColumn {
                get {
                    return this.columnInstallationReminderId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TimeIntervalColumn {
                get {
                    return this.columnTimeInterval;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InstallationReminderRow this[int index] {
                get {
                    return ((InstallationReminderRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddInstallationReminderRow(InstallationReminderRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InstallationReminderRow NewInstallationReminderRow() {
                return ((InstallationReminderRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InstallationReminderRow FindByInstallationReminderId(global::System.Guid InstallationReminderId) {
                return ((InstallationReminderRow)(this.Rows.Find(new object[] {
                            InstallationReminderId})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnInstallationReminderId = new global::System.Data.DataColumn("InstallationReminderId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstallationReminderId);
                this.columnTimeInterval = new global::System.Data.DataColumn("TimeInterval", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTimeInterval);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnInstallationReminderId}, true));
                this.columnInstallationReminderId.AllowDBNull = false;
                this.columnInstallationReminderId.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new InstallationReminderRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(InstallationReminderRow);
            }
        }
        
        public partial class ApplicationRow : global::System.Data.DataRow {
            
            private ApplicationDataTable tableApplication;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ApplicationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableApplication = ((ApplicationDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ApplicationId {
                get {
                    return ((global::System.Guid)(this[this.tableApplication.ApplicationIdColumn]));
                }
                set {
                    this[this.tableApplication.ApplicationIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableApplication.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Application\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplication.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableApplication.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'Application\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableApplication.DescriptionColumn] = value;
                }
            }
        }
        
        public partial class ApplicationSettingsWebserviceAddressRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ApplicationId {
                get {
                    return ((global::System.Guid)(this[this.tableApplicationSettingsWebserviceAddress.ApplicationIdColumn]));
                }
                set {
                    this[this.tableApplicationSettingsWebserviceAddress.ApplicationIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid SettingsId {
                get {
                    return ((global::System.Guid)(this[this.tableApplicationSettingsWebserviceAddress.SettingsIdColumn]));
                }
                set {
                    this[this.tableApplicationSettingsWebserviceAddress.SettingsIdColumn] = value;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class UserAccountsRow : global::System.Data.DataRow {
            
            private UserAccountsDataTable tableUserAccounts;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UserAccountsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableUserAccounts = ((UserAccountsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid UserAccountsId {
                get {
                    return ((global::System.Guid)(this[this.tableUserAccounts.UserAccountsIdColumn]));
                }
                set {
                    this[this.tableUserAccounts.UserAccountsIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserName {
                get {
                    try {
                        return ((string)(this[this.tableUserAccounts.UserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserName\' in table \'UserAccounts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserAccounts.UserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Domain {
                get {
                    try {
                        return ((string)(this[this.tableUserAccounts.DomainColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Domain\' in table \'UserAccounts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserAccounts.DomainColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    try {
                        return ((string)(this[this.tableUserAccounts.PasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Password\' in table \'UserAccounts\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserAccounts.PasswordColumn] = value;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class AdminLoginRow : global::System.Data.DataRow {
            
            private AdminLoginDataTable tableAdminLogin;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AdminLoginRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAdminLogin = ((AdminLoginDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid AdminLoginId {
                get {
                    return ((global::System.Guid)(this[this.tableAdminLogin.AdminLoginIdColumn]));
                }
                set {
                    this[this.tableAdminLogin.AdminLoginIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    try {
                        return ((string)(this[this.tableAdminLogin.PasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Password\' in table \'AdminLogin\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAdminLogin.PasswordColumn] = value;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class InstallationReminderRow : global::System.Data.DataRow {
            
            private InstallationReminderDataTable tableInstallationReminder;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InstallationReminderRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableInstallationReminder = ((InstallationReminderDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid InstallationReminderId {
                get {
                    return ((global::System.Guid)(this[this.tableInstallationReminder.InstallationReminderIdColumn]));
                }
                set {
                    this[this.tableInstallationReminder.InstallationReminderIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TimeInterval {
                get {
                    try {
                        return ((int)(this[this.tableInstallationReminder.TimeIntervalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TimeInterval\' in table \'InstallationReminder\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInstallationReminder.TimeIntervalColumn] = value;
                }
            }
        }
    }
}
