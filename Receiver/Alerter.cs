/*
 * Runs a background worker that turns plan changes into follow-up VOEvent alerts for plans that
 * have finished as Completed or Failed. The worker takes change events from a list it shares with
 * the main form and looks up each changed plan in the database. It goes on only when the plan's
 * project has a received VOEvent file on disk. SendVoAlert collects the plan's image files and
 * reads the original VOEvent, then builds a new document with one facility parameter group plus
 * one group per readable image. It signs the document when configured, saves it to the sent
 * directory and, when networking is enabled, sends it over TCP. Results go to the log, tray
 * balloons and, if enabled, email.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Web;

using ALRINO.Network;

namespace ALRINO.Scheduler
{
    public class Alerter
    {
        /// <summary>
        /// The configured completion mode sets the outgoing document's role: Live gives
        /// "observation", and Test or Disabled both give "test".
        /// </summary>
        public enum AlerterMode
        {
            Disabled,
            Test,
            Live
        };

        Database c_DB;
        /// <summary>
        /// This is the same list instance the main form exposes as its pending change events. The
        /// worker locks the list object itself while taking the head item.
        /// </summary>
        List<Database.ChangeEventArgs> c_ChgEvtQueue;
        NotifyIcon c_ntiTray;
        /// <summary>
        /// Null when no worker is running. Start checks it so a second thread is not launched, and
        /// Stop clears it so Start can launch a new one.
        /// </summary>
        Thread c_AlerterThread;
        ISchedulerRemote c_Sch;
        RcvrConfig c_Conf;
        /// <summary>
        /// Copied as a value at construction, so later changes to the form's setting are not seen
        /// by this instance.
        /// </summary>
        bool c_SendToNetwork;

        /// <summary>
        /// Only captures references and settings from the form; nothing runs until Start is called.
        /// </summary>
        public Alerter(MainForm rcvr)
        {
            c_DB = rcvr.DB;
            c_ChgEvtQueue = rcvr.PendingChangeEvents;
            c_ntiTray = rcvr.TrayIcon;
            c_Sch = rcvr.Scheduler;
            c_Conf = rcvr.Config;
            c_SendToNetwork = rcvr.EnableNetwork;
            c_AlerterThread = null;
        }

        public void Start()
        {
            // Calling Start twice does nothing while a thread is recorded.
            if (c_AlerterThread == null)
            {
                c_AlerterThread = new Thread(new ThreadStart(AlerterThread));
                c_AlerterThread.Start();
            }
        }

        public void Stop()
        {
            try
            {
                if (c_AlerterThread != null)
                {
                    // Abort is followed by a join of at most 5000 ms, so Stop returns even if the
                    // thread has not ended. Any exception from either call is swallowed.
                    c_AlerterThread.Abort();
                    c_AlerterThread.Join(5000);
                }
                c_AlerterThread = null;
            }
            catch (Exception) { }
        }

        public void AlerterThread()
        {
            // The loop handles one change event per pass. An empty queue costs a 10 second sleep
            // before the next check, so a new event can wait up to that long.
            while (true)
            {
                Database.ChangeEventArgs item = null;
                Plan p;
                string voPath, projRoot;
                Plan newPlanRow;
                Plan.StatusValue db_status;

                // Only the removal of the oldest item happens under the lock. Database access and
                // alert building run outside it, so the form can keep adding events meanwhile.
                lock (c_ChgEvtQueue)
                {
                    if (c_ChgEvtQueue.Count > 0)
                    {
                        item = c_ChgEvtQueue[0];
                        c_ChgEvtQueue.Remove(item);
                    }
                    else
                        item = null;
                }
                if (item == null)
                {
                    Thread.Sleep(10000);
                    continue;
                }

                p = null;
                voPath = "";
                // Read on every pass, so each event uses the scheduler's current web document
                // root.
                projRoot = c_Sch.WebDocRoot;
                try
                {
                    newPlanRow = c_DB.Plan(item.ID);
                    // The project ID is zero-padded to ten digits, e.g. ID 42 gives
                    // "0000000042.xml", matching the name SendVoAlert uses for the sent file.
                    voPath = projRoot + "\\VOEvent\\events\\rcvd\\" + newPlanRow.Project.ID.ToString("0000000000") + ".xml";
                    // Plans whose project has no received VOEvent file are dropped silently; no
                    // alert and no log entry is made for them.
                    if (File.Exists(voPath))
                    {
                        db_status = newPlanRow.Status;

                        Logger.Log("Dequeued change in Plan " + newPlanRow.ID.ToString() + " - current status " + db_status.ToString(), LogLevel.Debug);

                        // Statuses other than Completed or Failed leave p null, so the event is
                        // consumed without sending anything.
                        if (db_status == Plan.StatusValue.Completed || db_status == Plan.StatusValue.Failed)
                            p = newPlanRow;

                        if (p != null)
                        {
                            SendVoAlert(p, voPath);
                            p = null;   // signals for scan again
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure in lookup or sending is logged here and the loop moves to the
                    // next event; the failed event is not requeued.
                    Logger.Log("[Alerter]**Error processing Plan change:\r\n" + e.ToString(), LogLevel.Brief);
                }
            }
        }

        private void SendVoAlert(Plan P, string origVoPath)
        {
            List<string> images = new List<string>();
            Project proj;
            int imgSet, imgIdx;
            Observation ob;
            string[] tmpBlob;
            string idHex;
            SimpleVOEvent.Document origVo;
            string origIvorn;
            SimpleVOEvent.Document doc;
            string urlAccess;
            double pixelScale;
            List<SimpleVOEvent.Parameter> scopeParams;
            List<SimpleVOEvent.Description> scopeDescs;
            PinPoint.Plate plate;
            string urlBase;
            double plateRA, plateErr;
            string fname, unsignedVo, xmlFile;
            SimpleTcp tcp;
            string response, message;
            string msgError;

            // Database objects are walked while holding a lock on the database object, and the
            // lock is released before any file or network work.
            lock (c_DB)
            {
                proj = P.Project;

                foreach (Observation tob in P.Observations)
                {
                    ob = tob;
                    for (imgSet = 1; imgSet <= ob.SetCount; imgSet++)        // for each set of images produced by this Observation...
                        foreach (Image trecord in ob.Images)
                        {
                            Image image = trecord;
                            // ImageFileList is a comma-separated list. Blank entries are skipped
                            // and repeats are added once, so "a.fts,,a.fts" yields just "a.fts".
                            tmpBlob = image.ImageFileList.Split(new char[] { ',' });
                            if (tmpBlob.Length > 0)
                                for (imgIdx = 0; imgIdx < tmpBlob.Length; imgIdx++)
                                    if (tmpBlob[imgIdx].Trim() != "" && !images.Contains(tmpBlob[imgIdx]))
                                        images.Add(tmpBlob[imgIdx]);
                        }
                }
            }
            // With no image files there is nothing to describe, so the method returns without a
            // balloon, log entry or email.
            if (images.Count == 0) return;

            {
                // The same ten-digit padded project ID is used in the document IVORN, the image
                // URL directory and the sent file name.
                idHex = proj.ID.ToString("0000000000");

                // Gather info from the URL fields of the original VO submitted by the investigator.
                origVo = new SimpleVOEvent.Document();
                // The received VOEvent supplies the IVORN cited below and the RA/Dec copied into
                // the new document.
                origVo.XML = File.ReadAllText(origVoPath);
                origIvorn = origVo.IVORN;

                // Now build the signed SimpleVoEvent document prior to sending to the MasTer
                doc = new SimpleVOEvent.Document();
                // Any mode other than Live marks the document as a test.
                doc.Role = (c_Conf.CompletionAlertMode == AlerterMode.Live ? "observation" : "test");
                doc.Date = c_Sch.ClockUtcNow;
                doc.IVORN = "ivo://" + c_Conf.IvoIdentity + "#" + idHex;        // our unique ID for this document

                // Text data


                doc.Description = new SimpleVOEvent.Description("Followup observation(s) for " + origIvorn + ". No measurements of target position or physical quantities have been made, refer to the What section for information and location on the data. The data is made available for the investigators who issued the original VOEvent and any other interested party.",
                           "text/plain");

                // The IVORN of the original VOEvent we are following up, so it can look up the source

                doc.CitationsIvorns.Add(new SimpleVOEvent.IVORN(origIvorn, "followup"));

                // us - build a new Author from our conf settings and (if present) anything in the influencing VOE (like contact info from external author)

                doc.Author = new SimpleVOEvent.Author(new SimpleVOEvent.IVORN("ivo://" + c_Conf.IvoIdentity, ""),      // shortName, IVORN
                           "",      // title/position
                           (proj.ContactOrganization == "" ? c_Conf.AuthorOrganization : proj.ContactOrganization), // contactOrganization
                           "",      // ContactPhone
                           (proj.ContactName == "" ? c_Conf.AuthorName : proj.ContactName),          // contactName
                           (proj.ContactEmail == "" ? c_Conf.ContactEmail : proj.ContactEmail),         // contactEmail
                           "",      // contributorList
                           "");     // logoUrl

                // Observation location from our settings

                doc.ObsLat = c_Sch.ObservatoryLatitude;
                // For the Author fields above, each project contact value is used when non-empty,
                // and the matching configuration value is used otherwise.
                doc.ObsLong = c_Sch.ObservatoryLongitude;
                doc.ObsElev = c_Sch.ObservatoryElevation;
                // The observation time is the plan's start time, not the exposure time of any
                // single image.
                doc.ObsDateTime = P.StartTime;

                // Source info - copy the original
                doc.RA = origVo.RA;
                // The target position is copied from the received VOEvent rather than measured.
                // The error radius and coordinate system are fixed values.
                doc.Dec = origVo.Dec;
                doc.ErrorRadius = 0.0028;
                doc.CoordSystemID = "UTC-FK5-TOPO";

                // The HOW section - describes our automation process

                doc.HowDescriptions.Add(new SimpleVOEvent.Description("DC-3 Dreams automated VOEvent follow up system", "text/plain"));
                // The How reference and the DataAccess parameter both point at the same VOEvent/
                // path under the scheduler's web URL base.
                doc.HowReferences.Add(new SimpleVOEvent.Reference("", "url", (c_Sch.WebUrlBase + "VOEvent/")));        // describes the url root the VOEvents link to for their data and image disposition

                // ***************************************************
                // Now add ParamGroups for the scope and image data
                // ***************************************************

                // URLs to data dir and to the webdav client part
                urlAccess = c_Sch.WebUrlBase + "VOEvent/images/" + idHex + "/";

                // Base scale for unbinned pixels. Each image's coordinate error below scales it by
                // that image's binning.
                pixelScale = (double)c_Conf.BasePixelScale;

                // Scope data
                scopeParams = new List<SimpleVOEvent.Parameter>();
                scopeParams.Add(new SimpleVOEvent.Parameter("Aperture",
                    "instr.tel.aperture",
                    c_Conf.ScopeAperture.ToString("0.0"),
                    "cm",
                    ""));
                scopeParams.Add(new SimpleVOEvent.Parameter("FocalLength",
                    "instr.tel.focalLength",
                    c_Conf.ScopeFocalLength.ToString("0.0"),
                    "cm",
                    ""));
                scopeParams.Add(new SimpleVOEvent.Parameter("FieldOfViewX",
                    "instr.fov",
                    c_Conf.FieldOfViewX.ToString("0.0"),
                    "arcmin",
                    ""));
                scopeParams.Add(new SimpleVOEvent.Parameter("FieldOfViewY",
                    "instr.fov",
                    c_Conf.FieldOfViewY.ToString("0.0"),
                    "arcmin",
                    ""));
                scopeParams.Add(new SimpleVOEvent.Parameter("BasePixelScale",
                    "instr.pixel",
                    pixelScale.ToString("0.00"),
                    "arcsec",
                    ""));
                scopeParams.Add(new SimpleVOEvent.Parameter("PlateCoordFrame",
                    "pos.frame",
                    "FK5",
                    "",
                    ""));
                scopeParams.Add(new SimpleVOEvent.Parameter("DataAccess",
                    "meta.ref.url",
                    c_Sch.WebUrlBase + "VOEvent/",
                    "",
                    ""));

                scopeDescs = new List<SimpleVOEvent.Description>();
                scopeDescs.Add(new SimpleVOEvent.Description("Multiply the BasePixelScale by the Binning of an image to get the pixel scale of the image.",
                    "text/plain"));
                scopeDescs.Add(new SimpleVOEvent.Description("Filter names are assigned by the facility. Contact the message Author for details on filter characteristics.",
                    "text/plain"));
                scopeDescs.Add(new SimpleVOEvent.Description("Data is protected by username/password. Contact the message Author for access credentials.",
                    "text/plain"));
                // This facility group is always added first, so a later count of fewer than two
                // groups means no image group was added.
                doc.ParameterGroups.Add(new SimpleVOEvent.ParameterGroup("Facility Data",
                    "",
                    scopeParams,
                    scopeDescs,
                    null));

                // find all the plates & add their solution data as a paramgroup
                plate = new PinPoint.Plate();
                // Numbers only images that produce a group, so image labels stay consecutive even
                // when some files are skipped.
                imgIdx = 1;
                foreach (string tfname in images)
                {
                    fname = tfname;
                    scopeParams = new List<SimpleVOEvent.Parameter>();
                    scopeDescs = null;

                    try
                    {
                        // One plate object is reused for every file. Each path through this loop
                        // calls DetachFITS before the next file is attached.
                        plate.AttachNoImage(fname);
                    }
                    catch (Exception e)
                    {
                        // Every failure path logs, optionally emails, detaches and skips the file,
                        // so one bad image does not stop the others from being reported.
                        msgError = "**Failed to find or open " + fname + " despite being Completed in the database!";
                        Logger.Log("[Alerter]" + msgError, LogLevel.Brief);
						Logger.Log("[Alerter]**Actual Exception:\r\n" + e.ToString(), LogLevel.Brief);
                        if (c_Conf.EnableEmailAlerts)
                            c_Sch.SendEmail("VOEvent Alerter Failed", msgError);
                        try
                        {
                            plate.DetachFITS();
                        }
                        catch (Exception) { }
                        continue;
                    }
                    try
                    {
                        // Multiplying by 15 converts right ascension from hours to degrees, e.g.
                        // 6.5 h gives 97.5 deg. A throw here is treated as a missing plate
                        // solution.
                        plateRA = plate.RightAscension * 15.0;
                    }
                    catch (Exception e)
                    {
                        scopeDescs = new List<SimpleVOEvent.Description>();
                        scopeDescs.Add(new SimpleVOEvent.Description("No coordinate/PA info is available due to plate solution failure.",
                            "text/plain"));
                        Logger.Log("[Alerter] No WCS in " + fname, LogLevel.Debug);
                        if (c_Conf.EnableEmailAlerts)
                            c_Sch.SendEmail("VOEvent Alerter Failed", e.Message + " in " + fname + " Probably failed to solve.");
                        try
                        {
                            plate.DetachFITS();
                        }
                        catch (Exception) { }
                        continue;
                    }
                    
                    try
                    {     // Everything from here can throw if the FITS is corrupted

                        scopeParams.Add(new SimpleVOEvent.Parameter("PlateRA",
                            "pos.eq.ra",
                            plateRA.ToString("0.000000"),
                            "deg",
                            ""));
                        scopeParams.Add(new SimpleVOEvent.Parameter("PlateDec",
                            "pos.eq.dec",
                            plate.Declination.ToString("0.000000"),
                            "deg",
                            ""));

                        // Half of one binned pixel, e.g. a 1.5 arcsec base scale with binning 2
                        // gives 0.5 × 1.5 × 2 = 1.5 arcsec.
                        plateErr = 0.5 * pixelScale * plate.BinningHoriz;
                        scopeParams.Add(new SimpleVOEvent.Parameter("PlateCoordErrorRadius",
                                    "pos.errorEllipse",
                                    plateErr.ToString("0.0"),
                                    "arcsec",
                                    ""));

                        scopeParams.Add(new SimpleVOEvent.Parameter("PlatePA",
                            "pos.posAng",
                            plate.PositionAngle.ToString("0.00"),
                            "deg",
                            ""));


                    }
                    catch (Exception e)
                    {
                        scopeDescs = new List<SimpleVOEvent.Description>();
                        scopeDescs.Add(new SimpleVOEvent.Description("No coordinate/PA info is available due to plate solution failure.",
                               "text/plain"));
                        Logger.Log("[Alerter] No WCS in " + fname, LogLevel.Debug);
                        if (c_Conf.EnableEmailAlerts)
                            c_Sch.SendEmail("VOEvent Alerter Failed", e.Message + " in " + fname + " Probably failed to solve.");
                        try
                        {
                            plate.DetachFITS();
                        }
                        catch (Exception) { }
                        continue;
                    }
                    try
                    {
                        // Now some general FITS hdr info that will come in handy later on for selecting images for signalexpress or autrometry
                        scopeParams.Add(new SimpleVOEvent.Parameter("JD",
                            "time.epoch",
                            Alerter.DateUtcToJulian(plate.ExposureStartTime).ToString("0.000000"),
                            "days",
                            ""));
                        scopeParams.Add(new SimpleVOEvent.Parameter("Exposure",
                            "obs.exposure",
                            plate.ExposureInterval.ToString("0.0"),
                            "sec",
                            ""));
                        scopeParams.Add(new SimpleVOEvent.Parameter("Filter",
                            "instr.filter",
                            plate.FilterName,
                            "",
                            ""));
                        scopeParams.Add(new SimpleVOEvent.Parameter("Binning",
                            "instr.binning",
                            plate.BinningHoriz.ToString(),
                            "",
                            ""));
                        scopeParams.Add(new SimpleVOEvent.Parameter("AirMass",
                            "obs.airMass",
                            plate.Airmass.ToString("0.000"),
                            "",
                            ""));
                        // Only the file name goes into the URL, so the image is expected under the
                        // project's images directory on the web server.
                        urlBase = HttpUtility.UrlPathEncode(Path.GetFileName(fname));
                        // The path encoder leaves '#' as is, so it is escaped by hand; otherwise
                        // the rest of the name would be read as a URL fragment.
                        urlBase = urlBase.Replace("#", "%23");      // 10/22/8 - PinPoint 3.0.x bug that allows # in URL (PinPoint 3.2 fixes)
                        scopeParams.Add(new SimpleVOEvent.Parameter("Data",
                            "meta.ref.url",
                            urlAccess + urlBase,
                            "",
                            ""));
                        // The group is added only after every parameter read has succeeded, so a
                        // partly read image never appears in the document.
                        doc.ParameterGroups.Add(new SimpleVOEvent.ParameterGroup("Image " + (imgIdx++).ToString(),
                            "",
                            scopeParams,
                            scopeDescs,
                            null));
                        plate.DetachFITS();

                    }
                    catch (Exception e)
                    {      // FITS data problems! 

                        Logger.Log("[Alerter]**FITS data error in " + fname, LogLevel.Brief);
						Logger.Log("[Alerter]**Actual Exception:\r\n" + e.ToString(), LogLevel.Brief);
                        if (c_Conf.EnableEmailAlerts)
                            c_Sch.SendEmail("VOEvent Alerter Failed", "FITS data error " + e.Message + " in " + fname);
                        try
                        {
                            plate.DetachFITS();
                        }
                        catch (Exception) { }
                        continue;
                    }

                }
                // The plate is a COM object and is released once, after all files are done.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(plate);
                plate = null;

                // The alert is abandoned when every image failed, and the user is told by tray
                // balloon and optional email.
                if (doc.ParameterGroups.Count < 2) // Scope group plus image data
                {
                    Logger.Log("[Alerter] Failed to locate/open any of the images in this request. Forget sending the alert!", LogLevel.Brief);
                    message = "Failed to open any of the images for " + proj.Name + ". Can't send alert.";
                    ShowTrayBalloon(message,
                        ToolTipIcon.Warning);
                    if (c_Conf.EnableEmailAlerts)
                        c_Sch.SendEmail("VOEvent Alerter Failed", message);
                    return;		// nuthin to send.
                }

                // We're done constructing the doc, so stream it
                unsignedVo = doc.XML;
                // From here on only the serialized XML string is used.
                doc = null;

                // Sign the docs
                if (c_Conf.SignOutgoing)
                    if (c_Conf.SigningKeyID != "" && c_Conf.KeyPassphrase != "")
                    {
                        // Signing happens only when it is enabled and both the key ID and
                        // passphrase are non-empty; otherwise the unsigned XML is saved and sent.
                        XmlSignatures sig = new XmlSignatures(c_Conf.SigningKeyID, c_Conf.KeyPassphrase);
                        unsignedVo = sig.Sign(unsignedVo);
                    }

                // Save everything to the sent dir
                xmlFile = c_Sch.WebDocRoot + "\\VOEvent\\events\\sent\\" + idHex + ".xml";
                // The sent file is written before any network send, so it exists even when the
                // send fails or networking is off. A write failure leaves this method and is
                // logged by the worker loop.
                File.WriteAllText(xmlFile, unsignedVo);

                // Send the signed request to the MasTer for evaluation
                try
                {
                    // With networking off, the code skips the send but still reports success by
                    // balloon and log.
                    if (c_SendToNetwork)
                    {
                        tcp = new SimpleTcp();
                        try
                        {
                            response = tcp.SendMessage(unsignedVo, c_Conf.ReceiverAddress, c_Conf.ReceiverPort);
                        }
                        finally
                        {
                            // The connection is disposed even when SendMessage throws; that
                            // exception still reaches the catch below.
                            tcp.Dispose();
                        }
                        // Any reply that lacks a quoted "ack" is treated as a failure, and the
                        // full reply goes into the error message.
                        if (!response.Contains("\"ack\""))
                            throw new Exception("Receiver response:\r\n" + response);
                    }

                    message = "Sent followup VOEvent for Plan " + P.Name;
                    ShowTrayBalloon(message,
                        ToolTipIcon.Info);
                    Logger.Log("[Alerter] " + message, LogLevel.Brief);
                }
                catch (Exception e)
                {
                    // The balloon shows only the short message, while the log and email also carry
                    // the exception text.
                    message = "Failed to send followup VOEvent for Plan " + P.Name;
                    ShowTrayBalloon(message,
                        ToolTipIcon.Warning);
                    message += ": " + e.Message;
                    Logger.Log("[Alerter] " + message, LogLevel.Brief);
                    if (c_Conf.EnableEmailAlerts)
                        c_Sch.SendEmail("VOEvent Alerter Failed", message);
                }

            }
        }

        public static double DateUtcToJulian(DateTime dt)
        {
            // 630822816000000000 is the tick count from 0001-01-01 to 2000-01-01 00:00, so diff is
            // the number of ticks since that moment. The Kind of dt is ignored, so callers must
            // pass UTC.
            double diff = dt.Ticks - 630822816000000000;      // Ticks from 0001/1/1 to 2000/1/1 00:00:00.000
            // 864000000000 ticks make one day, and 2451544.5 is the Julian Date of 2000-01-01
            // 00:00. For example, 2000-01-02 12:00 is 1.5 days later and gives 2451546.0.
            double jd = 2451544.5 + diff / 864000000000;	// ticks/day + JD for 2000/1/1 00:00:00.000
            return jd;
        }

        private void ShowTrayBalloon(string message, ToolTipIcon icon)
        {
            c_ntiTray.Visible = false;  // gets rid of sticky notifications
            c_ntiTray.Visible = true;
            // The balloon asks for a 5000 ms timeout and always carries the same title; only the
            // text and icon change per call.
            c_ntiTray.ShowBalloonTip(5000, "VOEvent Alerter", message, icon);
        }
    }
}
