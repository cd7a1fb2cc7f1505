// Stand-in for Tekla Structures (the host CAD program): settings, dialogs' localization and the plug-in base.
// Written from the plug-in's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Tekla.Structures
{
    public class Identifier
    {
        public int ID;
        public Guid GUID = Guid.Empty;

        public Identifier() { }
        public Identifier(int id) { ID = id; }

        public bool IsValid() { return ID > 0; }
        public override bool Equals(object obj) { return obj is Identifier && ((Identifier)obj).ID == ID; }
        public override int GetHashCode() { return ID; }
        public override string ToString() { return ID.ToString(); }
    }

    public static class TeklaStructuresSettings
    {
        /// <summary>Advanced options are read from the environment variable of the same name.</summary>
        public static bool GetAdvancedOption(string name, ref string value)
        {
            string option = Environment.GetEnvironmentVariable(name);
            if (option == null) return false;
            value = option;
            return true;
        }
    }
}

namespace Tekla.Structures.Dialog
{
    /// <summary>
    /// Texts by language and key, read from a plain text file of the stand-in's own format:
    /// a line "[enu]" starts a language, lines "key=text" follow; blank lines and lines starting with '#' are skipped.
    /// </summary>
    public class Localization
    {
        private readonly Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();

        public string Language { get; set; } = "enu";

        public void LoadFile(string path)
        {
            string language = "enu";
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    language = line.Substring(1, line.Length - 2);
                    continue;
                }
                int equals = line.IndexOf('=');
                if (equals <= 0) continue;
                if (!texts.ContainsKey(language)) texts[language] = new Dictionary<string, string>();
                texts[language][line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
        }

        public string GetText(string key)
        {
            Dictionary<string, string> language;
            string text;
            if (texts.TryGetValue(Language, out language) && language.TryGetValue(key, out text)) return text;
            return key;
        }

        public void Localize(Control control)
        {
            if (!string.IsNullOrEmpty(control.Text)) control.Text = GetText(control.Text);
            foreach (Control child in control.Controls) Localize(child);
            ListView listView = control as ListView;
            if (listView != null)
                foreach (ColumnHeader column in listView.Columns) column.Text = GetText(column.Text);
        }
    }
}

namespace Tekla.Structures.Plugins
{
    public class InputDefinition { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class StructuresFieldAttribute : Attribute
    {
        public string AttributeName { get; private set; }
        public StructuresFieldAttribute(string attributeName) { AttributeName = attributeName; }
    }

    public abstract class PluginBase
    {
        public abstract List<InputDefinition> DefineInput();
        public abstract bool Run(List<InputDefinition> input);
    }
}
