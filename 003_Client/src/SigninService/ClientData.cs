namespace Client.SigninService {
    using System.Runtime.Serialization;
    
    
    // The contract's ProjectData and UserData: the Client only names them (ISigninService), so they carry their members in
    // ExtensionData. FieldData: what frmQuery reads of GetFields().
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProjectData", Namespace="http://schemas.datacontract.org/2004/07/SigninService")]
    [System.SerializableAttribute()]
    public class ProjectData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserData", Namespace="http://schemas.datacontract.org/2004/07/SigninService")]
    [System.SerializableAttribute()]
    public class UserData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FieldData", Namespace="http://schemas.datacontract.org/2004/07/SigninService")]
    [System.SerializableAttribute()]
    public class FieldData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FieldIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VisibleField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FieldID {
            get { return this.FieldIDField; }
            set { this.FieldIDField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName {
            get { return this.FieldNameField; }
            set { this.FieldNameField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Visible {
            get { return this.VisibleField; }
            set { this.VisibleField = value; }
        }
    }
}
