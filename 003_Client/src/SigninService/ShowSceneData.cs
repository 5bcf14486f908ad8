namespace Client.SigninService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ShowSceneData", Namespace="http://schemas.datacontract.org/2004/07/SigninService")]
    [System.SerializableAttribute()]
    public class ShowSceneData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BackColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Windows.Media.Imaging.BitmapImage BackPictureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FrameEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double FrameOpacityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Windows.Media.Imaging.BitmapImage FramePictureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IntervalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NewRecordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PictureAngleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PictureEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureHeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureLeftField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PictureMaskEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Windows.Media.Imaging.BitmapImage PictureMaskPictureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PictureOpacityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureTopField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureWidthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SceneIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SceneNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ShowModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TimeAngleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TimeEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TimeFontBoldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TimeFontItalicField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeFontNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TimeFontSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TimeLeftField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TimeTopField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TransitionEffectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double VideoAngleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VideoEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VideoFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VideoHeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VideoLeftField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VideoMaskEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Windows.Media.Imaging.BitmapImage VideoMaskPictureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double VideoOpacityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VideoTopField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VideoWidthField;
        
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
        public string BackColor {
            get {
                return this.BackColorField;
            }
            set {
                if ((object.ReferenceEquals(this.BackColorField, value) != true)) {
                    this.BackColorField = value;
                    this.RaisePropertyChanged("BackColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Windows.Media.Imaging.BitmapImage BackPicture {
            get {
                return this.BackPictureField;
            }
            set {
                if ((object.ReferenceEquals(this.BackPictureField, value) != true)) {
                    this.BackPictureField = value;
                    this.RaisePropertyChanged("BackPicture");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FrameEnabled {
            get {
                return this.FrameEnabledField;
            }
            set {
                if ((this.FrameEnabledField.Equals(value) != true)) {
                    this.FrameEnabledField = value;
                    this.RaisePropertyChanged("FrameEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FrameOpacity {
            get {
                return this.FrameOpacityField;
            }
            set {
                if ((this.FrameOpacityField.Equals(value) != true)) {
                    this.FrameOpacityField = value;
                    this.RaisePropertyChanged("FrameOpacity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Windows.Media.Imaging.BitmapImage FramePicture {
            get {
                return this.FramePictureField;
            }
            set {
                if ((object.ReferenceEquals(this.FramePictureField, value) != true)) {
                    this.FramePictureField = value;
                    this.RaisePropertyChanged("FramePicture");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Interval {
            get {
                return this.IntervalField;
            }
            set {
                if ((this.IntervalField.Equals(value) != true)) {
                    this.IntervalField = value;
                    this.RaisePropertyChanged("Interval");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NewRecord {
            get {
                return this.NewRecordField;
            }
            set {
                if ((this.NewRecordField.Equals(value) != true)) {
                    this.NewRecordField = value;
                    this.RaisePropertyChanged("NewRecord");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PictureAngle {
            get {
                return this.PictureAngleField;
            }
            set {
                if ((this.PictureAngleField.Equals(value) != true)) {
                    this.PictureAngleField = value;
                    this.RaisePropertyChanged("PictureAngle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PictureEnabled {
            get {
                return this.PictureEnabledField;
            }
            set {
                if ((this.PictureEnabledField.Equals(value) != true)) {
                    this.PictureEnabledField = value;
                    this.RaisePropertyChanged("PictureEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureHeight {
            get {
                return this.PictureHeightField;
            }
            set {
                if ((this.PictureHeightField.Equals(value) != true)) {
                    this.PictureHeightField = value;
                    this.RaisePropertyChanged("PictureHeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureLeft {
            get {
                return this.PictureLeftField;
            }
            set {
                if ((this.PictureLeftField.Equals(value) != true)) {
                    this.PictureLeftField = value;
                    this.RaisePropertyChanged("PictureLeft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PictureMaskEnabled {
            get {
                return this.PictureMaskEnabledField;
            }
            set {
                if ((this.PictureMaskEnabledField.Equals(value) != true)) {
                    this.PictureMaskEnabledField = value;
                    this.RaisePropertyChanged("PictureMaskEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Windows.Media.Imaging.BitmapImage PictureMaskPicture {
            get {
                return this.PictureMaskPictureField;
            }
            set {
                if ((object.ReferenceEquals(this.PictureMaskPictureField, value) != true)) {
                    this.PictureMaskPictureField = value;
                    this.RaisePropertyChanged("PictureMaskPicture");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PictureOpacity {
            get {
                return this.PictureOpacityField;
            }
            set {
                if ((this.PictureOpacityField.Equals(value) != true)) {
                    this.PictureOpacityField = value;
                    this.RaisePropertyChanged("PictureOpacity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureTop {
            get {
                return this.PictureTopField;
            }
            set {
                if ((this.PictureTopField.Equals(value) != true)) {
                    this.PictureTopField = value;
                    this.RaisePropertyChanged("PictureTop");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureType {
            get {
                return this.PictureTypeField;
            }
            set {
                if ((this.PictureTypeField.Equals(value) != true)) {
                    this.PictureTypeField = value;
                    this.RaisePropertyChanged("PictureType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureWidth {
            get {
                return this.PictureWidthField;
            }
            set {
                if ((this.PictureWidthField.Equals(value) != true)) {
                    this.PictureWidthField = value;
                    this.RaisePropertyChanged("PictureWidth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SceneID {
            get {
                return this.SceneIDField;
            }
            set {
                if ((this.SceneIDField.Equals(value) != true)) {
                    this.SceneIDField = value;
                    this.RaisePropertyChanged("SceneID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SceneName {
            get {
                return this.SceneNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SceneNameField, value) != true)) {
                    this.SceneNameField = value;
                    this.RaisePropertyChanged("SceneName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ShowMode {
            get {
                return this.ShowModeField;
            }
            set {
                if ((this.ShowModeField.Equals(value) != true)) {
                    this.ShowModeField = value;
                    this.RaisePropertyChanged("ShowMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TimeAngle {
            get {
                return this.TimeAngleField;
            }
            set {
                if ((this.TimeAngleField.Equals(value) != true)) {
                    this.TimeAngleField = value;
                    this.RaisePropertyChanged("TimeAngle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeColor {
            get {
                return this.TimeColorField;
            }
            set {
                if ((object.ReferenceEquals(this.TimeColorField, value) != true)) {
                    this.TimeColorField = value;
                    this.RaisePropertyChanged("TimeColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TimeEnabled {
            get {
                return this.TimeEnabledField;
            }
            set {
                if ((this.TimeEnabledField.Equals(value) != true)) {
                    this.TimeEnabledField = value;
                    this.RaisePropertyChanged("TimeEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TimeFontBold {
            get {
                return this.TimeFontBoldField;
            }
            set {
                if ((this.TimeFontBoldField.Equals(value) != true)) {
                    this.TimeFontBoldField = value;
                    this.RaisePropertyChanged("TimeFontBold");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TimeFontItalic {
            get {
                return this.TimeFontItalicField;
            }
            set {
                if ((this.TimeFontItalicField.Equals(value) != true)) {
                    this.TimeFontItalicField = value;
                    this.RaisePropertyChanged("TimeFontItalic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeFontName {
            get {
                return this.TimeFontNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TimeFontNameField, value) != true)) {
                    this.TimeFontNameField = value;
                    this.RaisePropertyChanged("TimeFontName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TimeFontSize {
            get {
                return this.TimeFontSizeField;
            }
            set {
                if ((this.TimeFontSizeField.Equals(value) != true)) {
                    this.TimeFontSizeField = value;
                    this.RaisePropertyChanged("TimeFontSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeFormat {
            get {
                return this.TimeFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.TimeFormatField, value) != true)) {
                    this.TimeFormatField = value;
                    this.RaisePropertyChanged("TimeFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TimeLeft {
            get {
                return this.TimeLeftField;
            }
            set {
                if ((this.TimeLeftField.Equals(value) != true)) {
                    this.TimeLeftField = value;
                    this.RaisePropertyChanged("TimeLeft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TimeTop {
            get {
                return this.TimeTopField;
            }
            set {
                if ((this.TimeTopField.Equals(value) != true)) {
                    this.TimeTopField = value;
                    this.RaisePropertyChanged("TimeTop");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransitionEffect {
            get {
                return this.TransitionEffectField;
            }
            set {
                if ((this.TransitionEffectField.Equals(value) != true)) {
                    this.TransitionEffectField = value;
                    this.RaisePropertyChanged("TransitionEffect");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double VideoAngle {
            get {
                return this.VideoAngleField;
            }
            set {
                if ((this.VideoAngleField.Equals(value) != true)) {
                    this.VideoAngleField = value;
                    this.RaisePropertyChanged("VideoAngle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool VideoEnabled {
            get {
                return this.VideoEnabledField;
            }
            set {
                if ((this.VideoEnabledField.Equals(value) != true)) {
                    this.VideoEnabledField = value;
                    this.RaisePropertyChanged("VideoEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VideoFile {
            get {
                return this.VideoFileField;
            }
            set {
                if ((object.ReferenceEquals(this.VideoFileField, value) != true)) {
                    this.VideoFileField = value;
                    this.RaisePropertyChanged("VideoFile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VideoHeight {
            get {
                return this.VideoHeightField;
            }
            set {
                if ((this.VideoHeightField.Equals(value) != true)) {
                    this.VideoHeightField = value;
                    this.RaisePropertyChanged("VideoHeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VideoLeft {
            get {
                return this.VideoLeftField;
            }
            set {
                if ((this.VideoLeftField.Equals(value) != true)) {
                    this.VideoLeftField = value;
                    this.RaisePropertyChanged("VideoLeft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool VideoMaskEnabled {
            get {
                return this.VideoMaskEnabledField;
            }
            set {
                if ((this.VideoMaskEnabledField.Equals(value) != true)) {
                    this.VideoMaskEnabledField = value;
                    this.RaisePropertyChanged("VideoMaskEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Windows.Media.Imaging.BitmapImage VideoMaskPicture {
            get {
                return this.VideoMaskPictureField;
            }
            set {
                if ((object.ReferenceEquals(this.VideoMaskPictureField, value) != true)) {
                    this.VideoMaskPictureField = value;
                    this.RaisePropertyChanged("VideoMaskPicture");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double VideoOpacity {
            get {
                return this.VideoOpacityField;
            }
            set {
                if ((this.VideoOpacityField.Equals(value) != true)) {
                    this.VideoOpacityField = value;
                    this.RaisePropertyChanged("VideoOpacity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VideoTop {
            get {
                return this.VideoTopField;
            }
            set {
                if ((this.VideoTopField.Equals(value) != true)) {
                    this.VideoTopField = value;
                    this.RaisePropertyChanged("VideoTop");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VideoWidth {
            get {
                return this.VideoWidthField;
            }
            set {
                if ((this.VideoWidthField.Equals(value) != true)) {
                    this.VideoWidthField = value;
                    this.RaisePropertyChanged("VideoWidth");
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
