/*
 * Plan and Project each wrap one row of the Plan or Project table. Their fields are loaded from a
 * data reader in a fixed column order and written back with UPDATE statements built from those
 * fields. Both borrow the Database's command object for every query: a member sets the command
 * type and text, adds parameters, runs it through one of the Database's Safe helpers, and on
 * normal return leaves it as a Text command with no parameters. Edits made through the setters
 * stay in memory until Update is called, while Refresh, Disable and Resubmit reload the row and
 * overwrite them. Every write raises a Database change event, and XML export and import nest
 * Project, then Plan, then Observation, with imported items always landing disabled.
 */
using System;
using Jet.OleDb;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.Runtime.InteropServices;
using System.Xml;

namespace ALRINO.Scheduler
{
/// <summary>
/// One scheduling plan belonging to a project. It is built from a reader row and can load its
/// observations and parent project on demand.
/// </summary>
public class Plan
{
	private Database	m_DB;
	/// <summary>
	/// Taken from the Database once in the constructor and reused by every query in this class.
	/// Each use must clear its parameters afterwards, or the next query would carry stale ones.
	/// </summary>
	private OleDbCommand	m_CMD;
	protected int		m_ID;
	private int		m_ProjectID;
	private string		m_Name;
	private string		m_Description;
	private short		m_BasePriority;
	private double		m_Priority;
	private bool		m_BestEfforts;
	private short		m_MonitorInterval;
	/// <summary>
	/// Each DateTime field below is paired with a Valid flag. The date only counts when its flag is
	/// true, and the pair travels together into SQL and XML.
	/// </summary>
	private DateTime	m_TimeStamp;
	private bool		m_TimeStampValid;
	private int		m_TimeSpan;
	private DateTime	m_Earliest;
	private bool		m_EarliestValid;
	private DateTime	m_Latest;
	private bool		m_LatestValid;
	private bool		m_RunAtTime;
	private short		m_RetryCount;
	private StatusValue	m_Status;
	private DateTime	m_StartTime;
	private bool		m_StartTimeValid;
	private DateTime	m_CompletionTime;
	private bool		m_CompletionTimeValid;
	private string		m_FailureReason;
	private DateTime	m_DeferralExpires;
	private bool		m_DeferralExpiresValid;
	private DateTime	m_AllowExpires;
	private bool		m_AllowExpiresValid;
	private bool		m_Considered;
	/// <summary>
	/// Set only by callers through Editing; _load and Update both clear it.
	/// </summary>
	private bool		m_Editing;

	/// <summary>
	/// The reader must already be positioned on a Plan row whose columns follow the order _load
	/// expects.
	/// </summary>
	public Plan (OleDbDataReader D, Database DB)
	{
		m_DB = DB;
		m_CMD = m_DB.Command;
		_load (D);
	}

	~Plan ()
	{
		m_CMD = null;
		m_DB = null;
	}

	/// <summary>
	/// Reads columns by position, 0 to 20, so every stored procedure that returns Plan rows must
	/// keep this exact column order. Adding a column means updating every such query and this
	/// method together.
	/// </summary>
	private void _load (OleDbDataReader D)
	{
		m_ID = D.GetInt32(0);
		m_ProjectID = D.GetInt32(1);
		m_Name = D.GetString(2);
		m_Description = D.GetString(3);
		m_BasePriority = D.GetInt16(4);
		m_Priority = D.GetDouble(5);
		// ReadDateTime fills the date through its out parameter, and its return value becomes the
		// matching Valid flag.
		m_TimeStampValid = m_DB.ReadDateTime (D, 6, out m_TimeStamp);
		m_TimeSpan = D.GetInt32(7);
		m_EarliestValid = m_DB.ReadDateTime (D, 8, out m_Earliest);
		m_LatestValid = m_DB.ReadDateTime (D, 9, out m_Latest);
		m_RunAtTime = D.GetBoolean(10);
		m_RetryCount = D.GetInt16(11);
		// The Status column holds the enum's numeric value as a short, Pending being 0 through
		// Disabled being 5.
		m_Status = (StatusValue) D.GetInt16(12);
		m_StartTimeValid = m_DB.ReadDateTime (D, 13, out m_StartTime);
		m_CompletionTimeValid = m_DB.ReadDateTime (D, 14, out m_CompletionTime);
		m_FailureReason = D.GetString(15);
		m_DeferralExpiresValid = m_DB.ReadDateTime (D, 16, out m_DeferralExpires);
		m_Considered =  D.GetBoolean(17);
		m_AllowExpiresValid = m_DB.ReadDateTime (D, 18, out m_AllowExpires);
		m_BestEfforts = D.GetBoolean(19);
		m_MonitorInterval = D.GetInt16(20);
		m_Editing = false;
	}


	public int ID
	{
		get{ return m_ID; }
	}

	public int ProjectID
	{
		get{ return m_ProjectID; }
	}

