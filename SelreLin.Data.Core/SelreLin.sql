-- 本地数据库结构，数据库文件不存在时由 SQLiteHelper 执行本脚本建库
-- INT 列读出为 Int32（规则下拉框的项是 int），BOOLEAN 列读出为 bool
CREATE TABLE IF NOT EXISTS AthleteInfo (
  id             INTEGER PRIMARY KEY AUTOINCREMENT,
  AthleteName    TEXT,
  AthleteID      INT,
  AthleteCountry TEXT
);
CREATE TABLE IF NOT EXISTS Contest (
  Id          INTEGER PRIMARY KEY AUTOINCREMENT,
  ContestName TEXT
);
CREATE TABLE IF NOT EXISTS Contest_Weight (
  Id      INTEGER PRIMARY KEY AUTOINCREMENT,
  Contest TEXT,
  Gender  TEXT,
  Weight  TEXT,
  Bl      TEXT,
  Hl      TEXT,
  Pl      TEXT
);
CREATE TABLE IF NOT EXISTS Flag2024Info (
  ID           INTEGER PRIMARY KEY AUTOINCREMENT,
  FlagName     TEXT,
  FlagNameAbbr TEXT,
  FlagPath     TEXT
);
-- DelMacInfo 清零 sqlite_sequence，故用 AUTOINCREMENT
-- MacField 不分大小写：赛位下拉框列出的是大写（GetDistinctMacInfo），再用它按 MacField = 查询
CREATE TABLE IF NOT EXISTS MacInfo (
  MacID       INTEGER PRIMARY KEY AUTOINCREMENT,
  MacField    TEXT COLLATE NOCASE,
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
-- url 为 "a.b.c.d:port"
CREATE TABLE IF NOT EXISTS WTUDPUrl (
  id       INTEGER PRIMARY KEY AUTOINCREMENT,
  url      TEXT,
  supplier TEXT
);
-- 默认规则，只读写 id = 1 这一行
CREATE TABLE IF NOT EXISTS PDefaultRoundConfig (
  id                     INTEGER PRIMARY KEY,
  BodyPoints             INT,
  JudgeLeftTopPoints     INT,
  JudgeLeftCenterPoints  INT,
  JudgeLeftBottomPoints  INT,
  JudgeRightTopPoints    INT,
  JudgeRightCenterPoints INT,
  JudgeRightBottomPoints INT,
  JudgeLeftFrontPoints   INT,
  JudgeRightFrontPoints  INT,
  HeadPoints             INT,
  HeadTechPoints         INT,
  BodyTechPoints         INT,
  CellingScore           INT,
  DifferencialScore      INT,
  DiffScore              BOOLEAN,
  OverTimePoints         INT,
  NearMissLevel          INT,
  PARASPoints            INT,
  PARATPoints            INT,
  Rounds                 INT,
  RoundMinute            INT,
  RoundSecond            INT,
  KyeShiMinute           INT,
  KyeShiSecond           INT,
  RestMinute             INT,
  RestSecond             INT,
  EnableGolden           TEXT,
  GoldenMinute           INT,
  GoldenSecond           INT,
  MatchType              TEXT,
  MaxJeomCount           INT,
  MaxGamJeom             INT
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
  BlueAthleteFinalScore INT,
  RedAthleteFinalScore  INT,
  MatchWinner           TEXT,
  d_MatchWinBy          TEXT,
  d_MatchName           TEXT
);
-- 已建立的比赛，pid = PersonalMatch.p_id；status '0' 未开始
CREATE TABLE IF NOT EXISTS PersonalMatch_Already (
  id                     INTEGER PRIMARY KEY AUTOINCREMENT,
  pid                    INT,
  matchNumber            TEXT,
  phase                  TEXT,
  weight                 TEXT,
  gender                 TEXT,
  subCategory            TEXT,
  bodyLevel              INT,
  headLevel              INT,
  punchHitLevel          INT,
  blueName               TEXT,
  blueWtfId              TEXT,
  blueFlagAbbreviation   TEXT,
  blueAthleteVideoQuota  INT,
  redName                TEXT,
  redWtfId               TEXT,
  redFlagAbbreviation    TEXT,
  redAthleteVideoQuota   INT,
  differencialScore      INT,
  paraTkdMatch           BOOLEAN,
  rounds                 INT,
  roundTimeMinutes       INT,
  roundTimeSeconds       INT,
  kyeShiTimeMinutes      INT,
  kyeShiTimeSeconds      INT,
  restTimeMinutes        INT,
  restTimeSeconds        INT,
  goldenPointEnabled     BOOLEAN,
  goldenPointTimeMinutes INT,
  goldenPointTimeSeconds INT,
  status                 TEXT,
  d_MatchName            TEXT,
  MaxGamJeomLable        INT,
  Competitions           TEXT
);
-- 下载的赛程
CREATE TABLE IF NOT EXISTS PersonalMatch_DownLoad (
  id                     INTEGER PRIMARY KEY AUTOINCREMENT,
  matchNumber            TEXT,
  phase                  TEXT,
  weight                 TEXT,
  gender                 TEXT,
  subCategory            TEXT,
  bodyLevel              INT,
  headLevel              INT,
  punchHitLevel          INT,
  blueName               TEXT,
  blueWtfId              TEXT,
  blueFlagAbbreviation   TEXT,
  blueAthleteVideoQuota  INT,
  redName                TEXT,
  redWtfId               TEXT,
  redFlagAbbreviation    TEXT,
  redAthleteVideoQuota   INT,
  differencialScore      INT,
  paraTkdMatch           BOOLEAN,
  rounds                 INT,
  roundTimeMinutes       INT,
  roundTimeSeconds       INT,
  kyeShiTimeMinutes      INT,
  kyeShiTimeSeconds      INT,
  restTimeMinutes        INT,
  restTimeSeconds        INT,
  goldenPointEnabled     BOOLEAN,
  goldenPointTimeMinutes INT,
  goldenPointTimeSeconds INT,
  status                 TEXT,
  d_MatchName            TEXT,
  MaxGamJeomLable        INT,
  Competitions           TEXT
);
-- 比赛结果，p_id = PersonalMatch.p_id
CREATE TABLE IF NOT EXISTS PersonalMatchResult (
  id                    INTEGER PRIMARY KEY AUTOINCREMENT,
  p_id                  INT,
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
  BlueAthleteFinalScore INT,
  BlueVideoQuota        INT,
  RedAthleteID          TEXT,
  RedAthleteName        TEXT,
  RedAthleteFinalScore  INT,
  RedAthleteFlag        TEXT,
  RedVideoQuota         INT,
  MaxGamJeom            INT,
  BHScore               TEXT,
  BodyLevel             INT,
  HeadLevel             INT,
  PunchHitLevel         INT,
  Phase                 TEXT,
  Contest               TEXT,
  Weight                TEXT,
  Gender                TEXT
);
-- 比赛日志，p_id = PersonalMatchResult.id
CREATE TABLE IF NOT EXISTS PMatchLog (
  id          INTEGER PRIMARY KEY AUTOINCREMENT,
  p_id        INT,
  EventTime   TEXT,
  Round       INT,
  RoundTime   TEXT,
  Type        TEXT,
  JudgeNumber INT,
  JudgePoints INT,
  EquHitType  INT,
  EquHitLevel INT,
  FootLR      INT,
  BlueScore   INT,
  RedScore    INT,
  Score       TEXT,
  NotRfid     BOOLEAN
);
-- 模拟器击打力度，只读写 id = 1 这一行
CREATE TABLE IF NOT EXISTS Simulator (
  id         INTEGER PRIMARY KEY,
  head       INT,
  trunk      INT,
  punch      INT,
  refereeNum INT
);
-- 比赛阶段，language 为 'ZH' 或 'ENG'
CREATE TABLE IF NOT EXISTS Stage (
  ID        INTEGER PRIMARY KEY AUTOINCREMENT,
  StageName TEXT,
  language  TEXT
);

-- 程序只读不插入的行
INSERT OR IGNORE INTO PDefaultRoundConfig (id, BodyPoints, JudgeLeftTopPoints, JudgeLeftCenterPoints, JudgeLeftBottomPoints,
  JudgeRightTopPoints, JudgeRightCenterPoints, JudgeRightBottomPoints, JudgeLeftFrontPoints, JudgeRightFrontPoints,
  HeadPoints, HeadTechPoints, BodyTechPoints, CellingScore, DifferencialScore, DiffScore, OverTimePoints, NearMissLevel,
  PARASPoints, PARATPoints, Rounds, RoundMinute, RoundSecond, KyeShiMinute, KyeShiSecond, RestMinute, RestSecond,
  EnableGolden, GoldenMinute, GoldenSecond, MatchType, MaxJeomCount, MaxGamJeom)
VALUES (1, 2, 1, 1, 1, 1, 1, 1, 2, 2, 3, 2, 2, 50, 20, 'true', 2, 0, 4, 2, 3, 2, 0, 1, 0, 1, 0,
  'True', 1, 0, '0', 10, 10);
INSERT OR IGNORE INTO Simulator (id, head, trunk, punch, refereeNum) VALUES (1, 20, 20, 20, 3);
-- 国旗表不可为空：开赛时 MatchManagerService 在国旗列表里查缩写，无国旗时列表为 null；占位图随程序在 work\flags
INSERT INTO Flag2024Info (FlagName, FlagNameAbbr, FlagPath) VALUES ('World Taekwondo', 'WT', '\work\flags\WT.png');
INSERT INTO Stage (StageName, language) VALUES
  ('Round of 32', 'ENG'), ('Round of 16', 'ENG'), ('Quarter-final', 'ENG'), ('Semi-final', 'ENG'), ('Final', 'ENG'),
  ('32强', 'ZH'), ('16强', 'ZH'), ('四分之一决赛', 'ZH'), ('半决赛', 'ZH'), ('决赛', 'ZH');
