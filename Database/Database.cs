/*
 * Wraps one OLE DB connection to a Jet database file whose folder is read from the registry, and
 * gives typed reads and writes for users, projects, plans, observations and images, plus bulk
 * status updates and priority normalization. All queries go through one shared command object that
 * each method reconfigures (text or stored procedure, parameters) and most set back to plain text
 * afterwards, so calls must not overlap. Connect or ConnectNoConstraints must run first; Connect
 * also reads each constraint plug-in's parameter table into parallel arrays. Reads and writes run
 * through retry helpers that try up to RETRY_COUNT times with RETRY_DELAY pauses. Additions,
 * deletions and bulk changes are announced through OnObjectChange.
 */
namespace ALRINO.Scheduler
{
    using System;
    using System.Collections;
    using System.Data;
    using Jet.OleDb;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Microsoft.Win32;

    [Serializable, GuidAttribute("1D5229D3-E0F7-35FE-A73C-F448B40C71C0")]
    public class Database
    {
        // Each enum must appear in this order
        public enum ObjectTypeValue { User, Project, Plan, Observation, Image };
        /// <summary>
        /// Addition is 0 and Deletion is 1, while Modification is pinned to 3, so no member has the
        /// value 2.
        /// </summary>
        public enum ChangeTypeValue { Addition, Deletion, Modification = 3 };

        [Serializable]
        public class ChangeEventArgs : EventArgs
        {
            private ChangeTypeValue m_ChgType;
            private ObjectTypeValue m_ObjType;
            private int m_ID;

            public ChangeEventArgs(ObjectTypeValue ObjectType, ChangeTypeValue ChangeType, int ID)
            {
                m_ObjType = ObjectType;
                m_ChgType = ChangeType;
                m_ID = ID;
            }
            public ChangeTypeValue ChangeType
            {
                get
                {
                    return m_ChgType;
                }
            }
            public ObjectTypeValue ObjectType
            {
                get
                {
                    return m_ObjType;
                }
            }
            public int ID
            {
                get
                {
                    return m_ID;
                }
            }
        }

        /// <summary>
        /// Lowest value accepted from the Constants table's Version column; ConnectNoConstraints
        /// throws when the stored version is below it.
        /// </summary>
        private const float REQ_VERSION = 2.7f;
        /// <summary>
        /// Number of attempts each Safe* helper and NominalTimesForRunningObservations makes before
        /// giving up and throwing.
        /// </summary>
        public const int RETRY_COUNT = 10;
        /// <summary>
        /// Pause in milliseconds passed to Thread.Sleep after each failed attempt, and between
        /// close attempts in Disconnect.
        /// </summary>
        public const int RETRY_DELAY = 500;

        // Database connection variables
        private string m_ConstraintPath;
        /// <summary>
        /// Install folder read from the registry; both the database file name and the plug-in
        /// folder are built from it.
        /// </summary>
        private string m_DatabasePath;
        private string m_DatabaseFileName;
        /// <summary>
        /// Null whenever no transaction is open; BeginTransaction, CommitTransaction and
        /// RollbackTransaction keep it in step with m_CMD.Transaction.
        /// </summary>
        private OleDbTransaction m_Transaction;
        private float m_Version;
        private OleDbConnection m_DB;
        /// <summary>
        /// The single command object shared by every query in the class; each method rewrites its
        /// CommandType, CommandText and Parameters, so one call must finish before another starts.
        /// </summary>
        private OleDbCommand m_CMD;
        /// <summary>
        /// Project listing and new-project insertion use this ID; 0 means no user filter in
        /// Projects.
        /// </summary>
        private int m_CurrentUserID;

        // Constraint info - read from database at connection time
        private short m_NumConstraints;
        /// <summary>
        /// Parallel arrays indexed by plug-in position; the jagged ones are further indexed by
        /// parameter position. They stay null unless Connect has run, since ConnectNoConstraints
        /// never fills them.
        /// </summary>
        private string[] m_ConstraintNames;
        private short[] m_ConstraintParamCounts;
        private string[][] m_ConstraintParamNames;
        private Type[][] m_ConstraintParamTypes;
        private string[][] m_ConstraintParamTypeStrings;

        // Constructor
        public Database()
        {
            m_DB = null;
            m_Transaction = null;
            // Placeholder text reported by DatabaseFileName and Path until a connection sets the
            // real file name; Disconnect restores it.
            m_DatabaseFileName = "not connected";
        }

        // Destructor
        ~Database()
        {
            // A pending transaction is rolled back before the connection is closed, so uncommitted
            // work is discarded rather than left open on a closing connection.
            if (m_DB != null)
            {
                // Abort any incomplete database transaction
                if (m_Transaction != null)
                {
                    m_Transaction.Rollback();
                }

                // Close database connection
                this.Disconnect();
            }
        }

        // Properties
        public string DatabaseFileName
        {
            get
            {
                return m_DatabaseFileName;
            }
        }
        /// <summary>
        /// Returns the full database file name, the same value as DatabaseFileName, not the install
        /// folder.
        /// </summary>
        public string Path
        {
            get
            {
                return m_DatabaseFileName;
            }
        }
        public OleDbConnection Connection
        {
            get
            {
                return m_DB;
            }
        }
        public OleDbCommand Command
        {
            get
            {
                return m_CMD;
            }
        }
        public OleDbTransaction Transaction
        {
            get
            {
                return m_Transaction;
            }
        }
        public float Version
        {
            get
            {
                return m_Version;
            }
        }
        /// <summary>
        /// Setting this changes which projects Projects returns and which user a project created by
        /// AddNewProject is assigned to.
        /// </summary>
        public int CurrentUser
        {
            get
            {
                return m_CurrentUserID;
            }
            set
            {
                m_CurrentUserID = value;
            }
        }
        public short NumConstraints { get { return m_NumConstraints; } }
        public string[] ConstraintNames { get { return m_ConstraintNames; } }
        public short[] ConstraintParamCounts { get { return m_ConstraintParamCounts; } }
        public string[][] ConstraintParamNames { get { return m_ConstraintParamNames; } }
        public Type[][] ConstraintParamTypes { get { return m_ConstraintParamTypes; } }
        public string[][] ConstraintParamTypeStrings { get { return m_ConstraintParamTypeStrings; } }

        // Event handling
        public delegate void ChangeEventHandler(object sender, ChangeEventArgs e);
        /// <summary>
        /// Raised by FireChangeEvent after additions, deletions and bulk updates; OnPlanCompletion
        /// is raised only through FirePlanCompletionEvent.
        /// </summary>
        public event ChangeEventHandler OnObjectChange;
        public event ChangeEventHandler OnPlanCompletion;
        public void FireChangeEvent(ChangeEventArgs e)
        {
            // The null check is needed because invoking an event with no subscribers would throw a
            // NullReferenceException.
            if (OnObjectChange != null) OnObjectChange(this, e);
        }
        public void FirePlanCompletionEvent(ChangeEventArgs e)
        {
            if (OnPlanCompletion != null) OnPlanCompletion(this, e);
        }

