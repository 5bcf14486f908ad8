namespace Client.SigninService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerGuestData", Namespace="http://schemas.datacontract.org/2004/07/SigninService")]
    [System.SerializableAttribute()]
    public class ServerGuestData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarcodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field10Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Field9Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int GuestIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Windows.Media.Imaging.BitmapImage PhotoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhotoFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SeatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Barcode {
            get {
                return this.BarcodeField;
            }
            set {
                if ((object.ReferenceEquals(this.BarcodeField, value) != true)) {
                    this.BarcodeField = value;
                    this.RaisePropertyChanged("Barcode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field1 {
            get {
                return this.Field1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field1Field, value) != true)) {
                    this.Field1Field = value;
                    this.RaisePropertyChanged("Field1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field10 {
            get {
                return this.Field10Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field10Field, value) != true)) {
                    this.Field10Field = value;
                    this.RaisePropertyChanged("Field10");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field2 {
            get {
                return this.Field2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field2Field, value) != true)) {
                    this.Field2Field = value;
                    this.RaisePropertyChanged("Field2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field3 {
            get {
                return this.Field3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field3Field, value) != true)) {
                    this.Field3Field = value;
                    this.RaisePropertyChanged("Field3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field4 {
            get {
                return this.Field4Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field4Field, value) != true)) {
                    this.Field4Field = value;
                    this.RaisePropertyChanged("Field4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field5 {
            get {
                return this.Field5Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field5Field, value) != true)) {
                    this.Field5Field = value;
                    this.RaisePropertyChanged("Field5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field6 {
            get {
                return this.Field6Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field6Field, value) != true)) {
                    this.Field6Field = value;
                    this.RaisePropertyChanged("Field6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field7 {
            get {
                return this.Field7Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field7Field, value) != true)) {
                    this.Field7Field = value;
                    this.RaisePropertyChanged("Field7");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field8 {
            get {
                return this.Field8Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field8Field, value) != true)) {
                    this.Field8Field = value;
                    this.RaisePropertyChanged("Field8");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field9 {
            get {
                return this.Field9Field;
            }
            set {
                if ((object.ReferenceEquals(this.Field9Field, value) != true)) {
                    this.Field9Field = value;
                    this.RaisePropertyChanged("Field9");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GuestID {
            get {
                return this.GuestIDField;
            }
            set {
                if ((this.GuestIDField.Equals(value) != true)) {
                    this.GuestIDField = value;
                    this.RaisePropertyChanged("GuestID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Windows.Media.Imaging.BitmapImage Photo {
            get {
                return this.PhotoField;
            }
            set {
                if ((object.ReferenceEquals(this.PhotoField, value) != true)) {
                    this.PhotoField = value;
                    this.RaisePropertyChanged("Photo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhotoFile {
            get {
                return this.PhotoFileField;
            }
            set {
                if ((object.ReferenceEquals(this.PhotoFileField, value) != true)) {
                    this.PhotoFileField = value;
                    this.RaisePropertyChanged("PhotoFile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Seat {
            get {
                return this.SeatField;
            }
            set {
                if ((object.ReferenceEquals(this.SeatField, value) != true)) {
                    this.SeatField = value;
                    this.RaisePropertyChanged("Seat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
