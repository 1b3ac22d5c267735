using System;
using static ALRINO.Scheduler.Database;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Base class of the RemotableChangeEventSink objects
	/// passed back and forth between remoting hosts.
	/// </summary>
	[ Serializable ]
	public abstract class RemotableChangeEventSink
		: MarshalByRefObject
	{
		protected abstract void InternalChangeEvent(object sender, ChangeEventArgs e);

		public void RemotableChangeEvent(object sender, ChangeEventArgs e)
		{
			InternalChangeEvent(sender, e);
		}
	}
}
