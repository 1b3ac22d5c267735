using System;
using System.Data;
using Jet.OleDb;
using System.Threading;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Xml;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// C# Port of Image Class
	/// </summary>
	public class Image
	{
        #region Constructors / Destructor
        //override the default constructor with our own

        /// <summary>
		/// Image Class Constructor
		/// </summary>
		/// <param name="D">OleDbDataReader with cursor already on target image</param>
        /// <param name="DB">Database Object this image belongs too</param>
		public Image(OleDbDataReader D,Database DB)
		{
			m_DB=DB;
			m_CMD=m_DB.Command;
			_load(D);
		}		

		/// <summary>
		/// Image Class Destructor
		/// </summary>
		~Image() //intended to use ~
		{
            //all we have to do here is get rid
            //of our pointers to really large
            //objects we are sharing with the
            //Database object
			m_CMD=null;
			m_DB=null;	
		}
        #endregion

		#region Private Methods
		/// <summary>
		/// Shared subroutine called by Image Constructor and Refresh method.  You cannot refer
		/// to another (private) constructor because any added parameters that identify which version
		/// of the constructor is being called causes messiness down the line elsewhere in the code.
		/// This method simply reads using D at the current location and loads the data into our
		/// private members. D is assumed to be read-locked by whatever procedure is calling this.
		/// </summary>
		/// <param name="D">OleDbDataReader</param>
		private void _load(OleDbDataReader D)
		{		
			m_ID=D.GetInt32(0);
            m_ObservationID = D.GetInt32(1);
			m_Name=D.GetString(2);
			m_Description=D.GetString(3);
            m_Sequence = D.GetInt16(4);
			m_Filter=D.GetString(5);
			m_ExposureInterval=D.GetFloat(6);
			m_LimitingMagnitude=D.GetFloat(7);
			m_Binning=D.GetInt16(8);
			m_RepeatCount=D.GetInt16(9);
            m_AutoStack = D.GetBoolean(10);
			m_Dither=D.GetFloat(11);
            m_DarkFrame = D.GetBoolean(12);
			m_Status=(StatusValue)D.GetInt16(13);
			m_StartTimeValid=m_DB.ReadDateTime(D, 14, out m_StartTime);	
			m_CompletionTimeValid=m_DB.ReadDateTime(D, 15, out m_CompletionTime);	
			m_FailureReason=D.GetString(16);
			m_Directory=D.GetString(17);
			m_Bias=D.GetBoolean(18);
			m_Dark=D.GetBoolean(19);
			m_Flat=D.GetBoolean(20);
            m_HotPix = D.GetBoolean(21);
            m_ImageFileList = D.GetString(22);
            m_Editing = false;
		}
        
        #endregion

		#region Private Members
        private Database			m_DB;			//database this Image belongs to
        private OleDbCommand		m_CMD;			//we will use this command object for all SQL commands
        private int                 m_ID;	    	//primary key for this image
        private int                 m_ObservationID;//Observation this image belongs to
        private string              m_Name;			//name of this image set
		private string              m_Description;	//description of this imageset
        private short               m_Sequence;     //sort order of this image set
        private string              m_Filter;		//CCD filter used for this image (may be null)
		private float				m_ExposureInterval; //actual exposure time will be random between this and ExposureInterval+Dither
        private float				m_LimitingMagnitude;//max allowed magnitude of optional guide star (no guiding if no star that bright)
        private short				m_Binning;			//CCD Binning
        private short				m_RepeatCount;		//number of times to repeat image (series of images)
		private bool				m_AutoStack;		//do we automatically stack contiguous groups of images that are completed?
		private float				m_Dither;			//randomizing factor for exposure interval (0 for none)
		private bool				m_DarkFrame;		//are we taking dark frames during this image
        private StatusValue         m_Status;      //Current Status Code (pending, running, done, failed, disabled)
		private DateTime			m_StartTime;	//UTC of when this image was started (only valid if it has been started!)
		private bool				m_StartTimeValid;	//is our StartTime valid (did this image start?)
		private DateTime			m_CompletionTime; //UTC of when this image was finished (only valid if it is done!)
		private bool				m_CompletionTimeValid;  //is our CompletionTime valid (is this image done?)
		private string              m_FailureReason;	//reason why a disabled image has been disabled
		private string              m_Directory;	//directory name under images\mm-dd-yyyy\dircriteria\ for this image
		private string              m_ImageFileList;//comma delimited list filenames for all images involved in this image set
		private bool				m_Bias;		//do we want to bias subtract this imageset on completion?
		private bool				m_Dark;		//do we want to dark subtract this imageset on completion?
		private bool				m_Flat;		//do we want to flat divide this imageset on completion?
		private bool				m_HotPix;	//do we want to hotpix subtract this imageset on completion?
        private bool                m_Editing;  //this object is in an editor window (and not up to date with DB)
		#endregion

        #region Public Enums
        public enum StatusValue : int
        {
            /// <summary>
            /// waiting to be attempted
            /// </summary>
            Pending = 0,

            /// <summary>
            /// currently underway, control not on telescope yet
            /// </summary>
            Running = 1,

            /// <summary>
            /// attempted and completed
            /// </summary>
            Completed = 2, 	

            /// <summary>
            /// attempted but failed
            /// </summary>
            Failed = 3,	

            /// <summary>
            /// disabled by an adminstrator manually or 
            /// by the scheduler due to run time exceptions
            /// </summary>
            Disabled = 4	
        }
        #endregion

        #region Public Properties

        /// <summary>
		/// Unique database identifier for this Image
		/// </summary>
		public int ID
		{
			get { return m_ID; }
		}

        /// <summary>
		/// Unique database identifier for the Observation this image belongs to
		/// </summary>
		public int ObservationID
		{
			get { return m_ObservationID; }
		}
        
		/// <summary>
		/// The name of this image set
		/// </summary>
		public string Name
		{
			get { return m_Name; }
			set { m_Name=value; }
		}

		/// <summary>
		/// The description of this image set
		/// </summary>
		public string Description
		{
			get { return m_Description; }
			set { m_Description=value; }
		}

        /// <summary>
		/// The sort order of this image set within its host observation
		/// </summary>
		public short Sequence
		{
			get { return m_Sequence; }
			set { m_Sequence=value; }
		}	

		/// <summary>
		/// The CCD filter used for this image (nullable to cover CCDs with no filter wheels)
		/// </summary>
		public string Filter
		{
			get { return m_Filter; }
			set { m_Filter=value; }
		}

		/// <summary>
		/// The approx exposure time (in seconds) required to reach the desired signal to noise ratio
		/// </summary>
		public float ExposureInterval
		{
			get { return m_ExposureInterval; }
			set { m_ExposureInterval=value; }
		}

		/// <summary>
		/// The max allowed magnitude of the optional guide star
		/// </summary>
		public float LimitingMagnitude
		{
			get { return m_LimitingMagnitude; }
			set { m_LimitingMagnitude=value; }
		}

		/// <summary>
		/// The CCD Binning
		/// </summary>
		public short Binning
		{
			get { return m_Binning; }
			set { m_Binning=value; }
		}

        /// <summary>
		/// The number of times this image is to be repeated
		/// </summary> 
        public short RepeatCount
        {
            get { return m_RepeatCount; }
            set { m_RepeatCount = value; }
        }

        /// <summary>
		/// AutoStack or not?
		/// </summary>
		public bool AutoStack
		{
			get { return m_AutoStack; }
			set { m_AutoStack=value; }
		}


		/// <summary>
		/// The randomizing factor for the exposure interval
		/// </summary>
		public float Dither
		{
			get { return m_Dither; }
			set { m_Dither=value; }
		}
        
		/// <summary>
		/// Do we want to take a dark frame after the image set is written
		/// to disk?
		/// </summary>
		public bool DarkFrame
		{
			get { return m_DarkFrame; }
			set { m_DarkFrame=value; }
		}

        /// <summary>
		/// Current run status of this Image
		/// </summary>
		public StatusValue Status
		{
			get { return m_Status; }
            set { m_Status = value; }
		}

		/// <summary>
		/// UTC of when this image was started
		/// </summary>
		public DateTime StartTime
		{
			get { return m_StartTime; }
			set 
			{ 
				m_StartTime=value; 
				m_StartTimeValid=true; 
			}
		}		    

		/// <summary>
		/// Has this image yet been started?
		/// </summary>
		public bool StartTimeValid
		{
			get { return m_StartTimeValid; }
			set { m_StartTimeValid=value; }			
		}

		/// <summary>
		/// UTC of when this image was completed (finished or canceled)
		/// </summary>
		public DateTime CompletionTime
		{
			get { return m_CompletionTime; }
			set 
			{ 
				m_CompletionTime=value;
				m_CompletionTimeValid=true;
			}
		}
		
		/// <summary>
		/// Is this image completed (done or canceled) yet?
		/// </summary>
		public bool CompletionTimeValid
		{
			get { return m_CompletionTimeValid; }
			set { m_CompletionTimeValid = value; }			
		}

		/// <summary>
		/// Reason why this image failed (or was cancelled)
		/// </summary>
		public string FailureReason
		{
			get { return m_FailureReason; }
			set { m_FailureReason=value; }
		}

		/// <summary>
		/// Directory name (not the path) for the images acquired by this image set
		/// </summary>
		public string Directory
		{
			get { return m_Directory; }
			set { m_Directory=value; }
		}

		/// <summary>
		/// Comma delimited list of image filenames created by this image set (not the path)
		/// </summary>
		public string ImageFileList
		{
			get { return m_ImageFileList; }
			set { m_ImageFileList=value; }
		}

		/// <summary>
		/// Do we want to bias subtract an image acquired by this image set on completion?
		/// Note, this requires on acquiring a full bias frame set.
		/// </summary>
		public bool Bias
		{
			get { return m_Bias; }
			set { m_Bias=value; }
		}

		/// <summary>
		/// Do we want to dark subtract an image acquired by this image set on completion?
		/// Note, this requires on acquiring a full dark frame set.
		/// </summary>
		public bool Dark
		{
			get { return m_Dark; }
			set { m_Dark=value; }
		}

		/// <summary>
		/// Do we want to flat divide an image acquired by this image set on completion?
		/// Note, this requires on acquiring a full flat frame set.
		/// </summary>
		public bool Flat
		{
			get { return m_Flat; }
			set { m_Flat=value; }
		}

		/// <summary>
		/// Do we want to hot pixel subtract an image acquired by this image set on completion?
		/// Note, this requires on acquiring a full hot pixel frame set.
		/// </summary>
		public bool HotPix
		{
			get { return m_HotPix; }
			set { m_HotPix=value; }
		}

		/// <summary>
		/// Is this object being edited within a property window? 
		/// (if so we need to prevent the database from updating our values!)
		/// </summary>
		public bool Editing
		{
			get { return m_Editing; }
			set { m_Editing=value; }
		}

        /// <summary>
		/// Returns an Observation object describing the Observation this image belongs to
		/// </summary>
		public Observation Observation
		{
            get
            {
                m_CMD.CommandType = CommandType.StoredProcedure;
                m_CMD.CommandText = "SelectObservationByID";
                m_CMD.Parameters.Add("ObservationID", OleDbType.Integer).Value = m_ObservationID;
                OleDbDataReader R = m_DB.SafeReadOneRow(m_CMD);
                Observation O = new Observation(R, m_DB);
                R.Close();
                m_CMD.Parameters.Clear();
                m_CMD.CommandType = CommandType.Text;

                return O;
            }
		}
		#endregion                

        #region Public Methods
        /// <summary>
		/// Returns a string representation of this image - just the name
		/// </summary>
		public  override string ToString()
		{
			return m_Name;
		}

		/// <summary>
		/// This method is used to update the database with changes that have been
		/// made to this image.  It does not apply changes made to the row since we
		/// got our data! (use Refresh for that).
		/// </summary>
		public void Update(bool SetDirty)
		{
			//this is a hack added to deal with International DecimalSeparator conflicts
			//I realize it's bad population control, but this is temporary until a new
			//generation of database classes can be written
			CultureInfo CI=Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture=CultureInfo.InvariantCulture;

            m_CMD.CommandType = CommandType.Text;
            m_CMD.CommandText = "UPDATE Image_ " + 
			"SET Name = ?" +
			", Description = ?" +
            ", Sequence = " + m_Sequence.ToString() +
			", Filter = ?" +
			", ExposureInterval = " + m_ExposureInterval.ToString("0.00") +
			", LimitingMagnitude = " + m_LimitingMagnitude.ToString("0.00") +
			", Binning=" + m_Binning.ToString() +
            ", RepeatCount = " + m_RepeatCount.ToString() +
            ", AutoStack = " + m_AutoStack.ToString() +
			", Dither = " + m_Dither.ToString() +
			", DarkFrame = " + m_DarkFrame.ToString() +
            ", Status = " + ((short)m_Status).ToString() + 
			", StartTime = " + m_DB.GetSqlDateTime(m_StartTime, m_StartTimeValid) +
			", CompletionTime = " + m_DB.GetSqlDateTime(m_CompletionTime, m_CompletionTimeValid) +
			", FailureReason = ?" +
			", Directory = ?" +
			", ImageFileList = ?" +
            ", Dirty = " + SetDirty.ToString() +
			", Bias = " + m_Bias.ToString() +
			", Dark = " + m_Dark.ToString() +
			", Flat = " + m_Flat.ToString() +
			", HotPix = " + m_HotPix.ToString() + 
			" WHERE ID=" + m_ID.ToString() + ";";
            m_CMD.Parameters.AddWithValue("Name", m_Name ?? "");
            m_CMD.Parameters.AddWithValue("Description", m_Description ?? "");
            m_CMD.Parameters.AddWithValue("Filter", m_Filter ?? "");
            m_CMD.Parameters.AddWithValue("FailureReason", m_FailureReason ?? "");
            m_CMD.Parameters.AddWithValue("Directory", m_Directory ?? "");
            m_CMD.Parameters.AddWithValue("ImageFileList", m_ImageFileList ?? "");

			//restore the original culture
			Thread.CurrentThread.CurrentCulture=CI;

			try
			{
				m_DB.SafeExecuteNonQuery(m_CMD);
			}
			finally
			{
				m_CMD.Parameters.Clear();
			}
			m_Editing=false;

			//Notify scheduler of changes to the Image
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Image, Database.ChangeTypeValue.Modification, ID));
		}


		/// <summary>
		/// Update run-time values only
		/// </summary>
		public void UpdateStatus()
		{
			//this is a hack added to deal with International DecimalSeparator conflicts
			//I realize it's bad population control, but this is temporary until a new
			//generation of database classes can be written
			CultureInfo CI=Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture=CultureInfo.InvariantCulture;

            m_CMD.CommandType = CommandType.Text;
            m_CMD.CommandText = "UPDATE Image_ " + 
                "SET Status = " + ((short)m_Status).ToString() + 
			", StartTime = " + m_DB.GetSqlDateTime(m_StartTime, m_StartTimeValid) +
			", CompletionTime = " + m_DB.GetSqlDateTime(m_CompletionTime, m_CompletionTimeValid) +
			", FailureReason = ?" +
            ", Dirty = True" +
			" WHERE ID=" + m_ID.ToString() + ";";
            m_CMD.Parameters.AddWithValue("FailureReason", m_FailureReason ?? "");

			//restore the original culture
			Thread.CurrentThread.CurrentCulture=CI;

			try
			{
				m_DB.SafeExecuteNonQuery(m_CMD);
			}
			finally
			{
				m_CMD.Parameters.Clear();
			}

			//Notify scheduler of changes to the Image
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Image, Database.ChangeTypeValue.Modification, ID));
		}


		/// <summary>
		/// Update this image with the values in the database row associated
		/// with this image's ID
		/// </summary>
		public void Refresh()
		{
            m_CMD.CommandType = CommandType.StoredProcedure;
            m_CMD.CommandText = "SelectImageByID";
            m_CMD.Parameters.Add("ImageID", OleDbType.Integer).Value = m_ID;
            OleDbDataReader R = m_DB.SafeReadOneRow(m_CMD);

			_load(R);
				
			R.Close();
            m_CMD.Parameters.Clear();
            m_CMD.CommandType = CommandType.Text;
		}

		/// <summary>
		/// Returns a duplicate of this object (and writes it to the database)
		/// Duplicate of an observation does a deep copy
		/// </summary>
		public Image Duplicate()
		{
			Observation O=this.Observation;
			return this.Duplicate(O);
		}

		/// <summary>
		/// Duplicates this image into the target Observation which need not be the
		/// same as the Observation this image belongs to.
		/// </summary>
		/// <param name="O">target observation</param>
		/// <returns>new copy of this image in target observation</returns>
		[ComVisible(false)]
		public Image Duplicate(Observation O)
		{
			//variables required to rename image (by adding a counter)
			Regex R=new Regex(@"(.+)\s+\((\d+)\)$",RegexOptions.None);
			Match M=R.Match(Name);
			string BaseName="";
			if (M.Success)
			{
				BaseName=M.Groups[1].Value.Trim();
			}
			else 
			{
				BaseName=Name;
			}
			int MaxCounter=-1;

			//figure out what counter we should start with based on previous counted 
			//copies of this name in the image list
            foreach (Image Img in O.Images)
			{
				if (Img.Name.StartsWith(BaseName))
				{
					M=R.Match(Img.Name);
					if (M.Success)
					{
						MaxCounter=Math.Max(MaxCounter, int.Parse(M.Groups[2].Value));
					}
					else 
					{
						MaxCounter=Math.Max(MaxCounter, 0);
					}
				}
			}

			//create new image name with appended counter value
			string NewName=BaseName;
			if (MaxCounter>=0) NewName += " (" + (MaxCounter+1).ToString() + ")";
            
            //this is a hack added to deal with International DecimalSeparator conflicts
            //I realize it's bad population control, but this is temporary until a new
            //generation of database classes can be written
            CultureInfo CI=Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture=CultureInfo.InvariantCulture;

			//duplicate the image
            m_CMD.CommandType = CommandType.Text;
            m_CMD.CommandText = "INSERT INTO Image_ (ObservationID, Sequence, Name, Description," +
			" Filter, ExposureInterval, LimitingMagnitude," +
			"Binning, RepeatCount, AutoStack, Dither, DarkFrame, Directory," +
			" Bias, Dark, Flat, HotPix, Status) VALUES (" +
			O.ID.ToString() + "," +
			m_DB.GetNextSequence("Image_", "Observation", O.ID).ToString() + "," +
			"?," +
			"?," +
			"?," +
			m_ExposureInterval.ToString() + "," +
			m_LimitingMagnitude.ToString() + "," +
			m_Binning.ToString() + "," +
			m_RepeatCount.ToString() + "," +
			m_AutoStack.ToString() + "," +
            m_Dither.ToString() + "," +
            m_DarkFrame.ToString() + "," +
			"?," +
			m_Bias.ToString() + "," +
			m_Dark.ToString() + "," +
			m_Flat.ToString() + "," +
			m_HotPix.ToString() + "," +
			4.ToString() + ");";
			m_CMD.Parameters.AddWithValue("Name", NewName ?? "");
			m_CMD.Parameters.AddWithValue("Description", m_Description ?? "");
			m_CMD.Parameters.AddWithValue("Filter", m_Filter ?? "");
			m_CMD.Parameters.AddWithValue("Directory", m_Directory ?? "");
			Thread.CurrentThread.CurrentCulture=CI;
			try
			{
				m_DB.SafeExecuteNonQuery(m_CMD);
			}
			finally
			{
				m_CMD.Parameters.Clear();
			}

			//get a reader to it's new row
			OleDbDataReader R2=m_DB.GetNewRow("Image_");
			Image Img2=new Image(R2,m_DB);
			R2.Close();

			//Notify scheduler of changes to the image
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Image, Database.ChangeTypeValue.Addition, Img2.ID));

			return Img2;
		}

		/// <summary>
		/// Writes this Image to the provided stream
		/// </summary>
		/// <param name="X">XmlTextWriter, already open positioned to begin writing</param>
		public void ExportXml(XmlTextWriter X)
		{
			//this is a hack added to deal with International DecimalSeparator conflicts
			//I realize it's bad population control, but this is temporary until a new
			//generation of database classes can be written
			CultureInfo CI=Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture=CultureInfo.InvariantCulture;

			X.WriteStartElement("ImageSet");
			X.WriteElementString("Name", m_Name);
			if (m_Description.Trim() != "") X.WriteElementString("Description", m_Description.Trim());
			X.WriteElementString("Sequence", m_Sequence.ToString());
			if (m_Filter.Trim() != "") X.WriteElementString("Filter", m_Filter.Trim());
			X.WriteElementString("ExposureInterval", m_ExposureInterval.ToString("0.00"));
			X.WriteElementString("LimitingMagnitude", m_LimitingMagnitude.ToString("0.00"));
			X.WriteElementString("Binning", m_Binning.ToString());
			X.WriteElementString("RepeatCount", m_RepeatCount.ToString());
			X.WriteElementString("AutoStack", m_AutoStack.ToString());
			X.WriteElementString("Dither", m_Dither.ToString("0.00"));
			X.WriteElementString("DarkFrame", m_DarkFrame.ToString());
			X.WriteElementString("Status", ((short)StatusValue.Disabled).ToString());
            if (m_StartTimeValid) X.WriteElementString("StartTime", m_StartTime.ToString("s"));
            if (m_CompletionTimeValid) X.WriteElementString("CompletionTime", m_CompletionTime.ToString("s"));
			if (m_FailureReason.Trim() != "") X.WriteElementString("FailureReason",m_FailureReason);
			if (m_Directory.Trim() != "") X.WriteElementString("Directory", m_Directory.Trim());
			if (m_ImageFileList.Trim() != "") X.WriteElementString("ImageFileList", m_ImageFileList.Trim());
			X.WriteElementString("Bias", m_Bias.ToString());
			X.WriteElementString("Dark", m_Dark.ToString());
			X.WriteElementString("Flat", m_Flat.ToString());
			X.WriteElementString("HotPix", m_HotPix.ToString());
			X.WriteEndElement();

			//restore the original culture
			Thread.CurrentThread.CurrentCulture=CI;
		}

		/// <summary>
		/// Reads values from an incoming synchronization XML stream into this Image
		/// </summary>
		/// <param name="X">XmlTextReader, already open, initially positioned at start of "imageset" element</param>
        public void ImportXml(XmlTextReader X)
		{
			//make sure we are in the right element
            if ((X.NodeType != XmlNodeType.Element)
                || (X.Name != "ImageSet")) 
            {
                throw (new Exception("Import sync error - Node not <ImageSet>"));
            }
			
            //this is a hack added to deal with International DecimalSeparator conflicts
            //I realize it's bad population control, but this is temporary until a new
            //generation of database classes can be written
            CultureInfo CI=Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture=CultureInfo.InvariantCulture;

			//now read the rest of the element (or whatever unknown garbage was inserted)
			try
			{
				while (X.Read() &&
                    !((X.NodeType==XmlNodeType.EndElement)&&(X.Name=="ImageSet")))
                {
                    string NodeName=X.Name;
                    if (!X.Read()) break;
                    string NodeValue=X.Value;
                    if (!X.Read()) break;
                    switch (NodeName)
                    {
                        case "Name":
                            m_Name=NodeValue;
                            break;
                        case "Description":
                            m_Description=NodeValue;
                            break;
                        case "Sequence":
                            m_Sequence=short.Parse(NodeValue);
                            break;
                        case "Filter":
                            m_Filter=NodeValue;
                            break;
                        case "ExposureInterval":
                            m_ExposureInterval=float.Parse(NodeValue);
                            break;
                        case "LimitingMagnitude":
                            m_LimitingMagnitude=float.Parse(NodeValue);
                            break;
                        case "Binning":
                            m_Binning=short.Parse(NodeValue);
                            break;
                        case "RepeatCount":
                            m_RepeatCount=short.Parse(NodeValue);
                            break;
                        case "AutoStack":
                            m_AutoStack=bool.Parse(NodeValue);
                            break;
                        case "Dither":
                            m_Dither=float.Parse(NodeValue);
                            break;
                        case "DarkFrame":
                            m_DarkFrame=bool.Parse(NodeValue);
                            break;
                        case "StartTime":
                            m_StartTime=DateTime.Parse(NodeValue);
                            m_StartTimeValid=true;
                            break;
                        case "CompletionTime":
                            m_CompletionTime=DateTime.Parse(NodeValue);
                            m_CompletionTimeValid=true;
                            break;
                        case "FailureReason":
                            m_FailureReason=NodeValue;
                            break;
                        case "Directory":
                            m_Directory=NodeValue;
                            break;
                        case "ImageFileList":
                            m_ImageFileList=NodeValue;
                            break;
                        case "Bias":
                            m_Bias=bool.Parse(NodeValue);
                            break;
                        case "Dark":
                            m_Dark=bool.Parse(NodeValue);
                            break;
                        case "Flat":
                            m_Flat=bool.Parse(NodeValue);
                            break;
                        case "HotPix":
                            m_HotPix=bool.Parse(NodeValue);
                            break;
                    }
                }
			}
			finally
			{
				//restore the original culture
				Thread.CurrentThread.CurrentCulture=CI;
			}
			//we ignore status (imported tasks are always disabled to prevent accidental running)
			m_Status=StatusValue.Disabled;
			Update(true);
		}
        #endregion
    }
}
