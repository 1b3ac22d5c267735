-- The empty scheduler database (SchedulerData.mdb): tables, relationships and saved queries.
-- Readers use column ordinals, so the column order matters. Columns read with typed getters are NOT NULL.
-- Saved queries are run by name (CommandType.StoredProcedure); ?n is the n-th parameter in bind order.
PRAGMA foreign_keys = ON;

CREATE TABLE User_ (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT NOT NULL DEFAULT '',
    Organization TEXT NOT NULL DEFAULT '',
    Email TEXT NOT NULL DEFAULT ''
);

CREATE TABLE Project (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    UserID INT NOT NULL REFERENCES User_ (ID) ON UPDATE CASCADE ON DELETE CASCADE,
    Name TEXT NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    ContactName TEXT NOT NULL DEFAULT '',
    ContactEmail TEXT NOT NULL DEFAULT '',
    ContactOrganization TEXT NOT NULL DEFAULT '',
    Observers TEXT NOT NULL DEFAULT '',
    ExternalID TEXT NOT NULL DEFAULT '',
    Disabled BIT NOT NULL DEFAULT 1
);

CREATE TABLE Plan (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ProjectID INT NOT NULL REFERENCES Project (ID) ON UPDATE CASCADE ON DELETE CASCADE,
    Name TEXT NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    BasePriority SMALLINT NOT NULL DEFAULT 0,
    Priority DOUBLE NOT NULL DEFAULT 0,
    TimeStamp_ DATETIME,
    TimeSpan INT NOT NULL DEFAULT 0,
    EarliestTime DATETIME,
    LatestTime DATETIME,
    RunAtTime BIT NOT NULL DEFAULT 0,
    RetryCount SMALLINT NOT NULL DEFAULT 0,
    Status SMALLINT NOT NULL DEFAULT 0,
    StartTime DATETIME,
    CompletionTime DATETIME,
    FailureReason TEXT NOT NULL DEFAULT '',
    DeferralExpires DATETIME,
    Considered BIT NOT NULL DEFAULT 0,
    AllowExpires DATETIME,
    BestEfforts BIT NOT NULL DEFAULT 0,
    MonitorInterval SMALLINT NOT NULL DEFAULT 0,
    Dirty BIT NOT NULL DEFAULT 0
);

CREATE TABLE Observation (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    PlanID INT NOT NULL REFERENCES Plan (ID) ON UPDATE CASCADE ON DELETE CASCADE,
    Name TEXT NOT NULL DEFAULT '',
    Type TEXT NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    Sequence SMALLINT NOT NULL DEFAULT 0,
    ImmediatelyAfterPrevious BIT NOT NULL DEFAULT 0,
    TimeFromPrevious INT NOT NULL DEFAULT 0,
    TimingTolerance INT NOT NULL DEFAULT 0,
    EstimatedTime INT NOT NULL DEFAULT 0,
    EarliestTime DATETIME,
    LatestTime DATETIME,
    Status SMALLINT NOT NULL DEFAULT 0,
    StartTime DATETIME,
    CompletionTime DATETIME,
    FailureReason TEXT NOT NULL DEFAULT '',
    RightAscension DOUBLE NOT NULL DEFAULT 0,
    Declination DOUBLE NOT NULL DEFAULT 0,
    PositionAngle DOUBLE NOT NULL DEFAULT 0,
    OrbitalElements TEXT NOT NULL DEFAULT '',
    Planet TEXT NOT NULL DEFAULT '',
    OrbitalTracking BIT NOT NULL DEFAULT 0,
    FlatField BIT NOT NULL DEFAULT 0,
    AutoFocus BIT NOT NULL DEFAULT 0,
    SetCount INT NOT NULL DEFAULT 1,
    SetsCompleted INT NOT NULL DEFAULT 0,
    LastSequencerLog TEXT NOT NULL DEFAULT '',
    AcquireNow BIT NOT NULL DEFAULT 0,
    Dirty BIT NOT NULL DEFAULT 0
);

