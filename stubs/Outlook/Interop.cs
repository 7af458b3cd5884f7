// Stand-in for Outlook: the part of Outlook's object model that the add-in calls, over mailboxes read
// from plain XML files (stubs/mailbox.xml shows the form). It is one running Outlook: every
// Application and every GetNamespace("MAPI") reaches the same session.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderInbox = 6, olFolderCalendar = 9 }

    public enum OlUserPropertyType { olYesNo = 6 }

    public enum OlRecurrenceType { olRecursDaily = 0, olRecursWeekly = 1, olRecursMonthly = 2, olRecursMonthNth = 3, olRecursYearly = 5, olRecursYearNth = 6 }

    public class Application
    {
        static NameSpace session = new NameSpace();
        static Explorer explorer;

        /// <summary>
        /// Starts the one running Outlook anew on a mailbox file; its first store is the default one.
        /// </summary>
        public static void Load(string mailboxFile)
        {
            session = new NameSpace();
            explorer = null;
            session.AddStore(mailboxFile);
        }

        public NameSpace Session { get { return session; } }

        public NameSpace GetNamespace(string Type)
        {
            // Type is ignored and any string gives the session, whereas Outlook supports only
            // "MAPI".
            return session;
        }

        public Explorer ActiveExplorer()
        {
            return explorer ?? (explorer = new Explorer());
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Explorer
    {
        internal readonly Form Window = new Form { Text = "Outlook (stand-in)", Width = 640, Height = 400 };

        internal Explorer()
        {
            CommandBars = new CommandBars(Window);
        }

        public CommandBars CommandBars { get; private set; }
    }

    public class _NameSpace
    {
        static readonly Dictionary<OlDefaultFolders, string> defaultFolderNames = new Dictionary<OlDefaultFolders, string>
        {
            { OlDefaultFolders.olFolderInbox, "Inbox" },
            { OlDefaultFolders.olFolderCalendar, "Calendar" },
            { OlDefaultFolders.olFolderDeletedItems, "Deleted Items" },
        };
        readonly List<Folder> roots = new List<Folder>();
        readonly Dictionary<string, string> addresses = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal _NameSpace()
        {
        }

        public Folders Folders { get { return new Folders(roots, null); } }

        public Stores Stores { get { return new Stores(roots); } }

        public Store DefaultStore { get { return roots[0].store; } }

        /// <summary>
        /// Does nothing in this stub, since the session is already built from the mailbox file;
        /// Outlook logs on to the named profile here.
        /// </summary>
        public void Logon(object Profile, object Password, object ShowDialog, object NewSession)
        {
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            // Finds the folder by its English name among the first store's top folders, so a store
            // whose folders are named otherwise throws; Outlook finds default folders by their
            // role, not their name.
            return roots[0].Folders[defaultFolderNames[FolderType]];
        }

        public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore)
        {
            // EntryIDStore is ignored, and an unknown ID throws InvalidOperationException from
            // First, where Outlook raises a COM error.
            return AllFolders(roots).First(f => f.EntryID == EntryIDFolder);
        }

        public object GetItemFromID(string EntryIDItem, object EntryIDStore)
        {
            // Only appointments carry an EntryID here, so a mail item can never be found, unlike
            // Outlook, which returns any kind of item.
            return AllFolders(roots).SelectMany(f => f.items).OfType<AppointmentItem>().First(a => a.EntryID == EntryIDItem);
        }

        public Recipient CreateRecipient(string RecipientName)
        {
            return new Recipient(RecipientName, addresses);
        }

        /// <summary>
        /// Outlook's Select Folder dialog: the folder tree with OK and Cancel; Cancel gives null.
        /// </summary>
        public MAPIFolder PickFolder()
        {
            using (var dialog = new Form { Text = "Select Folder", Width = 320, Height = 420 })
            {
                var tree = new TreeView { Name = "treeFolders", Dock = DockStyle.Fill, HideSelection = false };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                var cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                dialog.Controls.AddRange(new Control[] { tree, buttons });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                AddNodes(tree.Nodes, roots);
                tree.ExpandAll();
                MAPIFolder picked = null;
                tree.AfterSelect += (sender, e) => picked = (MAPIFolder)e.Node.Tag;
                return dialog.ShowDialog() == DialogResult.OK ? picked : null;
            }
        }

        /// <summary>
        /// Opens a mailbox file and adds its stores, and its address entries to the address book.
        /// </summary>
        public void AddStore(object Store)
        {
            XElement mailbox = XElement.Load(Convert.ToString(Store));
            foreach (XElement entry in mailbox.Elements("address"))
            {
                addresses[(string)entry.Attribute("name")] = (string)entry.Attribute("address");
                addresses[(string)entry.Attribute("address")] = (string)entry.Attribute("address");
            }
            foreach (XElement element in mailbox.Elements("store"))
            {
                var root = new Folder(this, null, (string)element.Attribute("name"), "IPM.Note");
                root.store = new Store(root, Convert.ToString(Store));
                Fill(root, element);
                roots.Add(root);
            }
        }

        public void RemoveStore(MAPIFolder Folder)
        {
            roots.Remove((Folder)Folder);
        }

        void Fill(MAPIFolder folder, XElement element)
        {
            foreach (XElement child in element.Elements())
            {
                if (child.Name == "folder")
                {
                    Fill(folder.Folders.Add((string)child.Attribute("name"), (string)child.Attribute("class")), child);
                }
                else if (child.Name == "mail")
                {
                    folder.items.Add(new MailItem());
                }
                else if (child.Name == "appointment")
                {
                    folder.items.Add(new AppointmentItem
                    {
                        folder = folder,
                        Subject = (string)child.Attribute("subject"),
                        Location = (string)child.Attribute("location"),
                        Start = (DateTime)child.Attribute("start"),
                        End = (DateTime)child.Attribute("end"),
                        Body = (string)child.Attribute("body"),
                        Categories = (string)child.Attribute("categories"),
                        RequiredAttendees = (string)child.Attribute("attendees"),
                        recurrence = child.Attribute("recurrence") == null ? OlRecurrenceType.olRecursWeekly : (OlRecurrenceType)Enum.Parse(typeof(OlRecurrenceType), (string)child.Attribute("recurrence")),
                    });
                }
            }
        }

        static IEnumerable<MAPIFolder> AllFolders(IEnumerable<MAPIFolder> folders)
        {
            return folders.SelectMany(f => new[] { f }.Concat(AllFolders(f.folders)));
        }

        static void AddNodes(TreeNodeCollection nodes, IEnumerable<MAPIFolder> folders)
        {
            foreach (MAPIFolder folder in folders)
            {
                TreeNode node = nodes.Add(folder.Name);
                node.Tag = folder;
                AddNodes(node.Nodes, folder.folders);
            }
        }
    }

    public class NameSpace : _NameSpace
    {
    }

    public class MAPIFolder
    {
        internal readonly List<Folder> folders = new List<Folder>();
        internal readonly List<object> items = new List<object>();
        internal readonly _NameSpace session;
        internal Store store;
        readonly MAPIFolder parent;

        internal MAPIFolder(_NameSpace session, MAPIFolder parent, string name, string messageClass)
        {
            this.session = session;
            this.parent = parent;
            Name = name;
            DefaultMessageClass = messageClass;
            // A new ID on every load, so IDs never match across runs, unlike Outlook's stored
            // entry IDs.
            EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        public string Name { get; private set; }

        public string EntryID { get; private set; }

        public string DefaultMessageClass { get; private set; }

        /// <summary>The parent folder, or the NameSpace for a store's root folder.</summary>
        public object Parent { get { return (object)parent ?? session; } }

        public string FolderPath { get { return (parent == null ? "\\\\" : parent.FolderPath + "\\") + Name; } }

        public string FullFolderPath { get { return FolderPath; } }

        public Folders Folders { get { return new Folders(folders, this); } }

        public Items Items { get { return new Items(items); } }
    }

    public class Folder : MAPIFolder
    {
        internal Folder(_NameSpace session, MAPIFolder parent, string name, string messageClass)
            : base(session, parent, name, messageClass)
        {
        }
    }

    /// <summary>
    /// A folder's subfolders, or the session's store root folders; enumerating gives a copy.
    /// </summary>
    public class Folders : IEnumerable
    {
        readonly List<Folder> list;
        readonly MAPIFolder owner;

        internal Folders(List<Folder> list, MAPIFolder owner)
        {
            this.list = list;
            this.owner = owner;
        }

        public int Count { get { return list.Count; } }

        public MAPIFolder this[string Name]
        {
            get
            {
                Folder folder = list.FirstOrDefault(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase));
                if (folder == null) throw new COMException("The attempted operation failed. An object could not be found.");
                return folder;
            }
        }

        /// <summary>Adds a folder of the parent's kind unless Type names a message class.</summary>
        public MAPIFolder Add(string Name, object Type)
        {
            if (list.Any(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase)))
                throw new COMException("Cannot create the folder. A folder with that name already exists.");
            // Type is taken as a message class string; Outlook expects an OlDefaultFolders value,
            // which here is not a string and so falls back to the parent's class.
            var folder = new Folder(owner.session, owner, Name, Type as string ?? owner.DefaultMessageClass);
            list.Add(folder);
            return folder;
        }

        public IEnumerator GetEnumerator()
        {
            return list.ToList().GetEnumerator();
        }
    }

    /// <summary>A folder's items; enumerating gives a copy, so items may be moved meanwhile.</summary>
    public class Items : IEnumerable
    {
        readonly List<object> list;

        internal Items(List<object> list)
        {
            this.list = list;
        }

        public int Count { get { return list.Count; } }

        public IEnumerator GetEnumerator()
        {
            return list.ToList().GetEnumerator();
        }
    }

    public class MailItem
    {
    }

    public class AppointmentItem
    {
        internal MAPIFolder folder;
        internal OlRecurrenceType recurrence;

        internal AppointmentItem()
        {
            EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            UserProperties = new UserProperties();
        }

        public string EntryID { get; private set; }
        public string Subject { get; set; }
        public string Location { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Body { get; set; }
        public string Categories { get; set; }
        public string RequiredAttendees { get; set; }
        public UserProperties UserProperties { get; private set; }

        /// <summary>An appointment without recurrence gives Outlook's default, a weekly pattern.</summary>
        public RecurrencePattern GetRecurrencePattern()
        {
            return new RecurrencePattern { RecurrenceType = recurrence };
        }

        /// <summary>
        /// Does nothing in this stub, because property changes take effect at once; Outlook commits
        /// them only on Save.
        /// </summary>
        public void Save()
        {
        }

        /// <summary>Moves the item to Deleted Items; from Deleted Items it is removed for good.</summary>
        public void Delete()
        {
            // Always uses the first store's Deleted Items, even for an item in another store;
            // Outlook uses the Deleted Items of the item's own store.
            MAPIFolder deletedItems = folder.session.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems);
            if (folder == deletedItems)
                folder.items.Remove(this);
            else
                Move(deletedItems);
        }

        public object Move(MAPIFolder DestFldr)
        {
            folder.items.Remove(this);
            DestFldr.items.Add(this);
            folder = DestFldr;
            return this;
        }
    }

    public class RecurrencePattern
    {
        public OlRecurrenceType RecurrenceType { get; internal set; }
    }

    public class UserProperties
    {
        readonly List<UserProperty> list = new List<UserProperty>();

        public UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields, object DisplayFormat)
        {
            // AddToFolderFields and DisplayFormat are ignored here; Outlook can also add the field
            // to the folder.
            var property = new UserProperty { name = Name, type = Type };
            list.Add(property);
            return property;
        }

        /// <summary>The property of that name, or null when the item has none.</summary>
        public UserProperty this[string Name]
        {
            get { return list.FirstOrDefault(p => string.Equals(p.name, Name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class UserProperty
    {
        internal string name;
        internal OlUserPropertyType type;
        object value;

        /// <summary>A yes/no property takes only a boolean, as in Outlook.</summary>
        public object Value
        {
            get { return value; }
            set
            {
                if (type == OlUserPropertyType.olYesNo && !(value is bool)) throw new COMException("Type mismatch.");
                this.value = value;
            }
        }
    }

    /// <summary>Resolves against the address entries of the loaded mailbox files.</summary>
    public class Recipient
    {
        readonly string name;
        readonly Dictionary<string, string> addresses;

        internal Recipient(string name, Dictionary<string, string> addresses)
        {
            this.name = name;
            this.addresses = addresses;
        }

        public bool Resolved { get; private set; }

        public string Address { get; private set; }

        public bool Resolve()
        {
            string address;
            Resolved = addresses.TryGetValue(name.Trim(), out address);
            Address = address;
            return Resolved;
        }
    }

    public class Store
    {
        readonly MAPIFolder root;

        internal Store(MAPIFolder root, string filePath)
        {
            this.root = root;
            FilePath = filePath;
        }

        public string DisplayName { get { return root.Name; } }

        public string FilePath { get; private set; }

        public string StoreID { get { return root.EntryID; } }

        public MAPIFolder GetRootFolder()
        {
            return root;
        }
    }

    public class Stores : IEnumerable
    {
        readonly List<Folder> roots;

        internal Stores(List<Folder> roots)
        {
            this.roots = roots;
        }

        public Store this[string Name]
        {
            get { return roots.First(r => string.Equals(r.Name, Name, StringComparison.OrdinalIgnoreCase)).store; }
        }

        public IEnumerator GetEnumerator()
        {
            return roots.Select(r => r.store).ToList().GetEnumerator();
        }
    }
}
