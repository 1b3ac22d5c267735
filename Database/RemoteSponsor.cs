using System;

namespace ALRINO.Scheduler
{
    // The remoting clients' lease sponsor (the Browser and the VOEvent receiver): it renews a lease for RenewalTime
    public class RemoteSponsor : System.Runtime.Remoting.Lifetime.ClientSponsor,
                            System.Runtime.Remoting.Lifetime.ISponsor
    {
        TimeSpan System.Runtime.Remoting.Lifetime.ISponsor.Renewal(
            System.Runtime.Remoting.Lifetime.ILease lease)
        {
            return RenewalTime;
        }
    }
}
