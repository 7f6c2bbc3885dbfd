CREATE TABLE IF NOT EXISTS AthleteInfo (
  id             INTEGER PRIMARY KEY AUTOINCREMENT,
  AthleteName    TEXT,
  AthleteID      INTEGER,          -- inserted unquoted; read with Convert.ToInt32
  AthleteCountry TEXT              -- flag abbreviation, joined to Flag2024Info.FlagNameAbbr by 005
);
CREATE TABLE IF NOT EXISTS Contest (
  Id          INTEGER PRIMARY KEY AUTOINCREMENT,
  ContestName TEXT
);
CREATE TABLE IF NOT EXISTS Contest_Weight (
  Id      INTEGER PRIMARY KEY AUTOINCREMENT,
  Contest TEXT,                     -- = Contest.ContestName (no FK in code)
  Gender  TEXT,
  Weight  TEXT,
  Bl      TEXT,                     -- body hit level
  Hl      TEXT,                     -- head hit level
  Pl      TEXT                      -- punch hit level
);
CREATE TABLE IF NOT EXISTS Flag2024Info (
  ID           INTEGER PRIMARY KEY AUTOINCREMENT,
  FlagName     TEXT,
  FlagNameAbbr TEXT,
  FlagPath     TEXT                 -- relative path, 005 prepends Environment.CurrentDirectory
);
CREATE TABLE IF NOT EXISTS MacInfo (
  MacID       INTEGER PRIMARY KEY AUTOINCREMENT,   -- DelMacInfo resets sqlite_sequence
  MacField    TEXT,
  MacPosition TEXT,
  MacNum      TEXT,
  MacLabel    TEXT,
  MacReserve  TEXT,
  Reserve     TEXT,
  Reserve1    TEXT,
  Reserve2    TEXT
);
CREATE TABLE IF NOT EXISTS OvrUrl (
  id  INTEGER PRIMARY KEY AUTOINCREMENT,
  url TEXT
);
CREATE TABLE IF NOT EXISTS WTUDPUrl (
  id       INTEGER PRIMARY KEY AUTOINCREMENT,
  url      TEXT,                    -- "a.b.c.d:port"
  supplier TEXT                     -- only rows with supplier = 'WT' are sent to
);
CREATE TABLE IF NOT EXISTS PDefaultRoundConfig (
  id                     INTEGER PRIMARY KEY,    -- row id = 1 must be shipped
  BodyPoints             INTEGER,
  JudgeLeftTopPoints     INTEGER,
  JudgeLeftCenterPoints  INTEGER,
  JudgeLeftBottomPoints  INTEGER,
  JudgeRightTopPoints    INTEGER,
  JudgeRightCenterPoints INTEGER,
  JudgeRightBottomPoints INTEGER,
  JudgeLeftFrontPoints   INTEGER,
  JudgeRightFrontPoints  INTEGER,
  HeadPoints             INTEGER,
  HeadTechPoints         INTEGER,
  BodyTechPoints         INTEGER,
  CellingScore           INTEGER,
  DifferencialScore      INTEGER,
  DiffScore              INTEGER,
  OverTimePoints         INTEGER,
  NearMissLevel          INTEGER,
  PARASPoints            INTEGER,
  PARATPoints            INTEGER,
  Rounds                 INTEGER,
  RoundMinute            INTEGER,
  RoundSecond            INTEGER,
  KyeShiMinute           INTEGER,
  KyeShiSecond           INTEGER,
  RestMinute             INTEGER,
  RestSecond             INTEGER,
  EnableGolden           TEXT,
  GoldenMinute           INTEGER,
  GoldenSecond           INTEGER,
  MatchType              TEXT,      -- '0' total score, '1' best-of
  MaxJeomCount           INTEGER,
  MaxGamJeom             INTEGER
);
CREATE TABLE IF NOT EXISTS PersonalMatch (
  p_id                  INTEGER PRIMARY KEY AUTOINCREMENT,
  MatchNumber           TEXT,
  MatchStartTime        TEXT,
  MatchEndTime          TEXT,
  d_Phase               TEXT,
  Gender                TEXT,
  d_Contest             TEXT,
  d_Weight              TEXT,
  BlueAthleteID         TEXT,
  BlueAthleteName       TEXT,
  BlueAthleteFlag       TEXT,
  RedAthleteID          TEXT,
  RedAthleteName        TEXT,
  RedAthleteFlag        TEXT,
  BlueAthleteFinalScore INTEGER,
  RedAthleteFinalScore  INTEGER,
  MatchWinner           TEXT,
  d_MatchWinBy          TEXT,
  d_MatchName           TEXT
);
CREATE TABLE IF NOT EXISTS PersonalMatch_Already (
  id                     INTEGER PRIMARY KEY AUTOINCREMENT,
  pid                    INTEGER,   -- = PersonalMatch.p_id
  matchNumber            TEXT,
  phase                  TEXT,
  weight                 TEXT,
  gender                 TEXT,
  subCategory            TEXT,
  bodyLevel              INTEGER,
  headLevel              INTEGER,
  punchHitLevel          INTEGER,
  blueName               TEXT,
  blueWtfId              TEXT,
  blueFlagAbbreviation   TEXT,
  blueAthleteVideoQuota  INTEGER,
  redName                TEXT,
  redWtfId               TEXT,
  redFlagAbbreviation    TEXT,
  redAthleteVideoQuota   INTEGER,
  differencialScore      INTEGER,
  paraTkdMatch           BOOLEAN,
  rounds                 INTEGER,
  roundTimeMinutes       INTEGER,
  roundTimeSeconds       INTEGER,
  kyeShiTimeMinutes      INTEGER,
  kyeShiTimeSeconds      INTEGER,
  restTimeMinutes        INTEGER,
  restTimeSeconds        INTEGER,
  goldenPointEnabled     BOOLEAN,
  goldenPointTimeMinutes INTEGER,
  goldenPointTimeSeconds INTEGER,
  status                 TEXT,      -- '0' scheduled, else finished
  d_MatchName            TEXT,
  MaxGamJeomLable        INTEGER,
  Competitions           TEXT
);
CREATE TABLE IF NOT EXISTS PersonalMatch_DownLoad (
  id                     INTEGER PRIMARY KEY AUTOINCREMENT,
  matchNumber            TEXT,
  phase                  TEXT,
  weight                 TEXT,
  gender                 TEXT,
  subCategory            TEXT,
  bodyLevel              INTEGER,
  headLevel              INTEGER,
  punchHitLevel          INTEGER,
  blueName               TEXT,
  blueWtfId              TEXT,
  blueFlagAbbreviation   TEXT,
  blueAthleteVideoQuota  INTEGER,
  redName                TEXT,
  redWtfId               TEXT,
  redFlagAbbreviation    TEXT,
  redAthleteVideoQuota   INTEGER,
  differencialScore      INTEGER,
  paraTkdMatch           BOOLEAN,
  rounds                 INTEGER,
  roundTimeMinutes       INTEGER,
  roundTimeSeconds       INTEGER,
  kyeShiTimeMinutes      INTEGER,
  kyeShiTimeSeconds      INTEGER,
  restTimeMinutes        INTEGER,
  restTimeSeconds        INTEGER,
  goldenPointEnabled     BOOLEAN,
  goldenPointTimeMinutes INTEGER,
  goldenPointTimeSeconds INTEGER,
  status                 TEXT,
  d_MatchName            TEXT,
  MaxGamJeomLable        INTEGER,
  Competitions           TEXT
);
CREATE TABLE IF NOT EXISTS PersonalMatchResult (
  id                    INTEGER PRIMARY KEY AUTOINCREMENT,   -- PMatchLog.p_id points here
  p_id                  INTEGER,                             -- = PersonalMatch.p_id
  MatchNumber           TEXT,
  MatchStartTime        TEXT,
  MatchEndTime          TEXT,
  MatchWinnerColor      TEXT,
  MatchWinnerName       TEXT,
  MatchWinnerId         TEXT,
  MatchWinBy            TEXT,
  BlueAthleteID         TEXT,
  BlueAthleteName       TEXT,
  BlueAthleteFlag       TEXT,
  BlueAthleteFinalScore INTEGER,
  BlueVideoQuota        INTEGER,
  RedAthleteID          TEXT,
  RedAthleteName        TEXT,
  RedAthleteFinalScore  INTEGER,
  RedAthleteFlag        TEXT,
  RedVideoQuota         INTEGER,
  MaxGamJeom            INTEGER,
  BHScore               TEXT,      -- "blue-red" score text
  BodyLevel             INTEGER,
  HeadLevel             INTEGER,
  PunchHitLevel         INTEGER,
  Phase                 TEXT,
  Contest               TEXT,
  Weight                TEXT,
  Gender                TEXT
);
CREATE TABLE IF NOT EXISTS PMatchLog (
  id          INTEGER PRIMARY KEY AUTOINCREMENT,
  p_id        INTEGER,              -- = PersonalMatchResult.id (see MatchResultService.SaveMatchResult)
  EventTime   TEXT,                 -- 'yyyy-MM-dd HH:mm:ss:fff'
  Round       INTEGER,
  RoundTime   TEXT,                 -- 'm:ss'
  Type        TEXT,
  JudgeNumber INTEGER,
  JudgePoints INTEGER,
  EquHitType  INTEGER,
  EquHitLevel INTEGER,
  FootLR      INTEGER,
  BlueScore   INTEGER,
  RedScore    INTEGER,
  Score       TEXT,
  NotRfid     BOOLEAN
);
CREATE TABLE IF NOT EXISTS Simulator (
  id         INTEGER PRIMARY KEY,   -- row id = 1 must be shipped
  head       INTEGER,
  trunk      INTEGER,
  punch      INTEGER,
  refereeNum INTEGER                -- 1..3
);
CREATE TABLE IF NOT EXISTS Stage (
  ID        INTEGER PRIMARY KEY AUTOINCREMENT,
  StageName TEXT,
  language  TEXT                    -- 'ZH' or 'ENG'; InfoStage never sets it
);
-- Seed rows the code reads without ever inserting:
INSERT OR IGNORE INTO PDefaultRoundConfig (id, BodyPoints, JudgeLeftTopPoints, JudgeLeftCenterPoints, JudgeLeftBottomPoints,
  JudgeRightTopPoints, JudgeRightCenterPoints, JudgeRightBottomPoints, JudgeLeftFrontPoints, JudgeRightFrontPoints,
  HeadPoints, HeadTechPoints, BodyTechPoints, CellingScore, DifferencialScore, DiffScore, OverTimePoints, NearMissLevel,
  PARASPoints, PARATPoints, Rounds, RoundMinute, RoundSecond, KyeShiMinute, KyeShiSecond, RestMinute, RestSecond,
  EnableGolden, GoldenMinute, GoldenSecond, MatchType, MaxJeomCount, MaxGamJeom)
VALUES (1, 2, 1, 1, 1, 1, 1, 1, 2, 2, 3, 2, 2, 50, 20, 20, 2, 0, 4, 2, 3, 2, 0, 1, 0, 1, 0,
  'True', 1, 0, '0', 10, 10);
INSERT OR IGNORE INTO Simulator (id, head, trunk, punch, refereeNum) VALUES (1, 20, 20, 20, 3);
