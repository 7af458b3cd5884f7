// Stand-in for Outlook: the host program. Usage: Outlook.exe <add-in dll> <mailbox file>
// It opens the mailbox, creates each add-in class of the dll by its ProgId, as Outlook creates a
// registered add-in, shows the explorer window with the add-ins' command bars, and when the window
// closes prints every folder with the start times and subjects of its appointments.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Extensibility;

namespace Microsoft.Office.Interop.Outlook
{
    static class Host
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Outlook.exe <add-in dll> <mailbox file>");
                return 2;
            }
            Application.Load(args[1]);
            var application = new Application();
            Explorer explorer = application.ActiveExplorer();
            explorer.Window.Text = "Outlook (stand-in) - " + args[1];
            Array custom = new object[0];
            var addIns = new List<IDTExtensibility2>();
            foreach (Type type in Assembly.LoadFrom(args[0]).GetTypes())
            {
                var progId = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
                if (progId == null || !typeof(IDTExtensibility2).IsAssignableFrom(type)) continue;
                Console.WriteLine("Loading add-in " + progId.Value);
                var addIn = (IDTExtensibility2)Activator.CreateInstance(type);
                addIn.OnConnection(application, ext_ConnectMode.ext_cm_Startup, addIn, ref custom);
                addIns.Add(addIn);
            }
            foreach (IDTExtensibility2 addIn in addIns)
                addIn.OnStartupComplete(ref custom);
            System.Windows.Forms.Application.Run(explorer.Window);
            foreach (IDTExtensibility2 addIn in addIns)
            {
                addIn.OnBeginShutdown(ref custom);
                addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            }
            foreach (MAPIFolder root in application.Session.Folders)
                Print(root);
            return 0;
        }

        static void Print(MAPIFolder folder)
        {
            Console.WriteLine(folder.FolderPath);
            foreach (object item in folder.Items)
            {
                var appointment = item as AppointmentItem;
                if (appointment != null)
                    Console.WriteLine("    " + appointment.Start.ToString("yyyy-MM-dd HH:mm:ss") + "  " + appointment.Subject);
            }
            foreach (MAPIFolder subFolder in folder.Folders)
                Print(subFolder);
        }
    }
}
