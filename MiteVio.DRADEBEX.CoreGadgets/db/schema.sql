-- DRADEBEX database schema for PostgreSQL 15.
--
-- Every table the code uses. Names are unquoted upper case, so PostgreSQL folds them to lower
-- case and the code's SQL (any case) finds them. Table names written in the code (the T-SQL in
-- 005 Helper.cs, the table comments in 009 Competition/DataGenerator.DbRows.cs) are kept; a table the
-- code never names carries a one-line comment saying its name is chosen here.
-- Types: integer for numbers, codes, flags and keys; numeric(12,4) for marks, times and wind;
-- varchar for names, texts, EXTENDn and the values the code handles as text (dates yyyyMMdd,
-- times HHmm, NUMBER1, GAKUNEN, SEINEN, GAPPI, ...). No foreign keys, triggers or views.
-- Load: psql -v ON_ERROR_STOP=1 -f schema.sql (drops and recreates every table).

SET client_min_messages = warning;

DROP TABLE IF EXISTS
    TBL_SYUMOKU_MASTER, TBL_SYUMOKU_LAP, TBL_KONSEI_MASTER, TBL_LAP_MASTER, TBL_SYUBETU_MASTER,
    TBL_COMMENT_MASTER, TBL_SINSYUTU_COMMENT_MASTER, TBL_SYOZOKUTI, TBL_SYOGAI_KUBUN_MASTER,
    TBL_SYOGAI_NENREI_MASTER,
    TBL_TAIKAI, TBL_KYOGI, TBL_SYOZOKU, TBL_SYOZOKU_EX, TBL_KYOGISYA, TBL_KYOGISYA_EX,
    TBL_KYOGISYA_SANKAKYOGI, TBL_KYOGISYA_SANKAKYOGI_EX, TBL_TEAM,
    TBL_ROUND, TBL_ROUND_EX, TBL_KUMI, TBL_LANE, TBL_ORDER, TBL_GATTAI,
    TBL_RESULT, TBL_RESSIGI, TBL_RESULT_LAP, TBL_FURYOKU,
    TBL_REKIDAI, TBL_REKIDAI_LAP, TBL_REKIDAI_KONSEI,
    TBL_KONSEI_SYUKEI,
    TBL_TIMERACE, TBL_TIMERACE_SYUKEI, TBL_TIMERACE_SYUKEI_KYOGI,
    TBL_TAIKOU, TBL_TAIKOU_KYOGI, TBL_TAIKOU_KOBETU, TBL_TAIKOU_SYUKEI,
    TBL_FREELAYOUT, TBL_LAYOUTNAME, TBL_LAYOUT,
    TBL_CONDITION, TBL_PRINT,
    TBL_KISYOHYODATA, TBL_KOUMOKU_GYOUMU, TBL_START_BUKI, TBL_SAITENDATA, TBL_SEISEKI;

-- =============================================================================================
-- Masters (not tied to a meet)
-- =============================================================================================

-- Event master (種目マスタ).
CREATE TABLE TBL_SYUMOKU_MASTER (
    SYUMOKUNO            integer NOT NULL,
    SYUMOKUMEI           varchar(100),
    SYUMOKUKANA          varchar(100),
    SYUMOKUMEI_E         varchar(100),
    SYUMOKUMEI_RYAKU_E   varchar(50),
    KONSEIFLG            integer,
    KONSEISYUMOKUSUU     integer,
    KIROKUKUBUN          integer,
    SYUMOKUKUBUN         integer,
    PRINTNO              integer,
    BIKOU                varchar(255),
    PRIMARY KEY (SYUMOKUNO)
);

-- Name chosen here: laps of an event (種目毎のラップ, CSV _SYUMOKU ラップNO/ラップID pairs).
CREATE TABLE TBL_SYUMOKU_LAP (
    SYUMOKUNO            integer NOT NULL,
    LAPNO                integer NOT NULL,
    ID                   integer,
    PRIMARY KEY (SYUMOKUNO, LAPNO)
);

