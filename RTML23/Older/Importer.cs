/*
 * Reads a telescope request document from a file or a string, parses it strictly, and writes its
 * contents into the scheduling database inside one transaction. Each request picks or creates a
 * user and a project, then gets one plan. Each target in the request becomes one or more
 * observations, with the request's schedule constraints copied onto each one. Each picture becomes
 * an image setting, and the request's calibration flags are copied onto each image. The Users,
 * Projects and Plans lists expose what was touched, so callers can inspect the result after Import
 * returns.
 */
using System;
using ALRINO.Scheduler;
using ALRINO.RTML23;

namespace ALRINO.RTML23
{
	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM clients reach this
	/// object only through _Importer.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("A58B4004-505F-31D1-BCBC-595B57C3BF65")]
	public class Importer : _Importer
	{
		private ALRINO.Scheduler.Database m_DB;

		/// <summary>
		/// Import never clears this list, so users add up across imports on the same instance. The
		/// single-user branch adds that user once per request, so it can appear more than once.
		/// </summary>
		private System.Collections.ArrayList m_Users;
		/// <summary>
		/// Projects and Plans are cleared at the start of every import, so they describe only the
		/// most recent run.
		/// </summary>
		private System.Collections.ArrayList m_Projects;
		private System.Collections.ArrayList m_Plans;

		/// <summary>
		/// Removes every '@', '.', ',', '!' and backslash, then trims the result; for example
		/// "M.31, Andromeda!" becomes "M31 Andromeda".
		/// </summary>
		private string SafeName(string n)
		{
			return System.Text.RegularExpressions.Regex.Replace(n, @"[\@\.\,\!\\]", "").Trim();
		}

		/// <summary>
		/// DB stays null here, and Import throws until the DB property is set.
		/// </summary>
		public Importer()
		{
			m_Users = new System.Collections.ArrayList();
			m_Projects = new System.Collections.ArrayList();
			m_Plans = new System.Collections.ArrayList();
		}

		public Importer(ALRINO.Scheduler.Database DB)
		{
			m_DB = DB;

			m_Users = new System.Collections.ArrayList();
			m_Projects = new System.Collections.ArrayList();
			m_Plans = new System.Collections.ArrayList();
		}

		public ALRINO.Scheduler.Database DB
		{
			get { return m_DB; }
			set { m_DB = value; }
		}

		public System.Collections.ArrayList Users
		{
			get { return m_Users; }
		}

		public System.Collections.ArrayList Projects
		{
			get { return m_Projects; }
		}

		public System.Collections.ArrayList Plans
		{
			get { return m_Plans; }
		}

		/// <summary>
		/// Unknown attributes and elements are set to fail the parse rather than be skipped. Any
		/// parse error is rethrown as one ApplicationException before the database is touched.
		/// </summary>
		public void Import(string RtmlFile)
		{
			// Load the RTML and parse the XML (default options)
			RTML RootObj = new RTML();
			try
			{
				LiquidTechnologies.Runtime.Net20.XmlSerializationContext context = LiquidTechnologies.Runtime.Net20.XmlSerializationContext.Default;
				context.IgnoreUnknownAttributes = false;
				context.IgnoreUnknownElements = false;
				RootObj.FromXmlFile(RtmlFile, context);
			}
			catch(Exception e)
			{
				string err = "Bad RTML message: " + e.Message;
				// Walks the whole InnerException chain and joins the messages with CRLF, because
				// the outermost message alone often hides the real cause.
				while (e.InnerException != null)
				{
					e = e.InnerException;
					err += "\r\n" + e.Message;
				}
				throw new ApplicationException(err);
			}

			Import(RootObj);
		}

		/// <summary>
		/// Same strict parse as the file overload, but reads the XML from a string.
		/// </summary>
		public void ImportString(string XML)
		{
			// Load the RTML and parse the XML (default options)
			RTML RootObj = new RTML();
			try
			{
				LiquidTechnologies.Runtime.Net20.XmlSerializationContext context = LiquidTechnologies.Runtime.Net20.XmlSerializationContext.Default;
				context.IgnoreUnknownAttributes = false;
				context.IgnoreUnknownElements = false;
				RootObj.FromXml(XML, context);
			}
			catch (Exception e)
			{
				string err = "Bad RTML message: " + e.Message;
				while (e.InnerException != null)
				{
					e = e.InnerException;
					err += "\r\n" + e.Message;
				}
				throw new ApplicationException(err);
			}

			Import(RootObj);
		}