	public string Name
	{
		set{ m_Name = value; }
		get{ return m_Name; }
	}

	public string Description
	{
		set{ m_Description = value; }
		get{ return m_Description; }
	}

	public short BasePriority
	{
		set{ m_BasePriority = value; }
		get{ return m_BasePriority; }
	}

	public double Priority
	{
		set{ m_Priority = value; }
		get{ return m_Priority; }
	}

	public bool BestEfforts
	{
		set{ m_BestEfforts = value; }
		get{ return m_BestEfforts; }
	}

	public short MonitorInterval
	{
		set{ m_MonitorInterval = value; }
		get{ return m_MonitorInterval; }
	}

	/// <summary>
	/// Assigning a date also marks it valid. The only way to clear a date is to set TimeStampValid
	/// to false; the same pattern holds for every date property below.
	/// </summary>
	public DateTime TimeStamp
	{
		set{ m_TimeStamp = value; m_TimeStampValid = true; }
		get{ return m_TimeStamp; }
	}

	public bool TimeStampValid
	{
		set{ m_TimeStampValid = value; }
		get{ return m_TimeStampValid; }
	}

	public int TimeSpan
	{
		set{ m_TimeSpan = value; }
		get{ return m_TimeSpan; }
	}

	public DateTime Earliest
	{
		set{ m_Earliest = value; m_EarliestValid = true; }
		get{ return m_Earliest; }
	}

	public bool EarliestValid
	{
		set{ m_EarliestValid = value; }
		get{ return m_EarliestValid; }
	}

	public DateTime Latest
	{
		set{ m_Latest = value; m_LatestValid = true; }
		get{ return m_Latest; }
	}

	public bool LatestValid
	{
		set{ m_LatestValid = value; }
		get{ return m_LatestValid; }
	}

	public bool RunAtTime
	{
		set{ m_RunAtTime = value; }
		get{ return m_RunAtTime; }
	}

	public short RetryCount
	{
		set{ m_RetryCount = value; }
		get{ return m_RetryCount; }
	}

	public StatusValue Status
	{
		set{ m_Status = value; }
		get{ return m_Status; }
	}

	public DateTime StartTime
	{
		set{ m_StartTime = value; m_StartTimeValid = true; }
		get{ return m_StartTime; }
	}

	public bool StartTimeValid
	{
		set{ m_StartTimeValid = value; }
		get{ return m_StartTimeValid; }
	}

	public DateTime CompletionTime
	{
		set{ m_CompletionTime = value; m_CompletionTimeValid = true; }
		get{ return m_CompletionTime; }
	}

	public bool CompletionTimeValid
	{
		set{ m_CompletionTimeValid = value; }
		get{ return m_CompletionTimeValid; }
	}

	public string FailureReason
	{
		set{ m_FailureReason = value; }
		get{ return m_FailureReason; }
	}

	public DateTime DeferralExpires
	{
		set{ m_DeferralExpires = value; m_DeferralExpiresValid = true; }
		get{ return m_DeferralExpires; }
	}

	public bool DeferralExpiresValid
	{
		set{ m_DeferralExpiresValid = value; }
		get{ return m_DeferralExpiresValid; }
	}


	public DateTime AllowExpires
	{
		set{ m_AllowExpires = value; m_AllowExpiresValid = true; }
		get{ return m_AllowExpires; }
	}

	public bool AllowExpiresValid
	{
		set{ m_AllowExpiresValid = value; }
		get{ return m_AllowExpiresValid; }
	}


	public bool Considered
	{
		set{ m_Considered = value; }
		get{ return m_Considered; }
	}

	public bool Editing
	{
		set{ m_Editing = value; }
		get{ return m_Editing; }
	}
	
	/// <summary>
	/// Runs a query on every read and returns a fresh list, so callers iterating it more than once
	/// should keep the result.
	/// </summary>
	public ArrayList Observations
	{
		get
		{
			m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectObservationsForPlan";
			m_CMD.Parameters.Add ("PlanID", OleDbType.Integer).Value = m_ID;
			ArrayList	L = m_DB.SafeReadListObservation (m_CMD);
			m_CMD.Parameters.Clear ();
			m_CMD.CommandType = System.Data.CommandType.Text;
			return L;
		}
	}

	public ArrayList RemainingObservations
	{
		get
		{
			m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectRemainingObservationsForPlan";
			m_CMD.Parameters.Add ("PlanID", OleDbType.Integer).Value = m_ID;
			ArrayList	L = m_DB.SafeReadListObservation (m_CMD);
			m_CMD.Parameters.Clear ();
			m_CMD.CommandType = System.Data.CommandType.Text;
			return L;
		}
	}

	public Observation FirstObservation
	{
		get
		{
			m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectFirstObservation";
			m_CMD.Parameters.Add ("PlanID", OleDbType.Integer).Value = m_ID;
			Observation	R = m_DB.SafeReadOptionalObservation (m_CMD);
			m_CMD.Parameters.Clear ();
			m_CMD.CommandType = System.Data.CommandType.Text;
			return R;
		}
	}