-- Name chosen here: parts of a combined event (混成種目マスタ; KONSEINO is the part's SYUMOKUNO).
CREATE TABLE TBL_KONSEI_MASTER (
    SYUMOKUNO            integer NOT NULL,
    KONSEINO             integer NOT NULL,
    ID                   integer,
    PRIMARY KEY (SYUMOKUNO, KONSEINO)
);

-- Lap / relay-station / checkpoint master, told apart by KUBUNFLG.
CREATE TABLE TBL_LAP_MASTER (
    LAPNO                integer NOT NULL,
    LAPMEI               varchar(100),
    LAPKANA              varchar(100),
    KUBUNFLG             integer,
    PRINTNO              integer,
    BIKOU                varchar(255),
    PRIMARY KEY (LAPNO)
);

-- Name chosen here: category master (種別).
CREATE TABLE TBL_SYUBETU_MASTER (
    SYUBETUNO            integer NOT NULL,
    SYUBETUMEI           varchar(100),
    SYUBETUKANA          varchar(100),
    PRINTNO              integer,
    PRIMARY KEY (SYUBETUNO)
);

-- Name chosen here: result / record comment master (コメント: DNS, DQ, GR, ...).
CREATE TABLE TBL_COMMENT_MASTER (
    COMMENTNO            integer NOT NULL,
    COMMENTRYAKU         varchar(20),
    COMMENTMEI           varchar(100),
    BUNRUI               varchar(20),
    UTIWAKE              integer,
    PRINTNO              integer,
    PRIMARY KEY (COMMENTNO)
);

-- The comments the settings name: Mission.ini's [Absence], [DontFinish], [Disqualification] and
-- [Field] Comment, found by COMMENTRYAKU. BUNRUI is a ClassificationComment code (the reports drop
-- 0 and 1 = record). The printing reports need at least one row.
INSERT INTO TBL_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTMEI, BUNRUI, UTIWAKE, PRINTNO) VALUES
    (1, 'DNS', '欠場', '2', 0, 1),
    (2, 'DNF', '途中棄権', '2', 0, 2),
    (3, 'DQ', '失格', '3', 0, 3),
    (4, 'NM', '記録なし', '4', 0, 4);

-- Name chosen here: advancement comment master (進出コメント: q, Q, ...).
CREATE TABLE TBL_SINSYUTU_COMMENT_MASTER (
    COMMENTNO            integer NOT NULL,
    COMMENTRYAKU         varchar(20),
    COMMENTIMI           varchar(100),
    BIKO                 varchar(255),
    PRINTNO              integer,
    PRIMARY KEY (COMMENTNO)
);

-- The advance marks: COMMENTNO is the PLUS code (AdvancingType of FixedConfiguration.xml) that the
-- reports look up; the meanings are those of 009 ResultRegistration/BaseExecute.
INSERT INTO TBL_SINSYUTU_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTIMI, PRINTNO) VALUES
    (1, 'Q', '順位による通過者', 1),
    (2, 'q', '記録による通過者', 2),
    (3, 'qR', '審判長の決定による通過者', 3),
    (4, 'qJ', 'ジュリーの決定による通過者', 4);

-- Affiliation region master (所属地).
CREATE TABLE TBL_SYOZOKUTI (
    SYOZOKUTINO          integer NOT NULL,
    SYOZOKUTIMEI         varchar(100),
    SYOZOKUTIKANA        varchar(100),
    SYOZOKUTIMEI_E       varchar(100),
    PRINTNO              integer,
    PRIMARY KEY (SYOZOKUTINO)
);

-- Name chosen here: disability class master (障がい区分).
CREATE TABLE TBL_SYOGAI_KUBUN_MASTER (
    KUBUNNO              integer NOT NULL,
    KUBUNMEI             varchar(100),
    BIKO                 varchar(255),
    PRINTNO              integer,
    PRIMARY KEY (KUBUNNO)
);

