// Stand-in for Outlook: the Office command bar types and the add-in interface (Extensibility) that
// the add-in calls. Command bars appear as tool strips in the stand-in's explorer window.
using System;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public enum MsoBarPosition { msoBarLeft = 0, msoBarTop = 1, msoBarRight = 2, msoBarBottom = 3, msoBarFloating = 4, msoBarPopup = 5, msoBarMenuBar = 6 }

    public enum MsoControlType { msoControlCustom = 0, msoControlButton = 1, msoControlEdit = 2, msoControlDropdown = 3, msoControlComboBox = 4, msoControlPopup = 10 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBars
    {
        readonly Form window;

        internal CommandBars(Form window)
        {
            this.window = window;
        }

        /// <summary>
        /// Position, MenuBar and Temporary are ignored in this stub: each bar is a tool strip added
        /// to the window's controls. Office places the bar by Position.
        /// </summary>
        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            // A new bar is hidden until the caller makes it visible, as in Office.
            var strip = new ToolStrip { Name = Convert.ToString(Name), Visible = false };
            window.Controls.Add(strip);
            return new CommandBar(strip);
        }
    }

    public class CommandBar
    {
        readonly ToolStrip strip;

        internal CommandBar(ToolStrip strip)
        {
            this.strip = strip;
            Controls = new CommandBarControls(strip);
        }

        public CommandBarControls Controls { get; private set; }

        public bool Visible
        {
            get { return strip.Visible; }
            set { strip.Visible = value; }
        }
    }

    public class CommandBarControls
    {
        readonly ToolStrip strip;

        internal CommandBarControls(ToolStrip strip)
        {
            this.strip = strip;
        }

        /// <summary>
        /// Every call gives a button in this stub, and Type, Id, Parameter, Before and Temporary
        /// are ignored. In Office, Type picks the kind of control that is made.
        /// </summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            var item = new ToolStripButton();
            strip.Items.Add(item);
            return new CommandBarButton(item);
        }
    }

    public class CommandBarControl
    {
    }

    public class CommandBarButton : CommandBarControl
    {
        readonly ToolStripButton item;

        internal CommandBarButton(ToolStripButton item)
        {
            this.item = item;
            item.Click += delegate
            {
                bool cancelDefault = false;
                if (Click != null) Click(this, ref cancelDefault);
            };
        }

        public string Caption
        {
            get { return item.Text; }
            set { item.Text = value; }
        }

        public event _CommandBarButtonEvents_ClickEventHandler Click;
    }
}

namespace Extensibility
{
    public enum ext_ConnectMode { ext_cm_AfterStartup = 0, ext_cm_Startup = 1, ext_cm_External = 2, ext_cm_CommandLine = 3, ext_cm_Solution = 4, ext_cm_UISetup = 5 }

    public enum ext_DisconnectMode { ext_dm_HostShutdown = 0, ext_dm_UserClosed = 1, ext_dm_UISetupComplete = 2, ext_dm_SolutionClosed = 3 }

    public interface IDTExtensibility2
    {
        void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom);
        void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom);
        void OnAddInsUpdate(ref Array custom);
        void OnStartupComplete(ref Array custom);
        void OnBeginShutdown(ref Array custom);
    }
}