	/// <summary>
	/// Unlike ObservationCount, any failure of the query or of the int cast yields 0 here instead
	/// of an exception.
	/// </summary>
	public int FirstObservationSetCount
	{
		get
		{
			m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectFirstObservationSetCount";
			m_CMD.Parameters.Add ("PlanID", OleDbType.Integer).Value = m_ID;
			int	Ret;
			try
			{
				Ret = (int) m_DB.SafeExecuteScalar (m_CMD);
			}
			catch (Exception)
			{
				Ret = 0;
			}
			m_CMD.Parameters.Clear ();
			m_CMD.CommandType = System.Data.CommandType.Text;
			return Ret;
		}
	}

	public Observation NextObservation
	{
		get
		{
			m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectNextObservation";
			m_CMD.Parameters.Add ("PlanID", OleDbType.Integer).Value = m_ID;
			Observation	R = m_DB.SafeReadOptionalObservation (m_CMD);
			m_CMD.Parameters.Clear ();
			m_CMD.CommandType = System.Data.CommandType.Text;
			return R;
		}
	}

	/// <summary>
	/// The scalar is cast straight to int, so a null or non-integer result throws, and the
	/// parameters are then left on the shared command.
	/// </summary>
	public int ObservationCount
	{
		get
		{
			m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
			m_CMD.CommandText = "CountObservationsForPlan";
			m_CMD.Parameters.Add ("PlanID", OleDbType.Integer).Value = m_ID;
			int	Count = (int) m_DB.SafeExecuteScalar (m_CMD);
			m_CMD.Parameters.Clear ();
			m_CMD.CommandType = System.Data.CommandType.Text;
			return Count;
		}
	}

	/// <summary>
	/// Builds a new Project object each time from the row found by m_ProjectID; the row is closed
	/// before returning.
	/// </summary>
	public Project Project
	{
		get
		{
			m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectProjectByID";
			m_CMD.Parameters.Add ("ProjectID", OleDbType.Integer).Value = m_ProjectID;
			OleDbDataReader	R = m_DB.SafeReadOneRow (m_CMD);
			Project	P = new Project (R, m_DB);
			R.Close ();
			m_CMD.Parameters.Clear ();
			m_CMD.CommandType = System.Data.CommandType.Text;
			return P;
		}
	}

	public override string ToString ()
	{
		return m_Name;
	}

	// Updates the data object in the database.
	public void Update (bool SetDirty)
	{
		// Values spliced into the SQL text are formatted under the invariant culture. Without
		// this, a Priority of 1.5 would become "1,5" in some locales and break the comma-separated
		// SET list.
		CultureInfo	SaveCulture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		m_CMD.CommandType = System.Data.CommandType.Text;
		// Only the three free-text columns go in as ? placeholders, and they appear in the same
		// order as the parameters added below: Name, Description, FailureReason. Reordering one
		// without the other would store text in the wrong column.
		m_CMD.CommandText =
			"UPDATE Plan SET " +
			"Name = ?, " +
			"Description = ?, " +
			"BasePriority = " + m_BasePriority.ToString () + ", " +
			"Priority = " + m_Priority.ToString () + ", " +
			"BestEfforts = " + m_BestEfforts.ToString () + ", " +
			"MonitorInterval = " + m_MonitorInterval.ToString () + ", " +
			"TimeStamp_ = " + m_DB.GetSqlDateTime (m_TimeStamp, m_TimeStampValid) + ", " +
			"TimeSpan = " + m_TimeSpan.ToString () + ", " +
			"EarliestTime = " + m_DB.GetSqlDateTime (m_Earliest, m_EarliestValid) + ", " +
			"LatestTime = " + m_DB.GetSqlDateTime (m_Latest, m_LatestValid) + ", " +
			"RunAtTime = " + m_RunAtTime.ToString () + ", " +
			"RetryCount = " + m_RetryCount.ToString () + ", " +
			"Status = " + ((short) m_Status).ToString () + ", " +
			"StartTime = " + m_DB.GetSqlDateTime (m_StartTime, m_StartTimeValid) + ", " +
			"CompletionTime = " + m_DB.GetSqlDateTime (m_CompletionTime, m_CompletionTimeValid) + ", " +
			"FailureReason = ?, " +
			"DeferralExpires = " + m_DB.GetSqlDateTime (m_DeferralExpires, m_DeferralExpiresValid) + ", " +
			"AllowExpires = " + m_DB.GetSqlDateTime (m_AllowExpires, m_AllowExpiresValid) + ", " +
			"Dirty = " + SetDirty.ToString () + ", " +
			"Considered = " + m_Considered.ToString () + " " +
			"WHERE ID=" + m_ID.ToString () + ";";
		m_CMD.Parameters.Add ("Name", OleDbType.VarWChar).Value = m_Name ?? "";
		m_CMD.Parameters.Add ("Description", OleDbType.VarWChar).Value = m_Description ?? "";
		m_CMD.Parameters.Add ("FailureReason", OleDbType.VarWChar).Value = m_FailureReason ?? "";
		// The culture is restored once the text and parameters are built, before the command runs.
		Thread.CurrentThread.CurrentCulture = SaveCulture;
		m_DB.SafeExecuteNonQuery (m_CMD);
		m_CMD.Parameters.Clear ();
		m_Editing = false;
		// Every update raises a modification event. Plans that end up Completed or Failed also
		// raise the separate completion event below.
		m_DB.FireChangeEvent (new Database.ChangeEventArgs (Database.ObjectTypeValue.Plan,
			Database.ChangeTypeValue.Modification, ID));
			
		if (m_Status == StatusValue.Completed || m_Status == StatusValue.Failed)
		{
			m_DB.FirePlanCompletionEvent (new Database.ChangeEventArgs (
				Database.ObjectTypeValue.Plan,
				Database.ChangeTypeValue.Modification, ID));
		}
	}
	
