namespace Client {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        private bool IsInitialized;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (IsInitialized) {
                return;
            }
            IsInitialized = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri(global::StringLookup.ResourceStrings.RktxIZ712t(21798), global::System.UriKind.Relative));
        }
    }
}