        // Database connection
        public void ConnectNoConstraints()
        {
            // Get database directory from the registry
            using (RegistryKey AcpScheduler = Registry.LocalMachine.OpenSubKey(@"Software\Telvetia\ACP Scheduler"))
            {
                // The assignment inside the condition stores the InstallPath value; a missing key
                // or an empty value means the scheduler has not set up its folder, and the
                // connection stops here.
                if ((AcpScheduler == null) || ((m_DatabasePath = (string)AcpScheduler.GetValue("InstallPath", "")) == ""))
                {
                    throw (new Exception("You must run the Scheduler engine at least once " +
                        "before using the browser"));
                }
            }
            m_ConstraintPath = System.IO.Path.Combine(m_DatabasePath, "ConstraintPlugIns");
            // Both names derive from the install folder: plug-in DLLs live in its
            // ConstraintPlugIns subfolder and the data file is SchedulerData.mdb beside them.
            m_DatabaseFileName = System.IO.Path.Combine(m_DatabasePath, "SchedulerData.mdb");

            // Open the database connection
            string cs =
                "Provider=Microsoft.Jet.OLEDB.4.0;" +
                "Data Source=" + m_DatabaseFileName + ";" +
                "Mode=Share Deny None;Jet OLEDB:Engine Type=5;" +
                "Jet OLEDB:Database Locking Mode=1;" +
                "Jet OLEDB:Global Partial Bulk Ops=2;" +
                "Jet OLEDB:Global Bulk Transactions=2;" +
                @"Jet OLEDB:Registry Path=Software\Telvetia\ACP Scheduler\DBSettings";
            // The Jet 4.0 provider opens the file with Share Deny None so other processes can open
            // it too, and the Registry Path setting directs the engine to a registry key for
            // further settings.
            m_DB = new OleDbConnection(cs);
            m_DB.Open();
            // Created once and bound to the connection; every later method reuses this object
            // instead of creating its own command.
            m_CMD = new OleDbCommand();
            m_CMD.Connection = m_DB;
            m_CMD.CommandType = CommandType.Text;

            // Check database version
            m_CMD.CommandText = "SELECT TOP 1 Version FROM Constants;";
            // The unboxing cast succeeds only if the column's value comes back as a Single; the
            // version gate runs before anything else is read.
            m_Version = (float)SafeExecuteScalar(m_CMD);
            if (m_Version < REQ_VERSION)
            {
                throw (new Exception("Database version mismatch"));
            }

            // Get the ID of the first user in the database
            ArrayList UserList = Users();
            if (UserList.Count == 0)
            {
                m_CurrentUserID = 0;
            }
            else
            {
                m_CurrentUserID = ((User)UserList[0]).ID;
            }

            // Start with no database transaction
            m_Transaction = null;
        }
        /// <summary>
        /// Opens the connection first because plug-in discovery below queries through the command
        /// it creates.
        /// </summary>
        public void Connect()
        {
            ConnectNoConstraints();

            // Get constraint plugin info from the plugin folder
            DirectoryInfo di = new DirectoryInfo(m_ConstraintPath);
            // Every DLL in the plug-in folder counts as one constraint, and the count fixes the
            // size of all the constraint arrays.
            FileInfo[] fi = di.GetFiles("*.dll");
            m_NumConstraints = (short)fi.Length;
            m_ConstraintNames = new string[m_NumConstraints];
            m_ConstraintParamCounts = new short[m_NumConstraints];
            m_ConstraintParamNames = new string[m_NumConstraints][];
            m_ConstraintParamTypes = new Type[m_NumConstraints][];
            m_ConstraintParamTypeStrings = new string[m_NumConstraints][];
            for (int ic = 0; ic < m_NumConstraints; ic++)
            {
                // Get constraint name
                string s = fi[ic].Name.Replace(fi[ic].Extension, "");
                // The table name comes from the file name: for example MoonConstraint.dll loses
                // its extension to give MoonConstraint, this pattern strips the trailing
                // Constraint to give Moon, and the query below reads Moon_Constraint.
                Regex r = new Regex("Constraint$");
                s = r.Replace(s, "");
                m_ConstraintNames[ic] = s;

                // Open a table with only one row
                m_CMD.CommandText = "SELECT TOP 1 * FROM " + s + "_Constraint;";
                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = m_CMD;
                DataSet ds = new DataSet();
                // Fill builds the table's columns even when the query returns no rows, so TOP 1 is
                // enough to learn the schema; a missing table makes Fill throw and aborts Connect.
                da.Fill(ds);
                DataTable dt = ds.Tables[0];

                // Determine the number, names, types, and type names
                // of the constraint parameters
                short paramCount = m_ConstraintParamCounts[ic] = (short)(dt.Columns.Count - 1);
                m_ConstraintParamNames[ic] = new string[paramCount];
                m_ConstraintParamTypes[ic] = new Type[paramCount];
                m_ConstraintParamTypeStrings[ic] = new string[paramCount];
                for (int ip = 0; ip < paramCount; ip++)
                {
                    int colIndex = ip + 1;
                    m_ConstraintParamNames[ic][ip] = dt.Columns[colIndex].ColumnName;
                    m_ConstraintParamTypes[ic][ip] = dt.Columns[colIndex].DataType;
                    // Maps the column's .NET type to a display name; types not listed here leave
                    // that entry null.
                    switch (m_ConstraintParamTypes[ic][ip].Name)
                    {
                        case "Int32":
                            {
                                m_ConstraintParamTypeStrings[ic][ip] = "Integer";
                                break;
                            }
                        case "Int16":
                            {
                                m_ConstraintParamTypeStrings[ic][ip] = "Integer";
                                break;
                            }
                        case "Double":
                            {
                                m_ConstraintParamTypeStrings[ic][ip] = "Decimal";
                                break;
                            }
                        case "String":
                            {
                                m_ConstraintParamTypeStrings[ic][ip] = "String";
                                break;
                            }
                        case "Boolean":
                            {
                                m_ConstraintParamTypeStrings[ic][ip] = "True/False";
                                break;
                            }
                        case "Byte":
                            {
                                // A TINYINT column, which CreateExtensionTable creates for the
                                // type name sky, reads back as Byte, so it maps to Sky here.
                                m_ConstraintParamTypeStrings[ic][ip] = "Sky";
                                break;
                            }
                        // Ignore other cases
                    }
                }
            }
        }
        /// <summary>
        /// Clears the command first, then tries up to five times to close the connection,
        /// swallowing errors from Close.
        /// </summary>
        public void Disconnect()
        {
            m_CMD = null;
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    // The loop exits as soon as the connection is already closed or absent; after
                    // a successful Close the next pass sees Closed and breaks, following one
                    // pause.
                    if (m_DB != null && m_DB.State != ConnectionState.Closed)
                    {
                        m_DB.Close();
                    }
                    else
                    {
                        break;
                    }
                }
                // Ignore errors
                catch
                {
                }
                // Runs after each pass that did not break, whether Close threw or succeeded.
                Thread.Sleep(RETRY_DELAY);
            }
            m_DB = null;
            m_DatabaseFileName = "not connected";
        }
        /// <summary>
        /// Only one transaction at a time is allowed; a second call without commit or rollback
        /// throws.
        /// </summary>
        public void BeginTransaction()
        {
            if (m_Transaction != null)
            {
                throw (new ApplicationException("Transaction already in progress"));
            }
            m_Transaction = m_DB.BeginTransaction();
            // The shared command must carry the transaction, since the OLE DB provider rejects
            // commands on a connection with a pending transaction unless they are enlisted in it.
            m_CMD.Transaction = m_Transaction;
        }
        public void CommitTransaction()
        {
            if (m_Transaction == null)
            {
                throw (new ApplicationException("No transaction in progress"));
            }
            // After commit both the field and the command's Transaction are cleared, so
            // BeginTransaction can be called again.
            m_Transaction.Commit();
            m_CMD.Transaction = null;
            m_Transaction = null;
        }
        public void RollbackTransaction()
        {
            if (m_Transaction == null)
            {
                throw (new ApplicationException("No transaction in progress"));
            }
            // Mirrors CommitTransaction: discards the work, then clears both references so a new
            // transaction can begin.
            m_Transaction.Rollback();
            m_CMD.Transaction = null;
            m_Transaction = null;
        }

        /// <summary>
        /// Single-row lookups follow one pattern: switch to a stored procedure, add the key
        /// parameter, read one row, hand the positioned reader to the entity constructor, then
        /// close the reader, clear parameters and return to text mode.
        /// </summary>
        public Image Image(int ID)
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectImageByID";
            // OLE DB passes stored-procedure parameters by position, not by name, so the order of
            // Add calls is what binds them.
            m_CMD.Parameters.Add("ImageID", OleDbType.Integer).Value = ID;
            OleDbDataReader drdr = SafeReadOneRow(m_CMD);
            Image I = new Image(drdr, this);
            // The reader must be closed before the shared command runs again, since an open reader
            // ties up the connection.
            drdr.Close();
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
            return(I);
        }

        public Observation Observation(int ID)
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectObservationByID";
            m_CMD.Parameters.Add("ObservationID", OleDbType.Integer).Value = ID;
            OleDbDataReader drdr = SafeReadOneRow(m_CMD);
            Observation O = new Observation(drdr, this);
            drdr.Close();
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
            return (O);
        }

        /// <summary>
        /// Uses a procedure with no parameters, so there is nothing to clear afterwards.
        /// </summary>
        public Observation ObservationToAcquire // Read-only
        {
            get
            {
                m_CMD.CommandType = CommandType.StoredProcedure;
                m_CMD.CommandText = "SelectObservationToAcquire";
                OleDbDataReader drdr = SafeReadOneRow(m_CMD);
                Observation O = new Observation(drdr, this);
                drdr.Close();
                m_CMD.CommandType = CommandType.Text;
                return (O);
            }
        }

        public Plan Plan(int ID)
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectPlanByID";
            m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = ID;
            OleDbDataReader drdr = SafeReadOneRow(m_CMD);
            Plan P = new Plan(drdr, this);
            drdr.Close();
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
            return (P);
        }
        /// <summary>
        /// List reads hand the shared command to SafeReadListPlan, which builds one Plan per row
        /// and retries the whole read on failure.
        /// </summary>
        public ArrayList Plans()
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectAllPlans";
            ArrayList plans = SafeReadListPlan(m_CMD);
            m_CMD.CommandType = CommandType.Text;
            return (plans);
        }
        public ArrayList Plans(Plan.StatusValue Status)
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectPlansByStatus";
            // The status enum is sent as a SmallInt, so its value must fit in 16 bits.
            m_CMD.Parameters.Add("Status", OleDbType.SmallInt).Value = (short) Status;
            ArrayList plans = SafeReadListPlan(m_CMD);
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
            return (plans);
        }
        public ArrayList PendingPlansWithNoTimeSpan()
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectPendingPlansWithNoTimeSpan";
            ArrayList plans = SafeReadListPlan(m_CMD);
            m_CMD.CommandType = CommandType.Text;
            return (plans);
        }
        public ArrayList PendingPlansWithRunAtTime()
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectPendingPlansWithRunAtTime";
            ArrayList plans = SafeReadListPlan(m_CMD);
            m_CMD.CommandType = CommandType.Text;
            return (plans);
        }
        /// <summary>
        /// Same parameter shape as Plans(Status), but the procedure selects plans whose status
        /// differs from the given one.
        /// </summary>
        public ArrayList PlansExcept(Plan.StatusValue Status)
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectPlansExceptStatus";
            m_CMD.Parameters.Add("Status", OleDbType.SmallInt).Value = (short) Status;
            ArrayList plans = SafeReadListPlan(m_CMD);
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
            return (plans);
        }
        public ArrayList PlansForMonitorMode(DateTime NextSunrise)
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectPlansForMonitorMode";
            // The time is sent as an OLE DB Date parameter to the procedure.
            m_CMD.Parameters.Add("NextSunrise", OleDbType.Date).Value = NextSunrise;
            ArrayList plans = SafeReadListPlan(m_CMD);
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
            return (plans);
        }
        public int NumRunningPlans // Read-only
        {
            get
            {
                m_CMD.CommandType = CommandType.StoredProcedure;
                m_CMD.CommandText = "CountRunningPlans";
                // The unboxing cast requires the count to come back as a 32-bit integer.
                int NumRunningPlans = (int)SafeExecuteScalar(m_CMD);
                m_CMD.CommandType = CommandType.Text;
                return (NumRunningPlans);
            }
        }

        /// <summary>
        /// Returns boxed int IDs in an ArrayList, read from the first column of each row by
        /// SafeReadListInt.
        /// </summary>
        public ArrayList DirtyImageIDs
        {
            get
            {
                m_CMD.CommandType = CommandType.StoredProcedure;
                m_CMD.CommandText = "SelectDirtyImageIDs";
                ArrayList imageIDs = SafeReadListInt(m_CMD);
                m_CMD.CommandType = CommandType.Text;
                return (imageIDs);
            }
        }
        public ArrayList DirtyObservationIDs
        {
            get
            {
                m_CMD.CommandType = CommandType.StoredProcedure;
                m_CMD.CommandText = "SelectDirtyObservationIDs";
                ArrayList observationIDs = SafeReadListInt(m_CMD);
                m_CMD.CommandType = CommandType.Text;
                return (observationIDs);
            }
        }
        public ArrayList DirtyPlanIDs
        {
            get
            {
                m_CMD.CommandType = CommandType.StoredProcedure;
                m_CMD.CommandText = "SelectDirtyPlanIDs";
                ArrayList planIDs = SafeReadListInt(m_CMD);
                m_CMD.CommandType = CommandType.Text;
                return (planIDs);
            }
        }

        public Project Project(int ID)
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectProjectByID";
            m_CMD.Parameters.Add("ProjectID", OleDbType.Integer).Value = ID;
            OleDbDataReader drdr = SafeReadOneRow(m_CMD);
            Project R = new Project(drdr, this);
            drdr.Close();
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
            return (R);
        }
        /// <summary>
        /// With a current user ID above 0 only that user's projects are listed; with 0 every
        /// project is returned.
        /// </summary>
        public ArrayList Projects()
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            if (m_CurrentUserID > 0)
            {
                m_CMD.Parameters.Add("UserID", OleDbType.Integer).Value = (short) m_CurrentUserID;
                m_CMD.CommandText = "SelectProjectsByUserID";
            }
            else
            {
                m_CMD.CommandText = "SelectAllProjects";
            }
            ArrayList projects = SafeReadListProject(m_CMD);
            // Clearing is needed only on the filtered path but is harmless when no parameter was
            // added.
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
            return (projects);
        }

        public User User(int ID)
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectUserByID";
            m_CMD.Parameters.Add("UserID", OleDbType.Integer).Value = ID;
            OleDbDataReader drdr = SafeReadOneRow(m_CMD);
            User U = new User(drdr, this);
            drdr.Close();
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
            return (U);
        }
        public ArrayList Users()
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectAllUsers";
            ArrayList users = SafeReadListUser(m_CMD);
            m_CMD.CommandType = CommandType.Text;
            return (users);
        }
        /// <summary>
        /// One row of nominal timing: observation name, plan name, start and end, read by position
        /// from columns 0 to 3.
        /// </summary>
        public struct ObsNominalTimes
        {
            public string ObservationName;
            public string PlanName;
            public DateTime StartTime;
            public DateTime EndTime;
        }
        /// <summary>
        /// Retries like the Safe* helpers but inline; a NULL in any of the four columns makes
        /// GetString or GetDateTime throw, which counts as a failed attempt.
        /// </summary>
        public ArrayList NominalTimesForRunningObservations()
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectNominalTimesForRunningObservations";
            OleDbDataReader drdr = null;
            ArrayList times = new ArrayList();
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    drdr = m_CMD.ExecuteReader();
                    while (drdr.Read())
                    {
                        ObsNominalTimes obsNominalTimes;
                        obsNominalTimes.ObservationName = drdr.GetString(0);
                        obsNominalTimes.PlanName = drdr.GetString(1);
                        obsNominalTimes.StartTime = drdr.GetDateTime(2);
                        obsNominalTimes.EndTime = drdr.GetDateTime(3);
                        times.Add(obsNominalTimes);
                    }
                    drdr.Close();
                    break;
                }
                catch (Exception)
                {
                    // On the last attempt the loop throws a fixed message at once, without
                    // sleeping and without the underlying error text.
                    if (i == RETRY_COUNT - 1)
                    {
                        throw new Exception("Database reading failed");
                    }
                    if (drdr != null)
                    {
                        drdr.Close();
                    }
                    drdr = null;
                    // Rows gathered before the failure are dropped so the next attempt does not
                    // add them twice.
                    times.Clear();
                    Thread.Sleep(RETRY_DELAY);
                }
            }
            m_CMD.CommandType = CommandType.Text;
            return (times);
        }
        /// <summary>
        /// Returns hours from currentTime to the earliest next plan time, for example 2.5 when that
        /// time is two and a half hours ahead, or a negative number when it is past.
        /// </summary>
        public double HoursToEarliestDeferred(DateTime currentTime)
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectEarliestNextPlanTime";
            double hoursToEarliestDeferred = double.MaxValue;
            try
            {
                // If the procedure yields no date, the cast throws and the catch leaves the result
                // at double.MaxValue; retries exhausted inside SafeExecuteScalar end the same way.
                DateTime earliestNextTime = (DateTime)SafeExecuteScalar(m_CMD);
                TimeSpan TS = earliestNextTime - currentTime;
                hoursToEarliestDeferred = TS.TotalHours;
            }
            catch (Exception)
            {
            }
            return (hoursToEarliestDeferred);
        }

        /// <summary>
        /// Returns a reader on the row with the highest ID in the table, which the AddNew methods
        /// call right after their INSERT to fetch the row just created; on an empty table Max is
        /// DBNull and the cast throws.
        /// </summary>
        public OleDbDataReader GetNewRow(string table)
        {
            m_CMD.CommandType = CommandType.Text;
            m_CMD.CommandText = "SELECT " + " Max(ID) AS NewID FROM " + table + ";";
            int NewID = (int)SafeExecuteScalar(m_CMD);
            m_CMD.CommandText = "SELECT * FROM " + table + " WHERE ID = " + NewID.ToString() + ";";
            OleDbDataReader drdr = SafeReadOneRow(m_CMD);
            return (drdr);
        }
        /// <summary>
        /// Finds the next Sequence number under one parent: for example three observations of plan
        /// 7 with sequences 0, 1 and 2 give 3, and a parent with no children gives 0.
        /// </summary>
        public int GetNextSequence(string Table, string Parent, int ParentID)
        {
            m_CMD.CommandType = CommandType.Text;
            m_CMD.CommandText = "SELECT Count(*)" + " FROM " + Table +
                " WHERE " + Parent + "ID = " + ParentID.ToString() + ";";
            // The count check comes first because Max over zero rows yields no value, which would
            // fail the int cast.
            if ((int)SafeExecuteScalar(m_CMD) > 0)
            {   // get existing Max and increment
                m_CMD.CommandText = "SELECT  Max(Sequence) + 1 AS NxtSeq" +
                    " FROM " + Table +
                    " WHERE " + Parent + "ID = " + ParentID.ToString() +
                    " GROUP BY " + Parent + "ID;";
                return ((int)SafeExecuteScalar(m_CMD));
            }
            // This will be the first object in the series
            return (0);
        }

        /// <summary>
        /// Unlike the other AddNew methods, this one issues no INSERT and fires no event here; the
        /// User constructor that takes only the database is handed the work.
        /// </summary>
        public User AddNewUser()
        {
            User U = new User(this);
            return (U);
        }
        /// <summary>
        /// Inserts a project named New Project for the current user, reads it back through
        /// GetNewRow, then announces the addition with the new ID.
        /// </summary>
        public Project AddNewProject()
        {
            m_CMD.CommandType = CommandType.Text;
            m_CMD.CommandText = "INSERT INTO Project (UserID, Name) " +
                "VALUES (" + m_CurrentUserID.ToString() + ", \"" + "New Project" + "\");";
            SafeExecuteNonQuery(m_CMD);
            OleDbDataReader drdr = GetNewRow("Project");
            Project R = new Project(drdr, this);
            drdr.Close();
            // The event fires only after the row has been read back, so handlers receive the real
            // new ID.
            FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Project, ChangeTypeValue.Addition, R.ID));
            return (R);
        }
        public Plan AddNewPlan(int ProjectID)
        {
            m_CMD.CommandType = CommandType.Text;
            m_CMD.CommandText = "INSERT INTO Plan (ProjectID, Name) " +
                "VALUES (" + ProjectID.ToString() + ", \"" + "New Plan" + "\");";
            SafeExecuteNonQuery(m_CMD);
            OleDbDataReader drdr = GetNewRow("Plan");
            Plan P = new Plan(drdr, this);
            drdr.Close();
            FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan, ChangeTypeValue.Addition, P.ID));
            return (P);
        }
        /// <summary>
        /// The first observation of a plan gets sequence 0 and zero timing values; later ones get
        /// sequence n and timing defaults of 600 and 180.
        /// </summary>
        public Observation AddNewObservation(int PlanID)
        {
            int Sequence = GetNextSequence("Observation", "Plan", PlanID);
            int timeFromPrevious = 0;
            int timingTolerance = 0;
            // Only observations after the first have a predecessor, so only they receive the
            // from-previous defaults.
            if (Sequence > 0)
            {   // set "from previous" parameters as starting point
                timeFromPrevious = 10 * 60;
                timingTolerance = 3 * 60;
            }
            m_CMD.CommandType = CommandType.Text;
            m_CMD.CommandText = "INSERT INTO Observation " +
                "(PlanID, Name, Sequence, TimeFromPrevious, TimingTolerance) " +
                "VALUES (" + PlanID.ToString() + ", \"" + "New Observation" + "\", " +
                Sequence.ToString() + ", " + timeFromPrevious.ToString() + ", " +
                timingTolerance.ToString() + ");";
            SafeExecuteNonQuery(m_CMD);
            OleDbDataReader drdr = GetNewRow("Observation");
            Observation O = new Observation(drdr, this);
            drdr.Close();
            FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Observation, ChangeTypeValue.Addition, O.ID));
            return (O);
        }
        /// <summary>
        /// The Image_ table name is used for both the sequence lookup and the insert; each new
        /// image set is appended after the last one in its observation.
        /// </summary>
        public Image AddNewImage(int ObservationID)
        {
            m_CMD.CommandType = CommandType.Text;
            int Sequence = GetNextSequence("Image_", "Observation", ObservationID);
            m_CMD.CommandText = "INSERT INTO Image_ " +
                "(ObservationID, Name, Sequence) " + "VALUES (" + ObservationID.ToString() +
                ", \"" + "New ImageSet" + "\", " + Sequence.ToString() + ");";
            SafeExecuteNonQuery(m_CMD);
            OleDbDataReader drdr = GetNewRow("Image_");
            Image I = new Image(drdr, this);
            drdr.Close();
            FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Image, ChangeTypeValue.Addition, I.ID));
            return (I);
        }

        /// <summary>
        /// Translates an object type to its table; User and Image map to names ending in an
        /// underscore, the others to their plain names.
        /// </summary>
        private string TableName(ObjectTypeValue objType)
        {
            switch (objType)
            {
                case ObjectTypeValue.User:
                    {
                        return ("User_");
                    }
                case ObjectTypeValue.Project:
                    {
                        return ("Project");
                    }
                case ObjectTypeValue.Plan:
                    {
                        return ("Plan");
                    }
                case ObjectTypeValue.Observation:
                    {
                        return ("Observation");
                    }
                case ObjectTypeValue.Image:
                    {
                        return ("Image_");
                    }
                default:
                    {
                        throw (new Exception("Database.TableName() got unknown type"));
                    }
            }
        }
        /// <summary>
        /// Deletes one row by ID through the Jet DELETE * syntax and fires a Deletion event for it;
        /// DeleteUser, DeleteProject and DeletePlan use it alone, without resequencing.
        /// </summary>
        private void DeleteObject(ObjectTypeValue ObjType, int ID)
        {
            m_CMD.CommandType = CommandType.Text;
            m_CMD.CommandText = "DELETE * FROM " + TableName(ObjType) +
                " WHERE ID = " + ID.ToString() + ";";
            SafeExecuteNonQuery(m_CMD);
            FireChangeEvent(new ChangeEventArgs(ObjType, ChangeTypeValue.Deletion, ID));
        }
        /// <summary>
        /// Renumbers the children of one parent to a gapless run from 0, keeping their current
        /// order: for example sequences 0, 1, 3, 4 after a deletion become 0, 1, 2, 3.
        /// </summary>
        private void Resequence(ObjectTypeValue objType, string ParentIDPrefix, int ParentID)
        {
            m_CMD.CommandType = CommandType.Text;
            m_CMD.CommandText = "SELECT ID, Sequence FROM " + TableName(objType) +
                " WHERE " + ParentIDPrefix + "ID = " + ParentID.ToString() +
                " ORDER BY Sequence;";
            OleDbDataAdapter da = new OleDbDataAdapter();
            da.SelectCommand = m_CMD;
            // The builder attaches to the adapter and generates the UPDATE statement that
            // da.Update needs; it can do so because the SELECT includes the ID key column.
            OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
            DataSet ds = new DataSet();
            da.Fill(ds);
            DataTable dt = ds.Tables[0];
            int newSeq = 0;
            foreach (DataRow drow in dt.Rows)
            {
                // Column 1 is Sequence because the SELECT lists ID first and Sequence second.
                DataColumn dcSeq = dt.Columns[1];
                drow[dcSeq] = newSeq++;
            }
            // Writes back every row whose Sequence value was changed.
            da.Update(ds);
        }
        public void DeleteUser(User U)
        {
            DeleteObject(ObjectTypeValue.User, U.ID);
		}
        public void DeleteProject(Project R)
        {
            DeleteObject(ObjectTypeValue.Project, R.ID);
		}
        public void DeletePlan(Plan P)
        {
            DeleteObject(ObjectTypeValue.Plan, P.ID);
		}
        public void DeleteObservation(Observation O)
        {
            // The parent plan ID is read before deletion because it is needed afterwards for
            // resequencing.
            int parentPlanID = O.PlanID;
            DeleteObject(ObjectTypeValue.Observation, O.ID);
            Resequence(ObjectTypeValue.Observation, "Plan", parentPlanID);  // cleans up holes in sequence caused by deletion

            // set timing constraints of (possibly new) first observation to 0
            m_CMD.CommandType = CommandType.Text;
            // After resequencing, whichever observation now holds sequence 0 has no predecessor,
            // so its timing values are reset; the statement matches rows by Sequence alone.
            m_CMD.CommandText =
                "UPDATE Observation SET TimeFromPrevious = 0, TimingTolerance = 0 WHERE Sequence = 0;";
            SafeExecuteNonQuery(m_CMD);
        }
        public void DeleteImage(Image I)
        {
            // Like DeleteObservation, the parent ID is captured first, but images have no timing
            // values to reset after resequencing.
            int parentObservationID = I.ObservationID;
            DeleteObject(ObjectTypeValue.Image, I.ID);
            Resequence(ObjectTypeValue.Image, "Observation", parentObservationID);  // cleans up holes in sequence caused by deletion
        }

        /// <summary>
        /// Bulk status changes return the affected row count from ExecuteNonQuery and fire one
        /// Modification event with ID 0 for the whole object type.
        /// </summary>
        public int MarkAllProjectsEnabled()
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SetAllProjectsEnabled";
            int Result = SafeExecuteNonQuery(m_CMD);
            m_CMD.CommandType = CommandType.Text;
            FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Project,
                ChangeTypeValue.Modification, 0));
            return (Result);
        }
        public int MarkAllProjectsDisabled()
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SetAllProjectsDisabled";
            int Result = SafeExecuteNonQuery(m_CMD);
            m_CMD.CommandType = CommandType.Text;
            FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Project,
                ChangeTypeValue.Modification, 0));
            return (Result);
        }
        public int MarkAllPlansPending()
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SetAllPlansPending";
            int Result = SafeExecuteNonQuery(m_CMD);
            m_CMD.CommandType = CommandType.Text;
            FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan, 
                ChangeTypeValue.Modification, 0));
            return (Result);
        }
        public int MarkUncompletedPlansPending()
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SetUncompletedPlansPending";
            int Result = SafeExecuteNonQuery(m_CMD);
            m_CMD.CommandType = CommandType.Text;
            FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan, 
                ChangeTypeValue.Modification, 0));
            return (Result);
        }
        /// <summary>
        /// Unlike the other bulk updates, this one fires no change event.
        /// </summary>
        public void ClearAllAcquireNowFlags()
        {
            m_CMD.CommandType = CommandType.Text;
            m_CMD.CommandText = "UPDATE Observation SET AcquireNow = false;";
            SafeExecuteNonQuery(m_CMD);
        }
        /// <summary>
        /// The current time is passed to the procedure as its ClockTime parameter; the return value
        /// is the number of rows the procedure changed.
        /// </summary>
        public int MarkDeferredPlansPending(DateTime CurrentTime)
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SetDeferredPlansPending";
            m_CMD.Parameters.Add("ClockTime", OleDbType.Date).Value = CurrentTime;
            int Result = SafeExecuteNonQuery(m_CMD);
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
            FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan, 
                ChangeTypeValue.Modification, 0));
            return (Result);
        }
		/// <summary>
		/// Fires a single Deletion event with ID 0 rather than one event per deleted plan.
		/// </summary>
		public int DeleteCompletedPlans()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "DeleteCompletedPlans";
			int Result = SafeExecuteNonQuery(m_CMD);
			m_CMD.CommandType = CommandType.Text;
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan, 
				ChangeTypeValue.Deletion, 0));
			return (Result);
		}
        /// <summary>
        /// Computes the mean and minimum base priority, either over all plans or separately per
        /// user, and passes them with each user ID to UpdatePlanPrioritiesForUser; it returns the
        /// number of users, not the number of rows changed.
        /// </summary>
        public int NormalizePriorities(bool perUser)
        {
            // Get user IDs
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectUserIDs";
            ArrayList userIDs = SafeReadListInt(m_CMD);
            if (userIDs.Count == 0)
            {   // no users!  This should never happen, but just in case . . .
                // With no users nothing is updated and no event fires.
                return (0);
            }
            if (!perUser)
            {   // global normalization
                m_CMD.CommandType = CommandType.Text;
                m_CMD.CommandText = "SELECT Avg(BasePriority), Min(BasePriority) FROM Plan;";
                OleDbDataReader drdr = SafeReadOneRow(m_CMD);
                // An empty Plan table gives a NULL average, so the method stops without updating
                // and without firing the event.
                if (drdr.GetValue(0) == DBNull.Value)
                {
                    drdr.Close();
                    return (userIDs.Count);
                }
                float meanPrio = (float)drdr.GetDouble(0);
                // The minimum is read as a 16-bit integer and the average as a double, matching
                // the column and aggregate types the reader returns.
                float minPrio = drdr.GetInt16(1);
                drdr.Close();
                // When every plan has the same base priority the mean equals the minimum; the
                // minimum is then raised by 0.0001 before both are passed on.
                if (meanPrio == minPrio) minPrio += 0.0001f;
                foreach (int userID in userIDs)
                {
                    // Update priorities for the specified user
                    m_CMD.CommandType = CommandType.StoredProcedure;
                    // Parameters from the previous iteration are cleared so each call binds
                    // exactly three, in the positional order UserID, MinPrio, MeanPrio.
                    m_CMD.Parameters.Clear();
                    m_CMD.CommandText = "UpdatePlanPrioritiesForUser";
                    m_CMD.Parameters.Add("UserID", OleDbType.Integer);
                    m_CMD.Parameters.Add("MinPrio", OleDbType.Single);
                    m_CMD.Parameters.Add("MeanPrio", OleDbType.Single);
                    m_CMD.Parameters[0].Value = userID;
                    m_CMD.Parameters[1].Value = minPrio;
                    m_CMD.Parameters[2].Value = meanPrio;
                    SafeExecuteNonQuery(m_CMD);
                }
            }
            else
            {
                // Each user gets statistics over the plans in that user's own projects, so
                // priorities are normalized within each user.
                foreach (int userID in userIDs)
                {
                    User U = this.User(userID);
                    // Get mean and min priorities for the plans in this user's projects
                    m_CMD.CommandType = CommandType.StoredProcedure;
                    m_CMD.Parameters.Clear();
                    m_CMD.CommandText = "SelectPlanBasePriorityStatsByUserID";
                    m_CMD.Parameters.Add("UserID", OleDbType.Integer);
                    m_CMD.Parameters[0].Value = userID;
                    OleDbDataReader drdr = SafeReadOneRow(m_CMD);
                    // A user with no plans yields NULL statistics and is skipped.
                    if (drdr.GetValue(0) != DBNull.Value)
                    {
                        float meanPrio = (float)drdr.GetDouble(0);
                        float minPrio = drdr.GetInt16(1);
                        if (meanPrio == minPrio) minPrio += 0.0001f;
                        // The reader is closed before the update command reuses the shared command
                        // on the same connection.
                        drdr.Close();
                        // Update priorities for the specified user
                        m_CMD.Parameters.Clear();
                        m_CMD.CommandText = "UpdatePlanPrioritiesForUser";
                        m_CMD.Parameters.Add("UserID", OleDbType.Integer);
                        m_CMD.Parameters.Add("MinPrio", OleDbType.Single);
                        m_CMD.Parameters.Add("MeanPrio", OleDbType.Single);
                        m_CMD.Parameters[0].Value = userID;
                        m_CMD.Parameters[1].Value = minPrio;
                        m_CMD.Parameters[2].Value = meanPrio;
                        SafeExecuteNonQuery(m_CMD);
                    }
                    else
                    {   // Nothing to do for this user - w/o this, command object remains in "past end state"
                        // Closing here, too, is required; the reader must not stay open when the
                        // next user's query runs.
                        drdr.Close();
                    }
                }
            }
            // Restores the shared command to parameterless text mode for the next caller.
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
            FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan,
                ChangeTypeValue.Modification, 0));
            return (userIDs.Count);
        }

        /// <summary>
        /// Writes every user through that user's own ExportXml, in the order Users returns them.
        /// </summary>
        public void ExportXml(System.Xml.XmlTextWriter X)
        {
            ArrayList users = this.Users();
            foreach (User U in users)
            {
                U.ExportXml(X);
            }
        }

        /// <summary>
        /// The procedure name is built from the obj argument, for example Plan gives
        /// SetImageDirectoriesForPlan; the path is sent as a BSTR parameter and an Image
        /// Modification event with ID 0 follows.
        /// </summary>
        public void SetFoldersForObject(int ID, string obj, string path)
        {
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SetImageDirectoriesFor" + obj;
            m_CMD.Parameters.Add("ID", OleDbType.Integer).Value = ID;
            m_CMD.Parameters.Add("Path", OleDbType.BSTR).Value = path;
            SafeExecuteNonQuery(m_CMD);
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
            FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Image,
                ChangeTypeValue.Modification, 0));
        }

        // Database utility methods
        // These have no transaction commit/abort because they are not dependent
        //   on database modification
        public OleDbDataReader SafeReadOneRow(OleDbCommand C)
        {
            // Returns an open reader already advanced to the first row; the caller must close it.
            // The result of Read is not checked, so when no row matches the caller gets a reader
            // with no current row.
            OleDbDataReader drdr = null;
            string errMsg = "";
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    drdr = C.ExecuteReader();
                    drdr.Read();
                    return (drdr);
                }
                catch (Exception e)
                {
                    // Only the message of the latest failure is kept; the exception finally thrown
                    // carries that text but not the original exception type.
                    errMsg = e.Message;
					if (drdr != null)
					{
						drdr.Close();
					}
                    drdr = null;
                    // Each failure, including the last, is followed by a pause, so ten failed
                    // attempts spend about five seconds sleeping before the throw.
                    Thread.Sleep(RETRY_DELAY);
                }
            }
            throw new Exception(errMsg);
        }
        /// <summary>
        /// List readers share one shape: execute, build one object per row from the reader, close
        /// and return; any failure closes the reader, discards partial results and retries the
        /// whole query.
        /// </summary>
        public ArrayList SafeReadListImage(OleDbCommand C)
        {
            OleDbDataReader drdr = null;
            string errMsg = "";
            ArrayList objs = new ArrayList();
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    drdr = C.ExecuteReader();
                    while (drdr.Read())
                    {
                        objs.Add(new Image(drdr, this));
                    }
                    drdr.Close();
                    return (objs);
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
					if (drdr != null)
					{
						drdr.Close();
					}
                    drdr = null;
                    // Objects built before the failure are discarded so the retry starts from an
                    // empty list.
                    objs.Clear();
                    Thread.Sleep(RETRY_DELAY);
                }
            }
            throw new Exception(errMsg);
        }
        /// <summary>
        /// Same retry shape as SafeReadListImage, building Observation objects.
        /// </summary>
        public ArrayList SafeReadListObservation(OleDbCommand C)
        {
            OleDbDataReader drdr = null;
            string errMsg = "";
            ArrayList objs = new ArrayList();
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    drdr = C.ExecuteReader();
                    while (drdr.Read())
                    {
                        objs.Add(new Observation(drdr, this));
                    }
                    drdr.Close();
                    return (objs);
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
					if (drdr != null)
					{
						drdr.Close();
					}
                    drdr = null;
                    objs.Clear();
                    Thread.Sleep(RETRY_DELAY);
                }
            }
            throw new Exception(errMsg);
        }
        /// <summary>
        /// Same retry shape, building Plan objects; every plan-list query in this class goes
        /// through it.
        /// </summary>
        public ArrayList SafeReadListPlan(OleDbCommand C)
        {
            OleDbDataReader drdr = null;
            string errMsg = "";
            ArrayList objs = new ArrayList();
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    drdr = C.ExecuteReader();
                    while (drdr.Read())
                    {
                        objs.Add(new Plan(drdr, this));
                    }
                    drdr.Close();
                    return (objs);
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
					if (drdr != null)
					{
						drdr.Close();
					}
                    drdr = null;
                    objs.Clear();
                    Thread.Sleep(RETRY_DELAY);
                }
            }
            throw new Exception(errMsg);
        }
        /// <summary>
        /// Same retry shape, building Project objects.
        /// </summary>
        public ArrayList SafeReadListProject(OleDbCommand C)
        {
            OleDbDataReader drdr = null;
            string errMsg = "";
            ArrayList objs = new ArrayList();
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    drdr = C.ExecuteReader();
                    while (drdr.Read())
                    {
                        objs.Add(new Project(drdr, this));
                    }
                    drdr.Close();
                    return (objs);
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
					if (drdr != null)
					{
						drdr.Close();
					}
                    drdr = null;
                    objs.Clear();
                    Thread.Sleep(RETRY_DELAY);
                }
            }
            throw new Exception(errMsg);
        }
        /// <summary>
        /// Same retry shape, building User objects; ConnectNoConstraints relies on it through
        /// Users.
        /// </summary>
        public ArrayList SafeReadListUser(OleDbCommand C)
        {
            OleDbDataReader drdr = null;
            string errMsg = "";
            ArrayList objs = new ArrayList();
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    drdr = C.ExecuteReader();
                    while (drdr.Read())
                    {
                        objs.Add(new User(drdr, this));
                    }
                    drdr.Close();
                    return (objs);
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
					if (drdr != null)
					{
						drdr.Close();
					}
                    drdr = null;
                    objs.Clear();
                    Thread.Sleep(RETRY_DELAY);
                }
            }
            throw new Exception(errMsg);
        }
        /// <summary>
        /// Collects the first column of each row as a boxed int; the column must hold 32-bit
        /// integers or GetInt32 throws and the read is retried.
        /// </summary>
        public ArrayList SafeReadListInt(OleDbCommand C)
        {
            OleDbDataReader drdr = null;
            string errMsg = "";
            ArrayList objs = new ArrayList();
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    drdr = C.ExecuteReader();
                    while (drdr.Read())
                    {
                        objs.Add(drdr.GetInt32(0));
                    }
                    drdr.Close();
                    return (objs);
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
					if (drdr != null)
					{
						drdr.Close();
					}
                    drdr = null;
                    objs.Clear();
                    Thread.Sleep(RETRY_DELAY);
                }
            }
            throw new Exception(errMsg);
        }
        /// <summary>
        /// Unlike SafeReadOneRow, this checks HasRows and returns null when nothing matched, and it
        /// closes the reader itself.
        /// </summary>
        public Observation SafeReadOptionalObservation(OleDbCommand C)
        {
            OleDbDataReader drdr = null;
            string errMsg = "";
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    drdr = C.ExecuteReader();
                    Observation obs = null;
                    if (drdr.HasRows)
                    {
                        drdr.Read();
                        obs = new Observation(drdr, this);
                    }
                    drdr.Close();
                    return (obs);
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
					if (drdr != null)
					{
						drdr.Close();
					}
                    drdr = null;
                    Thread.Sleep(RETRY_DELAY);
                }
            }
            throw new Exception(errMsg);
        }
        /// <summary>
        /// Same as SafeReadOptionalObservation but builds an Image, returning null when no row
        /// matched.
        /// </summary>
        public Image SafeReadOptionalImage(OleDbCommand C)
        {
            OleDbDataReader drdr = null;
            string errMsg = "";
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    drdr = C.ExecuteReader();
                    Image img = null;
                    if (drdr.HasRows)
                    {
                        drdr.Read();
                        img = new Image(drdr, this);
                    }
                    drdr.Close();
                    return (img);
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
					if (drdr != null)
					{
						drdr.Close();
					}
                    drdr = null;
                    Thread.Sleep(RETRY_DELAY);
                }
            }
            throw new Exception(errMsg);
        }
        /// <summary>
        /// Returns the raw first column of the first row, which may be null or DBNull; callers cast
        /// it themselves.
        /// </summary>
        public object SafeExecuteScalar(OleDbCommand C)
        {
            string errMsg = "";
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    object o = C.ExecuteScalar();
                    return (o);
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
                    Thread.Sleep(RETRY_DELAY);
                }
            }
            throw new Exception(errMsg);
        }
        /// <summary>
        /// Returns the affected row count; a statement that fails every attempt is run RETRY_COUNT
        /// times in total before the throw.
        /// </summary>
        public int SafeExecuteNonQuery(OleDbCommand C)
        {
            string errMsg = "";
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                try
                {
                    int n = C.ExecuteNonQuery();
                    return (n);
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
                    Thread.Sleep(RETRY_DELAY);
                }
            }
            throw new Exception(errMsg);
        }

        /// <summary>
        /// Returns false for a NULL column and sets dt to the current UTC time only because out
        /// parameters must be assigned; callers should rely on the returned flag.
        /// </summary>
        public bool ReadDateTime(OleDbDataReader D, int Field, out DateTime dt)
        {
            object objDT = D.GetValue(Field);
            if (objDT == DBNull.Value)
            {
                dt = DateTime.UtcNow;
                return (false);
            }
            dt = (DateTime)objDT;
            return (true);
        }
        /// <summary>
        /// Pairs with ReadDateTime: an invalid value becomes SQL NULL, a valid one becomes a Jet
        /// literal between # signs in invariant month/day/year hours:minutes:seconds form,
        /// independent of the machine's culture.
        /// </summary>
        public string GetSqlDateTime(DateTime dt, bool valid)
        {
            if (!valid)
            {
                return ("NULL");
            }
            else
            {
                return ("#" + dt.ToString("G", DateTimeFormatInfo.InvariantInfo) + "#");
            }
        }
        /// <summary>
        /// Creates the per-constraint table read by Connect, unless it exists already: an
        /// ObservationID key tied to Observation rows, followed by one NOT NULL column per
        /// definition.
        /// </summary>
        public void CreateExtensionTable(string ConstraintName, string ColumnDefs)
        {
            // ColumnDefs Example = " X = Integer, ;S = String(22), ; Y = Boolean"
            // Empty fields are OK, but single commas are NOT permitted.
            string tableName = ConstraintName + "_Constraint";

            // Check to see if table already exists
            m_CMD.CommandType = CommandType.Text;
            // Existence is probed by selecting the key column; any error from this query is taken
            // to mean the table is missing.
            m_CMD.CommandText = "SELECT ObservationID FROM " + tableName + ";";
            try
            {
                OleDbDataReader drdr = m_CMD.ExecuteReader();
                drdr.Close();
                // It already exists, so do nothing
            }
            catch (Exception)
            {
                // Table doesn't exist, so create it
                m_CMD.CommandType = CommandType.Text;
                // The ObservationID key is created first so that Connect, which skips column 0,
                // sees only the parameter columns after it.
                m_CMD.CommandText = "CREATE TABLE " + tableName +
                    " (ObservationID INTEGER NOT NULL CONSTRAINT OIDIndex PRIMARY KEY);";
                SafeExecuteNonQuery(m_CMD);
                // Cascading update and delete keep each constraint row tied to its observation;
                // deleting an observation also removes its row here.
                m_CMD.CommandText = "ALTER TABLE " + tableName + " ADD CONSTRAINT OID" +
                    ConstraintName +
                    @"FK FOREIGN KEY (ObservationID) REFERENCES Observation (ID) " +
                    "ON UPDATE CASCADE ON DELETE CASCADE;";
                SafeExecuteNonQuery(m_CMD);

                // Add the columns specified
                string[] colDef = ColumnDefs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Definitions are split on commas with empty pieces dropped; for example X =
                // Integer, S = String(22) yields two definitions.
                foreach (string col in colDef)
                {
                    string[] nameType = col.Split('=');
                    // A piece without an equals sign has no type and is skipped.
                    if (nameType.Length < 2) continue;
                    string colSQL = "ALTER TABLE " + tableName + " ADD COLUMN " +
                        nameType[0].Trim() + " ";
                    // Lowercasing makes type names case-insensitive, so String and STRING both
                    // match the string case below.
                    string colType = nameType[1].Trim().ToLower();
                    int displaySize;
                    int strLen = colType.IndexOf('(');
                    if (strLen == -1)
                    {
                        displaySize = 50;
                    }
                    else
                    {
                        int endLen = colType.IndexOf(')');
                        if (endLen == -1)
                        {
                            throw new Exception("Mismatched parentheses in string field size");
                        }
                        // The size is taken between the parentheses: string(22) gives 22 and
                        // leaves string as the type; a non-numeric size makes Convert.ToInt32
                        // throw, and without parentheses the size defaults to 50.
                        displaySize = Convert.ToInt32(colType.Substring(strLen + 1, endLen - strLen - 1));
                        colType = colType.Substring(0, strLen);
                    }
                    // Maps the type name to a Jet column type; Connect later reads these back as
                    // Boolean, Int32, Byte, Double and String, which it shows as True/False,
                    // Integer, Sky, Decimal and String.
                    switch (colType)
                    {
                        case "boolean":
                        case "bool":
                            {
                                colSQL += "BIT";
                                break;
                            }
                        case "integer":
                            {
                                colSQL += "INTEGER";
                                break;
                            }
                        case "sky":
                            {
                                colSQL += "TINYINT";
                                break;
                            }
                        case "double":
                            {
                                colSQL += "FLOAT";
                                break;
                            }
                        case "string":
                            {
                                colSQL += "CHAR(" + displaySize.ToString() + ")";
                                break;
                            }
                        default:
                            {
                                // An unknown type name clears the statement so that column is
                                // skipped instead of sent.
                                colSQL = "";
                                break;
                            }
                    }
                    if (colSQL != "")
                    {
                        // Every added column is NOT NULL, so later inserts into this table must
                        // supply a value for each parameter.
                        colSQL += " NOT NULL;";
                        m_CMD.CommandText = colSQL;
                        SafeExecuteNonQuery(m_CMD);
                    }
                }
            }
        }
    }
}
