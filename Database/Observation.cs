/*
 * Holds one observation row in memory, fills it from an OleDb reader by fixed column position, and
 * writes it back with Update or UpdateStatus. Every database access goes through the single
 * command object borrowed from the Database instance: it sets a stored procedure or SQL text, adds
 * parameters, runs a Safe* helper, then clears the parameters and returns CommandType to Text.
 * Constraint objects are built lazily, one per database constraint slot, and discarded on reload.
 * Duplicate inserts a copy under a serial-numbered name, and ExportXml and ImportXml round-trip
 * the fields, active constraints and images as XML under the invariant culture.
 */
using System;
using System.Data;
using Jet.OleDb;
using System.Collections;
using System.Xml;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace ALRINO.Scheduler
{
	// Observation class
	//  The observation class represents a single observation.
	public class Observation
	{
		// Observation status values
		public enum StatusValue
		{
			/// <summary>
			/// The explicit numbers are what gets persisted: _load casts the stored 16-bit value to
			/// this enum, and the update statements write (int)Status, so renumbering would
			/// reinterpret existing rows.
			/// </summary>
			Pending = 0,
			Running = 1,
			Completed = 2,
			Failed = 3,
			Vetoed = 4,
			Disabled = 5
		}

		/// <summary>
		/// Supplies the shared command, the date read and format helpers, the constraint count, the
		/// next-sequence lookup and change events.
		/// </summary>
		private Database m_DB;
		/// <summary>
		/// Shared with the Database; each member here that uses it clears Parameters afterwards and
		/// leaves CommandType as Text, so one query's parameters do not leak into the next.
		/// </summary>
		private OleDbCommand m_CMD;
		private int m_ID;
		private int m_PlanID;
		private string m_Name;
		private string m_Type;
		private string m_Description;
		private short m_Sequence;
		private bool m_ImmediatelyAfterPrevious;
		private int m_TimeFromPrevious;			// seconds
		private int m_TimingTolerance;				// seconds
		private int m_EstimatedTime;					// seconds
		private DateTime m_Earliest;
		/// <summary>
		/// A DateTime cannot be null, so each date field has a flag recording whether the column
		/// held a value; GetSqlDateTime receives both when the row is written back.
		/// </summary>
		private bool m_EarliestValid;
		private DateTime m_Latest;
		private bool m_LatestValid;
		private StatusValue m_Status;
		private DateTime m_StartTime;
		private bool m_StartTimeValid;
		private DateTime m_CompletionTime;
		private bool m_CompletionTimeValid;
		private string m_FailureReason;
		private double m_RA;										// hours
		private double m_Dec;										// degrees
		private double m_PA;										// degrees
		private string m_Elements;							// orbital elements for moving targets
		private string m_Planet;
		private bool m_OrbitalTracking;
		private bool m_FlatField;
		private bool m_AutoFocus;
		private int m_SetCount;
		private int m_SetsCompleted;
		private bool m_AcquireNow;
		/// <summary>
		/// Kept trimmed: trimmed on load, on set, on get and when written to SQL or XML.
		/// </summary>
		private string m_lastSequencerLog;

		/// <summary>
		/// Cleared by _load and by Update; otherwise it changes only through the Editing property.
		/// </summary>
		private bool m_Editing;
		/// <summary>
		/// Null means not built yet; Constraints, ConstraintArray and GetConstraint build it on
		/// first use, and _load and Refresh reset it so the next access rebuilds from the database.
		/// </summary>
		private Constraint[] m_Constraints;

		//-------------------------------------------------------------------
		// Constructor
		//  D = data reader positioned on the observation's row
		//  DB = object reference to the database interface
		//-------------------------------------------------------------------
		public Observation(OleDbDataReader D, Database DB)
		{
			m_DB = DB;
			m_CMD = m_DB.Command;
			// The reader must already be positioned on a row; _load does not call Read.
			_load(D);
		}

		/// <summary>
		/// Only drops the references; the command belongs to the Database and is not disposed here.
		/// </summary>
		~Observation()
		{
			m_CMD = null;
			m_DB = null;
		}

		/// <summary>
		/// Reads by ordinal, so the column order of every query feeding this method must match
		/// these indices, 0 through 27.
		/// </summary>
		private void _load(OleDbDataReader D)
		{
			m_ID = D.GetInt32(0);
			m_PlanID = D.GetInt32(1);
			m_Name = D.GetString(2);
			m_Type = D.GetString(3);
			m_Description = D.GetString(4);
			m_Sequence = D.GetInt16(5);
			m_ImmediatelyAfterPrevious = D.GetBoolean(6);
			m_TimeFromPrevious = D.GetInt32(7);
			m_TimingTolerance = D.GetInt32(8);
			m_EstimatedTime = D.GetInt32(9);
			// ReadDateTime returns whether the column held a date and writes the value through the
			// out argument.
			m_EarliestValid = m_DB.ReadDateTime(D, 10, out m_Earliest);
			m_LatestValid = m_DB.ReadDateTime(D, 11, out m_Latest);
			// The stored number maps through the values above, for example 3 becomes Failed.
			m_Status = (StatusValue)D.GetInt16(12);
			m_StartTimeValid = m_DB.ReadDateTime(D, 13, out m_StartTime);
			m_CompletionTimeValid = m_DB.ReadDateTime(D, 14, out m_CompletionTime);
			m_FailureReason = D.GetString(15);
			m_RA = D.GetDouble(16);
			m_Dec = D.GetDouble(17);
			m_PA = D.GetDouble(18);
			m_Elements = D.GetString(19);
			m_Planet = D.GetString(20);
			m_OrbitalTracking = D.GetBoolean(21);
			m_FlatField = D.GetBoolean(22);
			m_AutoFocus = D.GetBoolean(23);
			m_SetCount = D.GetInt32(24);
			m_SetsCompleted = D.GetInt32(25);
			m_lastSequencerLog = D.GetString(26).Trim();
			m_AcquireNow = D.GetBoolean(27);
			// A freshly loaded row is not being edited, and constraints are dropped so they are
			// rebuilt against the new row.
			m_Editing = false;
			m_Constraints = null;
		}

		//-------------------------------------------------------------------
		// Properies:
		//-------------------------------------------------------------------
		public int ID
		{
			get { return m_ID; }
		}

		public int PlanID
		{
			get { return m_PlanID; }
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public string Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		public string Description
		{
			get { return m_Description; }
			set { m_Description = value; }
		}

		public short Sequence
		{
			get { return m_Sequence; }
			set { m_Sequence = value; }
		}

		public bool ImmediatelyAfterPrevious
		{
			get { return m_ImmediatelyAfterPrevious; }
			set { m_ImmediatelyAfterPrevious = value; }
		}

		public int TimeFromPrevious
		{
			get { return m_TimeFromPrevious; }
			set { m_TimeFromPrevious = value; }
		}

		public int TimingTolerance
		{
			get { return m_TimingTolerance; }
			set { m_TimingTolerance = value; }
		}

		public int EstimatedTime
		{
			get { return m_EstimatedTime; }
			set { m_EstimatedTime = value; }
		}

		public DateTime Earliest
		{
			get { return m_Earliest; }
			// Assigning a date marks it valid; to clear it, set EarliestValid to false, which
			// leaves the old date value in place but unused.
			set
			{
				m_Earliest = value;
				m_EarliestValid = true;
			}
		}

		public bool EarliestValid
		{
			get { return m_EarliestValid; }
			set { m_EarliestValid = value; }
		}

		public DateTime Latest
		{
			get { return m_Latest; }
			set
			{
				m_Latest = value;
				m_LatestValid = true;
			}
		}

		public bool LatestValid
		{
			get { return m_LatestValid; }
			set { m_LatestValid = value; }
		}

		public StatusValue Status
		{
			get { return m_Status; }
			set { m_Status = value; }
		}

		public DateTime StartTime
		{
			get { return m_StartTime; }
			set
			{
				m_StartTime = value;
				m_StartTimeValid = true;
			}
		}

		public bool StartTimeValid
		{
			get { return m_StartTimeValid; }
			set { m_StartTimeValid = value; }
		}

		public DateTime CompletionTime
		{
			get { return m_CompletionTime; }
			set
			{
				m_CompletionTime = value;
				m_CompletionTimeValid = true;
			}
		}

		public bool CompletionTimeValid
		{
			get { return m_CompletionTimeValid; }
			set { m_CompletionTimeValid = value; }
		}

		public string FailureReason
		{
			get { return m_FailureReason; }
			set { m_FailureReason = value; }
		}

		public double RA
		{
			get { return m_RA; }
			set { m_RA = value; }
		}

		public double Dec
		{
			get { return m_Dec; }
			set { m_Dec = value; }
		}

		public double PA
		{
			get { return m_PA; }
			set { m_PA = value; }
		}

		public string Elements
		{
			get { return m_Elements; }
			set { m_Elements = value; }
		}

		public string Planet
		{
			get { return m_Planet; }
			set { m_Planet = value; }
		}

		public bool FlatField
		{
			get { return m_FlatField; }
			set { m_FlatField = value; }
		}

		public bool OrbitalTracking
		{
			get { return m_OrbitalTracking; }
			set { m_OrbitalTracking = value; }
		}

		public bool AutoFocus
		{
			get { return m_AutoFocus; }
			set { m_AutoFocus = value; }
		}

		public bool AcquireNow
		{
			get { return m_AcquireNow; }
			set { m_AcquireNow = value; }
		}

		public int SetCount
		{
			get { return m_SetCount; }
			set { m_SetCount = value; }
		}

		public int SetsCompleted
		{
			get { return m_SetsCompleted; }
			set { m_SetsCompleted = value; }
		}

		public string LastSequencerLog
		{
			get { return m_lastSequencerLog.Trim(); }
			set { m_lastSequencerLog = value.Trim(); }
		}


		public bool Editing
		{
			get { return m_Editing; }
			set { m_Editing = value; }
		}

		/// <summary>
		/// Returns a new indexer wrapper on each access, but it wraps the same cached Constraint
		/// objects, so changes made through it persist in this observation.
		/// </summary>
		public ConstraintIndexer Constraints
		{
			get
			{
				// Construct the constraints if we haven't already done so
				if (m_Constraints == null)
				{
					// The array size comes from the database's constraint count, and each
					// Constraint is created with its slot index, this observation and the
					// database.
					m_Constraints = new Constraint[m_DB.NumConstraints];

					for (int i = 0; i < m_DB.NumConstraints; ++i)
						m_Constraints[i] = new Constraint(i, this, m_DB);
				}

				return new ConstraintIndexer(m_Constraints);
			}
		}

		public Constraint[] ConstraintArray
		{
			get
			{
				// Construct the constraints if we haven't already done so
				if (m_Constraints == null)
				{
					m_Constraints = new Constraint[m_DB.NumConstraints];

					for (int i = 0; i < m_DB.NumConstraints; ++i)
						m_Constraints[i] = new Constraint(i, this, m_DB);
				}

				return m_Constraints;
			}
		}

		/// <summary>
		/// An Index outside 0 to NumConstraints-1 throws IndexOutOfRangeException from the array
		/// access.
		/// </summary>
		public Constraint GetConstraint(int Index)
		{
			// Construct the constraints if we haven't already done so
			if (m_Constraints == null)
			{
				m_Constraints = new Constraint[m_DB.NumConstraints];

				for (int i = 0; i < m_DB.NumConstraints; ++i)
					m_Constraints[i] = new Constraint(i, this, m_DB);
			}

			return m_Constraints[Index];
		}

		/// <summary>
		/// Queried afresh on every access and not cached, so each read returns a new list from the
		/// database.
		/// </summary>
		public ArrayList Images
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectImagesByObservationID";
				m_CMD.Parameters.Add("ObservationID", OleDbType.Integer).Value = m_ID;
				ArrayList Images = m_DB.SafeReadListImage(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
				return Images;
			}
		}

		public Image RunningImage
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectRunningImageByObservationID";
				m_CMD.Parameters.Add("ObservationID", OleDbType.Integer).Value = m_ID;
				Image RunningImage = m_DB.SafeReadOptionalImage(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
				return RunningImage;
			}
		}

		/// <summary>
		/// The stored procedure returns the image time of one set, which is multiplied by the
		/// planned set count; for example 300 seconds per set with SetCount 4 gives 1200.
		/// </summary>
		public int TotalImageTime
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectTotalImageTimeByObservationID";
				m_CMD.Parameters.Add("ObservationID", OleDbType.Integer).Value = m_ID;
				int TotalImageTime = Convert.ToInt32(m_DB.SafeExecuteScalar(m_CMD));
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
				return TotalImageTime * m_SetCount;
			}
		}

		/// <summary>
		/// Uses the same per-set sum as TotalImageTime but multiplies by sets done, so 300 seconds
		/// with 2 sets completed gives 600; comparing the two gives the progress fraction.
		/// </summary>
		public int CompletedImageTime
		{
			get
			{
				// Calculate the number of seconds of imaging done
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectTotalImageTimeByObservationID";
				m_CMD.Parameters.Add("ObservationID", OleDbType.Integer).Value = m_ID;
				int TotalImageTime = Convert.ToInt32(m_DB.SafeExecuteScalar(m_CMD));
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
				return TotalImageTime * m_SetsCompleted;
			}
		}

		/// <summary>
		/// Builds a new Plan object on every access; the reader is closed only after the Plan
		/// constructor has read from it.
		/// </summary>
		public Plan Plan
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectPlanByID";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_PlanID;
				OleDbDataReader D = m_DB.SafeReadOneRow(m_CMD);
				Plan Plan = new Plan(D, m_DB);
				D.Close();
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
				return Plan;
			}
		}

		/// <summary>
		/// Looks up by plan and this observation's sequence number; the Optional helper may return
		/// null when no row matches.
		/// </summary>
		public Observation NextImmediate
		{
			get
			{
				// Retrieve the next immediate observation in the plan from this observation
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectNextImmediateObservation";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_PlanID;
				m_CMD.Parameters.Add("Sequence", OleDbType.Integer).Value = m_Sequence;
				Observation Obs = m_DB.SafeReadOptionalObservation(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
				return Obs;
			}
		}

		/// <summary>
		/// Returns null without a query when this observation is not tied to its predecessor.
		/// </summary>
		public Observation PreviousImmediate
		{
			get
			{
				// Retrieve the observation that must timely preceed this observation, if any
				if (!m_ImmediatelyAfterPrevious)
					return null;

				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectPreviousObservation";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_PlanID;
				m_CMD.Parameters.Add("Sequence", OleDbType.Integer).Value = m_Sequence;
				Observation Obs = m_DB.SafeReadOptionalObservation(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
				return Obs;
			}
		}

		//-------------------------------------------------------------------
		// ToString():
		//-------------------------------------------------------------------
		public override string ToString()
		{
			return m_Name;
		}

		//-------------------------------------------------------------------
		// Update():
		//-------------------------------------------------------------------
		public void Update(bool SetDirty)
		{
			// Invariant culture is set while the SQL text is built so that doubles use a period
			// and bools print True or False; under a comma-decimal culture RA 5.5 would become 5,5
			// and split the SET list.
			CultureInfo savedCI = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			m_CMD.CommandType = CommandType.Text;
			// Numbers, flags and dates are inlined, while the free-text fields use ? placeholders;
			// OleDb binds placeholders by position, so the AddWithValue calls must follow the
			// order of the ? marks, not their names.
			m_CMD.CommandText = "UPDATE Observation SET Name = ?" +
				", Type = ?" +
				", Description = ?" +
				", Sequence = " + m_Sequence.ToString() +
				", ImmediatelyAfterPrevious = " + m_ImmediatelyAfterPrevious.ToString() +
				", TimeFromPrevious = " + m_TimeFromPrevious.ToString() +
				", TimingTolerance = " + m_TimingTolerance.ToString() +
				", EstimatedTime = " + m_EstimatedTime.ToString() +
				", EarliestTime = " + m_DB.GetSqlDateTime(m_Earliest, m_EarliestValid) +
				", LatestTime = " + m_DB.GetSqlDateTime(m_Latest, m_LatestValid) +
				", Status = " + ((int)m_Status).ToString() +
				", StartTime = " + m_DB.GetSqlDateTime(m_StartTime, m_StartTimeValid) +
				", CompletionTime = " + m_DB.GetSqlDateTime(m_CompletionTime, m_CompletionTimeValid) +
				", FailureReason = ?" +
				", RightAscension = " + m_RA.ToString() +
				", Declination = " + m_Dec.ToString() +
				", PositionAngle = " + m_PA.ToString() +
				", OrbitalElements = ?" +
				", Planet = ?" +
				", FlatField = " + m_FlatField.ToString() +
				", OrbitalTracking = " + m_OrbitalTracking.ToString() +
				", AutoFocus = " + m_AutoFocus.ToString() +
				", SetCount = " + m_SetCount.ToString() +
				", SetsCompleted = " + m_SetsCompleted.ToString() +
				", LastSequencerLog = ?" +
				", AcquireNow = " + m_AcquireNow.ToString() +
				", Dirty = " + SetDirty.ToString() +
				" WHERE ID=" + m_ID.ToString() + ";";
			m_CMD.Parameters.Clear();
			// Null strings are stored as empty strings.
			m_CMD.Parameters.AddWithValue("Name", m_Name ?? "");
			m_CMD.Parameters.AddWithValue("Type", m_Type ?? "");
			m_CMD.Parameters.AddWithValue("Description", m_Description ?? "");
			m_CMD.Parameters.AddWithValue("FailureReason", m_FailureReason ?? "");
			m_CMD.Parameters.AddWithValue("OrbitalElements", m_Elements ?? "");
			m_CMD.Parameters.AddWithValue("Planet", m_Planet ?? "");
			m_CMD.Parameters.AddWithValue("LastSequencerLog", m_lastSequencerLog.Trim());

			// The culture is restored before execution because the command text is already built.
			System.Threading.Thread.CurrentThread.CurrentCulture = savedCI;
			m_DB.SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();

			// ConstraintArray builds the constraints if needed, so every constraint slot is
			// written after the row itself.
			foreach (Constraint C in ConstraintArray)
				C.Update();

			// The modification event fires only after both the row and the constraints are
			// written.
			m_Editing = false;

			// Fire off a modification event
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Observation, Database.ChangeTypeValue.Modification, ID));
		}

		/// <summary>
		/// Writes only the run-state columns and always sets Dirty to True; constraints, other
		/// fields and the Editing flag are left untouched.
		/// </summary>
		public void UpdateStatus()
		{
			CultureInfo savedCI = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			m_CMD.CommandType = CommandType.Text;
			// Same culture and placeholder pattern as Update, with FailureReason as the only ?
			// parameter.
			m_CMD.CommandText = "UPDATE Observation SET Status = " + ((int)m_Status).ToString() +
				", SetsCompleted = " + m_SetsCompleted.ToString() +
				", AcquireNow = " + m_AcquireNow.ToString() +
				", FailureReason = ?" +
				", Dirty = True" +
				" WHERE ID=" + m_ID.ToString() + ";";
			m_CMD.Parameters.Clear();
			m_CMD.Parameters.AddWithValue("FailureReason", m_FailureReason ?? "");

			System.Threading.Thread.CurrentThread.CurrentCulture = savedCI;
			m_DB.SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Observation, Database.ChangeTypeValue.Modification, ID));
		}

		//-------------------------------------------------------------------
		// Refresh():
		//-------------------------------------------------------------------
		public void Refresh()
		{
			// Rereads the row by ID, which overwrites any unsaved edits, clears Editing through
			// _load, and drops the cached constraints.
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectObservationByID";
			m_CMD.Parameters.Add("ObservationID", OleDbType.Integer).Value = m_ID;
			OleDbDataReader D = m_DB.SafeReadOneRow(m_CMD);
			_load(D);
			D.Close();
			m_Constraints = null;
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
		}

		public Observation Duplicate()
		{
			// Copies into this observation's own plan, fetched through the Plan property.
			return Duplicate(Plan);
		}

		[ComVisible(false)]
		public Observation Duplicate(Plan P)
		{
			//-------------------------------------------------------------------
			// Create a different observation with the same information, but
			// append " (n)" to its name where n is one more than the largest
			// serial number in the plan.  First determine the largest serial
			// number among observations of this base name.
			//-------------------------------------------------------------------
			Regex R = new Regex(@"(.+)\s+\((\d+)\)$");
			Match RM = R.Match(Name);
			string BaseName = "";
			if (RM.Success)
				BaseName = RM.Groups[1].Value.Trim();
			else
				BaseName = Name;

			// -1 means no name with this base exists in the target plan; a plain base name counts
			// as serial 0. With "M31" and "M31 (2)" present, MaxSerial becomes 2 and the copy is
			// named "M31 (3)"; with neither present, the name stays unchanged.
			int MaxSerial = -1;
			foreach (Observation O in P.Observations)
			{
				// StartsWith is only a cheap filter; the exact base comparison below keeps "M31b
				// (4)" from counting toward "M31".
				if (O.Name.StartsWith(BaseName))
				{
					RM = R.Match(O.Name);
					if (RM.Success && RM.Groups[1].Value.Trim() == BaseName)
						MaxSerial = Math.Max(MaxSerial, int.Parse(RM.Groups[2].Value));
					else if (O.Name == BaseName)
						MaxSerial = Math.Max(MaxSerial, 0);
				}
			}

			string NewName = BaseName;
			if (MaxSerial >= 0)
				NewName += " (" + (MaxSerial + 1).ToString() + ")";

			// Create and insert the new observation.
			CultureInfo savedCI = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			m_CMD.CommandType = CommandType.Text;
			// Copies the target, timing and option columns only; times, estimated time, sets
			// completed and the sequencer log are not copied, the status is Disabled, and the
			// sequence number is the next one in plan P. The ? marks bind in the order Name,
			// Description, Type, OrbitalElements, Planet.
			m_CMD.CommandText = "INSERT INTO Observation (PlanID, Sequence, Name, Description, Type, " +
				"ImmediatelyAfterPrevious, TimeFromPrevious, TimingTolerance, " +
				"RightAscension, Declination, PositionAngle, OrbitalElements, Planet, " +
				"OrbitalTracking, FlatField, AutoFocus, SetCount, Status) VALUES (" +
				P.ID + "," + m_DB.GetNextSequence("Observation", "Plan", P.ID) + ",?,?,?," +
				m_ImmediatelyAfterPrevious + "," + m_TimeFromPrevious.ToString() + "," +
				m_TimingTolerance.ToString() + "," + m_RA.ToString() + "," +
				m_Dec.ToString() + "," + m_PA.ToString() + ",?,?," +
				m_OrbitalTracking.ToString() + "," + m_FlatField.ToString() + "," +
				m_AutoFocus.ToString() + "," + m_SetCount.ToString() + "," +
				((int)StatusValue.Disabled).ToString() + ");";
			m_CMD.Parameters.Clear();
			m_CMD.Parameters.AddWithValue("Name", NewName ?? "");
			m_CMD.Parameters.AddWithValue("Description", m_Description ?? "");
			m_CMD.Parameters.AddWithValue("Type", m_Type ?? "");
			m_CMD.Parameters.AddWithValue("OrbitalElements", m_Elements ?? "");
			m_CMD.Parameters.AddWithValue("Planet", m_Planet ?? "");
			System.Threading.Thread.CurrentThread.CurrentCulture = savedCI;
			m_DB.SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();

			// Get a reference to the new observation.
			OleDbDataReader D = m_DB.GetNewRow("Observation");
			Observation obs = new Observation(D, m_DB);
			D.Close();

			// Set the new observation to the same constraints as this one
			foreach (Constraint C in ConstraintArray)
			{
				if (C.Active)
				{
					for (int i = 0; i < C.ParamCount; ++i)
						obs.Constraints[C.Name].ParamValue[i] = C.ParamValue[i];
				}
			}

			// Make copies of the images in this observation and insert them into the new one.
			foreach (Image I in Images)
			{
				Image NewImage = I.Duplicate(obs);
				obs.Images.Add(NewImage);
			}

			// Saves the copied constraints and sets Dirty; Update fires its own modification event
			// before the addition event below.
			obs.Update(true);

			// Fire off an addition event
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Observation, Database.ChangeTypeValue.Addition, obs.ID));

			// Return a reference to the new observation.
			return obs;
		}

		public void ExportXml(XmlTextWriter X)
		{
			// Invariant culture keeps doubles and dates in a form that ImportXml parses back under
			// the same culture.
			CultureInfo savedCI = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

			X.WriteStartElement("Observation");
			X.WriteElementString("Name", m_Name);

			// Optional text elements are omitted when empty; Name, the numeric fields and the
			// flags are always written.
			if (m_Type != "")
				X.WriteElementString("Type", m_Type);

			if (m_Description.Trim() != "")
				X.WriteElementString("Description", m_Description.Trim());

			X.WriteElementString("Sequence", m_Sequence.ToString());
			X.WriteElementString("ImmediatelyAfterPrevious", m_ImmediatelyAfterPrevious.ToString());
			X.WriteElementString("TimeFromPrevious", m_TimeFromPrevious.ToString());
			X.WriteElementString("TimingTolerance", m_TimingTolerance.ToString());
			X.WriteElementString("EstimatedTime", m_EstimatedTime.ToString());

			// Dates use the sortable "s" pattern (yyyy-MM-ddTHH:mm:ss), which DateTime.Parse reads
			// back on import.
			if (m_EarliestValid)
				X.WriteElementString("EarliestTime", m_Earliest.ToString("s"));

			if (m_LatestValid)
				X.WriteElementString("LatestTime", m_Latest.ToString("s"));

			// Status is always exported as the Disabled value, whatever the current status is.
			X.WriteElementString("Status", ((int)StatusValue.Disabled).ToString());

			if (m_StartTimeValid)
				X.WriteElementString("StartTime", m_StartTime.ToString("s"));

			if (m_CompletionTimeValid)
				X.WriteElementString("CompletionTime", m_CompletionTime.ToString("s"));

			if (m_FailureReason.Trim() != "")
				X.WriteElementString("FailureReason", m_FailureReason.Trim());

			X.WriteElementString("RightAscension", m_RA.ToString());
			X.WriteElementString("Declination", m_Dec.ToString());
			X.WriteElementString("PositionAngle", m_PA.ToString());

			if (m_Elements.Trim() != "")
				X.WriteElementString("OrbitalElements", m_Elements.Trim());

			if (m_Planet.Trim() != "")
				X.WriteElementString("Planet", m_Planet.Trim());

			X.WriteElementString("FlatField", m_FlatField.ToString());
			X.WriteElementString("OrbitalTracking", m_OrbitalTracking.ToString());
			X.WriteElementString("AutoFocus", m_AutoFocus.ToString());
			X.WriteElementString("SetCount", m_SetCount.ToString());
			X.WriteElementString("SetsCompleted", m_SetsCompleted.ToString());

			if (m_lastSequencerLog.Trim() != "")
				X.WriteElementString("LastSequencerLog", m_lastSequencerLog.Trim());

			// Only save constraints if there is at least one active constraint.
			bool bGotAnActiveConstraint = false;
			// The first pass checks for any active constraint so that the Constraints element is
			// left out when none is active.
			for (int i = 0; i < ConstraintArray.Length; ++i)
				if (Constraints[i].Active)
				{
					bGotAnActiveConstraint = true;
					break;
				}
			if (bGotAnActiveConstraint)
			{
				X.WriteStartElement("Constraints");
				for (int i = 0; i < ConstraintArray.Length; ++i)
				{
					Constraint C = Constraints[i];
					if (C.Active)
					{
						X.WriteStartElement(C.Name);

						for (int j = 0; j < C.ParamName.Length; ++j)
						{
							X.WriteStartElement(C.ParamName[j]);
							X.WriteAttributeString("type", C.ParamTypeString[j]);
							// Column is written 1-based; ImportXml subtracts 1 to get the
							// parameter index.
							X.WriteAttributeString("column", (j + 1).ToString());
							// True/False parameters are written as the literal "true", since only
							// active constraints reach this point.
							if (C.ParamTypeString[j] == "True/False")
								X.WriteString("true");
							else
								X.WriteString(C.ParamValue[j].ToString());
							X.WriteEndElement();
						}

						X.WriteEndElement();
					}
				}
				X.WriteEndElement();
			}

			// Image sets follow the constraints as child elements, each written by
			// Image.ExportXml.
			foreach (Image I in Images)
				I.ExportXml(X);

			X.WriteEndElement();

			System.Threading.Thread.CurrentThread.CurrentCulture = savedCI;
		}

		/// <summary>
		/// The reader must be on the Observation start element. Fields are read into this existing
		/// object until the matching end element, then saved with Update.
		/// </summary>
		public void ImportXml(XmlTextReader X)
		{
			if (X.NodeType != XmlNodeType.Element || X.Name != "Observation")
				throw (new Exception("Import sync error - Node not <Observation>"));

			CultureInfo savedCI = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

			while (X.Read() && !(X.NodeType == XmlNodeType.EndElement && X.Name == "Observation"))
			{
				// Each ImageSet child becomes a new image row attached to this observation ID, and
				// Image.ImportXml consumes that element.
				if (X.Name == "ImageSet")
				{
					Image I = m_DB.AddNewImage(m_ID);
					I.ImportXml(X);
					continue;
				}

				string Node = X.Name;

				if (Node == "Constraints")
				{
					// Only get constraints if there are any.
					if (!X.IsEmptyElement)
					{
						// Each child element name selects a Constraint by name; for each parameter
						// the reader moves to the parameter element to read its attributes, then
						// to its text, then to its end element.
						while (X.Read() && !(X.NodeType == XmlNodeType.EndElement && X.Name == Node))
						{
							Constraint C = Constraints[X.Name];

							for (int i = 0; i < C.ParamName.Length; ++i)
							{
								if (!X.Read())
									break;
								int Column = int.Parse(X.GetAttribute("column")) - 1;
								string Type = X.GetAttribute("type");
								if (!X.Read())
									break;
								string Value = X.Value;
								if (!X.Read())
									break;

								switch (Type)
								{
									case "True/False":
										// Any True/False parameter present is set to true, which
										// matches how export writes them.
										C.ParamValue[Column] = true;
										break;
									// Sky values are parsed as integers; any other type goes
									// through Convert.ChangeType to the parameter's declared type.
									case "Sky":
										C.ParamValue[Column] = int.Parse(Value);
										break;
									default:
										C.ParamValue[Column] = Convert.ChangeType(Value, C.ParamType[Column]);
										break;
								}
							}

							// Step past the end of this constraint's element
							if (!X.IsEmptyElement && !X.Read())
								break;
						}
					}
				}
				else
				{
					// A simple element is read as start, text, end: the first Read reaches the
					// text node and the second reaches the end element. Element names not listed
					// in the switch are skipped.
					if (!X.Read())
						break;
					string Value = X.Value;
					if (!X.Read())
						break;

					switch (Node)
					{
						case "Name":
							m_Name = Value;
							break;
						case "Type":
							m_Type = Value;
							break;
						case "Description":
							m_Description = Value;
							break;
						case "Sequence":
							m_Sequence = short.Parse(Value);
							break;
						case "ImmediatelyAfterPrevious":
							m_ImmediatelyAfterPrevious = bool.Parse(Value);
							break;
						case "TimeFromPrevious":
							m_TimeFromPrevious = int.Parse(Value);
							break;
						case "TimingTolerance":
							m_TimingTolerance = int.Parse(Value);
							break;
						case "EstimatedTime":
							m_EstimatedTime = int.Parse(Value);
							break;
						case "EarliestTime":
							// Parsed under the invariant culture, which accepts the "s" format
							// written by ExportXml, and the matching Valid flag is set.
							m_Earliest = DateTime.Parse(Value);
							m_EarliestValid = true;
							break;
						case "LatestTime":
							m_Latest = DateTime.Parse(Value);
							m_LatestValid = true;
							break;
						case "StartTime":
							m_StartTime = DateTime.Parse(Value);
							m_StartTimeValid = true;
							break;
						case "CompletionTime":
							m_CompletionTime = DateTime.Parse(Value);
							m_CompletionTimeValid = true;
							break;
						case "FailureReason":
							m_FailureReason = Value;
							break;
						case "RightAscension":
							m_RA = double.Parse(Value);
							break;
						case "Declination":
							m_Dec = double.Parse(Value);
							break;
						case "PositionAngle":
							m_PA = double.Parse(Value);
							break;
						case "OrbitalElements":
							m_Elements = Value;
							break;
						case "Planet":
							m_Planet = Value;
							break;
						case "FlatField":
							m_FlatField = bool.Parse(Value);
							break;
						case "OrbitalTracking":
							m_OrbitalTracking = bool.Parse(Value);
							break;
						case "AutoFocus":
							m_AutoFocus = bool.Parse(Value);
							break;
						case "SetCount":
							m_SetCount = int.Parse(Value);
							break;
						case "SetsCompleted":
							m_SetsCompleted = int.Parse(Value);
							break;
						case "LastSequencerLog":
							m_lastSequencerLog = Value.Trim();
							break;
					}
				}
			}

			// Forcibly disable the observation until the user sees it.
			m_Status = StatusValue.Disabled;

			// The culture is restored before Update, which sets its own invariant culture while
			// building SQL.
			System.Threading.Thread.CurrentThread.CurrentCulture = savedCI;

			// Persists the imported fields and all constraints with Dirty set, then fires a
			// modification event.
			Update(true);
		}
	}
}