-- Name chosen here: disability age class master (障がい年齢区分).
CREATE TABLE TBL_SYOGAI_NENREI_MASTER (
    KUBUNNO              integer NOT NULL,
    KUBUNMEI             varchar(100),
    BIKO                 varchar(255),
    PRINTNO              integer,
    PRIMARY KEY (KUBUNNO)
);

-- =============================================================================================
-- Meet, events, affiliations, competitors, entries, teams
-- =============================================================================================

-- Name chosen here: the meet (大会). KAISI/SYURYO are yyyyMMdd text; officials for report headers.
CREATE TABLE TBL_TAIKAI (
    TAIKAINO             integer NOT NULL,
    TAIKAIMEI            varchar(200),
    KAISI                varchar(8),
    SYURYO               varchar(8),
    TAIKAIFLG            integer,
    SYOSAI               text,
    SYUSAI               varchar(200),
    RIKUKYOCODE          integer,
    RIKUKYOMEI           varchar(100),
    KYOGIKAICODE         integer,
    KYOGIJOCODE          integer,
    KYOGIJOUMEI          varchar(100),
    SOUMU                varchar(100),
    KIROKU_SYUNIN        varchar(100),
    SINPAN_TRACK         varchar(100),
    SINPAN_JUMP          varchar(100),
    SINPAN_THROW         varchar(100),
    SINPAN_KONSEI        varchar(100),
    SINPAN_KYOSO         varchar(100),
    SINPAN_KYOHO         varchar(100),
    SINPAN_SYOSYUJO      varchar(100),
    PRIMARY KEY (TAIKAINO)
);

-- Events of a meet (競技).
CREATE TABLE TBL_KYOGI (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SYUMOKUNO            integer,
    SYUBETUNO            integer,
    SEIBETUNO            integer,
    KYOGIMEI             varchar(100),
    KYOGIKANA            varchar(100),
    KYOGISEISIKI         varchar(200),
    KYOGIMEI_E           varchar(100),
    KIROKUA              numeric(12,4),
    KIROKUB              numeric(12,4),
    KIROKUFLGA           integer,
    KIROKUFLGB           integer,
    GATTAIFLG            integer,
    PRIMARY KEY (TAIKAINO, KYOGINO)
);

-- Affiliations of a meet (所属).
CREATE TABLE TBL_SYOZOKU (
    TAIKAINO             integer NOT NULL,
    SYOZOKUNO            integer NOT NULL,
    SYOZOKUTINO          integer,
    SYOZOKUMEI           varchar(100),
    SYOZOKUKANA          varchar(100),
    SYOZOKURYAKU         varchar(50),
    SYOZOKUSEISIKI       varchar(200),
    PRIMARY KEY (TAIKAINO, SYOZOKUNO)
);

CREATE TABLE TBL_SYOZOKU_EX (
    TAIKAINO             integer NOT NULL,
    SYOZOKUNO            integer NOT NULL,
    SYOZOKUMEI_E         varchar(100),
    EXTEND1              varchar(255),
    EXTEND2              varchar(255),
    EXTEND3              varchar(255),
    EXTEND4              varchar(255),
    EXTEND5              varchar(255),
    EXTEND6              varchar(255),
    EXTEND7              varchar(255),
    EXTEND8              varchar(255),
    EXTEND9              varchar(255),
    PRIMARY KEY (TAIKAINO, SYOZOKUNO)
);

-- Competitors: athletes (KYOGISYAFLG 0) and teams (KYOGISYAFLG 1). GAPPI is MMDD text.
CREATE TABLE TBL_KYOGISYA (
    TAIKAINO             integer NOT NULL,
    KYOGISYANO           integer NOT NULL,
    SYOZOKUNO1           integer,
    SYOZOKUNO2           integer,
    NUMBER1              varchar(10),
    NUMBER2              integer,
    KYOGISYAMEI          varchar(100),
    KYOGISYAKANA         varchar(100),
    KYOGISYARYAKU        varchar(50),
    KYOGISYASEISIKI      varchar(200),
    SEIBETU              integer,
    GAKUNEN              varchar(10),
    SEINEN               varchar(10),
    GAPPI                varchar(4),
    KOJINSYOZOKUTIMEI    varchar(100),
    RIKUREN              varchar(20),
    KYOGISYAFLG          integer,
    PRIMARY KEY (TAIKAINO, KYOGISYANO)
);