	// Updates the status, failure reason, deferral expiration, and allow expiration.
	public void UpdateStatus ()
	{
		// A narrower write than Update, covering only status, failure reason, the two expiry dates
		// and Considered, and it always marks the row Dirty. The culture switch matters here only
		// for the date formatting.
		CultureInfo	SaveCulture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		m_CMD.CommandType = System.Data.CommandType.Text;
		m_CMD.CommandText =
			"UPDATE Plan SET " +
			"Status = " + ((short) m_Status).ToString () + ", " +
			"FailureReason = ?, " +
			"DeferralExpires = " + m_DB.GetSqlDateTime (m_DeferralExpires, m_DeferralExpiresValid) + ", " +
			"AllowExpires = " + m_DB.GetSqlDateTime (m_AllowExpires, m_AllowExpiresValid) + ", " +
			"Dirty = True, " +
			"Considered = " + m_Considered.ToString () + " " +
			"WHERE ID=" + m_ID.ToString () + ";";
		m_CMD.Parameters.Add ("FailureReason", OleDbType.VarWChar).Value = m_FailureReason ?? "";
		Thread.CurrentThread.CurrentCulture = SaveCulture;
		m_DB.SafeExecuteNonQuery (m_CMD);
		m_CMD.Parameters.Clear ();
		m_DB.FireChangeEvent (new Database.ChangeEventArgs (Database.ObjectTypeValue.Plan,
			Database.ChangeTypeValue.Modification, ID));
			
		if (m_Status == StatusValue.Completed || m_Status == StatusValue.Failed)
		{
			m_DB.FirePlanCompletionEvent (new Database.ChangeEventArgs (
				Database.ObjectTypeValue.Plan,
				Database.ChangeTypeValue.Modification, ID));
		}
	}
	
	// Reload the data on this object from the database.
	public void Refresh ()
	{
		// Reloads every field through _load, so any unsaved in-memory edits are discarded and
		// Editing is reset to false.
		m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
		m_CMD.CommandText = "SelectPlanByID";
		m_CMD.Parameters.Add ("PlanID", OleDbType.Integer).Value = m_ID;
		OleDbDataReader	R = m_DB.SafeReadOneRow (m_CMD);
		_load (R);
		R.Close ();
		m_CMD.Parameters.Clear ();
		m_CMD.CommandType = System.Data.CommandType.Text;
	}

	// Create and initialize a duplicate Plan.
	public Plan Duplicate ()
	{
		// Duplicates into this plan's own project, fetched fresh from the database.
		return Duplicate (Project);
	}

