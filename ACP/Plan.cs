/*
 * Wraps a COM plan object created by ProgID, forwarding every property read, property write and
 * method call to it by late-bound reflection, with its values converted to .NET types. Init gives
 * the COM object a FakeUtil whose Console.PrintLine sends each message into the caller's
 * CompilerLogger delegate. Read loads a file and, on success, wraps each COM target in a Target
 * kept in a list owned by this wrapper. Term releases the COM reference and nulls the field, so
 * any member used after it throws NullReferenceException.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ALRINO.ACP
{
    /// <summary>
    /// Not exposed to COM itself; only FakeUtil and FakeConsole below are marked visible, because
    /// those are the objects handed into the COM plan.
    /// </summary>
    [ComVisible(false)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Plan
    {
        /// <summary>
        /// Late-bound COM plan; set in the constructor and nulled by Term.
        /// </summary>
        private object m_Plan;

        /// <summary>
        /// Filled only by Read; each successful Read replaces any targets already held with its
        /// own.
        /// </summary>
        private List<Target> m_Targets;

        /// <summary>
        /// Assigned in Init and passed to the COM object as the first argument of its Init call.
        /// </summary>
        private FakeUtil m_Util;

        public Plan()
        {
            m_Plan = null;
            m_Targets = new List<Target>();
            // An empty server name creates the object on the local machine; construction fails if
            // the ProgID cannot be created.
            m_Plan = Activator.CreateInstance(Type.GetType("ACP.Plan, ACP", true));  // the ProgID's class, from the stand-in assembly
        }

        public void Init(CompilerLogger Logger, string User)
        {
            // A null Logger is accepted here but makes FakeConsole.PrintLine throw when the first
            // message arrives.
            m_Util = new FakeUtil(Logger);
            // InvokeMember binds these five arguments by position: the utility object first, User
            // third, false fourth, and null in the other two slots.
            m_Plan.GetType().InvokeMember("Init", System.Reflection.BindingFlags.InvokeMethod, null,
                m_Plan, new object[] { m_Util, null, User, false, null });
        }

        public void Term()
        {
            // The COM-side Term runs before the reference is released, while m_Plan is still
            // usable.
            m_Plan.GetType().InvokeMember("Term", System.Reflection.BindingFlags.InvokeMethod, null,
                m_Plan, new object[] { });
            // Drops this wrapper's hold on the COM object; the next line makes later use fail fast
            // instead of reaching a released object.
            if (Marshal.IsComObject(m_Plan)) Marshal.ReleaseComObject(m_Plan);
            m_Plan = null;
        }

        /// <summary>
        /// Receives each line the plan prints through FakeConsole.PrintLine.
        /// </summary>
        public delegate void CompilerLogger(string text);

        /// <summary>
        /// Read-only: no setter is defined. Like the other numeric getters, a null returned from
        /// the COM side becomes 0 through Convert.ToInt32.
        /// </summary>
        public int AfInterval
        {
            get
            {
                return Convert.ToInt32(m_Plan.GetType().InvokeMember("AFInterval",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
        }

        public bool ChainBack
        {
            get
            {
                return Convert.ToBoolean(m_Plan.GetType().InvokeMember("ChainBack",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
            set
            {
                m_Plan.GetType().InvokeMember("ChainBack",
                    System.Reflection.BindingFlags.SetProperty, null,
                    m_Plan, new object[] { value });
            }
        }

        /// <summary>
        /// A null from the COM side comes back as an empty string, since Convert.ToString returns
        /// String.Empty for a null object.
        /// </summary>
        public string ChainPlan
        {
            get
            {
                return Convert.ToString(m_Plan.GetType().InvokeMember("ChainPlan",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
            set
            {
                m_Plan.GetType().InvokeMember("ChainPlan",
                    System.Reflection.BindingFlags.SetProperty, null,
                    m_Plan, new object[] { value });
            }
        }

        public string ChainScript
        {
            get
            {
                return Convert.ToString(m_Plan.GetType().InvokeMember("ChainScript",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
            set
            {
                m_Plan.GetType().InvokeMember("ChainScript",
                    System.Reflection.BindingFlags.SetProperty, null,
                    m_Plan, new object[] { value });
            }
        }

        public int CountsCompleted
        {
            get
            {
                return Convert.ToInt32(m_Plan.GetType().InvokeMember("CountsCompleted",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
            set
            {
                m_Plan.GetType().InvokeMember("CountsCompleted",
                    System.Reflection.BindingFlags.SetProperty, null,
                    m_Plan, new object[] { value });
            }
        }

        public int FilterGroupsCompleted
        {
            get
            {
                return Convert.ToInt32(m_Plan.GetType().InvokeMember("FilterGroupsCompleted",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
            set
            {
                m_Plan.GetType().InvokeMember("FilterGroupsCompleted",
                    System.Reflection.BindingFlags.SetProperty, null,
                    m_Plan, new object[] { value });
            }
        }

        /// <summary>
        /// Convert.ToSingle narrows whatever numeric type the COM property returns to float.
        /// </summary>
        public float MinSetTime
        {
            get
            {
                return Convert.ToSingle(m_Plan.GetType().InvokeMember("MinSetTime",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
        }

        public string PathName
        {
            get
            {
                return Convert.ToString(m_Plan.GetType().InvokeMember("PathName",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
        }

        public DateTime QuitAt
        {
            get
            {
                // Any exception, whether the call fails or its value cannot be converted to a
                // date, yields DateTime.MinValue, so callers cannot tell an error apart from a
                // missing time.
                try
                {
                    return Convert.ToDateTime(m_Plan.GetType().InvokeMember("QuitAt",
                        System.Reflection.BindingFlags.GetProperty, null,
                        m_Plan, new object[] { }));
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
            }
            set
            {
                // The DateTime is passed as is and marshalled by COM interop as a date value.
                m_Plan.GetType().InvokeMember("QuitAt",
                    System.Reflection.BindingFlags.SetProperty, null,
                    m_Plan, new object[] { value });
            }
        }

        public int RepeatsCompleted
        {
            get
            {
                return Convert.ToInt32(m_Plan.GetType().InvokeMember("RepeatsCompleted",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
            set
            {
                m_Plan.GetType().InvokeMember("RepeatsCompleted",
                    System.Reflection.BindingFlags.SetProperty, null,
                    m_Plan, new object[] { value });
            }
        }

        public int Sets
        {
            get
            {
                return Convert.ToInt32(m_Plan.GetType().InvokeMember("Sets",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
        }

        public int SetsCompleted
        {
            get
            {
                return Convert.ToInt32(m_Plan.GetType().InvokeMember("SetsCompleted",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
            set
            {
                m_Plan.GetType().InvokeMember("SetsCompleted",
                    System.Reflection.BindingFlags.SetProperty, null,
                    m_Plan, new object[] { value });
            }
        }

        public bool Shutdown
        {
            get
            {
                return Convert.ToBoolean(m_Plan.GetType().InvokeMember("Shutdown",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
            set
            {
                m_Plan.GetType().InvokeMember("Shutdown",
                    System.Reflection.BindingFlags.SetProperty, null,
                    m_Plan, new object[] { value });
            }
        }

        public int StartSetNum
        {
            get
            {
                return Convert.ToInt32(m_Plan.GetType().InvokeMember("StartSetNum",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made by callers alter the state this
        /// wrapper holds.
        /// </summary>
        public List<Target> Targets
        {
            get { return m_Targets; }
        }

        public int TargetsCompleted
        {
            get
            {
                return Convert.ToInt32(m_Plan.GetType().InvokeMember("TargetsCompleted",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }));
            }
            set
            {
                m_Plan.GetType().InvokeMember("TargetsCompleted",
                    System.Reflection.BindingFlags.SetProperty, null,
                    m_Plan, new object[] { value });
            }
        }

        public bool Read(string File)
        {
            // The COM Read result decides everything that follows; on false no targets are added
            // and the list keeps its earlier contents.
            bool functionReturnValue = Convert.ToBoolean(m_Plan.GetType().InvokeMember("Read",
                System.Reflection.BindingFlags.InvokeMethod, null,
                m_Plan, new object[] { File }));
            // The COM Targets collection is walked through IEnumerable, which interop provides for
            // COM collections that support enumeration. Each element is wrapped in a new Target in
            // the order the collection yields them.
            if (functionReturnValue)
            {
                m_Targets.Clear();
                foreach (object target in (System.Collections.IEnumerable)m_Plan.GetType().InvokeMember("Targets",
                    System.Reflection.BindingFlags.GetProperty, null,
                    m_Plan, new object[] { }))
                    m_Targets.Add(new Target(target));
            }
            return functionReturnValue;
        }

        public void UpdateCompletionState()
        {
            // Forwards with no arguments; any change it makes to the completion counters can be
            // seen through the properties above.
            m_Plan.GetType().InvokeMember("UpdateCompletionState",
                System.Reflection.BindingFlags.InvokeMethod, null,
                m_Plan, new object[] { });
        }
    }

    /// <summary>
    /// Marked visible to COM so the plan object can make late-bound calls on it. Its only member is
    /// Console, so those calls can only reach PrintLine.
    /// </summary>
    [ComVisible(true)]
    public class FakeUtil
    {
        private FakeConsole m_Console;

        public FakeUtil(Plan.CompilerLogger Logger)
        {
            // Each FakeUtil builds its own FakeConsole around the same logger delegate.
            m_Console = new FakeConsole(Logger);
        }

        public FakeConsole Console {
            get { return m_Console; }
        }
    }

    [ComVisible(true)]
    public class FakeConsole
    {
        /// <summary>
        /// Held without a null check, so whatever Init received is what gets invoked.
        /// </summary>
        private Plan.CompilerLogger m_Logger;

        public FakeConsole(Plan.CompilerLogger Logger)
        {
            m_Logger = Logger;
        }

        public void PrintLine(string msg)
        {
            // Runs the caller's delegate synchronously on the thread that makes the call. Any
            // exception the delegate throws goes back to that caller.
            m_Logger(msg);
        }
    }
}
