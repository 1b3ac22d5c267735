using System;
using System.Data;
using Jet.OleDb;
using System.Threading;
using System.Collections;
using System.Runtime.InteropServices;

namespace ALRINO.Scheduler
{
    #region Constraint Base Class
    /// <summary>
    /// Base class that describes an OMSS Constraint object
    /// </summary>
    public class Constraint
    {
        #region Constructors / Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Index">static index of this constraint</param>
        /// <param name="Parent">Observation Object we are a constraint for</param>
        /// <param name="DB">The database connection this constraint is associated with</param>
        public Constraint(int Index, Observation Parent, Database DB)
        {
            int i = 0;
            m_Index = Index;
            m_Name = DB.ConstraintNames[Index]; //warning - don't change this unless (BODS Sync - SynchTable method & Database references).
            m_NumParams = DB.ConstraintParamCounts[Index];
            m_Parent = Parent;
            m_DB = DB;
            OleDbCommand CMD = new OleDbCommand();
            CMD.Connection = DB.Connection;
            CMD.Transaction = DB.Transaction;

            //ParamValue[0] alwaya behaves as an On/Off Flag. If getting this value
            //fails the constraint row is off (not implemented in the database this time).
            //This has nothing to do with Constraint.Active property.
            m_ParamValue = new object[m_NumParams];

            //"NoConstraint" has no entries, don't want to accidentally
            //resurrect all the constraint rows because of that, so we
            //exit as soon as we discover that our name is "NoConstraint".
            if (m_NumParams == 0) return;

            CMD.CommandType = CommandType.Text;
            CMD.CommandText = "SELECT * FROM " + m_Name + "_Constraint" +
                " WHERE ObservationID = " + m_Parent.ID.ToString();
            OleDbDataReader DR = null;

            //read in all the constraint parameters (each on one row)
            //the 10x for loop is a work around for a Jet database error present in W2K
            for (int Try = 0; Try < Database.RETRY_COUNT; Try++)
            {
                try
                {
                    DR = CMD.ExecuteReader();
                    if (DR.HasRows)
                    {
                        //This will be false for bias / dark / flat because they don't have
                        //any parameters and hence don't have a subtable in the scheduler DB.
                        //ParamValue.Length in that case will allways be 0 and hence,
                        //Constraint.Active is allways false. Datasync wouldn't work for them
                        //if it was any other way because it would have to know something about
                        //the constraint potential to interpret the Active property.
                        DR.Read();
                        for (i = 0; i < m_NumParams; i++)
                        {
                            m_ParamValue[i] = DR.GetValue(i + 1);
                        }
                    }
                    else
                    {
                        for (i = 0; i < m_NumParams; i++)
                        {
                            m_ParamValue[i] = null;
                        }
                    }
                    DR.Close();
                }
                catch (Exception)
                {
                    if (DR != null)
                    {
                        DR.Close();
                    }
                    DR = null;
                    Thread.Sleep(Database.RETRY_DELAY);
                    continue;
                }
                break;
            }

            //If we get here and DR is nulled, we ran into trouble after 10 tries.
            if (DR == null)
            { throw new Exception("Database reading failed"); }
        }

        /// <summary>
        /// Destructor - releases our large pointer to the Database object
        /// </summary>
        ~Constraint()
        {
            //all we have to do here is get rid
            //of our pointers to really big objects
            //we are sharing with the Database object
            m_DB = null;
        }
        #endregion

        #region Private Members
        private Observation m_Parent;  //Observation for which we are a constraint
        private Database m_DB;		//shared pointer to Database object

        /// <summary>
        /// Index of constraint in database lookup tables
        /// (warning - don't change this meaning unless [BODS Sync - SynchTable method 
        /// & Database references]).
        /// </summary>
        private int m_Index;
        private string m_Name;		//name of constraint
        private short m_NumParams;	//number of parameters for this constraint
        private object[] m_ParamValue;//parameter values
        #endregion

        #region Public Properties
        /// <summary>
        /// Database name of this constraint
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        /// <summary>
        /// static index of Constraint object in database lookup tables
        /// (warning - don't change this meaning unless BODS Sync -
        /// [SynchTable method & Database references]).
        /// </summary>
        public int Index
        {
            get { return m_Index; }
        }

