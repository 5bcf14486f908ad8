namespace Client.SigninService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientGuestData", Namespace="http://schemas.datacontract.org/2004/07/SigninService")]
    [System.SerializableAttribute()]
    public class ClientGuestData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string barcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string extraText1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string extraText10Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string extraText2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string extraText3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string extraText4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string extraText5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string extraText6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string extraText7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string extraText8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string extraText9Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int guestIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] photoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string seatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string statusField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extensionDataField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Barcode {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.barcodeField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.barcodeField, value) != true)) {
                    this.barcodeField = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36278));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field1")]
        public string ExtraText1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extraText1Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.extraText1Field, value) != true)) {
                    this.extraText1Field = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36296));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field10")]
        public string ExtraText10 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extraText10Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.extraText10Field, value) != true)) {
                    this.extraText10Field = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36312));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field2")]
        public string ExtraText2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extraText2Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.extraText2Field, value) != true)) {
                    this.extraText2Field = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36330));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field3")]
        public string ExtraText3 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extraText3Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.extraText3Field, value) != true)) {
                    this.extraText3Field = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36346));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field4")]
        public string ExtraText4 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extraText4Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.extraText4Field, value) != true)) {
                    this.extraText4Field = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36362));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field5")]
        public string ExtraText5 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extraText5Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.extraText5Field, value) != true)) {
                    this.extraText5Field = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36378));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field6")]
        public string ExtraText6 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extraText6Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.extraText6Field, value) != true)) {
                    this.extraText6Field = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36394));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field7")]
        public string ExtraText7 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extraText7Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.extraText7Field, value) != true)) {
                    this.extraText7Field = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36410));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field8")]
        public string ExtraText8 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extraText8Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.extraText8Field, value) != true)) {
                    this.extraText8Field = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36426));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Field9")]
        public string ExtraText9 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extraText9Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.extraText9Field, value) != true)) {
                    this.extraText9Field = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36442));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GuestID {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.guestIDField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.guestIDField.Equals(value) != true)) {
                    this.guestIDField = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36458));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Photo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.photoField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.photoField, value) != true)) {
                    this.photoField = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36476));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Seat {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.seatField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.seatField, value) != true)) {
                    this.seatField = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36512));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.statusField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.statusField, value) != true)) {
                    this.statusField = value;
                    this.RaisePropertyChanged(StringLookup.ResourceStrings.GetString(36524));
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SigninServiceClient : System.ServiceModel.DuplexClientBase<ISigninService>, ISigninService {

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SigninServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SigninServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SigninServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SigninServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SigninServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CreateProjectFile(string value) {
            return base.Channel.CreateProjectFile(value);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool OpenProjectFile(string value) {
            return base.Channel.OpenProjectFile(value);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CloseProjectFile() {
            return base.Channel.CloseProjectFile();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProjectData GetProject() {
            return base.Channel.GetProject();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveProject(ProjectData pd) {
            return base.Channel.SaveProject(pd);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetProjectVersion() {
            return base.Channel.GetProjectVersion();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveProjectVersion(string version) {
            return base.Channel.SaveProjectVersion(version);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UserData[] GetUsers() {
            return base.Channel.GetUsers();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveUsers(UserData[] userList) {
            return base.Channel.SaveUsers(userList);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetUserMemo(string userName) {
            return base.Channel.GetUserMemo(userName);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FieldData[] GetFields() {
            return base.Channel.GetFields();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveFields(FieldData[] fieldList) {
            return base.Channel.SaveFields(fieldList);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ServerGuestData[] ServerGetGuests() {
            return base.Channel.ServerGetGuests();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ServerGuestData[] ServerGetGuest(string barcode) {
            return base.Channel.ServerGetGuest(barcode);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveGuests(ServerGuestData[] guestList) {
            return base.Channel.SaveGuests(guestList);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ServerPresenceData[] GetPresences() {
            return base.Channel.GetPresences();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ServerPresenceData GetPresence(int presenceID) {
            return base.Channel.GetPresence(presenceID);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GuestPresenceExist(int guestID) {
            return base.Channel.GuestPresenceExist(guestID);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool DeletePresence(int presenceID) {
            return base.Channel.DeletePresence(presenceID);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool DeleteAllPresence() {
            return base.Channel.DeleteAllPresence();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ShowSceneBriefData[] GetShowScenes() {
            return base.Channel.GetShowScenes();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ShowSceneData GetShowScene(int sceneID) {
            return base.Channel.GetShowScene(sceneID);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool DeleteShowScene(int sceneID) {
            return base.Channel.DeleteShowScene(sceneID);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int SaveShowScene(ShowSceneData ssd) {
            return base.Channel.SaveShowScene(ssd);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SendServiceStopNotification() {
            return base.Channel.SendServiceStopNotification();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string Login(string userName, string password) {
            return base.Channel.Login(userName, password);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Logout(string userName) {
            return base.Channel.Logout(userName);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string CheckClientVersion(string version) {
            return base.Channel.CheckClientVersion(version);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsServerLicensed() {
            return base.Channel.IsServerLicensed();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int AddPresence(ClientPresenceData pData) {
            return base.Channel.AddPresence(pData);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClientGuestData[] ClientGetGuest(string barcode) {
            return base.Channel.ClientGetGuest(barcode);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Heartbeat(string userName) {
            return base.Channel.Heartbeat(userName);
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SubscribeToServiceStopEvent() {
            return base.Channel.SubscribeToServiceStopEvent();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UnsubscribeFromServiceStopEvent() {
            return base.Channel.UnsubscribeFromServiceStopEvent();
        }
    }
}
