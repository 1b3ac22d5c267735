using System;
using System.Reflection;
using System.Runtime.Remoting;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// SkCond provides a singular interface to the sky conditions server
	/// </summary>
	public class SkyCondition
	{
		#region DATA MEMBERS
		private SimulatorSkyServer m_oSimSkyServer;
		private object m_oSkyServer;			
		private System.Type m_tSkyServer;		
		private string m_sSkyServerID;	
		#endregion

		/// <summary>
		/// Constructor instantiates the sky condition server
		/// </summary>
		public SkyCondition()
		{
			if(Engine.SequencerType==Engine.SequencerValue.Simulator)
			{
				// Simulator sky server
				m_oSimSkyServer = new ALRINO.Scheduler.SimulatorSkyServer();
				m_oSkyServer = null;
				m_tSkyServer = null;
			}
			else
			{
				// Real sky server
				m_oSimSkyServer = null;
				m_oSkyServer = null;

				m_sSkyServerID=Engine.Profile.GetValue("engine","sky server ID","");

				try
				{
					// Get a type of the specified object and create an instance of it.
					if (m_sSkyServerID != "")
					{
						m_tSkyServer=Type.GetTypeFromProgID(m_sSkyServerID);
						if(m_tSkyServer!=null)
						{
							m_oSkyServer=Activator.CreateInstance(m_tSkyServer);
						}
						else
						{
							throw new System.ApplicationException("**The sky server ID " + m_sSkyServerID + " is bad or the server is not registered with Windows.");
						}
					}
				}
				catch(System.ApplicationException ae)
				{
					// This is like the above message, but done now because of a subsequent exception (can't seem to get this in
					// the right place without a try-catch).
					Logger.Log("**Failed to create an instance of the sky server " + m_sSkyServerID, LogLevel.Brief);
					throw ae;
				}
				catch(Exception e)
				{
					Logger.Log("**Failed to create an instance of the sky server " + m_sSkyServerID, LogLevel.Brief);
					Logger.Log("**There is probably a start-up problem within the sky server.", LogLevel.Brief);
					throw e;
				}
			}
		}

		/// <summary>
		/// Is sky evaluation active? If not (false), the option should be displayed as unavailable.
		/// </summary>
		public bool Available
		{
			get
			{
				if(Engine.SequencerType==Engine.SequencerValue.Simulator)
				{
					// Simulator
					return m_oSimSkyServer.Available;
				}
				else
				{
					// Real - available if it is not null
					return (m_oSkyServer!=null);
				}
			}
		}

		/// <summary>
		/// Get the current sky condition evaluation
		/// </summary>
		public SkyConditionValue Sky 
		{
			get
			{
				if(Engine.SequencerType==Engine.SequencerValue.Simulator)
				{
					// Simulator
					return m_oSimSkyServer.Sky;
				}
				
				// Sky server call - will throw an .Net exception if the Sky condition interface object is not Registered.
				try
				{
					return (SkyConditionValue)Convert.ToByte(m_tSkyServer.InvokeMember(
						"SkyCondition",BindingFlags.GetProperty,null,m_oSkyServer,null));
				}
				catch (TargetInvocationException tie)
				{
					Logger.Log("**Error within the sky condition server " + m_sSkyServerID, LogLevel.Brief);
					Logger.Log("**Since a sky server is configured, we cannot continue without sky info", LogLevel.Brief);
					throw new System.Exception(tie.InnerException.Message);
				}
				catch(System.Exception exc)
				{
					Logger.Log("**Error trying to use the sky condition server " + m_sSkyServerID, LogLevel.Brief);
					Logger.Log("**This appears to be a fatal error within the sky condition server itself", LogLevel.Brief);
					Logger.Log("**Since a sky server is configured, we cannot continue without sky info", LogLevel.Brief);
					throw exc;
				}
			}
		}
	}
}