        /// <summary>
        /// Indication that a constraint has been set.
        /// If all the parameters / names are null then the
        /// constraint has not been set.  If a constraint has
        /// no parameters as is the case with TimeOverhead, then
        /// this will return true.  
        /// </summary>
        public bool Active
        {
            get
            {
                return ((m_ParamValue.Length == 0) || (m_ParamValue[0] != null));
            }
        }

        /// <summary>
        /// Number of parameters for this constraint
        /// </summary>
        public int ParamCount
        {
            get
            {
                return m_NumParams;
            }
        }

        /// <summary>
        /// Value of parameters for this constraint as an
        /// object array.  Not all values are valid.  The
        /// inital value for each must be tested using the
        /// DBNull method first.
        /// </summary>
        public object[] ParamValue
        {
            get
            {
                return m_ParamValue;
            }
        }

        /// <summary>
        /// Names of parameters identifying their positions in the 
        /// ParamValue array.
        /// </summary>
        public string[] ParamName
        {
            get
            {
                return m_DB.ConstraintParamNames[m_Index];
            }
        }

        /// <summary>
        /// System.Type of parameters identifying their positions in the 
        /// ParamValue array.
        /// </summary>
        public Type[] ParamType
        {
            get
            {
                return m_DB.ConstraintParamTypes[m_Index];
            }
        }

        /// <summary>
        /// String describing the System.Type of parameters identifying
        /// their positions in the ParamValue array.
        /// </summary>
        public string[] ParamTypeString
        {
            get
            {
                return m_DB.ConstraintParamTypeStrings[m_Index];
            }
        }

