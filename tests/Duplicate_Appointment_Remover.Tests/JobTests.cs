/*
 * Drives each job of the add-in end to end against an Outlook mailbox built from XML. Each test
 * starts with Ui.Calendar or Ui.Mailbox, which also resets the settings, the message list and the
 * queued answers. It then loads the add-in or opens the configuration window and presses buttons.
 * A modal window blocks the click that opens it, so answers are queued with Ui.Answer or Ui.Pick
 * before that click, and Ui's timer gives each window the first queued answer whose type fits.
 * Values seen inside an answer are copied to locals and asserted after the click returns, because
 * an exception in an answer only adds an "answer failed" message and closes the window.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Duplicate_Appointment_Remover.Properties;
using Extensibility;
using Microsoft.Win32;
using TurboAddinMerge;
using Xunit;

namespace Duplicate_Appointment_Remover.Tests
{
    /// <summary>One test for each job of the add-in, through its windows as a user works them.</summary>
    public class JobTests
    {
        /// <summary>
        /// Connects the add-in as Outlook does at startup and returns the first item of the only
        /// tool strip in the explorer window. Command bars become tool strips here, so Single
        /// throws unless the add-in made exactly one bar.
        /// </summary>
        static ToolStripItem LoadIntoOutlook(Microsoft.Office.Interop.Outlook.Application application)
        {
            var connect = new Connect();
            // The interface takes custom by ref, so an array variable is needed even though it is
            // empty.
            Array custom = new object[0];
            connect.OnConnection(application, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            connect.OnStartupComplete(ref custom);
            return application.ActiveExplorer().Window.Controls.OfType<ToolStrip>().Single().Items[0];
        }

        [Fact]
        public void LoadIntoOutlook_AddsTheButton_AndResetsSettingsOnceAfterAnUpdate()
        {
            // The registry value "1" and a changed maximum set up the first load after an update.
            // Ui.Calendar resets the settings but not the registry.
            var application = Ui.Calendar("");
            Settings.Default.txtMaxDuplicates = "5";
            Settings.Default.Save();
            Registry.CurrentUser.CreateSubKey("SOFTWARE\\Duplicate Appointment Remover").SetValue("UpdateData", "1");

            // The first load is expected to restore the maximum to its default of 1000 and to move
            // UpdateData from 1 to 2.
            Assert.Equal("Duplicate Appointment Remover", LoadIntoOutlook(application).Text);
            Assert.Equal("1000", Settings.Default.txtMaxDuplicates);
            Assert.Equal("2", new RegeditClass().Read("UpdateData"));

            // The new mailbox resets the settings again, but UpdateData is still 2 from the first
            // load, so the "5" set next must survive. This shows that the reset happens only once
            // per update.
            application = Ui.Calendar("");
            Settings.Default.txtMaxDuplicates = "5";
            LoadIntoOutlook(application);
            Assert.Equal("5", Settings.Default.txtMaxDuplicates);
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void TheButtonOpensTheWindow_FilledFromSettings_WithANewMoveFolder()
        {
            var application = Ui.Calendar("<folder name='Projects'><folder name='Archive'/></folder>");
            Settings.Default.cbSubject = false;
            Settings.Default.cbLocation = true;
            Settings.Default.rbtnMoveDuplicates = true;
            Settings.Default.txtMaxDuplicates = "7";
            Settings.Default.PathsOfFolder = Ui.SavedFolders("Calendar");
            string[] shown = null, seen = null;
            // Queued before the button is clicked, because the click opens this window modally and
            // does not return until the answer presses Cancel.
            Ui.Answer<TurboConfigurationAddIns>(window =>
            {
                // FindForm gives the page form inside the configuration window that holds Remove
                // Now, not the window itself.
                var page = Ui.Find<Button>(window, "btnRemoveNow").FindForm();
                // Lists each control of the page that shows at least in part, and marks any that
                // reaches past the client area as cut off.
                seen = page.Controls.Cast<Control>().Where(c => page.ClientRectangle.IntersectsWith(c.Bounds))
                    .Select(c => c.Name + (page.ClientRectangle.Contains(c.Bounds) ? "" : " cut off")).ToArray();
                // Reads the subject, location and move choices, the maximum and move folder boxes,
                // the folder grid and whether Remove Now is enabled, in the order of the expected
                // array below.
                shown = new[] { "cbSubject", "cbLocation", "rbtnMoveDuplicates" }.Select(n => Ui.Find<ButtonBase>(window, n))
                    .Select(b => b is CheckBox ? ((CheckBox)b).Checked.ToString() : ((RadioButton)b).Checked.ToString())
                    .Concat(new[] { Ui.Find<TextBox>(window, "txtMaxDuplicates").Text, Ui.Find<TextBox>(window, "txtMoveDuplicates").Text })
                    .Concat(Ui.GridRows(window).Cast<string>()).Concat(new[] { Ui.Find<Button>(window, "btnRemoveNow").Enabled.ToString() }).ToArray();
                // Cancel closes the modal window, so the button's click returns and the assertions
                // can run.
                window.btnCancel.PerformClick();
            });

            LoadIntoOutlook(application).PerformClick();

            // Only groupBox1 is expected to show, and to lie fully inside the page.
            Assert.Equal(new[] { "groupBox1" }, seen);
            // With move chosen, the move box is expected to be filled with a new folder under
            // Calendar, written in lower case, while the grid shows the saved Calendar entry.
            Assert.Equal(new[] { "False", "True", "True", "7", "\\\\test\\calendar\\turbo add-ins duplicates", "Calendar", "True" }, shown);
            Assert.NotNull(Ui.Folder(application, "Test\\Calendar\\Turbo Add-ins Duplicates"));
            // A page built on its own after Cancel is expected to show the same saved folder list.
            using (var page = new DuplicatesAppointment(application))
            {
                page.Show();
                Assert.Equal(new[] { "Calendar" }, Ui.GridRows(page));
            }
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void ChooseFolder_ShowsThePath_AndOkAddsItBesideTheFirst()
        {
            var application = Ui.Calendar("<folder name='Projects'/>");
            string shown = null, icon = null;
            ChooseFolder second = null;
            using (var window = Ui.Window(application))
            {
                // Answers the first picker by selecting Calendar and pressing OK. Ui takes answers
                // in order of queueing, so the Answer queued next serves the second click.
                Ui.Pick<ChooseFolder>("Test\\Calendar");
                Ui.Find<Button>(window, "btnChooseFolder").PerformClick();
                Ui.Answer<ChooseFolder>(picker =>
                {
                    // Selecting a node is expected to put its path, with a leading \\ and the
                    // store name, into the first text box.
                    Ui.Select(picker, "Test\\Calendar\\Projects");
                    shown = Ui.Find<TextBox>(picker, "txtOne").Text;
                    icon = Ui.Node(picker, "Test\\Calendar").ImageKey;
                    second = picker;
                    Ui.Find<Button>(picker, "btnOK").PerformClick();
                });
                Ui.Find<Button>(window, "btnChooseFolder").PerformClick();

                Assert.Equal("\\\\Test\\Calendar\\Projects", shown);
                Assert.Equal("Calendar", icon);
                // The earlier choice, Calendar, stays in the picker's boxes below the newly
                // selected Projects, newest first.
                Assert.Equal(new[] { "\\\\Test\\Calendar\\Projects", "\\\\Test\\Calendar" }, second.addTextBoxValueForComparingText());
                // OK is expected to add Projects to the grid after the Calendar row from the first
                // pick.
                Assert.Equal(new[] { "Calendar", "Projects" }, Ui.GridRows(window));
            }
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void ChooseMultiFolder_ChecksTheListedFolders_AndOkMakesTheCheckedOnesTheList()
        {
            var application = Ui.Calendar("");
            Settings.Default.PathsOfFolder = Ui.SavedFolders("Calendar");
            bool restored = false;
            using (var window = Ui.Window(application))
            {
                // The picker is expected to open with the saved folders already checked. Checked
                // is set directly here, unlike the second part, which clicks.
                Ui.Answer<ChooseFolder>(picker =>
                {
                    restored = Ui.Node(picker, "Test\\Calendar").Checked;
                    Ui.Node(picker, "Test\\Tasks").Checked = true;
                    Ui.Node(picker, "Test\\Calendar").Checked = false;
                    Ui.Find<Button>(picker, "btnOK").PerformClick();
                });
                Ui.Find<Button>(window, "btnChooseMultiFolder").PerformClick();

                Assert.True(restored);
                Assert.Equal(new[] { "Tasks" }, Ui.GridRows(window));
            }

            // Eleven folders F1 to F11 under Calendar, one more than the grid is expected to take.
            string[] folders = Enumerable.Range(1, 11).Select(i => "F" + i).ToArray();
            application = Ui.Calendar(string.Concat(folders.Select(f => "<folder name='" + f + "'/>")));
            using (var window = Ui.Window(application))
            {
                Ui.Answer<ChooseFolder>(picker =>
                {
                    // Ui.Click presses each node's check box with the mouse, and F11 is clicked
                    // twice. The grid is expected to keep only F1 to F10, and no message box may
                    // appear.
                    foreach (string folder in folders.Concat(new[] { "F11" }))
                        Ui.Click(picker, "Test\\Calendar\\" + folder);
                    Ui.Find<Button>(picker, "btnOK").PerformClick();
                });
                Ui.Find<Button>(window, "btnChooseMultiFolder").PerformClick();

                Assert.Equal(folders.Take(10), Ui.GridRows(window));
            }
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void DeleteTheEmail_EmptiesTheBoxesTheGridAndTheSavedList()
        {
            var application = Ui.Calendar("");
            Settings.Default.PathsOfFolder = Ui.SavedFolders("Calendar");
            string boxes = null;
            using (var window = Ui.Window(application))
            {
                // Calendar comes from the saved list, and Tasks is selected. The delete button is
                // then expected to empty every text box.
                Ui.Answer<ChooseFolder>(picker =>
                {
                    Ui.Select(picker, "Test\\Tasks");
                    Ui.Find<Button>(picker, "btndeleteEmail").PerformClick();
                    boxes = string.Concat(((ChooseFolder)picker).addTextBoxValueForComparingText());
                    // The picker is closed with Cancel, yet the grid and the saved folder list are
                    // both expected to be empty. So the deletion takes effect at once and is not
                    // undone by Cancel.
                    Ui.Find<Button>(picker, "btnCancel").PerformClick();
                });
                Ui.Find<Button>(window, "btnChooseFolder").PerformClick();

                Assert.Equal("", boxes);
                Assert.Empty(Ui.GridRows(window));
                Assert.Equal("", Settings.Default.PathsOfFolder);
            }
        }

        [Fact]
        public void NewFolder_AsksForANodeFirst_ThenMakesTheFolderUnderIt()
        {
            var application = Ui.Calendar("");
            bool shown = false;
            using (var window = Ui.Window(application))
            {
                Ui.Answer<ChooseFolder>(picker =>
                {
                    // Pressed with no node selected, so the expected "Please select a Node." box
                    // is shown and closed by Ui.
                    Ui.Find<Button>(picker, "btnNewFolder").PerformClick();
                    Ui.Select(picker, "Test\\Calendar");
                    // Queued inside the picker's answer, before the second press, because the new
                    // folder dialog is modal too. Ui's timer keeps ticking while the picker's
                    // modal loop runs.
                    Ui.Answer<NewOlFolder>(dialog =>
                    {
                        Ui.Find<TextBox>(dialog, "txtNameOfFolder").Text = "Holidays";
                        Ui.Find<Button>(dialog, "btnOk").PerformClick();
                    });
                    Ui.Find<Button>(picker, "btnNewFolder").PerformClick();
                    shown = Ui.Node(picker, "Test\\Calendar\\Holidays") != null;
                    Ui.Find<Button>(picker, "btnCancel").PerformClick();
                });
                Ui.Find<Button>(window, "btnChooseFolder").PerformClick();
            }
            Assert.Equal(new[] { "Please select a Node." }, Ui.Messages);
            Assert.True(shown);
            // The new folder is expected to exist in the mailbox as a calendar, not only as a node
            // in the tree.
            Assert.Equal("IPM.Appointment", Ui.Folder(application, "Test\\Calendar\\Holidays").DefaultMessageClass);
        }

        [Fact]
        public void MoveFolderPicker_AsksBeforeANonCalendar_AndCancelChangesNothing()
        {
            // Two stores, each with a Calendar, so a folder from the second store can be chosen
            // for the moved duplicates.
            var application = Ui.Mailbox("<store name='Test'><folder name='Deleted Items'/><folder name='Inbox'/>" +
                "<folder name='Calendar' class='IPM.Appointment'/></store><store name='Other'><folder name='Calendar' class='IPM.Appointment'/></store>");
            using (var window = Ui.Window(application))
            {
                // Ui answers No to the expected question about Inbox not being a calendar.
                Ui.Reply = DialogResult.No;
                // Queued as Form because the move folder picker's class is not named here. Any
                // modal window matches, while message boxes are taken by Ui before the queued
                // answers.
                Ui.Pick<Form>("Test\\Inbox");
                // After the No, the second queued pick, Other\Calendar, is the one expected to
                // reach the move box.
                Ui.Pick<Form>("Other\\Calendar");
                Ui.Find<Button>(window, "btnHDChooseFolder").PerformClick();
                // The second opening is cancelled, which is expected to leave the box and the move
                // choice as the first opening set them.
                Ui.Answer<Form>(dialog => Ui.Find<Button>(dialog, "btnCancel").PerformClick());
                Ui.Find<Button>(window, "btnHDChooseFolder").PerformClick();

                Assert.Equal("\\\\Other\\Calendar", Ui.Find<TextBox>(window, "txtMoveDuplicates").Text);
                Assert.True(Ui.Find<RadioButton>(window, "rbtnMoveDuplicates").Checked);
            }
            Assert.Equal(new[] { "The default item for the folder Inbox is not appointments. Do you want to continue?" }, Ui.Messages);
            // Choosing a move folder is expected to store the move choice in the settings as well.
            Assert.True(Settings.Default.rbtnMoveDuplicates);
        }

        [Fact]
        public void RemoveNow_DeletesAllButOneOfEachGroupForGood_AndSaysHowMany()
        {
            // Six appointments. Two Syncs at 9:00:00 and one at 9:00:01 make one group, because a
            // one-second gap still counts as the same start with the default settings. The two
            // Lunches make another group, and Solo is alone. Keeping one of each removes 2 + 1 =
            // 3.
            var application = Ui.Calendar(Ui.Appointment("Sync", "09:00:00") + Ui.Appointment("Sync", "09:00:00") +
                Ui.Appointment("Sync", "09:00:01") + Ui.Appointment("Lunch", "12:00:00") + Ui.Appointment("Lunch", "12:00:00") +
                Ui.Appointment("Solo", "15:00:00"));
            Settings.Default.PathsOfFolder = Ui.SavedFolders("Calendar");
            using (var window = Ui.Window(application))
                Ui.Find<Button>(window, "btnRemoveNow").PerformClick();

            Assert.Equal(new[] { "3 Duplicate appointment has been removed from 6 appointments." }, Ui.Messages);
            Assert.Equal(new[] { "Sync", "Lunch", "Solo" }, Ui.Subjects(Ui.Folder(application, "Test\\Calendar")));
            // Deleted Items stays empty, so the duplicates are expected to be deleted for good,
            // not moved there.
            Assert.Empty(Ui.Folder(application, "Test\\Deleted Items").Items);
        }

        [Fact]
        public void Apply_WritesTheBoxesIntoTheSettings_AndNeedsAMaximum()
        {
            using (var window = Ui.Window(Ui.Calendar("")))
            {
                var maximum = Ui.Find<TextBox>(window, "txtMaxDuplicates");
                maximum.Text = "25";
                // An empty seconds box is expected to be saved as "0".
                Ui.Find<TextBox>(window, "txtAdvanceSeconds").Text = "";
                Ui.Find<CheckBox>(window, "cbBody").Checked = true;
                window.btnApplyChanges.PerformClick();
                Assert.Equal(new object[] { "25", "0", true }, new object[] { Settings.Default.txtMaxDuplicates, Settings.Default.txtAdvanceSeconds, Settings.Default.cbBody });

                // With the maximum emptied, Apply is expected to refuse, keep "25" and show one
                // message.
                maximum.Text = "";
                window.btnApplyChanges.PerformClick();
                Assert.Equal("25", Settings.Default.txtMaxDuplicates);
                Assert.Equal(new[] { "Please fill maximum duplicates field and Try Again" }, Ui.Messages);

                // OnKeyPress is protected and raises the KeyPress event, so it is called by
                // reflection. Handled then shows which keys the box refuses.
                MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
                // The digit 7 and backspace are let through, and the letter x is refused.
                Assert.Equal(new[] { false, true, false }, "7x\b".Select(c =>
                {
                    var press = new KeyPressEventArgs(c);
                    keyPress.Invoke(maximum, new object[] { press });
                    return press.Handled;
                }));
            }
        }

        [Fact]
        public void Ok_SavesTheSettings_AndTheWindowOpenedAgainShowsThem()
        {
            var application = Ui.Calendar("");
            using (var window = Ui.Window(application))
            {
                Ui.Find<CheckBox>(window, "cbBody").Checked = true;
                // OK is expected to hide the window, not dispose of it, so Visible can still be
                // read.
                window.btnOk.PerformClick();
                Assert.False(window.Visible);
            }
            // Reload throws away unsaved values in memory, so the next window shows only what OK
            // saved.
            Settings.Default.Reload();
            using (var window = Ui.Window(application))
                Assert.True(Ui.Find<CheckBox>(window, "cbBody").Checked);
            // OK is expected to save the maximum unchanged at its default.
            Assert.Equal("1000", Settings.Default.txtMaxDuplicates);
        }

        [Fact]
        public void Cancel_PutsBackTheSettingsAsTheyWereWhenTheWindowOpened()
        {
            using (var window = Ui.Window(Ui.Calendar("")))
            {
                Ui.Find<CheckBox>(window, "cbBody").Checked = true;
                Ui.Find<TextBox>(window, "txtMaxDuplicates").Text = "9";
                Ui.Pick<ChooseFolder>("Test\\Calendar");
                Ui.Find<Button>(window, "btnChooseFolder").PerformClick();
                // Apply is pressed before Cancel, so Cancel must undo values that Apply had
                // already written.
                window.btnApplyChanges.PerformClick();
                window.btnCancel.PerformClick();
                Assert.False(window.Visible);
            }
            Settings.Default.Reload();
            // After Reload, the checkbox, the maximum and the folder list are back to their
            // defaults as saved, so Cancel is expected to save the values from when the window
            // opened.
            Assert.Equal(new object[] { false, "1000", "" }, new object[] { Settings.Default.cbBody, Settings.Default.txtMaxDuplicates, Settings.Default.PathsOfFolder });

            var application = Ui.Calendar("");
            Settings.Default.PathsOfFolder = Ui.SavedFolders("Calendar");
            using (var window = Ui.Window(application))
            {
                // The answer deletes every folder but presses no button. The picker stays open
                // until Ui closes it as unanswered after about five seconds.
                Ui.Answer<ChooseFolder>(picker => Ui.Find<Button>(picker, "btndeleteEmail").PerformClick());
                Ui.Find<Button>(window, "btnChooseMultiFolder").PerformClick();
                window.btnCancel.PerformClick();
            }
            // Cancel on the window is expected to bring back the saved Calendar entry that the
            // deletion in the picker had removed.
            Assert.Contains("<FullPath>\\\\Test\\Calendar</FullPath>", Settings.Default.PathsOfFolder);
        }
    }
}