CREATE TABLE TBL_KYOGISYA_EX (
    TAIKAINO             integer NOT NULL,
    KYOGISYANO           integer NOT NULL,
    KYOGISYAMEI_E        varchar(100),
    KOJINSYOZOKUTIMEI_E  varchar(100),
    COUNTRY              varchar(10),
    EXTEND1              varchar(255),
    EXTEND2              varchar(255),
    EXTEND3              varchar(255),
    EXTEND4              varchar(255),
    EXTEND5              varchar(255),
    EXTEND6              varchar(255),
    EXTEND7              varchar(255),
    EXTEND8              varchar(255),
    EXTEND9              varchar(255),
    PRIMARY KEY (TAIKAINO, KYOGISYANO)
);

-- Entries (参加競技): KIROKU is the entry mark, KIROKUFLG 0 none / 1 manual / 2 electric.
CREATE TABLE TBL_KYOGISYA_SANKAKYOGI (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    KYOGISYANO           integer NOT NULL,
    KIROKU               numeric(12,4),
    KIROKUFLG            integer,
    OPENFLG              integer,
    PRIMARY KEY (TAIKAINO, KYOGINO, KYOGISYANO)
);

CREATE TABLE TBL_KYOGISYA_SANKAKYOGI_EX (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    KYOGISYANO           integer NOT NULL,
    PERSONALBESTKIROKU   numeric(12,4),
    KIROKUFLG_PB         integer,
    SEASONBESTKIROKU     numeric(12,4),
    KIROKUFLG_SB         integer,
    EXTEND1              varchar(255),
    EXTEND2              varchar(255),
    EXTEND3              varchar(255),
    EXTEND4              varchar(255),
    EXTEND5              varchar(255),
    EXTEND6              varchar(255),
    EXTEND7              varchar(255),
    EXTEND8              varchar(255),
    EXTEND9              varchar(255),
    PRIMARY KEY (TAIKAINO, KYOGINO, KYOGISYANO)
);

-- Team members: TEAMNO is the team's KYOGISYANO, ID the member's order.
CREATE TABLE TBL_TEAM (
    TAIKAINO             integer NOT NULL,
    TEAMNO               integer NOT NULL,
    ID                   integer NOT NULL,
    KYOGISYANO           integer,
    PRIMARY KEY (TAIKAINO, TEAMNO, ID)
);

-- =============================================================================================
-- Programme: rounds, heats, lanes, running order, merged events
-- =============================================================================================

-- Rounds. SUBNO is 0 or, in a combined event, the part's SYUMOKUNO. HIDUKE yyyyMMdd, KAISI and
-- SYOSYU HHmm text. HOST is the client editing the round.
CREATE TABLE TBL_ROUND (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SUBNO                integer NOT NULL,
    ROUNDNO              integer NOT NULL,
    ROUNDMEI             varchar(50),
    KUMISUU              integer,
    KUMINONINZUU         integer,
    HIDUKE               varchar(10),
    KAISI                varchar(5),
    SYOSYU               varchar(5),
    TYAKUDORI            integer,
    PLUS                 integer,
    BASYO                varchar(50),
    TUKAKIROKU           numeric(12,4),
    KUMIWAKEFLG          integer,
    ROLLCALLFLG          integer,
    KYOGIFLG             integer,
    HOST                 varchar(64),
    KAISILANE            integer,
    LANESUU              integer,
    PRIMARY KEY (TAIKAINO, KYOGINO, SUBNO, ROUNDNO)
);