		private void Import(RTML root)
		{
			// Checked before the try block, so a missing database throws without any attempt to
			// roll back.
			if (m_DB == null)
				throw new System.Exception("Database property has not been set");

			try
			{
				m_Projects.Clear();
				m_Plans.Clear();
				// Everything from here to the commit is one transaction; any exception below
				// reaches the catch, which rolls it back.
				m_DB.BeginTransaction();

				int ReqCount = 0;

				if (root.Requests == null)
				{
					m_DB.CommitTransaction();
					return;
				}

				foreach (Request rq in root.Requests)
				{
					// Get user
					// If there's only one user, better use that
					System.Collections.ArrayList users = m_DB.Users();
					// With exactly one user in the database, that user owns every request,
					// whatever UserName the request carries.
					if (users.Count == 1)
					{
						// Add to our imported users anyway
						m_Users.Add(users[0]);

						// Use this user for all subsequent database access
						m_DB.CurrentUser = ((User)users[0]).ID;
					}
					else
					{
						bool found = false;
						foreach (User u in users)
						{
							if (u.Name == rq.UserName)
							{
								found = true;
								break;
							}
						}
						// Builds a User from the request's name in either case. Only an unknown
						// name gets the placeholder organization and email and is saved. Its ID
						// then becomes the current user for all later database writes.
						User u1 = new User(rq.UserName, m_DB);
						if (!found)
						{
							u1.Organization = "RTML-imported observatory user";
							u1.Email = "unknown";
							u1.Update();
						}
						m_DB.CurrentUser = u1.ID;
						found = false;
						foreach (User u2 in m_Users)
						{
							if (u2.Name == u1.Name)
							{
								found = true;
								break;
							}
						}
						if (!found)
							m_Users.Add(u1);
					}

					Project proj = null;
					string projName;
					// Without a project name, requests go into a project named after the current
					// UTC date plus " UTC", so one day's imports share it.
					if (rq.IsValidProject)
						projName = SafeName(rq.Project);
					else
						projName = System.DateTime.UtcNow.ToString("yyyy-MM-dd") + " UTC";
					
					// The loop has no break, so the last project with a matching name wins.
					foreach (Project p in m_DB.Projects())
						if (p.Name == projName)
							proj = p;

					if (proj == null)
					{
						proj = m_DB.AddNewProject();
						proj.Name = SafeName(projName);
						proj.Description = "Project created from imported RTML.";
						proj.ContactName = root.Contact.User;
						proj.ContactEmail = root.Contact.Email;
						if (root.Contact.IsValidOrganization)
							proj.ContactOrganization = root.Contact.Organization;
						if(rq.IsValidObservers)
							proj.Observers = rq.Observers;
						proj.Update();
					}

					// Add the project to the list
					bool projectFound = false;
					foreach (Project p in m_Projects)
					{
						if (p.Name == proj.Name)
						{
							projectFound = true;
							break;
						}
					}
					if (!projectFound)
						m_Projects.Add(proj);

					// Counted before the plan is made, so an unnamed third request becomes
					// "Request 3".
					ReqCount++;
					Plan plan = m_DB.AddNewPlan(proj.ID);
					if (rq.ID != null)
						plan.Name = SafeName(rq.ID);
					else
						plan.Name = "Request " + ReqCount;
					if (rq.IsValidTimeStamp)
						plan.TimeStamp = rq.TimeStamp.AsUtcDateTime;
					else
						plan.TimeStampValid = false;
					plan.BasePriority = 0;
					if (rq.Schedule != null)
					{
						if (rq.Schedule.TimeRange != null)
						{
							plan.Earliest = rq.Schedule.TimeRange.Earliest.AsUtcDateTime;
							plan.Latest = rq.Schedule.TimeRange.Latest.AsUtcDateTime;
							// Equal valid earliest and latest times mean the plan runs at exactly
							// that moment.
							if (plan.EarliestValid && plan.LatestValid && plan.Earliest == plan.Latest)
							{
								plan.RunAtTime = true;
							}
						}
						if (rq.Schedule.IsValidPriority)
							plan.BasePriority = (short)rq.Schedule.Priority;
					}
					if (rq.IsValidDescription)
						plan.Description = rq.Description;
					if (rq.IsValidBestefforts)
						plan.BestEfforts = rq.Bestefforts;
					// The reason must look like "monitor=30", case-insensitive. Splitting on '='
					// gives "30", which is stored as the interval 30.
					if (rq.IsValidReason && rq.Reason.ToLower().StartsWith("monitor"))
					{
						string[] fields = rq.Reason.Split('=');
						if (fields.Length > 1)
							plan.MonitorInterval = System.Convert.ToInt16(fields[1]);
					}
					plan.Update(false);
					m_Plans.Add(plan);

					if (rq.Targets != null)
					{
						// One sequence counter runs across every target of the plan, so
						// observations are numbered 0, 1, 2 and onward in the order they are
						// created.
						short seq = 0;
						foreach (Target trg in rq.Targets)
						{
							// Missing or negative timing values become 0, and the count becomes at
							// least 1. A missing tolerance defaults to 15% of the interval; for
							// example, an interval of 2 gives a tolerance of 0.3.
							if (!trg.IsValidTimefromprev)
								trg.Timefromprev = 0;
							if (trg.Timefromprev < 0) trg.Timefromprev = 0;
							if (!trg.IsValidTolfromprev)
								trg.Tolfromprev = 0;
							if (trg.Tolfromprev < 0) trg.Tolfromprev = 0;
							if (!trg.IsValidCount)
								trg.Count = 1;
							if (trg.Count < 1) trg.Count = 1;
							if (!trg.IsValidInterval)
								trg.Interval = 0;
							if (trg.Interval < 0) trg.Interval = 0;
							if (!trg.IsValidTolerance)
								trg.Tolerance = 0.15f * trg.Interval;
							if (trg.Tolerance < 0) trg.Tolerance = 0;
							if (!trg.IsValidAutofocus)
								trg.Autofocus = false;
							uint n;
							// A repeat count with no interval collapses into one observation that
							// carries SetCount. Otherwise each repeat is its own observation:
							// Count 3 with Interval 1 gives "M31-1", "M31-2" and "M31-3".
							if (trg.Count > 1 && trg.Interval == 0)
								n = 1;
							else
								n = trg.Count;
							for (int i = 0; i < n; i++)
							{
								Observation obs = m_DB.AddNewObservation(plan.ID);
								if(n>1)
									obs.Name = SafeName(trg.Name) + "-" + (i+1);
								else
									obs.Name = SafeName(trg.Name);
								if (trg.IsValidDescription)
									obs.Description = trg.Description;
								else if (trg.IsValidID)
									obs.Description = "RTML Target ID: " + trg.ID;
								else
									obs.Description = "RTML Target";
								if (trg.IsValidPositionAngle)
									obs.PA = trg.PositionAngle;
								else
									obs.PA = 0;
								obs.Sequence = seq++;
								if (i == 0)
								{
									// No Interval - just count
									if (trg.Count > 1 && trg.Interval == 0)
									{
										obs.SetCount = (int)trg.Count;
									}

									// Time from-prev (not valid for first seq)
									if (obs.Sequence > 0)
									{
										if (trg.Timefromprev == 0)
										{
											obs.TimeFromPrevious = 0;
											obs.TimingTolerance = 0;
											obs.ImmediatelyAfterPrevious = true;
										}
										else
										{
											// Values are multiplied by 3600 and truncated; 0.5
											// becomes 1800.
											obs.TimeFromPrevious = (int)(trg.Timefromprev * 3600.0);
											obs.TimingTolerance = (int)(trg.Tolfromprev * 3600.0);
										}
									}
								}
								else
								{
									if (trg.Interval == 0)
									{
										obs.ImmediatelyAfterPrevious = true;
									}
									else
									{
										// Repeats are spaced by the interval. With Interval 1 and
										// its default tolerance of 0.15, this gives 3600 and 540.
										obs.TimeFromPrevious = (int)(trg.Interval * 3600.0);
										obs.TimingTolerance = (int)(trg.Tolerance * 3600.0);
									}
								}
								obs.AutoFocus = trg.Autofocus;

								// Set target parameters
								if(trg.TargetType.IsValidPlanet)
									obs.Planet = trg.TargetType.Planet;
								else if(trg.TargetType.IsValidOrbitalElements)
									obs.Elements = trg.TargetType.OrbitalElements;
								else if (trg.TargetType.Coordinates != null)
								{
									// Right ascension is divided by 15, so 180 becomes 12. A
									// target with no planet, elements or coordinates keeps the
									// observation's own defaults.
									obs.RA = trg.TargetType.Coordinates.RightAscension / 15;
									obs.Dec = trg.TargetType.Coordinates.Declination;
								}

								// The whole request's schedule is copied into every observation.
								// The code writes fixed slots of each constraint's value array:
								// AirmassRange has the maximum at 0 and the minimum at 1, and
								// HourAngle has east at 0 and west at 1.
								if (rq.Schedule != null)
								{
									if (rq.Schedule.IsValidAirmass)
										obs.Constraints["AirMass"].ParamValue[0] = rq.Schedule.Airmass;
									if (rq.Schedule.AirmassRange != null)
									{
										obs.Constraints["AirmassRange"].ParamValue[0] = rq.Schedule.AirmassRange.Maximum;
										obs.Constraints["AirmassRange"].ParamValue[1] = rq.Schedule.AirmassRange.Minimum;
									}
									if (rq.Schedule.IsValidHorizon)
										obs.Constraints["Horizon"].ParamValue[0] = rq.Schedule.Horizon;
									if (rq.Schedule.HourAngleRange != null)
									{
										obs.Constraints["HourAngle"].ParamValue[0] = rq.Schedule.HourAngleRange.East;
										obs.Constraints["HourAngle"].ParamValue[1] = rq.Schedule.HourAngleRange.West;
									}
									if (rq.Schedule.Moon != null)
									{
										if (rq.Schedule.Moon.Lorentzian != null)
										{
											obs.Constraints["MoonAvoid"].ParamValue[0] = rq.Schedule.Moon.Lorentzian.Distance;
											obs.Constraints["MoonAvoid"].ParamValue[1] = rq.Schedule.Moon.Lorentzian.Width;
										}
										if (rq.Schedule.Moon.IsValidDown)
											obs.Constraints["MoonDown"].ParamValue[0] = rq.Schedule.Moon.Down;
									}
									if (rq.Schedule.IsValidSkyCondition)
									{
										// Sky quality maps to a byte from Excellent (3) down to
										// Poor (0); any other value leaves the constraint
										// unchanged.
										switch (rq.Schedule.SkyCondition)
										{
											case Enumerations.Schedule_SkyCondition.Excellent:
												obs.Constraints["SkyCondition"].ParamValue[0] = (byte)3;
												break;
											case Enumerations.Schedule_SkyCondition.Good:
												obs.Constraints["SkyCondition"].ParamValue[0] = (byte)2;
												break;
											case Enumerations.Schedule_SkyCondition.Fair:
												obs.Constraints["SkyCondition"].ParamValue[0] = (byte)1;
												break;
											case Enumerations.Schedule_SkyCondition.Poor:
												obs.Constraints["SkyCondition"].ParamValue[0] = (byte)0;
												break;
										}
									}
								}

								obs.Update(false);

								if (trg.Pictures != null)
								{
									foreach (Picture pict in trg.Pictures)
									{
										Image img = m_DB.AddNewImage(obs.ID);
										img.Name = SafeName(pict.Name);
										if (pict.IsValidDescription)
											img.Description = pict.Description;
										// A missing count means one exposure. Autostack is
										// honoured only when the repeat count is above 1.
										if (pict.IsValidCount)
											img.RepeatCount = (short)pict.Count;
										else
											img.RepeatCount = 1;
										if (pict.IsValidAutostack && img.RepeatCount > 1)
											img.AutoStack = pict.Autostack;
										else
											img.AutoStack = false;
										if (pict.IsValidBinning)
											img.Binning = (short)pict.Binning;
										else
											img.Binning = 1;
										// A binning of 0 read from the request is raised to 1.
										if (img.Binning == 0) img.Binning = 1;
										if (pict.IsValidFilter)
											img.Filter = pict.Filter;
										// An exposure time takes precedence; a limiting magnitude
										// is used only when no time is given.
										if (pict.ExposureSpec.IsValidExposureTime)
											img.ExposureInterval = (float)pict.ExposureSpec.ExposureTime;
										else if (pict.ExposureSpec.IsValidLimitingMagnitude)
											img.LimitingMagnitude = (float)pict.ExposureSpec.LimitingMagnitude;
										if (pict.ExposureOption != null && pict.ExposureOption.IsValidDither)
											if (pict.ExposureOption.Dither == 999)
												img.Dither = -1; // "super" dither (was removed from RTML, 1.2)
											else
												img.Dither = pict.ExposureOption.Dither;
										else
											img.Dither = 0;
										// Every image in the request gets the same calibration
										// flags.
										if (rq.Correction != null)
										{
											if (rq.Correction.IsValidZero)
												img.Bias = rq.Correction.Zero;
											if (rq.Correction.IsValidDark)
												img.Dark = rq.Correction.Dark;
											if (rq.Correction.IsValidFlat)
												img.Flat = rq.Correction.Flat;
											if (rq.Correction.IsValidFixPix)
												img.HotPix = rq.Correction.FixPix;
										}
										img.Update(false);
									}
								}
							}
						}
						// A best-efforts request that yields a single observation taken once has
						// best efforts turned off. A note is appended to the description, on a new
						// line when the description already has text.
						if (plan.BestEfforts && plan.ObservationCount == 1 && ((Observation)plan.Observations[0]).SetCount == 1)
						{
							if (plan.Description != "") plan.Description += "\r\n";
							plan.Description += "**Best Efforts in RTML ignored**";
							plan.BestEfforts = false;
							plan.Update(false);
						}
					}
				}

				m_DB.CommitTransaction();
			}
			catch (Exception)
			{
				// Undoes every user, project, plan, observation and image written in this call,
				// then rethrows the original exception.
				m_DB.RollbackTransaction();
				throw;
			}
		}
	}
}
