namespace Client.Properties
{
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Configuration;
    using System.CodeDom.Compiler;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings) SettingsBase.Synchronized(new Settings()));

        public static Settings Default  { [MethodImpl(MethodImplOptions.NoInlining)]get{
return defaultInstance;} }
        [UserScopedSetting, DebuggerNonUserCode, DefaultSettingValue("user1")]
        public string UserName  { [MethodImpl(MethodImplOptions.NoInlining)]get{
return (string) this["UserName"];} [MethodImpl(MethodImplOptions.NoInlining)]set{
this["UserName"] = value;} }
        [DefaultSettingValue("localhost"), UserScopedSetting, DebuggerNonUserCode]
        public string ServerURL  { [MethodImpl(MethodImplOptions.NoInlining)]get{
return (string) this["ServerURL"];} [MethodImpl(MethodImplOptions.NoInlining)]set{
this["ServerURL"] = value;} }
        [DebuggerNonUserCode, UserScopedSetting, DefaultSettingValue("Yes")]
        public string ShowSamples  { [MethodImpl(MethodImplOptions.NoInlining)]get{
return (string) this["ShowSamples"];} [MethodImpl(MethodImplOptions.NoInlining)]set{
this["ShowSamples"] = value;} }
        [DefaultSettingValue("0"), UserScopedSetting, DebuggerNonUserCode]
        public double PassportOffsetX  { [MethodImpl(MethodImplOptions.NoInlining)]get{
return (double) this["PassportOffsetX"];} [MethodImpl(MethodImplOptions.NoInlining)]set{
this["PassportOffsetX"] = value;} }
        [DefaultSettingValue("0"), DebuggerNonUserCode, UserScopedSetting]
        public double PassportOffsetY  { [MethodImpl(MethodImplOptions.NoInlining)]get{
return (double) this["PassportOffsetY"];} [MethodImpl(MethodImplOptions.NoInlining)]set{
this["PassportOffsetY"] = value;} }
        [DefaultSettingValue("Yes"), DebuggerNonUserCode, UserScopedSetting]
        public string EnableContextMenu  { [MethodImpl(MethodImplOptions.NoInlining)]get{
return (string) this["EnableContextMenu"];} [MethodImpl(MethodImplOptions.NoInlining)]set{
this["EnableContextMenu"] = value;} }
        [DefaultSettingValue("#0000a0"), UserScopedSetting, DebuggerNonUserCode]
        public string PassportFrameBorderColor  { [MethodImpl(MethodImplOptions.NoInlining)]get{
return (string) this["PassportFrameBorderColor"];} [MethodImpl(MethodImplOptions.NoInlining)]set{
this["PassportFrameBorderColor"] = value;} }
        [DefaultSettingValue("#0000f0"), UserScopedSetting, DebuggerNonUserCode]
        public string PassportCenterMarkColor  { [MethodImpl(MethodImplOptions.NoInlining)]get{
return (string) this["PassportCenterMarkColor"];} [MethodImpl(MethodImplOptions.NoInlining)]set{
this["PassportCenterMarkColor"] = value;} }
    }
}