CREATE TABLE TBL_ROUND_EX (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SUBNO                integer NOT NULL,
    ROUNDNO              integer NOT NULL,
    ROUNDMEI_E           varchar(50),
    EXTEND1              varchar(255),
    EXTEND2              varchar(255),
    EXTEND3              varchar(255),
    EXTEND4              varchar(255),
    EXTEND5              varchar(255),
    EXTEND6              varchar(255),
    EXTEND7              varchar(255),
    EXTEND8              varchar(255),
    EXTEND9              varchar(255),
    PRIMARY KEY (TAIKAINO, KYOGINO, SUBNO, ROUNDNO)
);

-- Heats (組). KUMIMEI is shown instead of the number when TBL_ROUND_EX.EXTEND1 = '1'.
CREATE TABLE TBL_KUMI (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SUBNO                integer NOT NULL,
    ROUNDNO              integer NOT NULL,
    KUMINO               integer NOT NULL,
    KUMIMEI              varchar(50),
    KAISI                varchar(5),
    SYOSYU               varchar(5),
    BASYO                varchar(50),
    ROLLCALLFLG          integer,
    KYOGIFLG             integer,
    HOST                 varchar(64),
    STARTTIME            numeric(12,4),
    LAPFLG               integer,
    KINOUFLG             integer,
    PRIMARY KEY (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO)
);

CREATE TABLE TBL_LANE (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SUBNO                integer NOT NULL,
    ROUNDNO              integer NOT NULL,
    KUMINO               integer NOT NULL,
    LANE                 integer NOT NULL,
    KYOGISYANO           integer,
    SYUKKETU             integer,
    PRIMARY KEY (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE)
);

-- Running order (relay legs: one row per leg of the team in LANE).
CREATE TABLE TBL_ORDER (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SUBNO                integer NOT NULL,
    ROUNDNO              integer NOT NULL,
    KUMINO               integer NOT NULL,
    LANE                 integer NOT NULL,
    SOUJUN               integer NOT NULL,
    KYOGISYANO           integer,
    PRIMARY KEY (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SOUJUN)
);

-- Name chosen here: merged events (合体, MN01700): GATTAINO is the new event's KYOGINO, the other
-- key columns the source heats merged into it.
CREATE TABLE TBL_GATTAI (
    TAIKAINO             integer NOT NULL,
    GATTAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SUBNO                integer NOT NULL,
    ROUNDNO              integer NOT NULL,
    KUMINO               integer NOT NULL,
    PRIMARY KEY (TAIKAINO, GATTAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO)
);

-- =============================================================================================
-- Results, attempts, laps, wind
-- =============================================================================================

-- Results per lane (確定レコード RESULT). EXTEND1 wind text, EXTEND2 top-8 order after 3
-- attempts, EXTEND3 points, EXTEND4 manual-points flag, EXTEND5 top-8 order after 5 attempts /
-- reason for no placing. RCOMMENT is a comma list of COMMENTNO.
CREATE TABLE TBL_RESULT (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SUBNO                integer NOT NULL,
    ROUNDNO              integer NOT NULL,
    KUMINO               integer NOT NULL,
    LANE                 integer NOT NULL,
    KIROKU               numeric(12,4),
    JYUNI                integer,
    RANK                 integer,
    PLUS                 integer,
    RCOMMENT             varchar(100),
    SANKOKIROKU          varchar(50),
    EXTEND1              varchar(255),
    EXTEND2              varchar(255),
    EXTEND3              varchar(255),
    EXTEND4              varchar(255),
    EXTEND5              varchar(255),
    PRIMARY KEY (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE)
);

-- Name chosen here after the code's "決定レコード(RESSIGI)" (CM02300.Devices.cs): attempts per lane
-- (SIGINO = attempt no.; for laps/sections/checkpoints SIGINO = LAPNO). EXTEND1 wind or attempt
-- marks (comma list of AttemptResult codes: 1 clear, -1 failure, -2 pass), EXTEND2 jump-off marker. STARTTIME: section start (road relays).
CREATE TABLE TBL_RESSIGI (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SUBNO                integer NOT NULL,
    ROUNDNO              integer NOT NULL,
    KUMINO               integer NOT NULL,
    LANE                 integer NOT NULL,
    SIGINO               integer NOT NULL,
    KIROKU               numeric(12,4),
    STARTTIME            numeric(12,4),
    EXTEND1              varchar(255),
    EXTEND2              varchar(255),
    EXTEND3              varchar(255),
    PRIMARY KEY (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SIGINO)
);

