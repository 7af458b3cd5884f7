using System;
using System.Linq;
using System.Windows.Forms;
using Duplicate_Appointment_Remover.Properties;
using Extensibility;
using Microsoft.Win32;
using TurboAddinMerge;
using Xunit;

namespace Duplicate_Appointment_Remover.Tests
{
    public class JobTests
    {
        [Fact]
        public void Job1_LoadIntoOutlook_AddsTheButton_AndResetsSettingsOnceAfterAnUpdate()
        {
            var application = Ui.Calendar("");
            Settings.Default.txtMaxDuplicates = "5";
            Settings.Default.Save();
            Registry.CurrentUser.CreateSubKey("SOFTWARE\\Duplicate Appointment Remover").SetValue("UpdateData", "1");

            var connect = new Connect();
            Array custom = new object[0];
            connect.OnConnection(application, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            connect.OnStartupComplete(ref custom);

            var bar = application.ActiveExplorer().Window.Controls.OfType<ToolStrip>().Single();
            Assert.Equal("Duplicate Appointment Remover", bar.Items.Cast<ToolStripItem>().Single().Text);
            Assert.Equal("1000", Settings.Default.txtMaxDuplicates);
            Assert.Equal("2", new RegeditClass().Read("UpdateData"));
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void Job3_ChooseFolder_ShowsPath_AndOkAddsBesideTheFirst()
        {
            var application = Ui.Calendar("<folder name='Projects'/>");
            using (var window = new TurboConfigurationAddIns(application))
            {
                window.Show();
                string shown = null;
                int images = 0;
                foreach (string path in new[] { "Calendar", "Calendar\\Projects" })
                {
                    Ui.Answer<ChooseFolder>(picker =>
                    {
                        var tree = Ui.Find<TreeView>(picker, "treeView1");
                        tree.SelectedNode = FindNode(tree.Nodes, "Test\\" + path);
                        shown = Ui.Find<TextBox>(picker, "txtOne").Text;
                        images = tree.ImageList.Images.Count;
                        Ui.Find<Button>(picker, "btnOK").PerformClick();
                    });
                    Ui.Find<Button>(window, "btnChooseFolder").PerformClick();
                }
                Assert.Equal("\\\\Test\\Calendar\\Projects", shown);
                Assert.Equal(15, images);
                var grid = Ui.Find<DataGridView>(window, "dgvOutlookFolder");
                Assert.Equal(new[] { "Calendar", "Projects" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray());
            }
            Assert.Empty(Ui.Messages);
        }

        static TreeNode FindNode(TreeNodeCollection nodes, string fullPath)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.FullPath == fullPath) return node;
                TreeNode found = FindNode(node.Nodes, fullPath);
                if (found != null) return found;
            }
            return null;
        }
    }
}