	// Create and initialize a duplicate Plan in the given project.
	[ComVisible (false)]
	public Plan Duplicate(Project R)
	{
		// Splits a trailing counter off the name. "M31 (2)" matches with group 1 = "M31" and group
		// 2 = "2", while plain "M31" does not match and is used whole as the base.
		System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(.+)\s+\((\d+)\)$");
		System.Text.RegularExpressions.Match match = regex.Match(Name);

		string planName = "";
		if (match.Success)
		{
			planName = match.Groups[1].Value.Trim();
		}
		else
		{
			planName = Name;
		}

		// -1 means no plan in the target project has the base name or a numbered form of it, in
		// which case the copy keeps the bare base name.
		int max = -1;

		// With siblings "M31", "M31 (2)" and "M31 (5)", max ends at 5. A plan like "M31x (3)"
		// passes StartsWith but fails the group-1 equality, so it is ignored.
		foreach (Plan X in R.Plans)
		{
			if (X.Name.StartsWith(planName))
			{
				match = regex.Match(X.Name);
				if (match.Success && match.Groups[1].Value.Trim() == planName)
				{
					max = Math.Max(max, int.Parse(match.Groups[2].Value));
				}
				else if (X.Name == planName)
				{
					max = Math.Max(max, 0);
				}
			}
		}

		// Continuing the example, max 5 gives "M31 (6)"; if only "M31" exists, max 0 gives "M31
		// (1)".
		string newName = planName;
		if (max >= 0) {
			newName += " (" + (max + 1).ToString() + ")";
		}
		
		CultureInfo	SaveCulture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		m_CMD.CommandType = System.Data.CommandType.Text;
		// The copy starts Disabled with TimeStamp set to now and takes this plan's scheduling
		// fields. Start, completion, failure and expiry columns are not in the INSERT list.
		m_CMD.CommandText =
			"INSERT INTO Plan (ProjectID, Name, Description, BasePriority, Priority, " +
			"BestEfforts, MonitorInterval, TimeStamp_, EarliestTime, LatestTime, RunAtTime, Status) " +
			"VALUES (" + R.ID.ToString () + "," +
			"?," +
			"?," +
			m_BasePriority.ToString () + "," +
			m_Priority.ToString () + "," +
			m_BestEfforts.ToString () + "," +
			m_MonitorInterval.ToString () + "," +
			m_DB.GetSqlDateTime (DateTime.UtcNow, true) + "," +
			m_DB.GetSqlDateTime (m_Earliest, m_EarliestValid) + "," +
			m_DB.GetSqlDateTime (m_Latest, m_LatestValid) + "," +
			m_RunAtTime.ToString () + "," +
			((int) StatusValue.Disabled).ToString () + ");";
		// Parameter order matches the two ? placeholders: the new name, then the description.
		m_CMD.Parameters.Add ("Name", OleDbType.VarWChar).Value = newName ?? "";
		m_CMD.Parameters.Add ("Description", OleDbType.VarWChar).Value = m_Description ?? "";
		Thread.CurrentThread.CurrentCulture = SaveCulture;
		m_DB.SafeExecuteNonQuery (m_CMD);
		m_CMD.Parameters.Clear ();
		// The new plan is read back through GetNewRow so that P carries the ID the database
		// assigned.
		OleDbDataReader	D = m_DB.GetNewRow ("Plan");
		Plan	P = new Plan (D, m_DB);
		D.Close ();
		// Observations here is this plan's list, so each source observation is copied into the new
		// plan P.
		foreach (Observation O in Observations)
		{
			Observation newO = O.Duplicate (P);
			O.Images.Add(newO);
		}
		// P's fields are the ones just read from the new row, so this mainly sets the Dirty flag
		// and fires P's modification event before the addition event below.
		P.Update (true);
		m_DB.FireChangeEvent (new Database.ChangeEventArgs (Database.ObjectTypeValue.Plan,
			Database.ChangeTypeValue.Addition, P.ID));
		return P;
	}

	/// <summary>
	/// Writes a &lt;Plan&gt; element with one child per field. Dates are written only when valid,
	/// using the sortable "s" pattern (yyyy-MM-ddTHH:mm:ss), which ImportXml reads back with
	/// DateTime.Parse.
	/// </summary>
	public void ExportXml (XmlTextWriter X)
	{
		CultureInfo	SaveCulture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		X.WriteStartElement ("Plan");
		X.WriteElementString ("Name", m_Name);
		if (m_Description.Trim () != "")
			X.WriteElementString ("Description", m_Description.Trim ());
		X.WriteElementString ("BasePriority", m_BasePriority.ToString ());
		// Priority is rounded to two decimals, so 1.234 exports as "1.23" and does not survive a
		// round trip exactly.
		X.WriteElementString ("Priority", m_Priority.ToString ("0.00"));
		if (m_TimeStampValid)
			X.WriteElementString ("TimeStamp", m_TimeStamp.ToString ("s"));
		X.WriteElementString ("TimeSpan", m_TimeSpan.ToString ());
		if (m_EarliestValid)
			X.WriteElementString ("EarliestTime", m_Earliest.ToString ("s"));
		if (m_LatestValid)
			X.WriteElementString ("LatestTime", m_Latest.ToString ("s"));
		X.WriteElementString ("RunAtTime", m_RunAtTime.ToString ());
		X.WriteElementString ("RetryCount", m_RetryCount.ToString ());
		// The current status is never exported; every plan goes out as Disabled.
		X.WriteElementString ("Status", ((int) StatusValue.Disabled).ToString ());
		if (m_StartTimeValid)
			X.WriteElementString ("StartTime", m_StartTime.ToString ("s"));
		if (m_CompletionTimeValid)
			X.WriteElementString ("CompletionTime", m_CompletionTime.ToString ("s"));
		if (m_FailureReason.Trim () != "")
			X.WriteElementString ("FailureReason", m_FailureReason);
		if (m_DeferralExpiresValid)
			X.WriteElementString ("DeferralExpires", m_DeferralExpires.ToString ("s"));
		if (m_AllowExpiresValid)
			X.WriteElementString ("AllowExpires", m_AllowExpires.ToString ("s"));
		X.WriteElementString ("BestEfforts", m_BestEfforts.ToString ());
		X.WriteElementString ("MonitorInterval", m_MonitorInterval.ToString ());
		// Observations are nested inside the <Plan> element, and each writes its own element.
		foreach (object O in Observations)
			((Observation) O).ExportXml (X);
		X.WriteEndElement ();
		Thread.CurrentThread.CurrentCulture = SaveCulture;
	}

