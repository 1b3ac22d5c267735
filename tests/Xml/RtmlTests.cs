/*
 * Runs RTML documents through Importer against a fresh database and checks what gets stored.
 * ImportDb builds a temporary install folder from the template database and points HKLM's
 * InstallPath at it. It then adds the HourAngle extension table and reconnects, and Dispose puts
 * the registry value back and deletes the folder. Each test feeds Importer either the full
 * two-request Doc or the minimal document from Request, then reads users, projects, plans,
 * observations and images back by ID. Other tests check that refused or failing documents leave no
 * plans behind. The last test exercises the RTML object model alone, writing XML and reading it
 * back.
 */
using System;
using System.Collections;
using System.IO;
using ALRINO.RTML23;
using ALRINO.Scheduler;
using Microsoft.Win32;
using Xunit;

namespace Xml.Tests
{
	// An empty database from the build's template in a temporary install folder with the HourAngle plug-in, set up as the engine does
	sealed class ImportDb : IDisposable
	{
		/// <summary>
		/// The same key TestInstall writes; ImportDb changes only its InstallPath value and
		/// restores it afterwards.
		/// </summary>
		const string Key = @"Software\Telvetia\ACP Scheduler";
		public readonly Database DB = new Database();
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "rtml-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// InstallPath as it was before the constructor, or null if there was none; Dispose writes
		/// it back or removes the value.
		/// </summary>
		readonly object old;

