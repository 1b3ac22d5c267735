/*
 * Turns an RTML message, read from a file or a string, into scheduler records: a user per request,
 * a project found by name or created, a plan per request, observations per target and an image per
 * picture. Both public entry points parse strictly and hand the result to the private Import,
 * which does all database work in one transaction and rolls it back on any exception. Projects and
 * Plans are cleared at each import while Users keeps growing, deduplicated by name. DB must be set
 * first.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using ALRINO.Scheduler;
using System.Text.RegularExpressions;

namespace ALRINO.RTML23
{
	/// <summary>
	/// The fixed GUID gives this interface a stable identity when it is exposed through COM
	/// interop.
	/// </summary>
	[Guid("C8382DB9-CD24-4cbd-B674-8DE34E882DD5")]
	public interface _Importer
	{
		Database DB { get; set; }
		void Import(string RtmlFile);
		void ImportString(string XML);
		ArrayList Users { get; }
		ArrayList Projects { get; }
		ArrayList Plans { get; }
	}

    [Guid("A58B4004-505F-31D1-BCBC-595B57C3BF65")]
	public class Importer: _Importer
	{

        private Database m_DB;
		private ArrayList m_Users;
		private ArrayList m_Projects;
		private ArrayList m_Plans;

        /// <summary>
        /// Strips at-signs, periods, commas, exclamation marks and backslashes, then trims, so
        /// "M.31, core!" becomes "M31 core".
        /// </summary>
        private string SafeName(string n)
        {
            return Regex.Replace(n, @"[\@\.\,\!\\]", "").Trim();
        }

		public Importer()
		{
			m_Users = new ArrayList();
			m_Projects = new ArrayList();
			m_Plans = new ArrayList();
		}

		/// <summary>
		/// Sets DB at once, so Import can be called without assigning the property first.
		/// </summary>
		public Importer(Database DB)
		{
			m_DB = DB;
			m_Users = new ArrayList();
			m_Projects = new ArrayList();
			m_Plans = new ArrayList();
		}

		public Database DB
		{
			get { return m_DB; }
			set { m_DB = value; }
		}

		public ArrayList Users
		{
			get { return m_Users; }
		}

		public ArrayList Projects
		{
			get { return m_Projects; }
		}

		public ArrayList Plans
		{
			get { return m_Plans; }
		}

		public void Import(string RtmlFile)
		{

			RTML RTMLRoot = new RTML();
			try
			{
				LiquidTechnologies.Runtime.Net35.SerializationContext context = LiquidTechnologies.Runtime.Net35.SerializationContext.Default;
				// Unknown attributes and elements are not ignored, so a message carrying anything
				// outside the RTML schema fails to parse instead of importing partially.
				context.IgnoreUnknownAttributes = false;
				context.IgnoreUnknownElements = false;
                RTMLRoot.FromXmlFile(RtmlFile, context);
			}
			catch (Exception RTMLParseError)
			{
				// Walks the inner exception chain so the caller sees every nested parse message,
				// one per line, in a single ApplicationException.
				string Msg = "Bad RTML message: " + RTMLParseError.Message;
				while (RTMLParseError.InnerException != null)
				{
					RTMLParseError = RTMLParseError.InnerException;
					Msg += "\r\n" + RTMLParseError.Message;
				}
				throw new ApplicationException(Msg);
			}
			Import(RTMLRoot);

		}

		public void ImportString(string XML)
		{

			RTML RTMLRoot = new RTML();
			try
			{
				LiquidTechnologies.Runtime.Net35.SerializationContext context = LiquidTechnologies.Runtime.Net35.SerializationContext.Default;
				context.IgnoreUnknownAttributes = false;
				context.IgnoreUnknownElements = false;
                RTMLRoot.FromXml(XML, context);
			}
			catch (Exception RTMLParseError)
			{
				string Msg = "Bad RTML message: " + RTMLParseError.Message;
				while (RTMLParseError.InnerException != null)
				{
					RTMLParseError = RTMLParseError.InnerException;
					Msg += "\r\n" + RTMLParseError.Message;
				}
				throw new ApplicationException(Msg);
			}
			Import(RTMLRoot);

		}

		private void Import(RTML root)
		{

			if (m_DB == null)
			{
				throw new Exception("Database property has not been set");
			}

			try
			{

                m_Projects.Clear();
                m_Plans.Clear();

				// Everything up to CommitTransaction runs in one transaction; the catch at the end
				// rolls back every request of the message if any one of them throws.
				m_DB.BeginTransaction();
				int r = 0; // request count
				// process the RTML message
				if (root.Requests == null)
				{
					// A message with no requests writes nothing: the transaction just opened is
					// rolled back.
					m_DB.RollbackTransaction();
					return;
				}
                // search the contact string for the UserName
                string fn = "";
                string usern = "";
                // Pulls a display name (group 1) and a bracketed user tag (group 2) out of the
                // contact user string; fn goes into the description of new projects, and a
                // non-empty usern is what turns that description on.
                Match FormID = Regex.Match(root.Contact.User, @"([^\[\]]+)\s*\[ACP ([^\]]+)].*");
                if (FormID.Groups.Count > 1)
                {
                    fn = FormID.Groups[1].Value.Trim();
                    if (FormID.Groups.Count > 2)
                    {
                        usern = FormID.Groups[2].Value;
                    }
                }
                else
                {
                    fn = root.Contact.User;
                }
				foreach (Request request in root.Requests)
				{
                    ArrayList UserList = m_DB.Users();
					bool Exists = false;
					foreach (User u in UserList)
					{
						if (u.Name == request.UserName)
						{
                            Exists = true;
							break;
						}
					}
					// A User is built and updated for every request, taking email and, when given,
					// organization from the message contact, and becomes the database's current
					// user for the records that follow.
					User usr = new User(request.UserName, m_DB);
					usr.Email = root.Contact.Email;
					if (root.Contact.IsValidOrganization)
					{
						usr.Organization = root.Contact.Organization;
					}
					usr.Update();
					m_DB.CurrentUser = usr.ID;
                    Exists = false;
                    // Adds the user to Users only if no user with that name is listed yet, so
                    // repeated requests from one user appear once.
                    foreach (User u in m_Users)
                    {
                        if (u.Name == usr.Name)
                        {
                            Exists = true;
                            break;
                        }
                    }
                    if (!Exists)
                    {
                        m_Users.Add(usr);
                    }
					Project prject = null;
                    string prjt = "";
                    if (request.IsValidProject)
                    {
                        prjt = SafeName(request.Project);
                    }
                    else
                    {
                        // Requests without a project go under a project named by the current UTC
                        // date in yyyy-MM-dd form followed by " UTC", so such requests imported on
                        // the same day share a project.
                        prjt = DateTime.UtcNow.ToString("yyyy-MM-dd") + " UTC";
                    }
					// The loop doesn't break, so if several projects share the name the last one
					// listed is used.
					foreach (Project p in m_DB.Projects())
					{
						if (p.Name == prjt)
						{
							prject = p;
						}
					}
					// Description and contact details are written only when the project is new; an
					// existing project keeps its own.
					if (prject == null)
					{
						prject = m_DB.AddNewProject();
                        prject.Name = SafeName(prjt);
						if (request.IsValidDescription)
						{
							prject.Description = request.Description;
						}
                        else if (usern != "")
                        {
                            // Used only when the request has no description and the contact string
                            // held a bracketed user tag.
                            prject.Description = "From ACP web form for user " + fn;
                        }
						prject.ContactName = root.Contact.User;
						prject.ContactEmail = root.Contact.Email;
						if (root.Contact.IsValidOrganization)
						{
							prject.ContactOrganization = root.Contact.Organization;
						}
						if (request.IsValidObservers)
						{
							prject.Observers = request.Observers;
						}
						prject.Update();
					}
                    Exists = false;
                    foreach (Project p in m_Projects)
                    {
                        if (p.Name == prject.Name)
                        {
                            Exists = true;
                            break;
                        }
                    }
                    if (!Exists)
                    {
                        m_Projects.Add(prject);
                    }
                    // r counts requests in this message, so unnamed plans become "Request 1",
                    // "Request 2" and so on.
                    r++;
					Plan pln = m_DB.AddNewPlan(prject.ID);
					if (request.ID != null)
					{
						pln.Name = SafeName(request.ID);
					}
					else
					{
						pln.Name = "Request " + r.ToString();
					}
					if (request.IsValidTimeStamp)
					{
						pln.TimeStamp = request.TimeStamp.AsUtcDateTime;
					}
					else
					{
						pln.TimeStampValid = false;
					}
					// Priority defaults to 0 and is overwritten only by a valid schedule priority,
					// cast to short.
					pln.BasePriority = 0;
					if (request.Schedule != null)
					{
						if (request.Schedule.TimeRange != null)
						{
							pln.Earliest = request.Schedule.TimeRange.Earliest.AsUtcDateTime;
							pln.Latest = request.Schedule.TimeRange.Latest.AsUtcDateTime;
							// A time range whose earliest and latest are both valid and equal
							// marks the plan to run at that exact time.
							if (pln.EarliestValid && pln.LatestValid)
							{
								if (pln.Earliest == pln.Latest)
								{
									pln.RunAtTime = true;
								}
							}
						}
						if (request.Schedule.IsValidPriority)
						{
							pln.BasePriority = (short)request.Schedule.Priority;
						}
					}
					if (request.IsValidDescription)
					{
						pln.Description = request.Description;
					}
					if (request.IsValidBestefforts)
					{
						pln.BestEfforts = request.Bestefforts;
					}
					if (request.IsValidReason)
					{
						string reasn = request.Reason;
						// A reason such as "monitor=30", compared case-insensitively and longer
						// than seven characters, sets the monitor interval to 30 from the text
						// after the first '='; a monitor reason with no '=' or a non-numeric value
						// throws, which rolls back the whole import.
						if (reasn.Length > 7)
						{
							if (reasn.ToLower().Substring(0,7) == "monitor")
							{
								string[] mints = request.Reason.Split('=');
								pln.MonitorInterval = Convert.ToInt16(mints[1]);
							}
						}
					}
					pln.Update(false);
					m_Plans.Add(pln);
					if (request.Targets != null)
					{
						// o numbers observations across all targets of this request from 0 and
						// becomes each observation's Sequence, so only the plan's first
						// observation has Sequence 0.
						int o = 0;
						foreach (Target target in request.Targets)
						{
                            uint lcount; // local version of Target.Count
                            bool countsepset = false; // flag whether we need to keep the target count separate
							// check for missing optional attributes and set defaults
							if (!target.IsValidTimefromprev)
							{
								// Missing or negative offsets, tolerances and intervals become 0,
								// and a missing or sub-1 count becomes 1.
								target.Timefromprev = 0.0f;
							}
							if (target.Timefromprev < 0.0f)
							{
								target.Timefromprev = 0.0f;
							}
							if (!target.IsValidTolfromprev)
							{
								target.Tolfromprev = 0.0f;
							}
							if (target.Tolfromprev < 0.0f)
							{
								target.Tolfromprev = 0.0f;
							}
							if (!target.IsValidCount)
							{
								target.Count = 1;
							}
							if (target.Count < 1)
							{
								target.Count = 1;
							}
							if (!target.IsValidInterval)
							{
								target.Interval = 0.0f;
							}
							if (target.Interval < 0.0f)
							{
								target.Interval = 0.0f;
							}
							if (!target.IsValidTolerance)
							{
								// Interval has already been cleaned, so the default tolerance is
								// 15 percent of a non-negative interval: a 2 hour interval gives
								// 0.3 hours.
								target.Tolerance = 0.15f * target.Interval; // 15% of interval
							}
							if (target.Tolerance < 0.0f)
							{
								target.Tolerance = 0.0f;
							}
							if (!target.IsValidAutofocus)
							{
								target.Autofocus = false;
							}
							// A count above 10000 carries a flag: 10005 becomes count 5 with
							// countsepset set, asking for separate observations rather than one
							// repeated set.
							if (target.Count > 10000)
							{
								target.Count = target.Count - 10000;
                                countsepset = true;
							}
                            // With a count above 1 and no interval, a plain count gives one
                            // observation repeated as a set (count 5: lcount 1, SetCount 5), while
                            // a flagged count gives five observations back to back (lcount 5, the
                            // first with SetCount 1). Otherwise each repetition is its own
                            // observation spaced by the interval.
                            if (target.Count > 1 && target.Interval == 0.0f)
                            {
                                if (countsepset)
                                {
                                    lcount = target.Count;
                                }
                                else
                                {
                                    lcount = 1;
                                }
                            }
                            else
                            {
                                lcount = target.Count;
                            }
							for (int c = 0; c < lcount; c++)
							{
                                bool TrackOn = false;
                                bool Sequence = true;
								ALRINO.Scheduler.Observation Obsv = m_DB.AddNewObservation(pln.ID);
								if (target.IsValidDescription)
								{
                                    string desc = target.Description;
                                    // The #trackon and #nosequence tags are matched
                                    // case-insensitively and removed with any whitespace before
                                    // them; #trackon turns on orbital tracking for planet or
                                    // element targets, #nosequence drops the numeric suffix from
                                    // repeated names.
                                    if (desc.ToLower().Contains("#trackon"))
                                    {
                                        TrackOn = true;
                                        desc = Regex.Replace(desc, @"\s*\#trackon", "", RegexOptions.IgnoreCase);
                                    }
                                    if (desc.ToLower().Contains("#nosequence"))
                                    {
                                        Sequence = false;
                                        desc = Regex.Replace(desc, @"\s*\#nosequence", "", RegexOptions.IgnoreCase);
                                    }
                                    Obsv.Description = desc;
								}
								else if (target.IsValidID)
								{
									Obsv.Description = "RTML Target ID: " + target.ID;
								}
								else
								{
									Obsv.Description = "RTML Target";
								}
								// Repeated observations of one target get a 1-based suffix, for
								// example "M31-1", "M31-2".
								if (Sequence && lcount > 1)
								{
									Obsv.Name = SafeName(target.Name) + "-" + (c + 1).ToString();
								}
								else
								{
									Obsv.Name = SafeName(target.Name);
								}
								if (target.IsValidPositionAngle)
								{
									Obsv.PA = target.PositionAngle;
								}
								else
								{
									Obsv.PA = 0.0d;
								}
								Obsv.Sequence = (short)o;
								o++;
								// Only the first repetition of a target gets the set count and the
								// offset from the previous target; later repetitions are timed
								// from the repetition before them.
								if (c == 0)
								{
									if (target.Count > 1 && target.Interval == 0.0f)
									{
                                        if (countsepset)
                                        {
                                            Obsv.SetCount = 1;
                                        }
                                        else
                                        {
                                            Obsv.SetCount = (int)target.Count;
                                        }
									}
									// The plan's first observation has no predecessor, so its
									// offsets are left alone; a zero offset marks the observation
									// to follow the previous one immediately with no tolerance.
									if (Obsv.Sequence > 0)
									{
										if (target.Timefromprev == 0.0f)
										{
											Obsv.TimeFromPrevious = 0;
											Obsv.TimingTolerance = 0;
											Obsv.ImmediatelyAfterPrevious = true;
										}
										else
										{
											// Hours become whole seconds by truncation: 1.5 hours
											// gives 5400 seconds.
											Obsv.TimeFromPrevious = (int)(target.Timefromprev * 3600d);
											Obsv.TimingTolerance = (int)(target.Tolfromprev * 3600d);
										}
									}
								}
								else
								{
									if (target.Interval == 0)
									{
										Obsv.ImmediatelyAfterPrevious = true;
									}
									else
									{
										// A 0.5 hour interval with the default 0.075 hour
										// tolerance gives 1800 and 270 seconds.
										Obsv.TimeFromPrevious = (int)(target.Interval * 3600d);
										Obsv.TimingTolerance = (int)(target.Tolerance * 3600d);
									}
								}
                                Obsv.AutoFocus = target.Autofocus;
								// Target kinds are tried in order planet, orbital elements,
								// coordinates; a target with none of them gets no position here.
								if (target.TargetType.IsValidPlanet)
								{
									Obsv.Planet = target.TargetType.Planet;
                                    if (TrackOn)
                                    {
                                        Obsv.OrbitalTracking = true;
                                    }
								}
								else if (target.TargetType.IsValidOrbitalElements)
								{
									Obsv.Elements = target.TargetType.OrbitalElements;
                                    if (TrackOn)
                                    {
                                        Obsv.OrbitalTracking = true;
                                    }
								}
								else if (target.TargetType.Coordinates != null)
								{
									// RTML gives right ascension in degrees while the observation
									// holds hours: 150 degrees becomes 10 hours.
									Obsv.RA = target.TargetType.Coordinates.RightAscension / 15.0;
									Obsv.Dec = target.TargetType.Coordinates.Declination;
								}
								if (request.Schedule != null)
								{
									if (request.Schedule.IsValidAirmass)
									{
										// Constraint parameters are set by constraint name; the
										// Horizon, MoonAvoid, MoonDown and SkyCondition slots
										// follow the ParamSpec order of the plugins with those
										// names, such as distance then width for MoonAvoid.
										Obsv.Constraints["AirMass"].ParamValue[0] = request.Schedule.Airmass;
									}
									if (request.Schedule.AirmassRange != null)
									{
										// Index 0 takes the maximum airmass and index 1 the
										// minimum.
										Obsv.Constraints["AirmassRange"].ParamValue[0] = request.Schedule.AirmassRange.Maximum;
										Obsv.Constraints["AirmassRange"].ParamValue[1] = request.Schedule.AirmassRange.Minimum;
									}
									if (request.Schedule.IsValidHorizon)
									{
										Obsv.Constraints["Horizon"].ParamValue[0] = request.Schedule.Horizon;
									}
									if (request.Schedule.HourAngleRange != null)
									{
										Obsv.Constraints["HourAngle"].ParamValue[0] = request.Schedule.HourAngleRange.East;
										Obsv.Constraints["HourAngle"].ParamValue[1] = request.Schedule.HourAngleRange.West;
									}
									if (request.Schedule.Moon != null)
									{
										if (request.Schedule.Moon.Lorentzian != null)
										{
											Obsv.Constraints["MoonAvoid"].ParamValue[0] = request.Schedule.Moon.Lorentzian.Distance;
											Obsv.Constraints["MoonAvoid"].ParamValue[1] = request.Schedule.Moon.Lorentzian.Width;
										}
										if (request.Schedule.Moon.IsValidDown)
										{
											Obsv.Constraints["MoonDown"].ParamValue[0] = request.Schedule.Moon.Down;
										}
									}
									if (request.Schedule.IsValidSkyCondition)
									{
										// Sky conditions map to 3 down to 0, the scale the
										// SkyCondition plugin compares with the host's current
										// sky; an unlisted value leaves the constraint unset.
										switch (request.Schedule.SkyCondition)
										{
											case Enumerations.Schedule_SkyCondition.Excellent:
												Obsv.Constraints["SkyCondition"].ParamValue[0] = Convert.ToByte(3);
												break;
											case Enumerations.Schedule_SkyCondition.Good:
												Obsv.Constraints["SkyCondition"].ParamValue[0] = Convert.ToByte(2);
												break;
											case Enumerations.Schedule_SkyCondition.Fair:
												Obsv.Constraints["SkyCondition"].ParamValue[0] = Convert.ToByte(1);
												break;
											case Enumerations.Schedule_SkyCondition.Poor:
												Obsv.Constraints["SkyCondition"].ParamValue[0] = Convert.ToByte(0);
												break;
										}
									}
								}
								Obsv.Update(false);
								if (target.Pictures != null)
								{
									foreach (Picture picture in target.Pictures)
									{
										ALRINO.Scheduler.Image img = m_DB.AddNewImage(Obsv.ID);
										img.Name = SafeName(picture.Name);
										if (picture.IsValidDescription)
										{
											img.Description = picture.Description;
										}
										if (picture.IsValidCount)
										{
											img.RepeatCount = (short)picture.Count;
										}
										else
										{
											img.RepeatCount = 1;
										}
										// Autostack is kept only when the image repeats more than
										// once; otherwise it is forced off.
										if (picture.IsValidAutostack && img.RepeatCount > 1)
										{
											img.AutoStack = picture.Autostack;
										}
										else
										{
											img.AutoStack = false;
										}
										if (picture.IsValidBinning)
										{
											img.Binning = (short)picture.Binning;
										}
										else
										{
											img.Binning = 1;
										}
										if (img.Binning == 0)
										{
											img.Binning = 1;
										}
										if (picture.IsValidFilter)
										{
											img.Filter = picture.Filter;
										}
										// Exposure time wins over limiting magnitude when both are
										// given; only one of the two is copied.
										if (picture.ExposureSpec.IsValidExposureTime)
										{
											img.ExposureInterval = (float)picture.ExposureSpec.ExposureTime;
										}else 
										if (picture.ExposureSpec.IsValidLimitingMagnitude)
										{
											img.LimitingMagnitude = (float)picture.ExposureSpec.LimitingMagnitude;
										}
                                        if (picture.ExposureOption != null && picture.ExposureOption.IsValidDither)
										{
                                            // A dither of 999 is stored as -1; a missing dither
                                            // option stores 0.
                                            if (picture.ExposureOption.Dither == 999)
                                            {
                                                img.Dither = -1F;
                                            }
                                            else
                                            {
                                                img.Dither = picture.ExposureOption.Dither;
                                            }
										}
										else
										{
											img.Dither = 0;
										}
										// Calibration choices come from the request, so every
										// image of every target in it gets the same bias, dark,
										// flat and pixel fix settings.
										if (request.Correction != null)
										{
											if (request.Correction.IsValidZero)
											{
												img.Bias = request.Correction.Zero;
											}
											if (request.Correction.IsValidDark)
											{
												img.Dark = request.Correction.Dark;
											}
											if (request.Correction.IsValidFlat)
											{
												img.Flat = request.Correction.Flat;
											}
											if (request.Correction.IsValidFixPix)
											{
												img.HotPix = request.Correction.FixPix;
											}
										}
										img.Update(false);
									}
								}
							}
						}
                        // A best-efforts plan whose single observation isn't repeated as a set has
                        // the flag cleared, with a note appended to its description on a new line.
                        if (pln.BestEfforts)
                        {
                            if (pln.ObservationCount == 1)
                            {
                                ALRINO.Scheduler.Observation Obsv = (ALRINO.Scheduler.Observation)pln.Observations[0];
                                if (Obsv.SetCount == 1)
                                {
                                    if (pln.Description != "")
                                    {
                                        pln.Description = pln.Description + "\r\n";
                                    }
                                    pln.Description = pln.Description + "**Best Efforts in RTML ignored**";
                                    pln.BestEfforts = false;
                                    pln.Update(false);
                                }
                            }
                        }
					}
				}
                m_DB.CommitTransaction();
                // The current user is reset to 0 after commit and after rollback alike.
                m_DB.CurrentUser = 0;
            }
            catch (Exception)
			{
                m_DB.RollbackTransaction();
                m_DB.CurrentUser = 0;
				// The caught exception is rethrown as is after rollback, so callers see the real
				// cause.
				throw;
			}
		}

	}

}