-- Laps of a heat: the leader's bib (NUMBER text) and time per lap, the lap input state
-- (KYOGIFLG), measurement division (KYOGIFLG2) and the clients editing it (HOST, HOST2).
-- ID is the lap's order (TBL_SYUMOKU_LAP.ID, read as LAPID).
CREATE TABLE TBL_RESULT_LAP (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SUBNO                integer NOT NULL,
    ROUNDNO              integer NOT NULL,
    KUMINO               integer NOT NULL,
    LAPNO                integer NOT NULL,
    ID                   integer,
    NUMBER               varchar(20),
    KIROKU               numeric(12,4),
    KYOGIFLG             integer,
    KYOGIFLG2            integer,
    HOST                 varchar(64),
    HOST2                varchar(64),
    EXTEND1              varchar(255),
    EXTEND2              varchar(255),
    EXTEND3              varchar(255),
    EXTEND4              varchar(255),
    EXTEND5              varchar(255),
    PRIMARY KEY (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LAPNO)
);

-- Name chosen here after CombineDataAccess.DeleteFuryokuTable: measured wind per heat (風力).
CREATE TABLE TBL_FURYOKU (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SUBNO                integer NOT NULL,
    ROUNDNO              integer NOT NULL,
    KUMINO               integer NOT NULL,
    FURYOKU              numeric(12,4),
    PRIMARY KEY (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO)
);

-- =============================================================================================
-- Records (歴代記録)
-- =============================================================================================

-- SABUNO: 0 or the combined part's SYUMOKUNO. HIDUKE text. SOKUTEI measurement division.
CREATE TABLE TBL_REKIDAI (
    TAIKAINO             integer NOT NULL,
    REKIDAINO            integer NOT NULL,
    KYOGINO              integer,
    SABUNO               integer,
    KIROKU               numeric(12,4),
    SENSYUMEI            varchar(100),
    SYOZOKUMEI           varchar(100),
    KOJINSYOZOKUTIMEI    varchar(100),
    HIDUKE               varchar(10),
    SOKUTEI              integer,
    COMMENTNO            integer,
    PRIMARY KEY (TAIKAINO, REKIDAINO)
);

-- Name chosen here: record split times (CSV _REKIDAI_LAP).
CREATE TABLE TBL_REKIDAI_LAP (
    TAIKAINO             integer NOT NULL,
    REKIDAINO            integer NOT NULL,
    LAPNO                integer NOT NULL,
    ID                   integer,
    KIROKU               numeric(12,4),
    SOKUTEI              integer,
    PRIMARY KEY (TAIKAINO, REKIDAINO, LAPNO)
);

-- Name chosen here: a combined-event record's part marks (CSV _REKIDAI_KONSEI).
CREATE TABLE TBL_REKIDAI_KONSEI (
    TAIKAINO             integer NOT NULL,
    REKIDAINO            integer NOT NULL,
    SYUMOKUNO            integer NOT NULL,
    ID                   integer,
    KIROKU               numeric(12,4),
    SOKUTEI              integer,
    PRIMARY KEY (TAIKAINO, REKIDAINO, SYUMOKUNO)
);

-- =============================================================================================
-- Combined events
-- =============================================================================================

-- Combined-event totals per athlete (part results are TBL_RESULT rows with SUBNO = part).
CREATE TABLE TBL_KONSEI_SYUKEI (
    TAIKAINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    KYOGISYANO           integer NOT NULL,
    JYUNI                integer,
    TOKUTEN              integer,
    TOKUTENFLG           integer,
    RCOMMENT             varchar(100),
    PRIMARY KEY (TAIKAINO, KYOGINO, KYOGISYANO)
);