	/// <summary>
	/// The reader must sit on the &lt;Plan&gt; start element. This plan's row must already exist,
	/// because nested observations are created against m_ID while reading.
	/// </summary>
	public void ImportXml (XmlTextReader X)
	{
		if (X.NodeType != XmlNodeType.Element || X.Name != "Plan")
			throw (new Exception ("Import sync error - Node not <Plan>"));
		CultureInfo	SaveCulture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		// Stops at the matching </Plan> end element or at the end of input.
		while (X.Read ())
		{
			if (X.NodeType == XmlNodeType.EndElement && X.Name == "Plan")
				break;
			// A nested observation gets a new row under this plan and takes over the reader until
			// its own element ends.
			if (X.Name == "Observation")
			{
				Observation	O = m_DB.AddNewObservation (m_ID);
				O.ImportXml (X);
				continue;
			}
			// Assumes each field element holds one text node: the first Read moves onto the text
			// and the second onto the closing tag.
			string	Tag = X.Name;
			if (!X.Read ())
				break;
			string	Value = X.Value;
			if (!X.Read ())
				break;
			// Tags not listed here are read past and ignored.
			switch (Tag)
			{
				case "Name":
				{
					m_Name = Value;
					break;
				}

				case "Description":
				{
					m_Description = Value;
					break;
				}

				case "BasePriority":
				{
					m_BasePriority = short.Parse (Value);
					break;
				}

				case "Priority":
				{
					m_Priority = double.Parse (Value);
					break;
				}

				case "BestEfforts":
				{
					m_BestEfforts = bool.Parse (Value);
					break;
				}

				case "MonitorInterval":
				{
					m_MonitorInterval = short.Parse (Value);
					break;
				}

				case "TimeStamp":
				{
					m_TimeStamp = DateTime.Parse (Value);
					m_TimeStampValid = true;
					break;
				}

				case "TimeSpan":
				{
					m_TimeSpan = int.Parse (Value);
					break;
				}

				case "EarliestTime":
				{
					m_Earliest = DateTime.Parse (Value);
					m_EarliestValid = true;
					break;
				}

				case "LatestTime":
				{
					m_Latest = DateTime.Parse (Value);
					m_LatestValid = true;
					break;
				}

				case "RunAtTime":
				{
					m_RunAtTime = bool.Parse (Value);
					break;
				}

				case "RetryCount":
				{
					m_RetryCount = short.Parse (Value);
					break;
				}

				case "StartTime":
				{
					m_StartTime = DateTime.Parse (Value);
					m_StartTimeValid = true;
					break;
				}

				case "CompletionTime":
				{
					m_CompletionTime = DateTime.Parse (Value);
					m_CompletionTimeValid = true;
					break;
				}

				case "FailureReason":
				{
					m_FailureReason = Value;
					break;
				}

				case "DeferralExpires":
				{
					m_DeferralExpires = DateTime.Parse (Value);
					m_DeferralExpiresValid = true;
					break;
				}
				
				case "AllowExpires":
				{
					m_AllowExpires = DateTime.Parse (Value);
					m_AllowExpiresValid = true;
					break;
				}
			}
		}
		// Whatever the XML held, an imported plan is stored disabled and marked Dirty.
		m_Status = StatusValue.Disabled;
		Thread.CurrentThread.CurrentCulture = SaveCulture;
		Update (true);
	}
	
	// Stop a plan from being scheduled
	public void Disable ()
	{
		// The stored procedure changes the row; Refresh then reloads every field, so unsaved edits
		// on this object are lost.
		m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
		m_CMD.CommandText = "SetPlanDisabledByID";
		m_CMD.Parameters.Add ("PlanID", OleDbType.Integer).Value = m_ID;
		m_DB.SafeExecuteNonQuery (m_CMD);
		m_CMD.Parameters.Clear ();
		m_CMD.CommandType = System.Data.CommandType.Text;
		Refresh ();
		m_DB.FireChangeEvent (new Database.ChangeEventArgs (Database.ObjectTypeValue.Plan,
			Database.ChangeTypeValue.Modification, ID));
	}

