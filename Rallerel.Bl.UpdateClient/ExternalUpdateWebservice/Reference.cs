namespace Rallerel.Bl.UpdateClient.ExternalUpdateWebservice {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://tempuri.org/")]
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Service() {
            this.Url = global::Rallerel.Bl.UpdateClient.Properties.Settings.Default.Rallerel_Bl_UpdateClient_ExternalUpdateWebservice_Service;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProgramUpdates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApplicationUpdateResponse[] GetProgramUpdates(ApplicationUpdateRequest[] requests) {
            object[] results = this.Invoke("GetProgramUpdates", new object[] {
                        requests});
            return ((ApplicationUpdateResponse[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterUpdateClient", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RegisterUpdateClient(System.Guid installationId) {
            object[] results = this.Invoke("RegisterUpdateClient", new object[] {
                        installationId});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReportCriticalAction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReportCriticalAction(CriticalEvent criticalEvent) {
            this.Invoke("ReportCriticalAction", new object[] {
                        criticalEvent});
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ApplicationUpdateRequest {
        
        /// <remarks/>
        public System.Guid RequestId;
        
        /// <remarks/>
        public System.Guid ProgramId;
        
        /// <remarks/>
        public string VersionNumber;
        
        /// <remarks/>
        public string SerialNumber;
        
        /// <remarks/>
        public string MaxVersionAllowed;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ApplicationUpdateResponse {
        
        /// <remarks/>
        public System.Guid RequestId;
        
        /// <remarks/>
        public bool IsAuthorized;
        
        /// <remarks/>
        public string Message;
        
        /// <remarks/>
        public string DestinationVersion;
        
        /// <remarks/>
        public string DownloadLink;
        
        /// <remarks/>
        public string FileName;
        
        /// <remarks/>
        public string[] LicenseKeys;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CriticalEvent {
        
        /// <remarks/>
        public System.Guid InstallationsId;
        
        /// <remarks/>
        public int EventType;
        
        /// <remarks/>
        public string Message;
        
        /// <remarks/>
        public string ErrorMessage;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public enum EventType {
        
        /// <remarks/>
        HangUpError,
        
        /// <remarks/>
        ConnectionOpenedForToLongTime,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetAllDownloadsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetAllDownloadsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetAllProgramVersionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetAllProgramVersionsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetAllProgramsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetAllProgramsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetDebugLogsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetDebugLogsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetDownloadInformationsByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetDownloadInformationsByIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetDownloadInformationsByVersionIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetDownloadInformationsByVersionIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetDownloadPackageByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetDownloadPackageByIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetPermissionsByVersionIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetPermissionsByVersionIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetPreviousVersionsOfCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetPreviousVersionsOfCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetProgramByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetProgramByIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetProgramUpdatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetProgramUpdatesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetProgramVersionByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetProgramVersionByIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetProgramVersionsByProgramIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetProgramVersionsByProgramIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetRequestsAndResponesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetRequestsAndResponesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetVersionStatiListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetVersionStatiListCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetVersionTypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetVersionTypesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RegisterDownloadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RegisterDownloadCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RegisterPermissionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RegisterPermissionCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RegisterPermissionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RegisterPermissionsCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RegisterProgramCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RegisterProgramCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RegisterProgramVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RegisterProgramVersionCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RegisterUpdateClientCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RegisterUpdateClientCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RemoveDownloadByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RemoveDownloadByIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RemoveDownloadWithProgramIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RemoveDownloadWithProgramIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RemoveDownloadsWithDestinationVersionIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RemoveDownloadsWithDestinationVersionIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RemovePermissionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RemovePermissionCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RemovePermissionsByVersionIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RemovePermissionsByVersionIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RemoveProgramByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RemoveProgramByIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class RemoveProgramVersionByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RemoveProgramVersionByIdCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class UpdateDownloadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal UpdateDownloadCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class UpdateDownloadWithoutPackageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal UpdateDownloadWithoutPackageCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class UpdateProgramCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal UpdateProgramCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class UpdateProgramVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal UpdateProgramVersionCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
}
