using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;

namespace EveMeep3Main.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)(Synchronized(new Settings()));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string DefaultProfilePath
        {
            get
            {
                return (string)(this["DefaultProfilePath"]);
            }
            set
            {
                this["DefaultProfilePath"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string WindowGeometry
        {
            get
            {
                return (string)(this["WindowGeometry"]);
            }
            set
            {
                this["WindowGeometry"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool Error_Nag
        {
            get
            {
                return (bool)(this["Error_Nag"]);
            }
            set
            {
                this["Error_Nag"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("True")]
        public bool UpgradeSettings
        {
            get
            {
                return ((bool)(this["UpgradeSettings"]));
            }
            set
            {
                this["UpgradeSettings"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("True")]
        public bool Alert_Industry
        {
            get
            {
                return ((bool)(this["Alert_Industry"]));
            }
            set
            {
                this["Alert_Industry"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("True")]
        public bool Journal_Graph
        {
            get
            {
                return ((bool)(this["Journal_Graph"]));
            }
            set
            {
                this["Journal_Graph"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string DebugSetting
        {
            get
            {
                return (string)(this["DebugSetting"]);
            }
            set
            {
                this["DebugSetting"] = value;
            }
        }
    }
}