CREATE TABLE Image_ (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ObservationID INT NOT NULL REFERENCES Observation (ID) ON UPDATE CASCADE ON DELETE CASCADE,
    Name TEXT NOT NULL DEFAULT '',
    Description TEXT NOT NULL DEFAULT '',
    Sequence SMALLINT NOT NULL DEFAULT 0,
    Filter TEXT NOT NULL DEFAULT '',
    ExposureInterval REAL NOT NULL DEFAULT 0,
    LimitingMagnitude REAL NOT NULL DEFAULT 0,
    Binning SMALLINT NOT NULL DEFAULT 1,
    RepeatCount SMALLINT NOT NULL DEFAULT 1,
    AutoStack BIT NOT NULL DEFAULT 0,
    Dither REAL NOT NULL DEFAULT 0,
    DarkFrame BIT NOT NULL DEFAULT 0,
    Status SMALLINT NOT NULL DEFAULT 0,
    StartTime DATETIME,
    CompletionTime DATETIME,
    FailureReason TEXT NOT NULL DEFAULT '',
    Directory TEXT NOT NULL DEFAULT '',
    Bias BIT NOT NULL DEFAULT 0,
    Dark BIT NOT NULL DEFAULT 0,
    Flat BIT NOT NULL DEFAULT 0,
    HotPix BIT NOT NULL DEFAULT 0,
    ImageFileList TEXT NOT NULL DEFAULT '',
    Dirty BIT NOT NULL DEFAULT 0
);

CREATE TABLE Constants (
    Version REAL NOT NULL
);
INSERT INTO Constants (Version) VALUES (2.7);

-- Status codes: Plan 0 Pending, 1 Deferred, 2 Running, 3 Completed, 4 Failed, 5 Disabled;
-- Observation 0 Pending, 1 Running, 2 Completed, 3 Failed, 4 Vetoed, 5 Disabled;
-- Image 0 Pending, 1 Running, 2 Completed, 3 Failed, 4 Disabled.
CREATE TABLE SavedQueries (
    Name TEXT PRIMARY KEY,
    SQL TEXT NOT NULL
);
INSERT INTO SavedQueries (Name, SQL) VALUES
('SelectAllUsers', 'SELECT * FROM User_ ORDER BY ID;'),
('SelectUserByID', 'SELECT * FROM User_ WHERE ID = ?1;'),
('SelectUserByName', 'SELECT * FROM User_ WHERE Name = ?1 ORDER BY ID;'),
('SelectUserIDs', 'SELECT ID FROM User_ ORDER BY ID;'),

('SelectAllProjects', 'SELECT * FROM Project ORDER BY ID;'),
('SelectProjectByID', 'SELECT * FROM Project WHERE ID = ?1;'),
('SelectProjectsByUserID', 'SELECT * FROM Project WHERE UserID = ?1 ORDER BY ID;'),

