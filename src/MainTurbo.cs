/*
 * Creates the toolbar in the constructor, so an explorer must be active when this object is made;
 * each button click builds a fresh configuration window and waits on it modally, reporting any
 * exception in a message box.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace TurboAddinMerge
{
    /// <summary>
    /// Puts the add-in's command bar with its button into the active explorer. The button opens
    /// the configuration window as a modal window.
    /// </summary>
    public class MainTurbo
    {
        Microsoft.Office.Interop.Outlook.Application application;
        CommandBar cbToolBar;
        /// <summary>
        /// Held in a field so the button's COM wrapper, and with it the Click subscription, stays
        /// alive.
        /// </summary>
        CommandBarButton cmbTurboAddin;

        public MainTurbo(Microsoft.Office.Interop.Outlook.Application app)
        {
            application = app;
            CommandBars lvCommandBars = application.ActiveExplorer().CommandBars;
            // Temporary is true, so Office drops the bar when the host closes.
            cbToolBar = lvCommandBars.Add("Turbo Add-ins", MsoBarPosition.msoBarTop, false, true);
            cbToolBar.Visible = true;
            cmbTurboAddin = (CommandBarButton)cbToolBar.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
            cmbTurboAddin.Caption = "Duplicate Appointment Remover";
            cmbTurboAddin.Click += new _CommandBarButtonEvents_ClickEventHandler(cmbTurboAddin_Click);
        }

        private void cmbTurboAddin_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                TurboConfigurationAddIns lvTac = new TurboConfigurationAddIns(application);
                lvTac.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
