/*
 * Test helpers that drive the plug-in's WinForms dialogs and set up its environment. Dialogs polls
 * Application.OpenForms on a timer and handles each visible form once: it runs the answer
 * registered through On for that form's type, or keeps a message box's text and closes the box.
 * Answers use Click and Check to act on controls. Settings, on first use of any of its members,
 * sets the current folder to the repository root, gives the plug-in its own copy of the registry
 * folder and sets two advanced options. A Dialogs must exist before the plug-in runs and be
 * disposed afterwards to stop its timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the plug-in's dialogs as a person would: a WinForms timer started before the plug-in runs
    /// finds each new dialog in Application.OpenForms, runs the answer given for its type, and closes
    /// message boxes, keeping their texts.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// Seen holds form type names in the order found; Forms holds the same forms; Messages
        /// holds message box texts only.
        /// </summary>
        public readonly List<string> Seen = new List<string>();
        public readonly List<Form> Forms = new List<Form>();
        public readonly List<string> Messages = new List<string>();
        private readonly Dictionary<string, Action<Form>> answers = new Dictionary<string, Action<Form>>();
        /// <summary>
        /// A form can stay open across many ticks while its answer runs; handled keeps it from
        /// being answered twice.
        /// </summary>
        private readonly HashSet<Form> handled = new HashSet<Form>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread and only while a message loop runs, such as the
        /// loop of a modal dialog.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 200 };

        public Dialogs()
        {
            timer.Tick += (sender, e) => Answer();
            timer.Start();
        }

        public Dialogs On(string formType, Action<Form> answer)
        {
            // A later answer for the same type replaces the earlier one. Returning this lets calls
            // chain.
            answers[formType] = answer;
            return this;
        }

        /// <summary>
        /// Searches all nested controls by name. It throws if none is found or the first match is
        /// not a Button.
        /// </summary>
        public static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        public static void Check(Form form, string name, bool value)
        {
            Control control = form.Controls.Find(name, true)[0];
            // Any control that is not a CheckBox must be a RadioButton, or the cast throws.
            if (control is CheckBox) ((CheckBox)control).Checked = value;
            else ((RadioButton)control).Checked = value;
        }

        private void Answer()
        {
            List<Form> forms = new List<Form>();
            // Takes a copy first, because closing a form changes OpenForms during the loop.
            foreach (Form open in Application.OpenForms) forms.Add(open);
            foreach (Form form in forms)
            {
                if (!form.Visible || handled.Contains(form)) continue;
                handled.Add(form);
                string type = form.GetType().Name;
                Seen.Add(type);
                Forms.Add(form);
                Action<Form> answer;
                // A form of any other type with no answer is only recorded in Seen and Forms, and
                // stays open.
                if (answers.TryGetValue(type, out answer))
                {
                    // after this tick, so that a dialog the answer opens is answered too
                    form.BeginInvoke(answer, form);
                }
                else if (type == "MessageBoxForm")
                {
                    // The message text is read from the non-public field msgbox_text; if the form
                    // has no such field, its caption is kept instead.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    form.Close();
                }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>The settings as installed: the repository root as current folder, its registry values in a copy.</summary>
    public static class Settings
    {
        public static readonly string Root = FindRoot();

        static Settings()
        {
            // Relative paths the plug-in uses are resolved against the repository root.
            Environment.CurrentDirectory = Root;
            // A new folder on each run, so File.Copy, which does not overwrite, never meets an
            // existing file. Registry writes go to this copy and leave the repository's files as
            // they are.
            string registry = Path.Combine(Path.GetTempPath(), "ts-link-registry-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(Root, "TS_ANALYSIS_LINK_PLUGIN", "settings", "registry"), registry);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            // TeklaStructuresSettings.GetAdvancedOption reads options from environment variables
            // of the same name, so these two act as advanced options.
            Environment.SetEnvironmentVariable("XS_AD_ENVIRONMENT", "europe");
            Environment.SetEnvironmentVariable("XS_LANGUAGE", "ENGLISH");
        }

        public static void Load() { }

        private static string FindRoot()
        {
            // Walks up from the test binaries to the first folder holding TS_ANALYSIS_LINK_PLUGIN.
            // If there is none, GetDirectoryName reaches null at the drive root and Path.Combine
            // throws.
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(folder, "TS_ANALYSIS_LINK_PLUGIN"))) folder = Path.GetDirectoryName(folder);
            return folder;
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            // Copies the files, then repeats the copy for each subfolder.
            foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string folder in Directory.GetDirectories(from)) Copy(folder, Path.Combine(to, Path.GetFileName(folder)));
        }
    }
}
