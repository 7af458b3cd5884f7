using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Duplicate_Appointment_Remover
{
    /// <summary>
    /// Reads and writes the add-in's values under HKEY_CURRENT_USER\Software\Duplicate Appointment
    /// Remover. With ShowError set, a registry error is shown in a message box.
    /// </summary>
    public class RegeditClass
    {
        private string subKey = "SOFTWARE\\Duplicate Appointment Remover";

        public bool ShowError { get; set; }

        /// <summary>
        /// Returns the value as a string, or null when the key or the value is absent.
        /// </summary>
        public string Read(string KeyName)
        {
            try
            {
                RegistryKey sk1 = Registry.CurrentUser.OpenSubKey(subKey);
                if (sk1 == null)
                {
                    return null;
                }
                object lvValue = sk1.GetValue(KeyName);
                sk1.Close();
                return lvValue == null ? null : lvValue.ToString();
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Reading registry " + KeyName);
                return null;
            }
        }

        public bool Write(string KeyName, object Value)
        {
            try
            {
                RegistryKey sk1 = Registry.CurrentUser.CreateSubKey(subKey);
                sk1.SetValue(KeyName, Value);
                sk1.Close();
                return true;
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Writing registry " + KeyName);
                return false;
            }
        }

        private void ShowErrorMessage(Exception e, string Title)
        {
            if (ShowError == true)
            {
                MessageBox.Show(e.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
