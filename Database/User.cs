namespace ALRINO.Scheduler
{
	using System;
	using System.Collections;
	using System.Data;
	using Jet.OleDb;
	using System.Xml;

	public class User
	{
		private Database m_DB;
		private OleDbCommand m_CMD;

		private int m_ID;
		private string m_Name;
		private string m_Organization;
		private string m_Email;	
		private bool m_Editing;

		//	Constructors
		//Adds a new User to the database, and returns it to the program,
		//loaded with the correct information

		public User(Database DB)
		{
			m_DB = DB;
			m_CMD = m_DB.Command;
			m_CMD.CommandType = CommandType.Text;
			m_CMD.CommandText = "INSERT INTO User_ (Name) VALUES (\"New Observer\");";
			m_DB.SafeExecuteNonQuery(m_CMD);

			OleDbDataReader D = m_DB.GetNewRow("User_");
			_load(D);
			D.Close();

			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.User, Database.ChangeTypeValue.Addition, this.ID));
		}

		//Loads an instance of the User class from the database.
		//One of the User's parameters is its ID in the database.

		public User(int UserID, Database DB)
		{
			m_DB = DB;
			m_CMD = m_DB.Command;
			m_ID = UserID;
			Refresh();
		}

		//Loads an instance of the User class given a DataReader

		public User(OleDbDataReader D, Database DB)
		{
			m_DB = DB;
			m_CMD = m_DB.Command;
			_load(D);
		}

		//Loads an instance of the User class from the database.
		//If there is no such name, it loads a new one.

		public User(string Name, Database DB)
		{
			// Remove whitespace from Name.
			Name = Name.Trim();
			
			m_DB = DB;
			m_CMD = m_DB.Command;

			bool Found;
			OleDbDataReader D = null;
		
			try 
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectUserByName";
				m_CMD.Parameters.Add("UserName", OleDbType.BSTR).Value = Name;
				D = m_DB.SafeReadOneRow(m_CMD);
				_load(D);
				Found = true;
			}
			catch
			{
				Found = false;
			}
			finally
			{
				if (D != null) 
				{
					D.Close();
				}
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
			}

			if (!Found) 
			{
				m_CMD.CommandType = CommandType.Text;
				m_CMD.CommandText = "INSERT INTO User_ (Name) VALUES (?);";
				m_CMD.Parameters.Add("Name", OleDbType.BSTR).Value = Name;
				m_DB.SafeExecuteNonQuery(m_CMD);
				m_CMD.Parameters.Clear();
				D = m_DB.GetNewRow("User_");
				_load(D);
				D.Close();
				m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.User, Database.ChangeTypeValue.Addition, this.ID));
			}
		}

		~User()
		{
			m_CMD = null;
			m_DB = null;
		}

		//	Private methods
		//Loads an instance of the User class given a DataReader with the
		//User information

		private void _load(OleDbDataReader D)
		{
			m_ID = D.GetInt32(0);
			m_Name = D.GetString(1);
			m_Organization = D.GetString(2);
			m_Email = D.GetString(3);
			m_Editing = false;
		}

		/////////////	Properties ////////

		public int ID
		{
			get {return m_ID;}
		}

		public string Name
		{
			get {return m_Name;}
			set {m_Name = value;}
		}

		public string Organization
		{
			get {return m_Organization;}
			set {m_Organization = value;}
		}

		public string Email
		{
			get {return m_Email;}
			set {m_Email = value;}
		}

		public bool Editing 
		{
			get{return m_Editing;}
			set{m_Editing = value;}
		}

		//Projects is an ArrayList of project classes that correspond
		//to the Project_ rows whose User is this one's ID.
		public ArrayList Projects
		{
			get 
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectProjectsByUserID";
				m_CMD.Parameters.Add("UserID", OleDbType.Integer).Value = m_ID;
				ArrayList AL = m_DB.SafeReadListProject(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
				return AL;
			}
		}

		//Plans is an ArrayList of plans that have this userID.
		public ArrayList Plans
		{
			get 
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectPlansByUserID";
				m_CMD.Parameters.Add("UserID", OleDbType.Integer).Value = m_ID;
				ArrayList AL = m_DB.SafeReadListPlan(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
				return AL;
			}
		}



		////////////////	Methods	////////////////

		//method override to display a User as a string
		public override string ToString()
		{
			return m_Name;
		}
		
		//Update method to refresh the database
		//before exiting an editing mode.
		public void Update()
		{
			m_CMD.CommandType = CommandType.Text;
			m_CMD.CommandText = "UPDATE User_ SET Name = ?, Organization = ?, Email = ? WHERE ID=" + m_ID.ToString() + ";";
			m_CMD.Parameters.Add("Name", OleDbType.BSTR).Value = m_Name ?? "";
			m_CMD.Parameters.Add("Organization", OleDbType.BSTR).Value = m_Organization ?? "";
			m_CMD.Parameters.Add("Email", OleDbType.BSTR).Value = m_Email ?? "";
			
			m_DB.SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();

			m_Editing = false;

			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.User, Database.ChangeTypeValue.Modification, this.ID));
		}

		//Update the local data from the database
		public void Refresh()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectUserByID";
			m_CMD.Parameters.Add("UserID", OleDbType.Integer).Value = m_ID;
			OleDbDataReader D = m_DB.SafeReadOneRow(m_CMD);
			_load(D);
			D.Close();
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
		}

		public void ExportXml(XmlTextWriter X)
		{
			X.WriteStartElement("User");
			X.WriteElementString("Name", m_Name);
			if (m_Organization != "")
				X.WriteElementString("Organization", m_Organization);
			if (m_Email != "")
				X.WriteElementString("Email", m_Email);
			foreach (object o in Projects)
			{
				Project p = (Project)o;
				p.ExportXml(X);
			}
			X.WriteEndElement();
		}

		public void ImportXml(XmlTextReader X)
		{
			if (X.NodeType != XmlNodeType.Element || X.Name != "User")
				throw new Exception("Import sync error - Node not <User>");
			while (true)
			{
				if (!X.Read() || (X.NodeType == XmlNodeType.EndElement && X.Name == "User"))
					break;
				if (X.Name == "Project")
					m_DB.AddNewProject().ImportXml(X);
				else
				{
					string T = X.Name;
					if (!X.Read())
						break;
					string V = X.Value;
					if (!X.Read())
						break;	// skip end element
					switch (T)
					{
						case "Name": m_Name = V; break;
						case "Organization": m_Organization = V; break;
						case "Email": m_Email = V; break;
					}
				}
			}
			Update();
		}
	}
}