-- =============================================================================================
-- Time-race totals
-- =============================================================================================

-- Time-race ranking across heats. SENSYUNO is the KYOGISYANO. SYUKEINO 0 = the per-event total
-- of KYOGINO, otherwise a free total of TBL_TIMERACE_SYUKEI. KUMINO/LANE: heat and lane run.
CREATE TABLE TBL_TIMERACE (
    TAIKAINO             integer NOT NULL,
    SYUKEINO             integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SENSYUNO             integer NOT NULL,
    SUBNO                integer,
    ROUNDNO              integer,
    KUMINO               integer,
    LANE                 integer,
    JYUNI                integer,
    KIROKU               numeric(12,4),
    RCOMMENT             varchar(100),
    PRIMARY KEY (TAIKAINO, SYUKEINO, KYOGINO, SENSYUNO)
);

-- Name chosen here: free time-race totals (任意タイムレース集計).
CREATE TABLE TBL_TIMERACE_SYUKEI (
    TAIKAINO             integer NOT NULL,
    SYUKEINO             integer NOT NULL,
    SYUKEIMEI            varchar(100),
    SYUKEIMEI_E          varchar(100),
    PRIMARY KEY (TAIKAINO, SYUKEINO)
);

-- Name chosen here: the rounds that make up a free time-race total, in ID order.
CREATE TABLE TBL_TIMERACE_SYUKEI_KYOGI (
    TAIKAINO             integer NOT NULL,
    SYUKEINO             integer NOT NULL,
    ID                   integer NOT NULL,
    KYOGINO              integer,
    SUBNO                integer,
    ROUNDNO              integer,
    PRIMARY KEY (TAIKAINO, SYUKEINO, ID)
);

-- =============================================================================================
-- Team (opposition) scoring (対抗戦)
-- =============================================================================================

-- Name chosen here: scoring units (対抗戦) of a meet.
CREATE TABLE TBL_TAIKOU (
    TAIKAINO             integer NOT NULL,
    TAIKOSENNO           integer NOT NULL,
    SYUKEIMEI            varchar(100),
    PRIMARY KEY (TAIKAINO, TAIKOSENNO)
);

-- Name chosen here after CombineDataAccess.InsertTblTaikouKyogi: events counted by a unit.
CREATE TABLE TBL_TAIKOU_KYOGI (
    TAIKAINO             integer NOT NULL,
    TAIKOSENNO           integer NOT NULL,
    KYOGINO              integer NOT NULL,
    PRIMARY KEY (TAIKAINO, TAIKOSENNO, KYOGINO)
);

-- Name chosen here after CombineDataAccess.DeleteTaikouKobetuTable: points per event and affiliation.
CREATE TABLE TBL_TAIKOU_KOBETU (
    TAIKAINO             integer NOT NULL,
    TAIKOSENNO           integer NOT NULL,
    KYOGINO              integer NOT NULL,
    SYOZOKUNO            integer NOT NULL,
    TOKUTEN              numeric(12,4),
    PRIMARY KEY (TAIKAINO, TAIKOSENNO, KYOGINO, SYOZOKUNO)
);

-- Name chosen here: totals per affiliation of a unit.
CREATE TABLE TBL_TAIKOU_SYUKEI (
    TAIKAINO             integer NOT NULL,
    TAIKOSENNO           integer NOT NULL,
    SYOZOKUNO            integer NOT NULL,
    JYUNI                integer,
    TOKUTEN              numeric(12,4),
    BONUS                numeric(12,4),
    SANKATOKUTEN         numeric(12,4),
    PRIMARY KEY (TAIKAINO, TAIKOSENNO, SYOZOKUNO)
);

-- =============================================================================================
-- Scoreboard layouts (電光表示)
-- =============================================================================================

