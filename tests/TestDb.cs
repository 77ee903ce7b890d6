using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OBSAVEX.Tests
{
    /// <summary>
    /// A fresh database for a test: the four database settings stored as the settings form stores
    /// them, pointing at a new folder, and Program.ConnectionString built from them.
    /// </summary>
    static class TestDb
    {
        public static string Fresh()
        {
            string folder = Path.Combine(Path.GetTempPath(), "obsavex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ELVAROCcs\DatabaseConfig");
            key.SetValue("Database_Server", SettingsDAL.EncryptString(folder));
            key.SetValue("Database_Name", SettingsDAL.EncryptString("OBSAVEX"));
            key.SetValue("User_Id", SettingsDAL.EncryptString("sa"));
            key.SetValue("Password", SettingsDAL.EncryptString("sa"));
            key.Close();
            string error;
            Program.ConnectionString = SettingsDAL.ConnectionString(out error);
            Program.iUserId = 1;
            return folder;
        }
    }

    /// <summary>
    /// Answers the message boxes a test's code shows, from a timer of the test's thread that ticks
    /// inside the box's modal loop, and keeps their texts.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        readonly Timer timer = new Timer { Interval = 50 };

        public Dialogs(DialogResult answer = DialogResult.OK)
        {
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name != "MessageBoxForm" || !f.Visible)
                        continue;
                    var field = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    Texts.Add(field == null ? f.Text : (string)field.GetValue(f));
                    f.DialogResult = answer;
                    f.Close();
                    break;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
