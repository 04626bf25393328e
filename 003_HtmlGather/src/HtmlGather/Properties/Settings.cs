using System.CodeDom.Compiler;

namespace HtmlGather.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator",
        "12.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        private static Settings defaultInstance =
            ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(
                new Settings())));
    }
}
