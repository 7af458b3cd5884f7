/*
 * Outlook add-in entry point. On connection it reads a registry value; when that value is exactly
 * "1", it resets and reloads the per-user settings (deleting the settings file if it will not
 * parse) and then writes 2. It then stores the Outlook application object and runs the startup
 * work, either at once or when the host calls OnStartupComplete. The startup work builds MainTurbo
 * from the application, and the click handler opens the DuplicatesAppointment dialog with it.
 * Errors are shown in message boxes instead of being passed to the host.
 */
using System;
using Extensibility;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Configuration;
using System.IO;
using TurboAddinMerge;

namespace Duplicate_Appointment_Remover
{
    /// <summary>The object for implementing an Add-in.</summary>
    ///<seealso class='IDTExtensibility2' />
    [GuidAttribute("4605AADE-5735-45B5-8246-017B8BD75E3C"), ProgId("Duplicate_Appointment_Remover.Connect")]
    public class Connect : Object, Extensibility.IDTExtensibility2
    {
        #region variables
        /// <summary>
        /// Assigned in OnConnection and passed to MainTurbo and DuplicatesAppointment, so it stays
        /// null until OnConnection has run.
        /// </summary>
        Outlook.Application applicationObject;
        object addInInstance;
        #endregion
        #region Buttons declarations
        CommandBar cbToolBar;
        CommandBarButton cmbTurboAddin;
        #endregion

        #region Constructor

        /// <summary>Implements the constructor for the Add-in object.</summary>
        public Connect()
        {

        }
        #endregion


        public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
        {
            try
            {
                RegeditClass reg;
                string data;
                try
                {
                    reg = new RegeditClass();
                    reg.ShowError = true;
                    data = reg.Read("UpdateData");
                    // Only the exact string "1" triggers the reset; any other value, including
                    // null, skips it.
                    if (data == "1")
                    {
                        try
                        {
                            // Opening the configuration makes a corrupt user settings file raise
                            // ConfigurationErrorsException here, before Reset touches it.
                            System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
                            Duplicate_Appointment_Remover.Properties.Settings.Default.Reset();
                            Duplicate_Appointment_Remover.Properties.Settings.Default.Reload();
                        }
                        catch (ConfigurationErrorsException ex)
                        {
                            MessageBox.Show("CATCH " + ex.BareMessage);
                            string fileName = ex.Filename;
                            // Deleting the file the exception names lets the following Reset and
                            // Reload start again from defaults.
                            File.Delete(fileName);
                            Duplicate_Appointment_Remover.Properties.Settings.Default.Reset();
                            Duplicate_Appointment_Remover.Properties.Settings.Default.Reload();
                        }

                        // Writing 2 keeps the reset to one run; if anything above throws past the
                        // inner catch, this write is skipped and the reset repeats on the next
                        // connection.
                        reg.Write("UpdateData", 2);
                    }
                }
                catch (Exception ex)
                {
                    // A registry or settings failure is only reported, so the add-in still
                    // connects below.
                    MessageBox.Show(ex.StackTrace);
                }
                applicationObject = (Outlook.Application)application;
                // When loaded after Outlook has started, the host does not call OnStartupComplete,
                // so it is called here; applicationObject must already be set because that method
                // passes it to MainTurbo.
                if (connectMode != Extensibility.ext_ConnectMode.ext_cm_Startup)
                    OnStartupComplete(ref custom);
                addInInstance = addInInst;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.Source + ex.StackTrace);
            }
        }

        public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
        {
        }

        public void OnAddInsUpdate(ref System.Array custom)
        {
        }

        public void OnStartupComplete(ref System.Array custom)
        {
            try
            {
                MainTurbo m = new MainTurbo(applicationObject);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void OnBeginShutdown(ref System.Array custom)
        {
        }

        private void cmbTurboAddin_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                // The dialog is modal, so the click handler returns only after it closes.
                DuplicatesAppointment d = new DuplicatesAppointment(applicationObject);
                d.ShowDialog();
            }
            catch (Exception ex)
		    {
                MessageBox.Show(ex.StackTrace);
            }
        }
        
    }
    
}
