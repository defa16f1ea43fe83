-- Sample book for trying AlveLix against the server stand-in: the rule 복무규정 (OBOOKID 100) in three versions.
--   BOOKID 1000  revcha 1  제정  (연혁)      state history 10001
--   BOOKID 1001  revcha 2  개정  (현행)      state history 10011   law XML sample/xml/10011_*.xml
--   BOOKID 1002  revcha 3  개정  (입안 draft) state history 10021   law XML sample/xml/10021_*.xml
--                (제3조 revised, 제4조의2 new; the draft's supplementary provision is what insertBuchick adds)
INSERT INTO TB_LM_STATE (STATEID, STATECD) VALUES
 ('1000','입안'), ('2000','사전검토'), ('2100','심사'), ('3000','결재'), ('4000','공포'),
 ('5000','현행'), ('6000','폐지'), ('7000','연혁');

INSERT INTO TB_LM_RULEHISTORY (BOOKID, OBOOKID, TITLE, BOOKCODE, BOOKCD, REVCHA, SHOWREVCHA, REVCD, PROMULDT, PROMULNO, STARTDT, ENDDT, DEPT, DEPTNAME, GRADE, STATECD, ALLREVYN) VALUES
 (1000, 100, '복무규정', '규정 제1호', '규정', 1, '1', '제정', '2020-01-01', '제1호', '2020-01-01', '2023-02-28', 'D100', '총무부', '1', '7000', 'N'),
 (1001, 100, '복무규정', '규정 제1호', '규정', 2, '2', '개정', '2023-03-01', '제2호', '2023-03-01', '2025-01-31', 'D100', '총무부', '1', '5000', 'N'),
 (1002, 100, '복무규정', '규정 제1호', '규정', 3, '3', '개정', '2025-01-15', '제3호', '2025-02-01', '9999-12-31', 'D100', '총무부', '1', '1000', 'N');

INSERT INTO TB_LM_STATEHISTORY (STATEHISTORYID, BOOKID, STATEID, UPDT) VALUES
 (10001, 1000, '7000', '2020-01-01'),
 (10011, 1001, '5000', '2023-03-01'),
 (10021, 1002, '1000', '2025-01-10');

-- files: the annex of the book (byul 1) and the current full text
INSERT INTO TBM_FILE (FILEID, SERVERFILE, PCFILENAME, FILETYPE, FILESIZE, REGDT) VALUES
 (5001, '5001.hwp', '별표1_휴가일수표.hwp', 'hwp', 0, '2020-01-01 00:00:00'),
 (5002, '5002.hwp', '복무규정_전문.hwp', 'hwp', 0, '2023-03-01 00:00:00');
INSERT INTO TB_LM_RULEFILE (FILEID, STATEHISTORYID, BOOKID, CONTID, FILECD, STATECD, SERVERFILE, PCFILENAME, PDFFILE, FILETYPE, UPDT) VALUES
 (5001, 10021, 1002, 1500, 'BYUL', '1000', '5001.hwp', '별표1_휴가일수표.hwp', '', 'hwp', '2025-01-10'),
 (5002, 10011, 1001, NULL, 'JUN', '5000', '5002.hwp', '복무규정_전문.hwp', '', 'hwp', '2023-03-01'),
 (5003, 10001, 1000, NULL, 'JUN', '7000', '5002.hwp', '복무규정_제정.hwp', '', 'hwp', '2020-01-01');

-- the promulgation text (공포문) of the current book (promul)
INSERT INTO TBM_FILE (FILEID, SERVERFILE, PCFILENAME, FILETYPE, FILESIZE, REGDT) VALUES
 (5090, '5090.hwp', '복무규정_공포문.hwp', 'hwp', 0, '2025-01-15 00:00:00');
INSERT INTO TB_LM_RULEFILE (FILEID, STATEHISTORYID, BOOKID, CONTID, FILECD, STATECD, SERVERFILE, PCFILENAME, PDFFILE, FILETYPE, UPDT) VALUES
 (5090, 10021, 1002, NULL, 'GONGPOMUN', '1000', '5090.hwp', '복무규정_공포문.hwp', '', 'hwp', '2025-01-15');

-- the reasons for the revision (제·개정이유) of the current book (fileview REA, the reasons part of AN)
INSERT INTO TBM_FILE (FILEID, SERVERFILE, PCFILENAME, FILETYPE, FILESIZE, REGDT) VALUES
 (5091, '5091.hwp', '복무규정_개정이유.hwp', 'hwp', 0, '2025-01-10 00:00:00');
INSERT INTO TB_LM_RULEFILE (FILEID, STATEHISTORYID, BOOKID, CONTID, FILECD, STATECD, SERVERFILE, PCFILENAME, PDFFILE, FILETYPE, UPDT) VALUES
 (5091, 10021, 1002, NULL, 'REA', '1000', '5091.hwp', '복무규정_개정이유.hwp', '', 'hwp', '2025-01-10');

-- parameters kept by id: books to download (downlaw: "<bookid><form: N structured, else files>;<folder>;<folder>@@..."),
-- file list (downloadfile), draft page (gianinfodb)
INSERT INTO TB_LM_ALLDOWN (DID, PARAM) VALUES
 ('1', '1001N;규정;총무@@1000F;규정;연혁'),
 ('2', '5001.hwp@@5002.hwp');