		public ImportDb()
		{
			string bin = Path.GetDirectoryName(typeof(ImportDb).Assembly.Location);
			Directory.CreateDirectory(Path.Combine(Dir, "ConstraintPlugIns"));
			// Three levels up from the test binaries is the install folder, whose empty template
			// becomes this folder's SchedulerData.mdb.
			File.Copy(Path.Combine(bin, "../../../install/Empty SchedulerData.mdb"), Path.Combine(Dir, "SchedulerData.mdb"));
			// The plug-in is placed under ConstraintPlugIns in the temporary install folder,
			// beside the database that InstallPath now names.
			File.Copy(typeof(HourAngleConstraint).Assembly.Location, Path.Combine(Dir, "ConstraintPlugIns", "HourAngleConstraint.dll"));
			using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Key))
			{
				old = k.GetValue("InstallPath");
				k.SetValue("InstallPath", Dir);
			}
			// The database is opened without constraints because the HourAngle extension table
			// does not exist yet. Once the table is made from the plug-in's Name and ParamSpec, a
			// full Connect reopens it so observations can carry an HourAngle constraint, as
			// o1.Constraints["HourAngle"] is read below.
			DB.ConnectNoConstraints();
			HourAngleConstraint h = new HourAngleConstraint();
			DB.CreateExtensionTable(h.Name, h.ParamSpec);
			DB.Disconnect();
			DB.Connect();
		}

		public void Dispose()
		{
			DB.Disconnect();
			using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Key))
			{
				// Passing false to DeleteValue means a missing value raises no exception.
				if (old == null) k.DeleteValue("InstallPath", false); else k.SetValue("InstallPath", old);
			}
			Directory.Delete(Dir, true);
		}

		/// <summary>
		/// Counts with CurrentUser set to 0, whatever user an import left set on DB.
		/// </summary>
		public int PlanCount { get { DB.CurrentUser = 0; return DB.Plans().Count; } }
	}

	public class RtmlTests
	{
		/// <summary>
		/// Two requests. The first has a project, a schedule, a Target with count 2 (imported as
		/// two observations) followed by a planet, and a Correction. The second has no Project and
		/// gives orbital elements instead of coordinates.
		/// </summary>
		const string Doc = @"<?xml version=""1.0""?>
<RTML xmlns=""http://www.rtml.org/v2.3"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" version=""2.3"">
  <Contact>
    <User>Jane Observer</User>
    <Email>jane@example.org</Email>
    <Organization>Example Observatory</Organization>
  </Contact>
  <Request bestefforts=""true"">
    <ID>Orion.run</ID>
    <UserName>jane</UserName>
    <Description>Nebula and planet</Description>
    <Reason>monitor=30</Reason>
    <Project>Winter sky</Project>
    <Schedule>
      <HourAngleRange><East>-2.5</East><West>3</West></HourAngleRange>
      <TimeRange><Earliest>2030-01-02T03:00:00Z</Earliest><Latest>2030-01-02T11:30:00+02:00</Latest></TimeRange>
      <Priority>5</Priority>
    </Schedule>
    <Target count=""2"" interval=""0.5"" tolerance=""0.1"" autofocus=""true"">
      <ID>T1</ID>
      <Name>M 42</Name>
      <Coordinates><RightAscension>83.82</RightAscension><Declination>-5.39</Declination></Coordinates>
      <PositionAngle>10</PositionAngle>
      <Picture count=""3"" autostack=""true"">
        <Name>Luminance</Name>
        <ExposureTime>60</ExposureTime>
        <Binning>2</Binning>
        <Filter>L</Filter>
        <Dither>1.5</Dither>
      </Picture>
      <Picture><Name>Red</Name><LimitingMagnitude>18.5</LimitingMagnitude><Filter>R</Filter></Picture>
    </Target>
    <Target timefromprev=""1"" tolfromprev=""0.25"">
      <Name>Mars</Name>
      <Planet>Mars</Planet>
      <Picture><Name>R</Name><ExposureTime>5</ExposureTime><Filter>R</Filter><Dither>999</Dither></Picture>
    </Target>
    <Correction zero=""true"" dark=""true"" flat=""false"" fixPix=""true""/>
  </Request>
  <Request>
    <ID>Asteroid</ID>
    <UserName>jane</UserName>
    <Target>
      <Name>Ceres</Name>
      <OrbitalElements>00001 3.34 0.12 K194R 10.6 80.3 72.5 2.77 0.0785 0.2141 Ceres</OrbitalElements>
      <Picture><Name>Clear</Name><ExposureTime>30</ExposureTime></Picture>
    </Target>
  </Request>
</RTML>";

		static string Request(string inner)
		{
			// inner is placed between UserName and Target; the refusal tests patch this minimal
			// one-Vega-request document with string Replace.
			return "<RTML version='2.3'><Contact><User>Jim</User><Email>jim@example.org</Email></Contact><Request><ID>One</ID><UserName>jim</UserName>"
				+ inner + "<Target><Name>Vega</Name><Coordinates><RightAscension>279.23</RightAscension><Declination>38.78</Declination></Coordinates>"
				+ "<Picture><Name>V</Name><ExposureTime>1</ExposureTime></Picture></Target></Request></RTML>";
		}

		[Fact]
		public void Import_FileCreatesUserProjectPlansObservationsAndImageSets()
		{
			using (ImportDb t = new ImportDb())
			{
				string file = Path.Combine(t.Dir, "request.rtml");
				File.WriteAllText(file, Doc);
				Importer imp = new Importer(t.DB);
				imp.Import(file);

				// The user comes from the request's UserName, with the Contact supplying email and
				// organization; the Contact's User becomes the project's ContactName.
				User u = (User)imp.Users[0];
				Assert.Equal(new object[] { "jane", "jane@example.org", "Example Observatory" }, new object[] { u.Name, u.Email, u.Organization });
				Project r = (Project)imp.Projects[0];
				Assert.Equal(new object[] { "Winter sky", "Nebula and planet", "Jane Observer", u.ID }, new object[] { r.Name, r.Description, r.ContactName, r.UserID });
				// A request without a Project gets one named after today's UTC date followed by "
				// UTC".
				Assert.Equal(DateTime.UtcNow.ToString("yyyy-MM-dd") + " UTC", ((Project)imp.Projects[1]).Name); // a request without a project
				Assert.Equal(2, imp.Plans.Count);

				// Plans are read again from the database by ID, so these checks see stored values
				// rather than the importer's objects.
				Plan p = t.DB.Plan(((Plan)imp.Plans[0]).ID);
				// ID "Orion.run" is stored as "Orionrun" with the dot dropped, and Reason
				// "monitor=30" becomes MonitorInterval 30.
				Assert.Equal(new object[] { "Orionrun", (short)5, true, (short)30 }, new object[] { p.Name, p.BasePriority, p.BestEfforts, p.MonitorInterval });
				Assert.Equal(new DateTime(2030, 1, 2, 3, 0, 0), p.Earliest);
				// Latest 11:30 at +02:00 is stored as 09:30 UTC; Earliest, given with Z, keeps
				// 03:00.
				Assert.Equal(new DateTime(2030, 1, 2, 9, 30, 0), p.Latest);
				ArrayList obs = p.Observations;
				Assert.Equal(3, obs.Count);
				Observation o1 = (Observation)obs[0], o2 = (Observation)obs[1], mars = (Observation)obs[2];
				Assert.Equal(new object[] { "M 42-1", "M 42-2", "Mars" }, new object[] { o1.Name, o2.Name, mars.Name });
				// RightAscension is in degrees and stored in hours: 83.82 / 15 = 5.588.
				Assert.Equal(83.82 / 15, o1.RA, 9);
				// interval 0.5 h becomes 1800 s and tolerance 0.1 h becomes 360 s; below, Mars's
				// timefromprev 1 and tolfromprev 0.25 become 3600 and 900.
				Assert.Equal(new object[] { -5.39, 10.0, true, 1800, 360 }, new object[] { o2.Dec, o2.PA, o2.AutoFocus, o2.TimeFromPrevious, o2.TimingTolerance });
				Assert.Equal(new object[] { "Mars", 3600, 900 }, new object[] { mars.Planet, mars.TimeFromPrevious, mars.TimingTolerance });
				Assert.Equal(new object[] { -2.5, 3.0 }, new object[] { Convert.ToDouble(o1.Constraints["HourAngle"].ParamValue[0]), Convert.ToDouble(o1.Constraints["HourAngle"].ParamValue[1]) });

				ArrayList imgs = o1.Images;
				Image l = (Image)imgs[0], red = (Image)imgs[1], r5 = (Image)((Observation)obs[2]).Images[0];
				// count 3 on Picture becomes RepeatCount 3. The Red picture gives no Binning or
				// Dither and reads back 1 and 0, while Mars's Dither 999 reads back -1.
				Assert.Equal(new object[] { "Luminance", "L", 60f, (short)2, (short)3, true, 1.5f }, new object[] { l.Name, l.Filter, l.ExposureInterval, l.Binning, l.RepeatCount, l.AutoStack, l.Dither });
				// Correction maps zero to Bias, dark to Dark, flat to Flat and fixPix to HotPix on
				// each image.
				Assert.Equal(new object[] { true, true, false, true }, new object[] { l.Bias, l.Dark, l.Flat, l.HotPix });
				Assert.Equal(new object[] { 18.5f, (short)1, 0f }, new object[] { red.LimitingMagnitude, red.Binning, red.Dither });
				Assert.Equal(-1f, r5.Dither);

				Observation ceres = (Observation)Assert.Single(t.DB.Plan(((Plan)imp.Plans[1]).ID).Observations);
				// Orbital elements are kept as the element line's text.
				Assert.StartsWith("00001 3.34", ceres.Elements);
			}
		}

		[Fact]
		public void ImportString_ReadsAPrefixedDocument()
		{
			using (ImportDb t = new ImportDb())
			{
				// The root is renamed to an r: prefix bound to the RTML 2.3 namespace, so the
				// import must work from the namespace, not the literal element name.
				string xml = Request("").Replace("<RTML version='2.3'>", "<r:RTML xmlns:r='http://www.rtml.org/v2.3' version='2.3'>").Replace("</RTML>", "</r:RTML>");
				Importer imp = new Importer(t.DB);
				imp.ImportString(xml);
				Plan p = t.DB.Plan(((Plan)Assert.Single(imp.Plans)).ID);
				Observation o = (Observation)Assert.Single(p.Observations);
				Assert.Equal(new object[] { "One", "Vega", 38.78 }, new object[] { p.Name, o.Name, o.Dec });
			}
		}

		[Fact]
		public void ADocumentWithNoRequestsImportsNothing_AndTheNextImportWorks()
		{
			using (ImportDb t = new ImportDb())
			{
				Importer imp = new Importer(t.DB);
				imp.ImportString("<RTML version='2.3'><Contact><User>Jim</User><Email>jim@example.org</Email></Contact></RTML>");
				Assert.Empty(imp.Plans);
				Assert.Equal(0, t.PlanCount);
				imp.ImportString(Request(""));
				Assert.Single(imp.Plans);
				Assert.Equal(1, t.PlanCount);
			}
		}

		[Fact]
		public void AMalformedDocumentIsRefused_AndTheDatabaseLeftAsItWas()
		{
			using (ImportDb t = new ImportDb())
			{
				Importer imp = new Importer(t.DB);
				// Each document is refused with ApplicationException text starting "Bad RTML
				// message", covering a broken tag, an unknown element or attribute, a binning of
				// 0, a non-numeric declination and a VOEvent.
				string[] bad =
				{
					Request("").Replace("</Request>", "</Requst>"),                         // not well-formed
					Request("<Weather>fine</Weather>"),                                     // an element RTML 2.3 has no place for
					Request("").Replace("<Target>", "<Target colour='red'>"),               // an attribute it has no place for
					Request("").Replace("</Name><Expo", "</Name><Binning>0</Binning><Expo"), // a binning below the schema's range
					Request("").Replace("<Declination>38.78", "<Declination>north"),        // not a number
					VOEventTests.Event,                                                     // another kind of document
				};
				foreach (string xml in bad)
					Assert.StartsWith("Bad RTML message", Assert.Throws<ApplicationException>(() => imp.ImportString(xml)).Message);
				Assert.Equal(0, t.PlanCount);
			}
		}

		[Fact]
		public void ARequestWithoutItsUserNameIsRefused_AndNoUserAdded()
		{
			using (ImportDb t = new ImportDb())
			{
				Importer imp = new Importer(t.DB);
				// Without UserName the request is refused before any user row exists.
				Assert.StartsWith("Bad RTML message", Assert.Throws<ApplicationException>(() => imp.ImportString(Request("").Replace("<UserName>jim</UserName>", ""))).Message);
				Assert.Empty(t.DB.Users());
				Assert.Equal(0, t.PlanCount);
			}
		}

		[Fact]
		public void AFailingRequestRollsBackTheWholeImport()
		{
			using (ImportDb t = new ImportDb())
			{
				Importer imp = new Importer(t.DB);
				// Only the second request gains an Airmass schedule; the first is valid on its
				// own.
				string xml = Doc.Replace("<ID>Asteroid</ID>", "<ID>Asteroid</ID><Schedule><Airmass>2</Airmass></Schedule>");
				Assert.Throws<NullReferenceException>(() => imp.ImportString(xml)); // no AirMass plug-in is installed
				// The first request's plan and project are gone too, so the whole document imports
				// as one unit, and the next import still succeeds.
				Assert.Equal(0, t.PlanCount);
				Assert.Empty(t.DB.Projects());
				imp.ImportString(Request(""));
				Assert.Equal(1, t.PlanCount);
			}
		}

		[Fact]
		public void RtmlWritesGroupsInlineAndReadsThemBack()
		{
			RTML r = new RTML();
			r.FromXml(Request("<Schedule><SkyCondition>Good</SkyCondition><Moon><Distance>30</Distance><Width>5</Width></Moon></Schedule>")
				.Replace("<ExposureTime>1</ExposureTime>", "<ExposureTime>1</ExposureTime><RaOffset>0.5</RaOffset><DecOffset>-1</DecOffset>"));
			string xml = r.XML(true);
			// XML(true) writes the Moon group as indented child elements, with Distance on the
			// next line after a CRLF and four tabs.
			Assert.Contains("<Moon>\r\n\t\t\t\t<Distance>30</Distance>", xml);
			RTML back = new RTML();
			back.FromXml(xml);
			Schedule s = back.Requests[0].Schedule;
			Assert.Equal(new object[] { Enumerations.Schedule_SkyCondition.Good, 30f, 5f }, new object[] { s.SkyCondition, s.Moon.Lorentzian.Distance, s.Moon.Lorentzian.Width });
			Picture p = back.Requests[0].Targets[0].Pictures[0];
			// RaOffset and DecOffset read back as ExposureOption.Offset.
			Assert.Equal(new object[] { 1f, 0.5f, -1f }, new object[] { p.ExposureSpec.ExposureTime, p.ExposureOption.Offset.RA, p.ExposureOption.Offset.Dec });
			// The object model keeps the right ascension in degrees, unlike Importer, which stores
			// hours.
			Assert.Equal(279.23, back.Requests[0].Targets[0].TargetType.Coordinates.RightAscension);
		}
	}
}