('SelectAllPlans', 'SELECT * FROM Plan ORDER BY ID;'),
('SelectPlanByID', 'SELECT * FROM Plan WHERE ID = ?1;'),
('SelectPlansByProjectID', 'SELECT * FROM Plan WHERE ProjectID = ?1 ORDER BY ID;'),
('SelectPlansByUserID', 'SELECT Plan.* FROM Plan INNER JOIN Project ON Plan.ProjectID = Project.ID
    WHERE Project.UserID = ?1 ORDER BY Plan.ID;'),
-- Plans of paused projects are left out, except those already running (they run to the end)
('SelectPlansByStatus', 'SELECT Plan.* FROM Plan INNER JOIN Project ON Plan.ProjectID = Project.ID
    WHERE Plan.Status = ?1 AND (Project.Disabled = 0 OR Plan.Status = 2) ORDER BY Plan.ID;'),
('SelectPlansExceptStatus', 'SELECT * FROM Plan WHERE Status <> ?1 ORDER BY ID;'),
('SelectPendingPlansWithNoTimeSpan', 'SELECT * FROM Plan WHERE Status = 0 AND TimeSpan = 0 ORDER BY ID;'),
('SelectPendingPlansWithRunAtTime', 'SELECT * FROM Plan WHERE Status = 0 AND RunAtTime <> 0 ORDER BY ID;'),
-- Completed monitor-mode plans whose next run (MonitorInterval days after completion) comes before sunrise
('SelectPlansForMonitorMode', 'SELECT * FROM Plan WHERE Status = 3 AND MonitorInterval > 0
    AND datetime(CompletionTime, ''+'' || MonitorInterval || '' days'') <= ?1 ORDER BY ID;'),
('CountRunningPlans', 'SELECT Count(*) FROM Plan WHERE Status = 2;'),
('SelectEarliestNextPlanTime', 'SELECT Min(DeferralExpires) FROM Plan WHERE Status = 1;'),
-- Still to do in running plans: nominal start is the middle of the Earliest..Latest window
('SelectNominalTimesForRunningObservations', 'SELECT Observation.Name, Plan.Name,
    datetime(Observation.EarliestTime, ''+'' || Observation.TimingTolerance || '' seconds''),
    datetime(Observation.EarliestTime, ''+'' || (Observation.TimingTolerance + Observation.EstimatedTime) || '' seconds'')
    FROM Observation INNER JOIN Plan ON Observation.PlanID = Plan.ID
    WHERE Plan.Status = 2 AND Observation.Status = 0 AND Observation.EarliestTime IS NOT NULL
    ORDER BY Observation.EarliestTime;'),
('SelectPlanBasePriorityStatsByUserID', 'SELECT Avg(Plan.BasePriority), Min(Plan.BasePriority)
    FROM Plan INNER JOIN Project ON Plan.ProjectID = Project.ID WHERE Project.UserID = ?1;'),
-- 0 at the lowest base priority of the user, 5 at the mean, at most 10
('UpdatePlanPrioritiesForUser', 'UPDATE Plan SET Priority = min(10.0, 5.0 * (BasePriority - ?2) / (?3 - ?2))
    WHERE ProjectID IN (SELECT ID FROM Project WHERE UserID = ?1);'),

('SetAllProjectsEnabled', 'UPDATE Project SET Disabled = 0;'),
('SetAllProjectsDisabled', 'UPDATE Project SET Disabled = 1;'),
-- Resubmit: the plans, their observations and image sets back to an uncompleted state (running plans go on)
('SetAllPlansPending', 'UPDATE Image_ SET Status = 0, StartTime = NULL, CompletionTime = NULL, FailureReason = '''', Dirty = 1
    WHERE ObservationID IN (SELECT Observation.ID FROM Observation INNER JOIN Plan ON Observation.PlanID = Plan.ID WHERE Plan.Status <> 2);
  UPDATE Observation SET Status = 0, SetsCompleted = 0, StartTime = NULL, CompletionTime = NULL, FailureReason = '''', Dirty = 1
    WHERE PlanID IN (SELECT ID FROM Plan WHERE Status <> 2);
  UPDATE Plan SET Status = 0, StartTime = NULL, CompletionTime = NULL, DeferralExpires = NULL, FailureReason = '''', Dirty = 1
    WHERE Status <> 2;'),
('SetPlanPendingByID', 'UPDATE Image_ SET Status = 0, StartTime = NULL, CompletionTime = NULL, FailureReason = '''', Dirty = 1
    WHERE ObservationID IN (SELECT ID FROM Observation WHERE PlanID = ?1);
  UPDATE Observation SET Status = 0, SetsCompleted = 0, StartTime = NULL, CompletionTime = NULL, FailureReason = '''', Dirty = 1
    WHERE PlanID = ?1;
  UPDATE Plan SET Status = 0, StartTime = NULL, CompletionTime = NULL, DeferralExpires = NULL, FailureReason = '''', Dirty = 1
    WHERE ID = ?1;'),
-- Running plans left by a stop go back to pending, with what was running in them
('SetUncompletedPlansPending', 'UPDATE Image_ SET Status = 0, Dirty = 1 WHERE Status = 1;
  UPDATE Observation SET Status = 0, Dirty = 1 WHERE Status = 1;
  UPDATE Plan SET Status = 0, Dirty = 1 WHERE Status = 2;'),
('SetDeferredPlansPending', 'UPDATE Plan SET Status = 0, Dirty = 1 WHERE Status = 1 AND DeferralExpires <= ?1;'),
('SetPlanDisabledByID', 'UPDATE Plan SET Status = 5, Dirty = 1 WHERE ID = ?1;'),
('DeleteCompletedPlans', 'DELETE FROM Plan WHERE Status = 3;'),

('SelectDirtyImageIDs', 'SELECT ID FROM Image_ WHERE Dirty <> 0;'),
('SelectDirtyObservationIDs', 'SELECT ID FROM Observation WHERE Dirty <> 0;'),
('SelectDirtyPlanIDs', 'SELECT ID FROM Plan WHERE Dirty <> 0;'),

('SelectObservationByID', 'SELECT * FROM Observation WHERE ID = ?1;'),
('SelectObservationToAcquire', 'SELECT * FROM Observation WHERE AcquireNow <> 0 ORDER BY ID LIMIT 1;'),
('SelectObservationsForPlan', 'SELECT * FROM Observation WHERE PlanID = ?1 ORDER BY Sequence;'),
-- Remaining: not yet done (pending, interrupted while running, or vetoed for now)
('SelectRemainingObservationsForPlan', 'SELECT * FROM Observation WHERE PlanID = ?1 AND Status IN (0, 1, 4) ORDER BY Sequence;'),
('SelectFirstObservation', 'SELECT * FROM Observation WHERE PlanID = ?1 ORDER BY Sequence LIMIT 1;'),
('SelectNextObservation', 'SELECT * FROM Observation WHERE PlanID = ?1 AND Status IN (0, 1, 4) ORDER BY Sequence LIMIT 1;'),
('SelectFirstObservationSetCount', 'SELECT SetCount FROM Observation WHERE PlanID = ?1 ORDER BY Sequence LIMIT 1;'),
('CountObservationsForPlan', 'SELECT Count(*) FROM Observation WHERE PlanID = ?1;'),
('SelectNextImmediateObservation', 'SELECT * FROM Observation WHERE PlanID = ?1 AND Sequence = ?2 + 1 AND ImmediatelyAfterPrevious <> 0;'),
('SelectPreviousObservation', 'SELECT * FROM Observation WHERE PlanID = ?1 AND Sequence = ?2 - 1;'),

('SelectImageByID', 'SELECT * FROM Image_ WHERE ID = ?1;'),
('SelectImagesByObservationID', 'SELECT * FROM Image_ WHERE ObservationID = ?1 ORDER BY Sequence;'),
('SelectRunningImageByObservationID', 'SELECT * FROM Image_ WHERE ObservationID = ?1 AND Status = 1 ORDER BY Sequence LIMIT 1;'),
('SelectTotalImageTimeByObservationID', 'SELECT IFNULL(Sum(ExposureInterval * RepeatCount), 0) FROM Image_ WHERE ObservationID = ?1;'),
('SetImageDirectoriesForProject', 'UPDATE Image_ SET Directory = ?2, Dirty = 1 WHERE ObservationID IN
    (SELECT Observation.ID FROM Observation INNER JOIN Plan ON Observation.PlanID = Plan.ID WHERE Plan.ProjectID = ?1);'),
('SetImageDirectoriesForPlan', 'UPDATE Image_ SET Directory = ?2, Dirty = 1 WHERE ObservationID IN
    (SELECT ID FROM Observation WHERE PlanID = ?1);'),
('SetImageDirectoriesForObservation', 'UPDATE Image_ SET Directory = ?2, Dirty = 1 WHERE ObservationID = ?1;');