	// Resubmit a plan as pending
	public void Resubmit ()
	{
		// Same sequence as Disable, but the stored procedure sets the row to pending.
		m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
		m_CMD.CommandText = "SetPlanPendingByID";
		m_CMD.Parameters.Add ("PlanID", OleDbType.Integer).Value = m_ID;
		m_DB.SafeExecuteNonQuery (m_CMD);
		m_CMD.Parameters.Clear ();
		m_CMD.CommandType = System.Data.CommandType.Text;
		Refresh ();
		m_DB.FireChangeEvent (new Database.ChangeEventArgs (Database.ObjectTypeValue.Plan,
			Database.ChangeTypeValue.Modification, ID));
	}
	
	/// <summary>
	/// Stored by number in the Status column and cast to short or int in the SQL text, so
	/// reordering or inserting members would change the meaning of existing rows.
	/// </summary>
	public enum StatusValue
	{
		Pending,
		Deferred,
		Running,
		Completed,
		Failed,
		Disabled
	}
};


/// <summary>
/// One project, owned by a user, grouping plans. It follows the same load, update and refresh
/// pattern as Plan.
/// </summary>
public class Project
{
	private Database	m_DB;
	private OleDbCommand	m_CMD;
	private int		m_ID;
	private int 		m_UserID;
	private string		m_Name;
	private string		m_Description;
	private string		m_ContactName;
	private string		m_ContactEmail;
	private string		m_ContactOrganization;
	private string		m_Observers;
	private string		m_ExternalID;
	private bool		m_Disabled;
	private bool		m_Editing;

	public Project (OleDbDataReader D, Database DB)
	{
		m_DB = DB;
		m_CMD = m_DB.Command;
		_load (D);
	}

	~Project ()
	{
		m_CMD = null;
		m_DB = null;
	}

	/// <summary>
	/// Reads columns 0 to 9 by position, so SelectProjectByID and any other query returning Project
	/// rows must keep this column order.
	/// </summary>
	public void _load (OleDbDataReader D)
	{
		m_ID = D.GetInt32 (0);
		m_UserID = D.GetInt32 (1);
		m_Name = D.GetString(2);
		m_Description = D.GetString(3);
		m_ContactName = D.GetString(4);
		m_ContactEmail = D.GetString(5);
		m_ContactOrganization = D.GetString(6);
		m_Observers = D.GetString(7);
		m_ExternalID = D.GetString(8);
		m_Disabled = D.GetBoolean(9);
		m_Editing = false;
	}

	public int ID
	{
		get{ return m_ID; }
	}

	public int UserID
	{
		get{ return m_UserID; }
	}

	public string Name
	{
		set{ m_Name = value; }
		get{ return m_Name; }
	}

	public string Description
	{
		set{ m_Description = value; }
		get{ return m_Description; }
	}

	public string ContactName
	{
		set{ m_ContactName = value; }
		get{ return m_ContactName; }
	}

	public string ContactEmail
	{
		set{ m_ContactEmail = value; }
		get{ return m_ContactEmail; }
	}

	public string ContactOrganization
	{
		set{ m_ContactOrganization = value; }
		get{ return m_ContactOrganization; }
	}

	public string Observers
	{
		set{ m_Observers = value; }
		get{ return m_Observers; }
	}

	public string ExternalID
	{
		set{ m_ExternalID = value; }
		get{ return m_ExternalID; }
	}

	public bool Disabled
	{
		set{ m_Disabled = value; }
		get{ return m_Disabled; }
	}

	public bool Editing
	{
		set{ m_Editing = value; }
		get{ return m_Editing; }
	}

	// Returns an array of associated Plans

	public ArrayList Plans
	{
		get
		{
			// Returns a fresh list of Plan objects each time, built by SafeReadListPlan from the
			// rows for this project.
			m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectPlansByProjectID";
			m_CMD.Parameters.Add ("ProjID", OleDbType.Integer).Value = m_ID;
			ArrayList	L = m_DB.SafeReadListPlan (m_CMD);
			m_CMD.Parameters.Clear ();
			m_CMD.CommandType = System.Data.CommandType.Text;
			return L;
		}
	}

	// Returns the user that owns this project.
	public User User
	{
		get
		{
			// Looks up the owner by m_UserID and wraps the single row in a new User object.
			m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectUserByID";
			m_CMD.Parameters.Add ("UserID", OleDbType.Integer).Value = m_UserID;
			OleDbDataReader	R = m_DB.SafeReadOneRow (m_CMD);
			User	U = new User (R, m_DB);
			R.Close ();
			m_CMD.Parameters.Clear ();
			m_CMD.CommandType = System.Data.CommandType.Text;
			return U;
		}
	}

