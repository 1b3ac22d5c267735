/*
 * Drives a simulated weather station through late binding, creating its COM object from the ProgID
 * WeatherSim.Weather and calling its members by name through reflection. Connect must run first:
 * it fills the two fields that the Connected and Safe properties and Disconnect all read. With no
 * instance, Connected reports false and Safe reports true. Errors raised inside the COM object are
 * rethrown as a plain Exception that carries only the inner message. Disconnect sets Connected
 * false on the simulator, releases the object and clears both fields.
 */
using System.Reflection;
using System;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;

namespace ALRINO.Scheduler
{
    public class WeatherSim
    {
        public WeatherSim()
        {
            // prepare interface
            m_tWX = null;
            m_oWX = null;
        }

        public bool Connected
        {
            get
            {
                bool connected = false;

                // A null instance means Connect has not run, found no registered type, or
                // Disconnect has cleared it.
                if( m_oWX != null )
                {
                    try
                    {
                        // get the property value
                        connected = (bool)m_tWX.InvokeMember
                         ("Connected", BindingFlags.GetProperty,
                          null, m_oWX, null);
                    }
                    catch( TargetInvocationException e )
                    {
                        // access the inner exception
                        throw new Exception( e.InnerException.Message );
                    }
                }          
                else
                {
                    return false;
                }

                return connected;
            }
        }
        
        public bool Safe
        {
            get
            {
                bool safe = true;

                // Reading Safe before Connect, or after Disconnect, takes the else branch and
                // reports safe conditions.
                if( m_oWX != null )
                {
                    try
                    {
                        // get the property value
                        safe = (bool)m_tWX.InvokeMember
                                      ("Safe", BindingFlags.GetProperty, null, m_oWX, null);
                    }
                    catch( TargetInvocationException e )
                    {
                        // access the inner exception
                        throw new Exception( e.InnerException.Message );
                    }
                }          
                else
                {
                    return true;
                }

                return safe;
            }
        }

        /// <summary>
        /// If the ProgID is not registered, GetTypeFromProgID returns null, so no instance is
        /// created and m_oWX stays null.
        /// </summary>
        public void Connect()
        {
            // get type of business logic ProgID
			try { m_tWX = Type.GetTypeFromProgID("WeatherSim.Weather"); } catch (NotImplementedException) { m_tWX = Type.GetType("WeatherSim.Weather, WeatherSim"); }  // Mono: no COM activation, the managed simulator

			// if we can get it
			if(m_tWX != null)
			{
				// create it
				m_oWX = Activator.CreateInstance(m_tWX);

				// if we created one
				if(m_oWX != null)
				{
					// set connected
					object[] aobjArgs = new object[1];
					// Boolean.Parse ignores case, so "TRUE" gives true; the array holds the new
					// value for the property set below.
					aobjArgs[0] = Boolean.Parse("TRUE");
					try
					{
						m_tWX.InvokeMember("Connected", BindingFlags.SetProperty, 
							null, m_oWX, aobjArgs);
					}
					catch( TargetInvocationException e )
					{
						// access the inner exception
						throw new Exception( e.InnerException.Message );
					}
				}
			}
            // if we can't
            else
            {
                // set our copy to nothing
                m_oWX = null;

            }
        }

        public void Disconnect()
        {
            // Without an instance, only the fields are cleared, so calling Disconnect twice is
            // harmless.
            if (m_oWX != null)
            {
                // set connected
                object[] aobjArgs = new object[1];
                aobjArgs[0] = Boolean.Parse("FALSE");
                try
                {
                    m_tWX.InvokeMember("Connected", BindingFlags.SetProperty,
                        null, m_oWX, aobjArgs);
                }
                catch (TargetInvocationException e)
                {
                    // access the inner exception
                    throw new Exception(e.InnerException.Message);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    Logger.Log("** Weather simulator was forcibly killed!", LogLevel.Brief);

                }

                if (Marshal.IsComObject(m_oWX)) Marshal.ReleaseComObject(m_oWX);
            }

            // clean up
            m_tWX = null;
            // Once both fields are null, Connected reads false and Safe reads true until Connect
            // runs again.
            m_oWX = null;
        }

        // attributes
        private Type				m_tWX;
		private object				m_oWX;
    }
} // end namespace ALRINO.Scheduler