-- Free layouts (005 Helper.CreateFreeLayoutAdapter).
CREATE TABLE TBL_FREELAYOUT (
    DENKONO              integer NOT NULL,
    LAYOUTNO             integer NOT NULL,
    LAYOUTMEI            varchar(64),
    BGCOLOR              integer,
    BODY_                text,
    PRIMARY KEY (DENKONO, LAYOUTNO)
);

-- Name chosen here: layouts per scoreboard and category (TtblLayoutName / TLayoutName).
CREATE TABLE TBL_LAYOUTNAME (
    DENKONO              integer NOT NULL,
    SYUBETUNO            integer NOT NULL,
    LAYOUTNO             integer NOT NULL,
    LAYOUTMEI            varchar(64),
    BGCOLOR              integer,
    FGCOLOR              integer,
    ULFLG                integer,
    ULCOLOR              integer,
    HEADCNT              integer,
    RECCNT               integer,
    MULTILINE            integer,
    PRIMARY KEY (DENKONO, SYUBETUNO, LAYOUTNO)
);

-- Name chosen here: the items of a layout (TtblLayout / TLayout), one per position.
CREATE TABLE TBL_LAYOUT (
    DENKONO              integer NOT NULL,
    SYUBETUNO            integer NOT NULL,
    LAYOUTNO             integer NOT NULL,
    KOMOKU_ROW           integer NOT NULL,
    KOMOKU_COL           integer NOT NULL,
    KOMOKUNO             integer,
    KOMOKUMEI            varchar(100),
    KOMOKU_WIDTH         integer,
    KOMOKU_ALIGN         integer,
    KOMOKU_FMT           varchar(50),
    KOMOKU_FLG           integer,
    KOMOKU_COLOR         integer,
    KOMOKU_FONT          varchar(100),
    KOMOKU_FONTSIZE      numeric(6,2),
    KOMOKU_FONTSTYLE     integer,
    PRIMARY KEY (DENKONO, SYUBETUNO, LAYOUTNO, KOMOKU_ROW, KOMOKU_COL)
);

-- =============================================================================================
-- Other
-- =============================================================================================

-- Weather log. HIDUKE yyyy/mm/dd and JIKOKU hh:mi:ss text (the given SQL converts them to sort).
CREATE TABLE TBL_CONDITION (
    TAIKAINO             integer NOT NULL,
    HIDUKE               varchar(10) NOT NULL,
    JIKOKU               varchar(8) NOT NULL,
    TENKI                varchar(20),
    KION                 numeric(12,4),
    SITUDO               numeric(12,4),
    FUSOKU               numeric(12,4),
    FUKO                 varchar(20),
    KIATU                numeric(12,4),
    WBGT                 numeric(12,4),
    BASYO                varchar(50),
    PRIMARY KEY (TAIKAINO, HIDUKE, JIKOKU)
);

-- Name chosen here after CombineDataAccess.DeletePrint: printed outputs registered per heat
-- (ExtraImageRecorder.Register data). No key: the report key fields may be unset.
CREATE TABLE TBL_PRINT (
    TAIKAINO             integer,
    KYOGINO              integer,
    SUBNO                integer,
    ROUNDNO              integer,
    KUMINO               integer,
    SECTIONNO            integer,
    REQUESTTYPE          integer,
    REQUESTSUBTYPE       integer,
    DATATYPE             integer,
    FILEMEI              varchar(255),
    DATA                 bytea,
    TOUROKU              timestamp
);

-- Tables the meet-data generator only empties per meet (DataGenerator.DbRows.cs Delete); no code
-- reads or writes any other column of them.
CREATE TABLE TBL_KISYOHYODATA (
    TAIKAINO             integer
);

CREATE TABLE TBL_KOUMOKU_GYOUMU (
    TAIKAINO             integer
);

CREATE TABLE TBL_START_BUKI (
    TAIKAINO             integer
);

CREATE TABLE TBL_SAITENDATA (
    TAIKAINO             integer
);

CREATE TABLE TBL_SEISEKI (
    TAIKAINO             integer
);
