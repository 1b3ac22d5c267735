/*
 * Tests the SimpleVOEvent Document, whose XML property parses a message when set and writes one
 * when read. Event is a sample that these tests read, write and reread; RtmlTests also feeds it to
 * Importer as a document that is not RTML. The tests read Event and write it back, and build a new
 * Document and read back what it writes. They also check that the lists loaded on reading are not
 * duplicated by repeated writes. Finally they check that unknown elements and attributes are
 * skipped while malformed values throw VOEventFormatException.
 */
using System;
using System.Collections.Generic;
using ALRINO.Scheduler.SimpleVOEvent;
using LiquidTechnologies.Runtime.Net20;
using Xunit;

namespace Xml.Tests
{
	public class VOEventTests
	{
		/// <summary>
		/// Internal so RtmlTests can use it; positions are in degrees and ISOTime carries a
		/// fractional second.
		/// </summary>
		internal const string Event = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<voe:VOEvent xmlns:voe=""http://www.ivoa.net/xml/VOEvent/v1.1"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""
  ivorn=""ivo://nasa.gsfc.gcn/SWIFT#BAT_GRB_Pos_312345-678"" role=""observation"" version=""1.1""
  xsi:schemaLocation=""http://www.ivoa.net/xml/VOEvent/v1.1 http://www.ivoa.net/xml/VOEvent/VOEvent-v1.1.xsd"">
  <Who>
    <AuthorIVORN>ivo://nasa.gsfc.tan/gcn</AuthorIVORN>
    <Author>
      <shortName>VO-GCN</shortName>
      <contactName>Scott Barthelmy</contactName>
      <contactEmail>scott@example.org</contactEmail>
    </Author>
    <Date>2008-05-16T09:29:43</Date>
  </Who>
  <What>
    <Param name=""TrigID"" value=""312345"" ucd=""meta.id""/>
    <Group name=""Misc_Flags"">
      <Param name=""Values_Out_of_Range"" value=""false""/>
      <Param name=""Test_Submission"" value=""false""/>
    </Group>
  </What>
  <WhereWhen>
    <ObsDataLocation xmlns=""http://www.ivoa.net/xml/STC/stc-v1.30.xsd"" xmlns:xlink=""http://www.w3.org/1999/xlink"">
      <ObservatoryLocation id=""GEOLUN""/>
      <ObservationLocation>
        <AstroCoordSystem id=""UTC-FK5-GEO""/>
        <AstroCoords coord_system_id=""UTC-FK5-GEO"">
          <Time unit=""s""><TimeInstant><ISOTime>2008-05-16T09:29:12.89</ISOTime></TimeInstant></Time>
          <Position2D unit=""deg"">
            <Name1>RA</Name1>
            <Name2>Dec</Name2>
            <Value2><C1>249.5883</C1><C2>-28.6431</C2></Value2>
            <Error2Radius>0.05</Error2Radius>
          </Position2D>
        </AstroCoords>
      </ObservationLocation>
    </ObsDataLocation>
  </WhereWhen>
  <How><Description>Swift Satellite, BAT Instrument</Description></How>
  <Why importance=""0.95""><Inference probability=""1.0""><Concept>process.variation.burst;em.gamma</Concept></Inference></Why>
  <Citations><EventIVORN cite=""followup"">ivo://nasa.gsfc.gcn/SWIFT#BAT_GRB_Pos_312345-677</EventIVORN></Citations>
</voe:VOEvent>";

		[Fact]
		public void ReadsAnEventAndWritesItBack()
		{
			Document d = new Document();
			d.XML = Event;
			// Written from what was read; back is filled from that output and must match d on
			// every check below.
			string xml = d.XML;
			Document back = new Document();
			back.XML = xml;
			foreach (Document x in new[] { d, back })
			{
				Assert.Equal("ivo://nasa.gsfc.gcn/SWIFT#BAT_GRB_Pos_312345-678", x.IVORN);
				// The role "observation" reads as "Observation" with a capital first letter.
				Assert.Equal("Observation", x.Role);
				Assert.Equal(new DateTime(2008, 5, 16, 9, 29, 43, DateTimeKind.Utc), x.Date);
				Assert.Equal(249.5883, x.RA);
				Assert.Equal(-28.6431, x.Dec);
				Assert.Equal(0.05, x.ErrorRadius);
				Assert.Equal("UTC-FK5-GEO", x.CoordSystemID);
				// The fractional .89 of ISOTime becomes 890 milliseconds.
				Assert.Equal(new DateTime(2008, 5, 16, 9, 29, 12, 890), x.ObsDateTime);
				Assert.Equal("Scott Barthelmy", x.Author.ContactName);
				Assert.Equal("ivo://nasa.gsfc.tan/gcn", x.Author.IVORN.Text);
				Assert.Equal(0.95f, x.Importance);
			}
			// Parameters, groups, citations and descriptions are checked only on back, after one
			// write and one read.
			Assert.Equal(new[] { "TrigID", "312345" }, new[] { back.Parameters[0].Name, back.Parameters[0].Value });
			Assert.Equal(new[] { "Values_Out_of_Range", "Test_Submission" }, back.ParameterGroups[0].Parameters.ConvertAll(p => p.Name).ToArray());
			// cite "followup" reads back as "Followup".
			Assert.Equal("Followup", Assert.Single(back.CitationsIvorns).Cite);
			Assert.Equal("Swift Satellite, BAT Instrument", Assert.Single(back.HowDescriptions).Text);
		}

