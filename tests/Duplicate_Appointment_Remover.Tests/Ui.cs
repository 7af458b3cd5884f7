// Test helper: gives each test a mailbox of its own and default settings, and answers the modal
// windows that the add-in opens, as a user would: a message box is closed and its text kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Duplicate_Appointment_Remover.Properties;
using TurboAddinMerge;
using Outlook = Microsoft.Office.Interop.Outlook;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Duplicate_Appointment_Remover.Tests
{
    static class Ui
    {
        /// <summary>The texts of the message boxes shown since the mailbox was loaded.</summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>The answer given to a Yes/No message box.</summary>
        public static DialogResult Reply;
        static readonly List<KeyValuePair<Type, Action<Form>>> answers = new List<KeyValuePair<Type, Action<Form>>>();
        static readonly Dictionary<Form, DateTime> unanswered = new Dictionary<Form, DateTime>();
        static Timer timer;

        /// <summary>
        /// Loads the stores given as XML, with Alice's and Bob's address entries, and resets the settings.
        /// </summary>
        public static Outlook.Application Mailbox(string stores)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<mailbox><address name='Alice Smith' address='alice@example.com'/>" +
                "<address name='Bob Jones' address='bob@example.com'/>" + stores + "</mailbox>");
            Outlook.Application.Load(file);
            Settings.Default.Reset();
            Messages.Clear();
            answers.Clear();
            Reply = DialogResult.Yes;
            if (timer != null) timer.Dispose();
            timer = new Timer { Interval = 50 };
            timer.Tick += Tick;
            timer.Start();
            return new Outlook.Application();
        }

        /// <summary>The store "Test" with the given content in its Calendar, and an Inbox, Tasks and Deleted Items.</summary>
        public static Outlook.Application Calendar(string content)
        {
            return Mailbox("<store name='Test'><folder name='Deleted Items'/><folder name='Inbox'/>" +
                "<folder name='Calendar' class='IPM.Appointment'>" + content + "</folder><folder name='Tasks' class='IPM.Task'/></store>");
        }

        /// <summary>An hour-long appointment on 4 January 2027 starting at the given time.</summary>
        public static string Appointment(string subject, string start, string more = "")
        {
            DateTime at = DateTime.Parse("2027-01-04T" + start);
            return string.Format("<appointment subject='{0}' start='{1:s}' end='{2:s}' {3}/>", subject, at, at.AddHours(1), more);
        }

        /// <summary>Answers the next modal window of type T with the given steps.</summary>
        public static void Answer<T>(Action<T> steps) where T : Form
        {
            answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => steps((T)f)));
        }

        /// <summary>The configuration window, open as the add-in's button opens it but not modal.</summary>
        public static TurboConfigurationAddIns Window(Outlook.Application application)
        {
            var window = new TurboConfigurationAddIns(application);
            window.Show();
            return window;
        }

        /// <summary>The folder list as Apply saves it.</summary>
        public static string SavedFolders(params string[] names)
        {
            return "<NewDataSet>" + string.Concat(names.Select(n => "<PathForDownload><FullPath>\\\\Test\\" + n +
                "</FullPath><OutLookFolders>" + n + "</OutLookFolders></PathForDownload>")) + "</NewDataSet>";
        }

        public static object[] GridRows(Control window)
        {
            return Find<DataGridView>(window, "dgvOutlookFolder").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray();
        }

        /// <summary>The node of a folder tree with the given full path, such as Test\Calendar.</summary>
        public static TreeNode Node(Control dialog, string fullPath)
        {
            return All(Find<TreeView>(dialog, dialog is ChooseFolder ? "treeView1" : "treeFolders").Nodes).FirstOrDefault(n => n.FullPath == fullPath);
        }

        /// <summary>Answers the next folder picker of type T by selecting the folder and pressing OK.</summary>
        public static void Pick<T>(string fullPath) where T : Form
        {
            Answer<T>(dialog =>
            {
                Select(dialog, fullPath);
                Find<Button>(dialog, "btnOK").PerformClick();
            });
        }

        /// <summary>Selects the folder with the given full path in a folder tree, as a click on it does.</summary>
        public static void Select(Control dialog, string fullPath)
        {
            TreeNode node = Node(dialog, fullPath);
            node.TreeView.SelectedNode = node;
        }

        /// <summary>Clicks the check box of the folder's node in a folder tree, as a user does.</summary>
        public static void Click(Control dialog, string fullPath)
        {
            TreeNode node = Node(dialog, fullPath);
            node.EnsureVisible();
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(node.TreeView,
                new object[] { new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.Left - node.TreeView.ImageList.ImageSize.Width - 12, node.Bounds.Top + node.Bounds.Height / 2, 0) });
        }

        static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static Outlook.MAPIFolder Folder(Outlook.Application application, string path)
        {
            Outlook.MAPIFolder folder = null;
            foreach (string name in path.Split('\\'))
                folder = folder == null ? application.Session.Folders[name] : folder.Folders[name];
            return folder;
        }

        public static List<string> Subjects(Outlook.MAPIFolder folder)
        {
            return folder.Items.Cast<Outlook.AppointmentItem>().Select(a => a.Subject).ToList();
        }

        static void Tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
            {
                Type type = form.GetType();
                if (type.Name == "MessageBoxForm")
                {
                    BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                    Messages.Add((string)type.GetField("msgbox_text", flags).GetValue(form));
                    var buttons = (MessageBoxButtons)type.GetField("msgbox_buttons", flags).GetValue(form);
                    form.DialogResult = buttons == MessageBoxButtons.YesNo ? Reply : DialogResult.OK;
                    continue;
                }
                int index = answers.FindIndex(a => a.Key.IsAssignableFrom(type));
                if (index < 0)
                {
                    // A window nobody expected is closed after a while rather than left waiting.
                    if (!unanswered.ContainsKey(form)) unanswered[form] = DateTime.Now;
                    else if (DateTime.Now - unanswered[form] > TimeSpan.FromSeconds(5)) form.Close();
                    continue;
                }
                Action<Form> steps = answers[index].Value;
                answers.RemoveAt(index);
                form.BeginInvoke(new Action(() =>
                {
                    try { steps(form); }
                    catch (Exception ex) { Messages.Add("answer failed: " + ex); form.Close(); }
                }));
            }
        }
    }
}
