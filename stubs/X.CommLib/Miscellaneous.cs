// Stand-in for the maker's X.CommLib (not served by any registry): settings, XML and enum
// helpers that HtmlGather calls.
using System;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace X.CommLib.Miscellaneous
{
    /// <summary>
    /// Keeps each value in the exe's .config appSettings under the name of the property that
    /// reads or writes it; Save writes the file, so the values last across starts.
    /// </summary>
    public class AppConfigWriter
    {
        private readonly Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

        protected T InnerGetValue<T>(T defaultValue, [CallerMemberName] string key = null)
        {
            var setting = configuration.AppSettings.Settings[key];
            if (setting == null)
                return defaultValue;
            return (T)Convert.ChangeType(setting.Value, typeof(T), CultureInfo.InvariantCulture);
        }

        protected void InnerSetValue<T>(T value, [CallerMemberName] string key = null)
        {
            configuration.AppSettings.Settings.Remove(key);
            configuration.AppSettings.Settings.Add(key, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public void Save()
        {
            configuration.Save(ConfigurationSaveMode.Modified);
        }
    }

    public static class XmlStringExtensions
    {
        public static T LoadFromXmlString<T>(this string xml)
        {
            using (var reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }

    /// <summary>
    /// Writes an object as XML with the XmlSerializer of its own runtime type.
    /// </summary>
    public class ObjectDetailOutput
    {
        private readonly object value;

        public ObjectDetailOutput(object value)
        {
            this.value = value;
        }

        public string SaveToXmlString()
        {
            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }
    }

    public static class EnumExtensions<T>
    {
        /// <summary>
        /// The [Description] text of the enum value, else its name.
        /// </summary>
        public static string GetDescription(T value)
        {
            var field = typeof(T).GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
