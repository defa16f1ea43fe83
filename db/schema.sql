-- AlveLix database: the tables and columns the program's SQL names (plainest working form, MariaDB/MySQL).
-- The program upper-cases every query before sending it, so table names are upper case.
-- Dates are kept as text 'YYYY-MM-DD', the way the program reads and compares them.

-- 규정 (one row per book = one version of a rule; OBOOKID groups the versions of one rule)
CREATE TABLE TB_LM_RULEHISTORY (
  BOOKID      BIGINT       NOT NULL PRIMARY KEY,
  OBOOKID     BIGINT       NOT NULL,
  TITLE       VARCHAR(500) NOT NULL,
  BOOKCODE    VARCHAR(50),            -- 규정번호 shown in headers
  BOOKCD      VARCHAR(50),            -- 규정 종류 (규정, 세칙, 지침 ...)
  REVCHA      INT          NOT NULL,  -- 개정차수
  SHOWREVCHA  VARCHAR(20),
  REVCD       VARCHAR(20),            -- 제정, 개정, 전부개정, 폐지
  PROMULDT    VARCHAR(10),            -- 공포일
  PROMULNO    VARCHAR(50),            -- 공포번호
  STARTDT     VARCHAR(10),            -- 시행일
  ENDDT       VARCHAR(10),
  DEPT        VARCHAR(50),
  DEPTNAME    VARCHAR(200),
  GRADE       VARCHAR(20),
  STATECD     VARCHAR(10),            -- = TB_LM_STATE.STATEID (5000 현행, 6000 폐지, 7000 연혁 ...)
  ALLREVYN    CHAR(1)      DEFAULT 'N'
);
CREATE INDEX IX_RULEHISTORY_OBOOKID ON TB_LM_RULEHISTORY (OBOOKID);

-- 진행상태 codes
CREATE TABLE TB_LM_STATE (
  STATEID     VARCHAR(10)  NOT NULL PRIMARY KEY,
  STATECD     VARCHAR(100) NOT NULL   -- name of the state
);

-- 진행이력: each step of a book; the program is started on one STATEHISTORYID
CREATE TABLE TB_LM_STATEHISTORY (
  STATEHISTORYID BIGINT     NOT NULL PRIMARY KEY,
  BOOKID         BIGINT     NOT NULL,
  STATEID        VARCHAR(10) NOT NULL,
  UPDT           VARCHAR(10)
);
CREATE INDEX IX_STATEHISTORY_BOOKID ON TB_LM_STATEHISTORY (BOOKID);

-- files of a book / state history (FILECD: JUN, SIN, GAE, REA, AN, BYUL..., SEOMYEON, SINP ...)
CREATE TABLE TB_LM_RULEFILE (
  FILEID         BIGINT       NOT NULL PRIMARY KEY,
  STATEHISTORYID BIGINT,
  BOOKID         BIGINT,
  CONTID         BIGINT,
  FILECD         VARCHAR(50),
  STATECD        VARCHAR(100),
  SERVERFILE     VARCHAR(300),
  PCFILENAME     VARCHAR(500),
  PDFFILE        VARCHAR(300),
  FILETYPE       VARCHAR(20),
  SAYU           TEXT,
  JUYO           TEXT,
  UPDT           VARCHAR(10)
);
CREATE INDEX IX_RULEFILE_SH ON TB_LM_RULEFILE (STATEHISTORYID, FILECD);
CREATE INDEX IX_RULEFILE_BOOK ON TB_LM_RULEFILE (BOOKID, FILECD);

-- every stored file
CREATE TABLE TBM_FILE (
  FILEID      BIGINT       NOT NULL PRIMARY KEY,
  SERVERFILE  VARCHAR(300),
  PCFILENAME  VARCHAR(500),
  FILETYPE    VARCHAR(20),
  FILESIZE    BIGINT,
  REGDT       DATETIME
);

-- 심사자: the written opinion (SEOMYEON file) of an examiner on a state history
CREATE TABLE TB_LM_EXAMINER (
  STATEHISTORYID BIGINT      NOT NULL,
  EMPNO          VARCHAR(50) NOT NULL,
  FILEID         BIGINT,
  PRIMARY KEY (STATEHISTORYID, EMPNO)
);

-- parameters too long for a web page's argument, kept by id (book lists to download, draft urls, file lists)
CREATE TABLE TB_LM_ALLDOWN (
  DID         VARCHAR(50)  NOT NULL PRIMARY KEY,
  PARAM       MEDIUMTEXT
);

-- Tables of the server (the program reaches them only through the server's calls, not through SQL):
-- the law XML (LAWGBN 'LAW') and comparison XML ('GLAW') of each state history
CREATE TABLE TB_LM_LAWXML (
  STATEHISTORYID BIGINT      NOT NULL,
  LAWGBN         VARCHAR(4)  NOT NULL,
  XML            LONGTEXT    NOT NULL,
  UPDT           DATETIME,
  PRIMARY KEY (STATEHISTORYID, LAWGBN)
);

-- setLog
CREATE TABLE TB_LM_LOG (
  LOGID       BIGINT       NOT NULL AUTO_INCREMENT PRIMARY KEY,
  BOOKID      BIGINT,
  ACTIONGBN   VARCHAR(100),
  USERID      VARCHAR(50),
  DEPTCD      VARCHAR(50),
  LOGDT       DATETIME
);
