/*
 * Checks the rules under the jobs, mostly by running Remove Now on a calendar built from XML and
 * reading the message boxes and the folders that are left. Ui.Calendar resets the settings before
 * each case, so each test sets only the settings it needs. Some tests call methods of the picker
 * and the compare form directly, without opening a modal window.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Duplicate_Appointment_Remover.Properties;
using Xunit;

namespace Duplicate_Appointment_Remover.Tests
{
    /// <summary>The rules that the jobs rest on, related cases grouped.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Opens the configuration window without making it modal, presses Remove Now and disposes
        /// of the window. Any message box is closed by Ui and its text kept in Ui.Messages.
        /// </summary>
        static void RemoveNow(Microsoft.Office.Interop.Outlook.Application application)
        {
            using (var window = Ui.Window(application))
                Ui.Find<Button>(window, "btnRemoveNow").PerformClick();
        }

        [Fact]
        public void Duplicates_AgreeOnCleanedSubject_StartWithinTheSeconds_AndResolvedAttendees()
        {
            var application = Ui.Calendar(Ui.Appointment("Plan!", "09:00:00") + Ui.Appointment("Plan", "09:00:00") +
                Ui.Appointment("Edge", "10:00:00") + Ui.Appointment("Edge", "10:00:02") +
                Ui.Appointment("Far", "11:00:00") + Ui.Appointment("Far", "11:00:03") +
                Ui.Appointment("Meet", "13:00:00", "attendees='Alice Smith'") + Ui.Appointment("Meet", "13:00:00", "attendees='alice@example.com'") +
                Ui.Appointment("Meet", "13:00:00", "attendees='Bob Jones'") + Ui.Appointment("Встреча", "14:00:00") + Ui.Appointment("Обед", "14:00:00") +
                Ui.Appointment("Call", "15:00:00", "attendees='Alice Smith; Bob Jones'") + Ui.Appointment("Call", "15:00:00", "attendees='Carol White'"));
            Settings.Default.cbRequiredAttendees = true;
            Settings.Default.PathsOfFolder = Ui.SavedFolders("Calendar");

            RemoveNow(application);

            Assert.Equal(new[] { "3 Duplicate appointment has been removed from 13 appointments." }, Ui.Messages);
            // Of Plan! and Plan, the appointment with the plain subject is the one kept.
            Assert.Equal(new[] { "Plan", "Edge", "Far", "Far", "Meet", "Meet", "Встреча", "Обед", "Call", "Call" }, Ui.Subjects(Ui.Folder(application, "Test\\Calendar")));
        }

        [Fact]
        public void Move_TakesDuplicatesToTheMoveFolder_NoMoreThanTheMaximum()
        {
            var application = Ui.Calendar(Ui.Appointment("Sync", "09:00:00") + Ui.Appointment("Sync", "09:00:00") +
                Ui.Appointment("Lunch", "12:00:00") + Ui.Appointment("Lunch", "12:00:00") + "<folder name='Dups'/>");
            // Move mode with a maximum of one, so only one of the two duplicate groups is expected
            // to be handled.
            Settings.Default.rbtnDeleteDuplicates = false;
            Settings.Default.rbtnMoveDuplicates = true;
            Settings.Default.txtMoveDuplicates = "\\\\Test\\Calendar\\Dups";
            Settings.Default.txtMaxDuplicates = "1";
            Settings.Default.PathsOfFolder = Ui.SavedFolders("Calendar");

            RemoveNow(application);

            Assert.Equal(new[] { "1 Duplicate appointment has been removed from 4 appointments." }, Ui.Messages);
            // The Sync duplicate is moved into Dups, and both Lunches stay. Dups sits inside
            // Calendar but is not in the saved list.
            Assert.Equal(new[] { "Sync" }, Ui.Subjects(Ui.Folder(application, "Test\\Calendar\\Dups")));
            Assert.Equal(new[] { "Sync", "Lunch", "Lunch" }, Ui.Subjects(Ui.Folder(application, "Test\\Calendar")));
        }

        [Fact]
        public void CompareFields_NeedOneBesidesCategoriesAndRecurrences()
        {
            var check = new SaveEmailsAttachments(Ui.Calendar(""));
            var results = new List<bool>();
            // Each set of ticked fields is one case. The other fields of the eight are cleared
            // through the settings indexer by name.
            foreach (string[] ticked in new[] { new string[0], new[] { "cbCategories" }, new[] { "cbRecurrences" },
                new[] { "cbCategories", "cbRecurrences" }, new[] { "cbCategories", "cbRecurrences", "cbLocation" } })
            {
                foreach (string field in new[] { "cbSubject", "cbLocation", "cbStart", "cbEnd", "cbBody", "cbCategories", "cbRecurrences", "cbRequiredAttendees" })
                    Settings.Default[field] = ticked.Contains(field);
                results.Add(check.ValidateAndFillTheDataTableColumns());
            }
            // Neither categories nor recurrences, alone or together, is enough. Adding location
            // makes the check pass.
            Assert.Equal(new[] { false, false, false, false, true }, results);
        }

        [Fact]
        public void RemoveNow_Refuses_NoField_TheMoveFolderInTheList_NoList_AndAnEmptyFolder()
        {
            var application = Ui.Calendar(Ui.Appointment("Sync", "09:00:00") + Ui.Appointment("Sync", "09:00:00"));
            // Four runs, each expected to stop with one message in order. First, the default
            // fields are on but there is no saved list.
            RemoveNow(application);
            // The list is still missing, yet the message expected is about fields, so the fields
            // are checked before the list.
            Settings.Default.cbSubject = Settings.Default.cbStart = Settings.Default.cbEnd = false;
            RemoveNow(application);
            // Reset, rather than a new mailbox, keeps the calendar and the messages so far.
            Settings.Default.Reset();
            Settings.Default.rbtnDeleteDuplicates = false;
            Settings.Default.rbtnMoveDuplicates = true;
            // The move folder is Calendar, which is also in the list, so the run is refused for
            // Calendar.
            Settings.Default.txtMoveDuplicates = "\\\\Test\\Calendar";
            Settings.Default.PathsOfFolder = Ui.SavedFolders("Tasks", "Calendar");
            RemoveNow(application);
            Settings.Default.Reset();
            // Tasks holds no items, so the run stops with the empty folder message.
            Settings.Default.PathsOfFolder = Ui.SavedFolders("Tasks");
            RemoveNow(application);

            Assert.Equal(new[] { "Please select a folder and then try again.", "You must specify at least one field of data to compare.",
                "Cannot remove duplicate from 'Calendar'.Change the move duplicate folder to continue", "The folder selected is empty." }, Ui.Messages);
            // Both Syncs are still there, so none of the four refused runs removed anything.
            Assert.Equal(2, Ui.Folder(application, "Test\\Calendar").Items.Count);
        }

        [Fact]
        public void FolderList_WrittenByApply_IsReadBackAtLoad_AndBothEmptyFormsMeanNone()
        {
            var application = Ui.Calendar("");
            using (var window = Ui.Window(application))
            {
                Ui.Pick<ChooseFolder>("Test\\Tasks");
                Ui.Find<Button>(window, "btnChooseFolder").PerformClick();
                window.btnApplyChanges.PerformClick();
            }
            var lists = new List<object[]>();
            // The list that Apply saved, then the empty data set in two spellings, one with a
            // space before "/>" and one without.
            foreach (string saved in new[] { Settings.Default.PathsOfFolder, "<NewDataSet />", "<NewDataSet/>" })
            {
                Settings.Default.PathsOfFolder = saved;
                using (var window = Ui.Window(application))
                    lists.Add(Ui.GridRows(window));
            }
            // The saved list is expected to give back the Tasks row, and each empty form an empty
            // grid with no message.
            Assert.Equal(new[] { new object[] { "Tasks" }, new object[0], new object[0] }, lists);
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void PickerTextBoxes_StackNewestFirst_WithoutRepeats_AndCloseUpOnRemoval()
        {
            using (var window = Ui.Window(Ui.Calendar("")))
            using (var picker = new ChooseFolder(new Microsoft.Office.Interop.Outlook.Application(), window.Controls.OfType<DuplicatesAppointment>().Single(), 0, new List<string>()))
            {
                // Adding A, B, C and then B again at index 0 gives C, B, A. A repeated path is
                // neither added twice nor moved to the top.
                foreach (string path in new[] { "\\\\A", "\\\\B", "\\\\C", "\\\\B" })
                    picker.addingTreeNodeDataToTextBox(0, path);
                Assert.Equal(new[] { "\\\\C", "\\\\B", "\\\\A" }, picker.addTextBoxValueForComparingText());
                // Removing B closes the gap, so A moves up behind C.
                picker.removingUnCheckedValueFromTextBoxes("\\\\B");
                Assert.Equal(new[] { "\\\\C", "\\\\A" }, picker.addTextBoxValueForComparingText());
            }
        }

        [Fact]
        public void FolderIcons_FollowTheNameThePathAndItsDepth()
        {
            using (var window = Ui.Window(Ui.Calendar("")))
            using (var picker = new ChooseFolder(new Microsoft.Office.Interop.Outlook.Application(), window.Controls.OfType<DuplicatesAppointment>().Single(), 0, new List<string>()))
            {
                // Inbox keeps its own key by name. A folder below Calendar gets the Calendar key
                // at both depths shown, while a deep folder under Inbox gets Subfolders. The path
                // "PersonalFolders" gets its own key, and an unknown top-level folder gets an
                // empty key.
                Assert.Equal(new[] { "Inbox", "Calendar", "Subfolders", "Calendar", "PersonalFolders", "" }, new[]
                {
                    picker.getFolderTypeKey("Inbox", "\\\\Test\\Inbox"),
                    picker.getFolderTypeKey("Projects", "\\\\Test\\Calendar\\Projects"),
                    picker.getFolderTypeKey("Old", "\\\\Test\\Inbox\\Projects\\Old"),
                    picker.getFolderTypeKey("Old", "\\\\Test\\Calendar\\Projects\\Old"),
                    picker.getFolderTypeKey("Test", "PersonalFolders"),
                    picker.getFolderTypeKey("Misc", "\\\\Test\\Misc"),
                });
            }
        }
    }
}