		[Fact]
		public void ANewEventWritesXmlThatReadsBackTheSame()
		{
			Document d = new Document();
			d.IVORN = "ivo://example.org/followup#1";
			d.Role = "utility";
			d.Date = new DateTime(2012, 3, 4, 5, 6, 7, DateTimeKind.Utc);
			d.RA = 10.5;
			d.Dec = -20.25;
			d.ErrorRadius = 0.002;
			d.ObsDateTime = new DateTime(2012, 3, 4, 1, 2, 3, DateTimeKind.Utc);
			d.ObsLat = 31.5;
			d.ObsLong = -110.75;
			d.ObsElev = 1200;
			d.Author = new Author(new IVORN("ivo://example.org/scope", ""), "", "Scope", "", "Ann Author", "ann@example.org", "", "");
			d.Parameters = new List<Parameter> { new Parameter("Filter", "", "R", "", "") };
			d.CitationsIvorns = new List<IVORN> { new IVORN("ivo://nasa.gsfc.gcn/SWIFT#1", "followup") };

			Document back = new Document();
			back.XML = d.XML;
			// The role "utility" reads back as "Utility".
			Assert.Equal(new object[] { "ivo://example.org/followup#1", "Utility", new DateTime(2012, 3, 4, 5, 6, 7), new DateTime(2012, 3, 4, 1, 2, 3) },
				new object[] { back.IVORN, back.Role, back.Date, back.ObsDateTime });
			Assert.Equal(new[] { 10.5, -20.25, 0.002, 31.5, -110.75, 1200 }, new[] { back.RA, back.Dec, back.ErrorRadius, back.ObsLat, back.ObsLong, back.ObsElev });
			Assert.Equal(new[] { "Scope", "Ann Author", "ivo://example.org/scope" }, new[] { back.Author.ShortName, back.Author.ContactName, back.Author.IVORN.Text });
			Assert.Equal("R", Assert.Single(back.Parameters).Value);
			Assert.Equal("ivo://nasa.gsfc.gcn/SWIFT#1", Assert.Single(back.CitationsIvorns).Text);
		}

		[Fact]
		public void AnEventReadThenWrittenTwiceHasEachItemOnce()
		{
			Document d = new Document();
			d.XML = Event;
			Assert.Single(d.Parameters);     // the lists loaded from what was read
			Assert.Single(d.ParameterGroups);
			Assert.Single(d.Inferences);
			Assert.Single(d.HowDescriptions);
			Assert.Single(d.CitationsIvorns);
			// Reading XML once here and again on the next line writes the document twice; after
			// that, each list must still hold one item.
			Assert.Contains("TrigID", d.XML);                // the first write
			Document back = new Document { XML = d.XML };   // the second write
			Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { back.Parameters.Count, back.ParameterGroups.Count, back.Inferences.Count, back.HowDescriptions.Count, back.CitationsIvorns.Count });
		}

		[Fact]
		public void ReadingSkipsUnknownParts_ButRefusesMalformedMessages()
		{
			Document d = new Document();
			// An unknown element before How and an unknown attribute on Who are skipped, and RA is
			// still read.
			d.XML = Event.Replace("<How>", "<Instruments><Camera/></Instruments><How>").Replace("<Who>", "<Who flavour=\"x\">");
			Assert.Equal(249.5883, d.RA);
			Assert.Equal(249.5883, new Document { XML = Event.Replace("<Who>", "<Instrument>BAT</Instrument><Who>").Replace("<How>", "<Instrument>XRT</Instrument><How>") }.RA);	// what lies between two is kept
			// A date with a +02:00 offset is converted to UTC, so 09:29:43 reads as 07:29:43.
			Assert.Equal(new DateTime(2008, 5, 16, 7, 29, 43), new Document { XML = Event.Replace("09:29:43", "09:29:43+02:00") }.Date);
			// A mismatched closing tag, a non-numeric coordinate, a date not in ISO form and a
			// role outside the allowed set are each refused with text starting "Bad VOEvent
			// message".
			string[] bad =
			{
				Event.Replace("</Who>", "</Wh>"),
				Event.Replace("<C1>249.5883", "<C1>east"),
				Event.Replace("2008-05-16T09:29:43", "16/05/2008"),
				Event.Replace("role=\"observation\"", "role=\"rumour\""),
			};
			foreach (string xml in bad)
				Assert.StartsWith("Bad VOEvent message", Assert.Throws<VOEventFormatException>(() => new Document().XML = xml).Message);
		}
	}
}
