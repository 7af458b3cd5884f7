using System.Data;

namespace Duplicate_Appointment_Remover
{
    /// <summary>
    /// The folders chosen in ChooseFolder, handed to DuplicatesAppointment.gridrow: one row a
    /// folder, with FullPath and OutLookFolders columns.
    /// </summary>
    public class retriveGridData
    {
        public DataTable dtPaths;
    }
}