	// Updates the data object in the database.
	public void Update ()
	{
		// All seven text columns go through ? placeholders, in the same order as the parameters
		// added below. Only the bool and the ID are spliced in, and neither depends on culture, so
		// no culture switch is needed.
		m_CMD.CommandType = System.Data.CommandType.Text;
		m_CMD.CommandText =
			"UPDATE Project SET " +
			"Name = ?, " +
			"Description = ?, " +
			"ContactName = ?, " +
			"ContactEmail = ?, " +
			"ContactOrganization = ?, " +
			"Observers = ?, " +
			"ExternalID = ?, " +
			"Disabled = " + m_Disabled.ToString () + " " +
			"WHERE ID=" + m_ID.ToString () + ";";
		m_CMD.Parameters.Add ("Name", OleDbType.VarWChar).Value = m_Name ?? "";
		m_CMD.Parameters.Add ("Description", OleDbType.VarWChar).Value = m_Description ?? "";
		m_CMD.Parameters.Add ("ContactName", OleDbType.VarWChar).Value = m_ContactName ?? "";
		m_CMD.Parameters.Add ("ContactEmail", OleDbType.VarWChar).Value = m_ContactEmail ?? "";
		m_CMD.Parameters.Add ("ContactOrganization", OleDbType.VarWChar).Value = m_ContactOrganization ?? "";
		m_CMD.Parameters.Add ("Observers", OleDbType.VarWChar).Value = m_Observers ?? "";
		m_CMD.Parameters.Add ("ExternalID", OleDbType.VarWChar).Value = m_ExternalID ?? "";
		m_DB.SafeExecuteNonQuery (m_CMD);
		m_CMD.Parameters.Clear ();
		m_Editing = false;
		m_DB.FireChangeEvent (new Database.ChangeEventArgs (Database.ObjectTypeValue.Project,
			Database.ChangeTypeValue.Modification, ID));
	}

	// Reload the data on this object from the database.
	public void Refresh ()
	{
		m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
		m_CMD.CommandText = "SelectProjectByID";
		m_CMD.Parameters.Add ("ProjectID", OleDbType.Integer).Value = m_ID;
		OleDbDataReader	R = m_DB.SafeReadOneRow (m_CMD);
		_load (R);
		R.Close ();
		m_CMD.Parameters.Clear ();
		m_CMD.CommandType = System.Data.CommandType.Text;
	}

	public void ExportXml (XmlTextWriter X)
	{
		// The Name is always written. The other text fields are written trimmed and only when
		// non-blank, and Plan.ExportXml sets its own culture.
		X.WriteStartElement ("Project");
		X.WriteElementString ("Name", m_Name);
		if (m_Description.Trim () != "")
			X.WriteElementString ("Description", m_Description.Trim ());
		if (m_ContactName.Trim () != "")
			X.WriteElementString ("ContactName", m_ContactName.Trim ());
		if (m_ContactEmail.Trim () != "")
			X.WriteElementString ("ContactEmail", m_ContactEmail.Trim ());
		if (m_ContactOrganization.Trim () != "")
			X.WriteElementString ("ContactOrganization", m_ContactOrganization.Trim ());
		if (m_Observers.Trim () != "")
			X.WriteElementString ("Observers", m_Observers.Trim ());
		if (m_ExternalID.Trim () != "")
			X.WriteElementString ("ExternalID", m_ExternalID.Trim ());
		// The real Disabled flag is not exported; every project goes out as disabled.
		X.WriteElementString ("Disabled", "true");
		// Each plan, with its observations, is nested inside the <Project> element.
		foreach (object O in Plans)
			((Plan) O).ExportXml (X);
		X.WriteEndElement ();
	}

	public void ImportXml (XmlTextReader X)
	{
		// The reader must sit on <Project>, and this project's row must already exist, since
		// nested plans are created with AddNewPlan under m_ID while reading.
		if (X.NodeType != XmlNodeType.Element || X.Name != "Project")
			throw (new Exception ("Import sync error - Node not <Project>"));
		while (X.Read ())
		{
			if (X.NodeType == XmlNodeType.EndElement && X.Name == "Project")
				break;
			// Each nested plan gets a new row and reads its own element, including its
			// observations, before the loop resumes.
			if (X.Name == "Plan")
			{
				Plan	P = m_DB.AddNewPlan (m_ID);
				P.ImportXml (X);
				continue;
			}
			string	Tag = X.Name;
			if (!X.Read ())
				break;
			string	Value = X.Value;
			if (!X.Read ())
				break;
			switch (Tag)
			{
				case "Name":
				{
					m_Name = Value;
					break;
				}

				case "Description":
				{
					m_Description = Value;
					break;
				}

				case "ContactName":
				{
					m_ContactName = Value;
					break;
				}

				case "ContactEmail":
				{
					m_ContactEmail = Value;
					break;
				}

				case "ContactOrganization":
				{
					m_ContactOrganization = Value;
					break;
				}

				case "Observers":
				{
					m_Observers = Value;
					break;
				}

				case "ExternalID":
				{
					m_ExternalID = Value;
					break;
				}
			}
		}
		// Imported projects are always saved disabled, matching the export's fixed "true".
		m_Disabled = true;
		Update ();
	}
};
} // end namespace