        /// <summary>
        /// Observation to which this constraint applies
        /// </summary>
        public Observation Observation
        {
            get
            {
                return m_Parent;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Return value of constraint parameter
        /// </summary>
        /// <param name="Index">0-based index of constraint parameter</param>
        /// <returns>value of constraint parameter {0-(ParamCount-1)}</returns>
        public object GetParamValue(int Index)
        {
            return m_ParamValue[Index];
        }

        /// <summary>
        /// Sets the value of a constraint parameter (in memory only, not database)
        /// </summary>
        /// <param name="Index">0-based index of constraint parameter</param>
        /// <param name="NewVal">new value to store for this parameter</param>
        public void SetParamValue(int Index, object NewVal)
        {
            if (NewVal == DBNull.Value)
            {
                m_ParamValue[Index] = null;
                return;
            }
            m_ParamValue[Index] = NewVal;
        }

        /// <summary>
        /// Return name of constraint parameter
        /// </summary>
        /// <param name="Index">0-based index of constraint parameter</param>
        /// <returns>name of constraint parameter {0-(ParamCount-1)}</returns>
        public string GetParamName(int Index)
        {
            return m_DB.ConstraintParamNames[m_Index][Index];
        }

        /// <summary>
        /// Return C# type of constraint parameter
        /// </summary>
        /// <param name="Index">0-based index of constraint parameter</param>
        /// <returns>C# system type of constraint parameter {0-(ParamCount-1)}</returns>
        public string GetParamTypeString(int Index)
        {
            return m_DB.ConstraintParamTypeStrings[m_Index][Index];
        }

        /// <summary>
        /// Stringify this Constraint
        /// </summary>
        /// <returns>string describing this constraint object</returns>
        public override string ToString()
        {
            return (m_Name);
        }

        /// <summary>
        /// Updates this constraint's values in the host database.
        /// </summary>
        public void Update()
        {
            if (m_ParamValue.Length == 0) return; //can't write anything if no parameters are set
            OleDbCommand CMD = new OleDbCommand();
            CMD.Connection = m_DB.Connection;
            CMD.Transaction = m_DB.Transaction;

            //see if there is a database row to update
            CMD.CommandType = CommandType.Text;
            CMD.CommandText = "SELECT Count(*) FROM " + m_Name +
                "_Constraint WHERE ObservationID = " + m_Parent.ID.ToString() + ";";
            bool ConstraintExists = (int)m_DB.SafeExecuteScalar(CMD) > 0;

            //if we are turning the constraint off, but
            //there is a database value, we must remove it
            if (m_ParamValue[0] == null)
            {
                if (ConstraintExists)
                {
                    CMD.CommandType = CommandType.Text;
                    CMD.CommandText = "DELETE * FROM " + m_Name +
                        "_Constraint WHERE ObservationID = " + m_Parent.ID.ToString();
                    m_DB.SafeExecuteNonQuery(CMD);
                }
                return;
            }

            //if we are here, then the constraint must be turned on
            if (ConstraintExists)
            {
                //if there is a database value, update it
                CMD.CommandType = CommandType.Text;
                CMD.CommandText = "UPDATE " + m_Name + "_Constraint SET ";
                for (int i = 0; i < m_NumParams; i++)
                {
                    if (i > 0) CMD.CommandText += ", ";
                    CMD.CommandText += ParamName[i] + " = ";
                    if (m_ParamValue[i] == null)
                    { CMD.CommandText += "NULL"; }
                    else if (ParamType[i] == typeof(string))
                    {
                        CMD.CommandText += "?";
                        CMD.Parameters.AddWithValue(ParamName[i], m_ParamValue[i].ToString());
                    }
                    else
                    {
                        CMD.CommandText += "?";
                        CMD.Parameters.AddWithValue(ParamName[i], m_ParamValue[i]);
                    }
                }
                CMD.CommandText += " WHERE ObservationID="
                    + m_Parent.ID.ToString() + ";";
            }
            else
            {
                //if there is no database value, insert a new one
                CMD.CommandType = CommandType.Text;
                CMD.CommandText = "INSERT INTO " + m_Name + "_Constraint (ObservationID, ";
                for (int i = 0; i < m_NumParams; i++)
                {
                    if (i > 0) CMD.CommandText += ", ";
                    CMD.CommandText += ParamName[i];
                }
                CMD.CommandText += ") VALUES (";
                CMD.CommandText += m_Parent.ID.ToString();
                for (int i = 0; i < m_NumParams; i++)
                {
                    CMD.CommandText += ", ";
                    if (m_ParamValue[i] == null)
                    { CMD.CommandText += "NULL"; }
                    else if (ParamType[i] == typeof(string))
                    {
                        CMD.CommandText += "?";
                        CMD.Parameters.AddWithValue(ParamName[i], m_ParamValue[i].ToString());
                    }
                    else
                    {
                        CMD.CommandText += "?";
                        CMD.Parameters.AddWithValue(ParamName[i], m_ParamValue[i]);
                    }
                }
                CMD.CommandText += ");";
            }
            m_DB.SafeExecuteNonQuery(CMD);
        }
        #endregion
    }
    #endregion

    #region ConstraintIndexer Class
    /// <summary>
    /// This class provides a loosely type wrapper around
    /// an array of constraint objects.  It is used for
    /// complex type safety by the Observation and Database
    /// class.
    /// </summary>
    public class ConstraintIndexer
    {
        #region Constructors / Destructors
        public ConstraintIndexer(Constraint[] CArray)
        {
            m_Constraints = CArray;
        }
        #endregion

        #region Private Members
        private Constraint[] m_Constraints;
        #endregion

        #region Public Methods and Properties
        /// <summary>
        /// Indexer - uses index of constraint to return
        /// contents of constraint index property
        /// </summary>
        /// <param name="Index"> array index </param>
        /// <returns>
        /// constraint object
        /// </returns>
        public Constraint this[int Index]
        {
            get
            {
                try
                {
                    return m_Constraints[Index];
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                m_Constraints[Index] = value;
            }
        }

        public Constraint this[String Name]
        {
            get
            {
                for (int i = 0; i < m_Constraints.Length; i++)
                {
                    //warning - don't change the name field unless (BODS Sync - SynchTable method & Database references).
                    if (Name == m_Constraints[i].Name) return m_Constraints[i];
                }
                return null;
            }
        }
        public Constraint[] Constraints
        {
            get
            {
                return m_Constraints;
            }
        }

        [DispId(-4)]
        public IEnumerator GetEnumerator()
        {
            return m_Constraints.GetEnumerator();
        }

        public int Length
        {
            get
            {
                return m_Constraints.Length;
            }
        }
        #endregion
    }
    #endregion
}
