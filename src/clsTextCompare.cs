/*
 * Compares two texts word by word with an edit-distance table and reports every inserted, deleted
 * and changed word as a row of a DataTable. _GetEditOperations normalises the inputs, tokenises
 * them with _GetWord3 and fills the table. It then calls _EditOperation to backtrack an alignment
 * into two equal-length word lists, with '^' filling the gaps, and _PrintResult wraps differing
 * words in cDef.sLt and cDef.sGt and adds the rows. Row classification reads _BDanseo, _BHuDan,
 * _NDanseoIdx and _NHuDanseoIdx, which _GetEditOperations sets just before _PrintResult runs, so
 * calls on one instance must not overlap. Finally the marked lists are joined back into old and
 * new strings and a change percentage is computed.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace AlveLix
{
    class clsTextCompare
    {
        /// <summary>
        /// cDef supplies the sLt and sGt strings that wrap changed words.
        /// </summary>
        clsDef cDef = new clsDef();
        /// <summary>
        /// Gap marker placed on the side that has no word at an aligned position; a real token
        /// equal to '^' is treated as a gap as well.
        /// </summary>
        string _sGubunJa = "^";
        /// <summary>
        /// Serial for placeholders made by changeTableTo골뱅이; it is never reset, so placeholders
        /// stay unique for the life of the instance.
        /// </summary>
        int _nSerial = 0;
        /// <summary>
        /// Pairs each placeholder with the markup it replaced so that change골뱅이ToTable can restore
        /// it; rows accumulate across calls.
        /// </summary>
        DataTable _dtSpan = new DataTable();
        /// <summary>
        /// Reused result table: each _GetEditOperations call rebuilds its columns, clears its rows
        /// and returns this same instance, so a table obtained from an earlier call is emptied by
        /// the next one.
        /// </summary>
        DataTable _dtChange = new DataTable();
        /// <summary>
        /// Set in _GetEditOperations and read by GetDanseoGbn(int, string) while _PrintResult runs.
        /// </summary>
        int _NDanseoIdx = 0, _NHuDanseoIdx = 0;
        /// <summary>
        /// Whether either input contains a 다만 or 단 marker, or 이샵경우; when both are false, every row
        /// is classed 본문단서없음.
        /// </summary>
        bool _BDanseo = false; bool _BHuDan = false;

        /// <summary>
        /// One side of an alignment, with m_nNumber filled entries in m_pResult; both sides always
        /// hold the same count because every append increments them together.
        /// </summary>
        public struct FinalResult
        {
            public _Result[] m_pResult;
            public int m_nNumber;
        };
        /// <summary>
        /// One aligned entry: the word or '^' and its length; m_nWordPos is set only on side two
        /// for matched or substituted pairs and stays 0 for insertions and deletions.
        /// </summary>
        public struct _Result
        {
            public string m_pWord;
            public int m_nWordLen;
            public int m_nWordPos;
        };
        /// <summary>
        /// Aligns s1 (old) against s2 (new) and returns _dtChange with one row per differing
        /// aligned position. sOld and sNew are appended to, so they should come in empty; they
        /// receive the words joined back, with changed words wrapped in cDef.sLt and cDef.sGt.
        /// NChgPercent receives the share of aligned positions marked on the new side. sGujo needs
        /// at least 4 entries and sOrgGujo at least 5, because every row copies those elements.
        /// </summary>
        public DataTable _GetEditOperations(string s1, string s2, string FROMTO, string[] sGujo, string[] sOrgGujo, ref string sOld, ref string sNew,ref int  NChgPercent)
        {
            // Puts a space before each '@@' and after each '##' so a placeholder like @@3##
            // becomes a separate token, then swaps 이경우 for 이샵경우; the swap is undone on sOld and
            // sNew at the end.
            s1 = s1.Replace("@@", " @@").Replace("##", "## ").Trim().Replace("  ", " ").Replace(clsDef.danseoStr.이경우.Trim(), clsDef.danseoStr.이샵경우.Trim());
            s2 = s2.Replace("@@", " @@").Replace("##", "## ").Trim().Replace("  ", " ").Replace(clsDef.danseoStr.이경우.Trim(), clsDef.danseoStr.이샵경우.Trim());
            // The added or removed classification comes from the whole texts before tokenising and
            // is copied into every row.
            string danseoadd = GetDanseoGbn(s1, s2);
            _BDanseo = false; //단서구분
            _BHuDan = false; //후단구분
            if ((s1.Contains(clsDef.danseoStr.다만) || s1.Contains(clsDef.danseoStr.단)) || (s2.Contains(clsDef.danseoStr.다만)) || s2.Contains(clsDef.danseoStr.단))
            {
                _BDanseo = true;
            }
            if (s1.Contains(clsDef.danseoStr.이샵경우) || s2.Contains(clsDef.danseoStr.이샵경우)) _BHuDan = true;

            Init_dtChange();
            string[] sTemp1, sTemp2;
            string[] splitChar1 = new string[] { "" };
            string[] splitChar2 = new string[] { "" };
            // Tokens without the @@n## placeholders; splitChar1 receives, at each token's index,
            // the placeholders that followed that token, so they can be glued back after the diff.
            sTemp1 = _GetWord3(s1, ref splitChar1); //원본 분절된 스트링배열 (공백으로  챠랙터의  배열)
            sTemp2 = _GetWord3(s2, ref splitChar2); //비교원본 분절된 스트링배열 (공백으로  챠랙터의  배열)
            // 첨자색인
            int i, j, z, s, x, y;
            FinalResult finalResult1 = new FinalResult();
            FinalResult finalResult2 = new FinalResult();
            i = sTemp1.Length;
            j = sTemp2.Length;
            // dp[z, s] is the fewest word insertions, deletions and substitutions that turn the
            // first z old words into the first s new words; e.g. old 'a b c' and new 'a x c' give
            // dp[3, 3] = 1.
            int[,] dp = new int[i + 1, j + 1];

            /*
            dp[i][j]     -- ABCBDAB에서 i개의글자와 BDCABA에서 j개의 글자에 대한 편집 조작의 최소값

            - 점화식

           0 (where i = 0 and j = 0)

           j (where i = 0 and j > 0)

           i (where i > 0 and j = 0)

           min(dp[i-1][j]+1              (where i>=1 and j >=0)         --삭제(removeCost=1)

           dp[i][j-1]+1                      (where i>=0 and j>=1)          --삽입(insertCost= 1)

           dp[i-1][j-1] + err            (where i and j >=1)              --변경(changeCost=err)
           )
            */
            for (z = 0; z <= i; z++) dp[z, 0] = z;
            for (z = 1; z <= j; z++) dp[0, z] = z;


            string mXSTR = string.Empty;
            for (z = 1; z <= i; z++)
            {

                mXSTR += "\r" + sTemp1[z - 1];
                for (s = 1; s <= j; s++)
                {
                    string str1 = sTemp1[z - 1];
                    string str2 = sTemp2[s - 1];

                    // str1와 str2 문자열이 같으면 치환비용 0, 다르면 1
                    y = (_Compare(sTemp1[z - 1], sTemp2[s - 1]) == 0) ? 0 : 1;

                    //삭제항
                    int a = dp[z - 1, s] + 1;


                    //삽입항
                    int b = dp[z, s - 1] + 1;



                    //변환항
                    int c = dp[z - 1, s - 1] + y;

                    // 최소값
                    int n = GET_MIN(dp[z - 1, s] + 1, dp[z, s - 1] + 1, dp[z - 1, s - 1] + y);

                    // Each cell depends only on its upper, left and upper-left neighbours, which
                    // the loop order has already filled; substitution costs 0 when _Compare finds
                    // the words equal.
                    dp[z, s] = GET_MIN(dp[z - 1, s] + 1, dp[z, s - 1] + 1, dp[z - 1, s - 1] + y);




                    mXSTR = mXSTR + "  || " + dp[z, s];
                }
            }


            x = dp[i, j];

            int nm = i > j ? i : j;
            // A backtrace emits at most i + j entries, which never exceeds twice the larger count,
            // so 2 * nm + 1 slots are enough; e.g. 3 and 5 words give 11 slots for at most 8
            // entries.
            finalResult1.m_pResult = new _Result[(nm * 2) + 1];  //어로케이션(배정)
            finalResult1.m_nNumber = 0;
            finalResult2.m_pResult = new _Result[(nm * 2) + 1];  //어로케이션(배정)
            finalResult2.m_nNumber = 0;
            // Fills both results in text order; afterwards both hold the same m_nNumber.
            _EditOperation(dp, sTemp1, sTemp2, i, j, ref finalResult1, ref finalResult2);

            _dtChange.Rows.Clear();
            // The aligned sequences are equal in length and match index for index: a word on one
            // side faces either its counterpart or '^'.
            string[] strarray1 = new string[finalResult1.m_nNumber];
            string[] strarray2 = new string[finalResult2.m_nNumber];

            for (z = 0; z < finalResult1.m_nNumber; z++)
            {
                strarray1[z] = finalResult1.m_pResult[z].m_pWord;
            }

            for (z = 0; z < finalResult2.m_nNumber; z++)
            {
                strarray2[z] = finalResult2.m_pResult[z].m_pWord;
            }

            // Aligned positions of the first proviso and trailing-clause words on either side.
            // 100000 stands for "not found", so i >= index is never true in GetDanseoGbn(int,
            // string) for word counts below it.
            _NDanseoIdx = 100000;
            _NHuDanseoIdx = 100000;
            // Scanning from the end, each hit overwrites the index, so the smallest aligned index
            // with a marker on either side is kept.
            for (z = strarray1.Length - 1; z >= 0; z--)
            {
                if (strarray1[z] == clsDef.danseoStr.다만.Trim() || strarray1[z] == clsDef.danseoStr.단.Trim()
                    || strarray2[z] == clsDef.danseoStr.다만.Trim() || strarray2[z] == clsDef.danseoStr.단.Trim())
                    _NDanseoIdx = z;
                if (strarray1[z] == clsDef.danseoStr.이샵경우.Trim() || strarray2[z] == clsDef.danseoStr.이샵경우.Trim())
                    _NHuDanseoIdx = z;
            }

            // Marks differing words inside strarray1 and strarray2 and fills _dtChange.
            string strRes = _PrintResult(finalResult1, finalResult2, s1, s2, FROMTO, sGujo, sOrgGujo, ref strarray1, ref strarray2, danseoadd);
            // Walking backwards, oldDel is true while the nearest following non-gap entry on the
            // new side is marked. A word that is equal on both sides and marked, with a gap right
            // after it on either side, loses its marks again. oldDel starts false, so strarray1[z
            // + 1] is read only after a later index has been visited and never past the end.
            bool oldDel = false;
            //2015-12-18 - 붙여고치기한 경우 처리.
            for (z = strarray1.Length - 1; z >= 0; z--)
            {
                if (strarray1[z] == strarray2[z] && strarray1[z].Contains(cDef.sLt))
                {
                    if ((oldDel == true) && (strarray1[z + 1] == _sGubunJa || strarray2[z + 1] == _sGubunJa))
                    {
                        strarray1[z] = strarray1[z].Replace(cDef.sLt, "").Replace(cDef.sGt, "");
                        strarray2[z] = strarray2[z].Replace(cDef.sLt, "").Replace(cDef.sGt, "");
                    }
                }
                if (strarray2[z].Contains(cDef.sLt))
                {
                    oldDel = true;
                    continue;
                }
                if (strarray2[z] != _sGubunJa) oldDel = false;
            }


            // sTemp1 and sTemp2 are reused as output buffers: they are blanked, then refilled in
            // order with the non-gap entries, which drops the '^' fillers and leaves one entry per
            // original token.
            for (z = 0; z < sTemp1.Length; z++) sTemp1[z] = "";
            for (z = 0; z < sTemp2.Length; z++) sTemp2[z] = "";
            z = 0; s = 0;
            for (z = 0; z < strarray1.Length; z++)
            {
                if (strarray1[z] == _sGubunJa) ;
                else
                {
                    if (strarray1 == null) break;
                    sTemp1[s] = strarray1[z]; s++;
                }
            }

            z = 0; s = 0;
            for (z = 0; z < strarray2.Length; z++)
            {
                if (strarray2[z] == _sGubunJa) ;
                else
                {
                    if (strarray2 == null) break;

                    // The bound keeps the copy within the number of new tokens.
                    if (s < sTemp2.Length)
                    {
                        sTemp2[s] = strarray2[z]; s++;
                    }

                }
            }

            int NChgCnt = 0;

            for (z = 0; z < strarray2.Length; z++)
            {
                if (strarray2[z].Contains(cDef.sLt)) NChgCnt++;
            }
            // Truncated integer percentage of aligned positions marked on the new side; e.g. 1
            // marked out of 4 aligned entries gives 25, and the result stays within 0 to 100. When
            // both inputs have no words, strarray1 is empty and this division throws
            // DivideByZeroException, so at least one word is required.
            NChgPercent = (NChgCnt * 100) / strarray1.Length;


            // Rejoins tokens with single spaces and puts each token's trailing placeholders from
            // splitChar1 straight after it; e.g. tokens abc and def with splitChar1[0] = ' @@1##'
            // give 'abc @@1## def' after trimming.
            for (z = 0; z < sTemp1.Length; z++)
            {
                if (splitChar1[z] != null) sOld = sOld + " " + sTemp1[z] + splitChar1[z];
                else sOld = sOld + " " + sTemp1[z];
            }
            for (z = 0; z < sTemp2.Length; z++)
            {
                if (splitChar2[z] != null) sNew = sNew + " " + sTemp2[z] + splitChar2[z];
                else sNew = sNew + " " + sTemp2[z];
            }
            // Restores 이경우 where the first step put 이샵경우, so the output keeps the caller's
            // wording.
            sOld = sOld.Trim().Replace(clsDef.danseoStr.이샵경우.Trim(), clsDef.danseoStr.이경우.Trim());
            sNew = sNew.Trim().Replace(clsDef.danseoStr.이샵경우.Trim(), clsDef.danseoStr.이경우.Trim());

            return _dtChange;
        }


        # region *편집 조작 (오퍼레이션)*
        /***************************************************************
         *  편집 조작 (오퍼레이션)   2005.05.10
         *    첨자색인에서의 Matrix값을 읽어들여 단어 또는 어절단위로 
         *    다른 부분의 조사어절을 Array에 저장
         *  PARAMETERS:
         *    Matrix : 첨자색인에 계산된 Matrix
         *    Word : 공백으로 나누어진 원본단어들
         *    Word2 : 공백으로 나누어진 비교원본단어들
         *    i : 원본단어수   j : 비교원본단어수
         *    순서열1 : 원본에서 다른단어들을 저장할 순서열
         *    순서열2 : 비교원본에서 다른단어들을 저장할 순서열
         **************************************************************/
        private void _EditOperation(int[,] ppMatrix, string[] ppWordArray1, string[] ppWordArray2,
            int i, int j, ref FinalResult pFinalResult1, ref FinalResult pFinalResult2)
        {
            // Walks back from cell (i, j) to (0, 0), recursing before appending so entries come
            // out in text order; recursion depth reaches up to i + j. When several moves reach the
            // minimum, a match or substitution is preferred, then a deletion, then an insertion,
            // so the alignment is deterministic.
            if (i == 0 && j == 0)
                return;

            if (i == 0)
            {
                _EditOperation(ppMatrix, ppWordArray1, ppWordArray2, i, j - 1, ref pFinalResult1, ref pFinalResult2);
                _Insert(ref pFinalResult1, ref pFinalResult2, ppWordArray2[j - 1]);
            }
            else if (j == 0)
            {
                _EditOperation(ppMatrix, ppWordArray1, ppWordArray2, i - 1, j, ref pFinalResult1, ref pFinalResult2);
                _Delete(ref pFinalResult1, ref pFinalResult2, ppWordArray1[i - 1]);
            }
            else
            {
                int nFlag;
                int nRet;
                // nRet equals ppMatrix[i, j]; comparing it with each neighbour's contribution
                // finds a move that produced that value.
                nFlag = (_Compare(ppWordArray1[i - 1], ppWordArray2[j - 1]) == 0 ? 0 : 1);
                nRet = GET_MIN(ppMatrix[i - 1, j] + 1, ppMatrix[i, j - 1] + 1, ppMatrix[i - 1, j - 1] + nFlag);
                if (nRet == (ppMatrix[i - 1, j - 1] + nFlag)) //일치한다
                {
                    _EditOperation(ppMatrix, ppWordArray1, ppWordArray2, i - 1, j - 1, ref pFinalResult1, ref pFinalResult2);
                    //단어가 일치한것-문장의 변경
                    int nNum = pFinalResult1.m_nNumber;
                    int nLength;
                    nLength = ppWordArray1[i - 1].Length;
                    // Matched or substituted words share one index on both sides; only side two
                    // records m_nWordPos, the word's index in the new list.
                    pFinalResult1.m_pResult[nNum].m_pWord = ppWordArray1[i - 1];
                    pFinalResult1.m_pResult[nNum].m_nWordLen = nLength;
                    nLength = ppWordArray2[j - 1].Length;
                    pFinalResult2.m_pResult[nNum].m_pWord = ppWordArray2[j - 1];
                    pFinalResult2.m_pResult[nNum].m_nWordLen = nLength;
                    pFinalResult2.m_pResult[nNum].m_nWordPos = j - 1;
                    pFinalResult1.m_nNumber++;
                    pFinalResult2.m_nNumber++;
                }
                else if (nRet == ppMatrix[i - 1, j] + 1)
                {
                    //삭제된 것
                    _EditOperation(ppMatrix, ppWordArray1, ppWordArray2, i - 1, j, ref pFinalResult1, ref pFinalResult2);
                    _Delete(ref pFinalResult1, ref pFinalResult2, ppWordArray1[i - 1]);
                }
                else
                {
                    //삽입된 것
                    _EditOperation(ppMatrix, ppWordArray1, ppWordArray2, i, j - 1, ref pFinalResult1, ref pFinalResult2);
                    _Insert(ref pFinalResult1, ref pFinalResult2, ppWordArray2[j - 1]);
                }
            }
        }
        #endregion
        #region _Delete
        /// <summary>
        /// Appends a deleted old word facing '^' on the new side; both lengths are set to the old
        /// word's length, so _PrintResult reads the same count from either side.
        /// </summary>
        private void _Delete(ref FinalResult pFinalResult1, ref FinalResult pFinalResult2, string pWord1)
        {
            int nNum = pFinalResult1.m_nNumber;
            int nLength;
            nLength = pWord1.Length;
            pFinalResult1.m_pResult[nNum].m_pWord = pWord1;
            pFinalResult1.m_pResult[nNum].m_nWordLen = nLength;
            pFinalResult2.m_pResult[nNum].m_pWord = _sGubunJa;
            pFinalResult2.m_pResult[nNum].m_nWordLen = nLength;
            pFinalResult1.m_nNumber++;
            pFinalResult2.m_nNumber++;
        }
        #endregion

        #region _Insert
        /// <summary>
        /// Mirror of _Delete: '^' on the old side faces the inserted new word, and both lengths are
        /// set to the new word's length.
        /// </summary>
        private void _Insert(ref FinalResult pFinalResult1, ref FinalResult pFinalResult2, string pWord2)
        {
            int nNum = pFinalResult1.m_nNumber;
            int nLength;
            nLength = pWord2.Length;
            pFinalResult1.m_pResult[nNum].m_pWord = _sGubunJa;
            pFinalResult1.m_pResult[nNum].m_nWordLen = nLength;
            pFinalResult2.m_pResult[nNum].m_pWord = pWord2;
            pFinalResult2.m_pResult[nNum].m_nWordLen = nLength;
            pFinalResult1.m_nNumber++;
            pFinalResult2.m_nNumber++;
        }
        #endregion
        #region _PrintResult
        /// <summary>
        /// Visits each aligned position: matching positions only advance the offsets, while
        /// differing ones are marked in array1 and array2 and logged as an ins, del or chg row.
        /// NPos and NPos2 are character offsets in the old and new word sequences, counted as word
        /// length plus one space. They advance after the body, so each row records where its word
        /// starts; e.g. with old words a and bb, bb starts at NPos 2.
        /// </summary>
        private string _PrintResult(FinalResult pFinalResult1, FinalResult pFinalResult2,
            string s1, string s2, string FROMTO, string[] _sGujo, string[] _sOrgGujo, ref string[] array1, ref string[] array2, string danseoadd)
        {
            int i;
            int NPos = 0, NPos2 = 0;
            string resStr = string.Empty;
            for (i = 0; i < pFinalResult1.m_nNumber; i++)
            {
                if (_Compare(pFinalResult1.m_pResult[i].m_pWord, pFinalResult2.m_pResult[i].m_pWord) != 0)
                {
                    //문장변경 출력
                    string strResult1, strResult2;
                    strResult1 = pFinalResult1.m_pResult[i].m_pWord;
                    strResult2 = pFinalResult2.m_pResult[i].m_pWord;
                    int nWordLen1, nWordLen2;
                    nWordLen1 = pFinalResult1.m_pResult[i].m_nWordLen;
                    nWordLen2 = pFinalResult2.m_pResult[i].m_nWordLen;

                    //2015-11-09
                    string strModifyResult1 = string.Empty;
                    string strModifyResult2 = string.Empty;

                    int nModifyWordLen1 = 0;
                    int nModifyWordLen2 = 0;
                    string NResultstr1 = string.Empty;
                    if (i > 0)
                    {
                        strModifyResult1 = pFinalResult1.m_pResult[i - 1].m_pWord;
                        strModifyResult2 = pFinalResult2.m_pResult[i - 1].m_pWord;
                        nModifyWordLen1 = pFinalResult1.m_pResult[i - 1].m_nWordLen;
                        nModifyWordLen2 = pFinalResult2.m_pResult[i - 1].m_nWordLen;
                    }
                    string strGubun = string.Empty;
                    string strTargets = string.Empty;
                    if (FROMTO.Equals("new_old"))
                    {
                        strGubun = strResult2;
                        strTargets = s2;
                    }
                    else
                    {

                        if (_Compare(pFinalResult1.m_pResult[i].m_pWord, pFinalResult2.m_pResult[i].m_pWord) != 0)
                        {
                            strGubun = strResult1;
                            strTargets = s1;
                        }
                    }

                    // Counts occurrences of strGubun in strTargets and keeps in NResultstr1 the
                    // ordinal of the one at offset NPos; a match at offset 0 ends the loop at
                    // once, because it runs only while nCnt is above 0.
                    int nCnt = 0, nPos1 = 0, nChoSu1 = 0;
                    nChoSu1 = NPos;


                    nCnt = strTargets.IndexOf(strGubun, 0);
                    while (nCnt > 0)
                    {
                        nPos1++;
                        if (nCnt == nChoSu1)
                        {
                            NResultstr1 = nPos1.ToString();
                        }
                        nCnt = strTargets.IndexOf(strGubun, nCnt + 1);
                    }

                    int nWordPos2 = pFinalResult2.m_pResult[i].m_nWordPos;
                    //2015-11-09
                    if (_Compare(pFinalResult1.m_pResult[i].m_pWord, _sGubunJa) == 0)  //삽입된 경우의 출력
                    {
                                   // For an insertion the old side is '^', so only the new word is
                                   // wrapped; the '^', empty and <BR> checks leave fillers and
                                   // breaks unmarked.
                                   if (i < array1.Length)
                                    {
                                        if (strResult1.Equals("^") || strResult1.Equals("") || strResult1.Equals("<BR>")) ;
                                        else
                                            array1[i] = cDef.sLt + strResult1 + cDef.sGt;
                                    }
                        if (i < array2.Length)
                        {
                            if (strResult2.Equals("^") || strResult2.Equals("") || strResult2.Equals("<BR>")) ;
                            else
                                array2[i] = cDef.sLt + strResult2 + cDef.sGt;
                        }
                        resStr += "\n" + string.Format("pos {0} inserted {1} chars {2}", NPos2.ToString(), nWordLen1.ToString(), strResult2);
                        string comp = pFinalResult2.m_pResult[i].m_pWord;
                        string danseogbn = GetDanseoGbn(i, comp);
                        // In an insertion row, start is the new-side offset NPos2 and cnt is the
                        // inserted word's length (nWordLen1 equals nWordLen2 here, see _Insert);
                        // fromc carries the inserted word and toc stays empty.
                        _dtChange.Rows.Add(new object[] { FROMTO, _sGujo[0], _sGujo[1], _sGujo[2], _sGujo[3], _sOrgGujo[0], _sOrgGujo[1], _sOrgGujo[2], _sOrgGujo[3], NPos2, nWordLen1, NPos, nWordLen2, "ins", strResult2, "", s1, s2 ,_sOrgGujo[4],danseogbn,danseoadd});
                        // Unless the inserted word is itself a 다만, 단 or 이샵경우 marker, the entry
                        // before it (or after it, at position 0) is also wrapped on both sides if
                        // it is not already marked or a gap, so the change is shown together with
                        // a neighbouring word.
                        if(strResult2 != clsDef.danseoStr.다만.Trim() && strResult2 != clsDef.danseoStr.단.Trim() && strResult2 !=clsDef.danseoStr.이샵경우.Trim() )
                        {
                            // for newOld
                            int nIdx = 0;
                            if (i >= 1) nIdx = i - 1; else if (i == 0) nIdx = i + 1;
                            
                            // If that neighbour index is past the end, as when the only entry is
                            // at position 0, the exception is caught and reported through
                            // clsCommon.WMsg, and the loop continues.
                            try
                            {
                                if (!array1[nIdx].Contains(cDef.sLt) && array1[nIdx] != _sGubunJa)
                                {
                                    array1[nIdx] = cDef.sLt + array1[nIdx] + cDef.sGt;
                                }
                                if (!array2[nIdx].Contains(cDef.sLt) && array2[nIdx] != _sGubunJa)
                                {
                                    array2[nIdx] = cDef.sLt + array2[nIdx] + cDef.sGt;
                                }
                            }
                            catch
                            {
                                clsCommon.WMsg("err");
                            }
                                
                            
                        }
                    }
                    else if (_Compare(pFinalResult2.m_pResult[i].m_pWord, _sGubunJa) == 0)  //삭제된 경우의 출력
                    {

                        // For a deletion the new side is '^', so only the old word gets wrapped.
                        if (i < array1.Length)
                        {
                            if (strResult1.Equals("^") || strResult1.Equals("") || strResult1.Equals("<BR>")) ;
                            else
                                array1[i] = cDef.sLt + strResult1 + cDef.sGt;
                        }
                        if (nWordPos2 < array2.Length)
                        {
                            if (strResult2.Equals("^") || strResult2.Equals("") || strResult2.Equals("<BR>")) ;
                            else
                                array2[i] = cDef.sLt + strResult2 + cDef.sGt;
                        }

                        resStr += "\n" + string.Format("pos {0} deleted {1} chars {2}", NPos.ToString(), nWordLen2.ToString(), strResult1);
                        string comp = pFinalResult2.m_pResult[i].m_pWord;
                        string danseogbn = GetDanseoGbn(i, comp);
                        // A deletion row starts at the old-side offset NPos with the deleted
                        // word's length, and fromc holds the deleted word.
                        _dtChange.Rows.Add(new object[] { FROMTO, _sGujo[0], _sGujo[1], _sGujo[2], _sGujo[3], _sOrgGujo[0], _sOrgGujo[1], _sOrgGujo[2], _sOrgGujo[3], NPos, nWordLen2, NPos2, nWordLen1, "del", strResult1, "", s1, s2 , _sOrgGujo[4],danseogbn,danseoadd});
                        // Same neighbour marking as for insertions, skipped when the deleted word
                        // is a 다만, 단 or 이샵경우 marker.
                        if (strResult1 != clsDef.danseoStr.다만.Trim() && strResult1 != clsDef.danseoStr.단.Trim() && strResult1 != clsDef.danseoStr.이샵경우.Trim())
                        {
                            int nIdx = 0;
                            if (i >= 1) nIdx = i - 1; else if (i == 0) nIdx = i + 1;
            
                            try
                            {
                                if (!array1[nIdx].Contains(cDef.sLt) && array1[nIdx] != _sGubunJa)
                                {
                                    array1[nIdx] = cDef.sLt + array1[nIdx] + cDef.sGt;
                                }
                                if (!array2[nIdx].Contains(cDef.sLt) && array2[nIdx] != _sGubunJa)
                                {
                                    array2[nIdx] = cDef.sLt + array2[nIdx] + cDef.sGt;
                                }
                            }
                            catch
                            {
                                 clsCommon.WMsg("err");
                            }
                        }
                    }
                    else
                    {
                        //2015-12-18 - 붙여고치기한 경우 처리.
                        {
                        // Both sides hold different words: each is wrapped, and a chg row records
                        // the old word in fromc and the new word in toc, together with both
                        // offsets and lengths.
                        if (_Compare(pFinalResult1.m_pResult[i].m_pWord, pFinalResult2.m_pResult[i].m_pWord) != 0)
                        {
                            {
                                if (!array1[i].Equals(strResult1)) { }
                            }
                            //2015-11-09
                                    if (i < array1.Length)
                                    {
                                        if (strResult1.Equals("^") || strResult1.Equals("") || strResult1.Equals("<BR>")) ;
                                        else
                                            array1[i] = cDef.sLt + strResult1 + cDef.sGt;
                                    }
                            if (nWordPos2 < array2.Length)
                            {
                                if (strResult2.Equals("^") || strResult2.Equals("") || strResult2.Equals("<BR>")) ;
                                else
                                    array2[i] = cDef.sLt + strResult2 + cDef.sGt;
                            }

                            resStr += "\n" + string.Format("pos {0} changed {1} chars from {2} to {3}", NPos.ToString(), nWordLen1.ToString(), strResult1, strResult2);
                            string comp = pFinalResult2.m_pResult[i].m_pWord;
                            string danseogbn = GetDanseoGbn(i, comp);
                            _dtChange.Rows.Add(new object[] { FROMTO, _sGujo[0], _sGujo[1], _sGujo[2], _sGujo[3], _sOrgGujo[0], _sOrgGujo[1], _sOrgGujo[2], _sOrgGujo[3], NPos, nWordLen1, NPos2, nWordLen2, "chg", strResult1, strResult2, s1, s2,_sOrgGujo[4],danseogbn,danseoadd });
                        }
                        }
                    }
                }
                // Gap entries add nothing, so each offset advances only over words present on its
                // own side.
                if (_Compare(pFinalResult1.m_pResult[i].m_pWord, _sGubunJa) != 0) NPos += pFinalResult1.m_pResult[i].m_nWordLen + 1;
                if (_Compare(pFinalResult2.m_pResult[i].m_pWord, _sGubunJa) != 0) NPos2 += pFinalResult2.m_pResult[i].m_nWordLen + 1;
            }
            return resStr;
        }
        #endregion

        /// <summary>
        /// Labels what the whole-text comparison adds or removes. The 이샵경우 check yields 후단추가 or
        /// 후단삭제, then the 다만 or 단 check appends 단서추가 or 단서삭제, so both labels can appear
        /// concatenated; with neither, the result is 아무것도아님. A marker present on both sides, or on
        /// neither, counts as no change.
        /// </summary>
        private string GetDanseoGbn(string s1, string s2)
        {
            string res = string.Empty;

            if (s2.Contains(clsDef.danseoStr.이샵경우) && !s1.Contains(clsDef.danseoStr.이샵경우))
            {
                res = clsDef.danseoadd.후단추가;
            }
            else if (s1.Contains(clsDef.danseoStr.이샵경우) && !s2.Contains(clsDef.danseoStr.이샵경우))
            {
                res = clsDef.danseoadd.후단삭제;
            }

            if (((s2.Contains(clsDef.danseoStr.다만)) || (s2.Contains(clsDef.danseoStr.단))) && (!(s1.Contains(clsDef.danseoStr.다만)) && !(s1.Contains(clsDef.danseoStr.단))))
            {
                res += clsDef.danseoadd.단서추가;
            }
            else if (((s1.Contains(clsDef.danseoStr.다만)) || (s1.Contains(clsDef.danseoStr.단))) && (!(s2.Contains(clsDef.danseoStr.다만)) && !(s2.Contains(clsDef.danseoStr.단))))
            {
                res += clsDef.danseoadd.단서삭제;
            }
            if (res == string.Empty) res += clsDef.danseoadd.아무것도아님;
            return res;
        }
        /// <summary>
        /// Classes aligned position i by the marker indexes: at or after _NDanseoIdx gives 단서,
        /// otherwise at or after _NHuDanseoIdx gives 후단, otherwise 본문. For example, with a 단 marker
        /// at 5 and no 이샵경우, i = 7 gives 단서 and i = 3 gives 본문. The 단서 test comes first, so a
        /// position after both markers is 단서.
        /// </summary>
        private string GetDanseoGbn(int i, string s)
        {
            string strRes =s;
            string danseogbn = clsDef.danseogbn.본문단서없음;
            if (!_BHuDan && !_BDanseo)
            {
                danseogbn = clsDef.danseogbn.본문단서없음;
            }
            else
            {
                if (i >= _NDanseoIdx)
                    danseogbn = clsDef.danseogbn.단서;
                else if (i >= _NHuDanseoIdx)
                    danseogbn = clsDef.danseogbn.후단; //후단
                else danseogbn = clsDef.danseogbn.본문;
            }

            return danseogbn;
        }
        #region _GetWord
        private string[] _GetWord3(string s1, ref string[] splitChar)
        {
            while (s1.Contains("  ")) s1 = s1.Replace("  ", " ");
            
            string span = @"@@\d{1,3}##";
            MatchCollection mcChange = Regex.Matches(s1, span,
              RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
            string[] strS = {" ", "\n","\t", "\r", "\v"};

            string[] str = s1.Split(new char[] { ' ', '\n', '\t', '\r', '\v' }, StringSplitOptions.None);
            // str2 is sized from a split that keeps empty entries, so it is at least as long as
            // the token list and indexing it by token position stays in range.
            string[] str2 = new string[str.Length];
            str = s1.Split(strS, StringSplitOptions.RemoveEmptyEntries);
            string[] str1 = new string[str.Length - mcChange.Count];

            int ncnt = 0;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i].Trim().Contains("##") && str[i].Trim().Contains("@@"))
                {
                    string st = str[i].Trim();
                    if (ncnt > 0)
                        str2[ncnt - 1] += " " + str[i].Trim();
                    else
                        str2[ncnt] += " " + str[i].Trim();
                    str[ncnt] = "";

                }
                else
                {
                    str1[ncnt] = str[i].Trim();
                    ncnt++;
                }
            }
            splitChar = str2;
            return str1;

        }

        /// <summary>
        /// Splits into non-empty tokens and returns, through splitChar, the whitespace that
        /// followed each token: runs of separators collect in one slot, '\r' is ignored and '\n'
        /// becomes &lt;BR&gt;. E.g. 'a  b\r\nc' gives tokens a, b and c, with splitChar holding two
        /// spaces, then &lt;BR&gt;, then nothing after c.
        /// </summary>
        private string[] _GetWord2(string s1, ref string[] splitChar)
        {
            string[] str, str1;
            string sTemp = string.Empty;
            //2015-11-08
            str = s1.Split(new char[] { ' ', '\n', '\t', '\r', '\v' });

            str1 = new string[str.Length];

            //2015-10-26
            str = s1.Split(new char[] { ' ', '\n', '\t', '\r', '\v' }, StringSplitOptions.RemoveEmptyEntries);

            int nCnt = 0;
            for (int j = 0; j < s1.Length; j++)
            {
                if (s1[j] == ' ' || s1[j] == '\n' || s1[j] == '\t' || s1[j] == '\r' || s1[j] == '\v')
                {
                    string ss = string.Empty;
                    if (s1[j] == '\r' || s1[j] == '\n')
                        ss = "<BR>";
                    else
                        ss = s1[j].ToString();
                    if (s1[j] != '\r')
                    {
                        if (nCnt >= 1 && sTemp.Equals(""))
                        {
                            str1[nCnt - 1] += ss;
                        }

                        else
                        {

                            str1[nCnt] = ss;
                            nCnt++;
                        }
                        sTemp = "";
                    }
                }
                else
                    sTemp = s1[j].ToString();
            }
            splitChar = str1;
            return str;
        }

        /// <summary>
        /// Defines 21 columns, and the positional object arrays in _PrintResult must keep this
        /// order: structure ids, original structure ids, start and count on the reported side,
        /// start and count on the other side, gbn, fromc, toc, the two full texts, histgbn,
        /// danseogbn and danseoadd.
        /// </summary>
        private void Init_dtChange()
        {
            _dtChange.Columns.Clear();
            _dtChange.Columns.Add("fromto");
            _dtChange.Columns.Add("hang");
            _dtChange.Columns.Add("ho");
            _dtChange.Columns.Add("mok");
            _dtChange.Columns.Add("dan");
            _dtChange.Columns.Add("orghang");
            _dtChange.Columns.Add("orgho");
            _dtChange.Columns.Add("orgmok");
            _dtChange.Columns.Add("orgdan");
            _dtChange.Columns.Add("start", typeof(Int32));
            _dtChange.Columns.Add("cnt", typeof(Int32));
            _dtChange.Columns.Add("start2", typeof(Int32));
            _dtChange.Columns.Add("cnt2", typeof(Int32));
            _dtChange.Columns.Add("gbn");
            _dtChange.Columns.Add("fromc");
            _dtChange.Columns.Add("toc");
            _dtChange.Columns.Add("froms");
            _dtChange.Columns.Add("tos");
            _dtChange.Columns.Add("histgbn");
            _dtChange.Columns.Add("danseogbn");
            _dtChange.Columns.Add("danseoadd");

        }
        #endregion
        #region *단어 할당 (UI상의 Private 멤버 함수)
        /***************************************************************
        *  단어 할당 2005.05.10
        *  PARAMETERS:
        * pFinalResult1 : 편집 조작(오퍼레이션) 변경순서열
        * pFinalResult2 : 편집 조작(오퍼레이션) 변경순서열 비교원본
        * nWordNum1 : 비교원본공백포함으로 나누어진 단어들 갯수
        * nWordNum2 : 첨자색인에 최초 원본공백포함으로 나누어진 단어들 갯수
        **************************************************************/
        private void _AllocateResult(FinalResult pFinalResult1, FinalResult pFinalResult2, int nWordNum1, int nWordNum2)
        {
            int nWordNumber;
            if (nWordNum1 > nWordNum2)
                nWordNumber = nWordNum1;
            else
                nWordNumber = nWordNum2;
            pFinalResult1.m_pResult = new _Result[(nWordNumber * 2) + 1];  //어로케이션(배정)
            pFinalResult1.m_nNumber = 0;
            pFinalResult2.m_pResult = new _Result[(nWordNumber * 2) + 1];  //어로케이션(배정)
            pFinalResult2.m_nNumber = 0;
        }
        #endregion
        #region *최소값 출력 (UI상의 Private 멤버 함수)*
        /***************************************************************
        *  첨자색인에 회귀적으로 쓰이는 minimum값을 계산 2005.05.10
        *  PARAMETERS:
        *   a, b, c : 비교할 값
        * RETURNS: 
        *   세 값 중 제일 낮은 값
        **************************************************************/
        private int GET_MIN(int a, int b, int c)
        {
            // Returns the smallest of the three values.
            if ((a) > (b))
                return (b) > (c) ? (c) : (b);
            else
                return ((a) > (c) ? (c) : (a));
        }
        #endregion
        #region *단어 비교 (UI상의 Private 멤버 함수중 )*
        /***************************************************************
        *  단어 비교 2005.05.10
        *  PARAMETERS:
        *    p1 : 비교할 단어     p2 : p1과 비교대상할 단어
        * RETURNS: 
        *   일치시 0을 반환하고 일치하지 않으면 0이 아닌 값을 반환
        **************************************************************/
        private int _Compare(string p1, string p2)
        {
            // Null equals only null and sorts before any string; otherwise string.CompareTo
            // compares using the current culture, and callers use only whether the result is zero.
            if (p1 == null && p2 == null) return 0;
            if (p1 == null) return -1; if (p2 == null) return 1;
            return p1.CompareTo(p2);
        }
        #endregion

        /// <summary>
        /// Plain split that keeps empty entries, so 'a  b' yields a, an empty string and b.
        /// </summary>
        private string[] _GetWord(string s1)
        {
            string[] str;

            str = s1.Split(new char[] { ' ', '\n', '\t', '\r', '\v' });

            return str;

        }

        private void changeTableTo골뱅이(ref string sTemp1, ref string sTemp2)
        {
            string[] strPattern = { @"<TABLE style=.*?</TABLE>",  @"<IMG.*?>"};
            string span = string.Empty;
            foreach (string str in strPattern)
            {
                MatchCollection mcChange = Regex.Matches(sTemp1, str,
                                   RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline);
                foreach (Match mcObj in mcChange)
                {
                    _nSerial++;
                    // _GetWord3 counts placeholders with @@\d{1,3}##, which covers serials up to
                    // 999.
                    span = " @@" + _nSerial.ToString() + "## ";
                    _dtSpan.Rows.Add(new object[] { span, mcObj.ToString() });
                }

                mcChange = Regex.Matches(sTemp2, str,
                                   RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline);
                foreach (Match mcObj in mcChange)
                {
                    _nSerial++;
                    span = " @@" + _nSerial.ToString() + "## ";
                    _dtSpan.Rows.Add(new object[] { span, mcObj.ToString() });
                }
            }
            // Every recorded row is applied to both texts, so markup found in one text is also
            // replaced in the other wherever it appears there.
            foreach (DataRow dr in _dtSpan.Rows)
            {
                sTemp1 = sTemp1.Replace(dr["text"].ToString(), dr["gol"].ToString());
                sTemp2 = sTemp2.Replace(dr["text"].ToString(), dr["gol"].ToString());
            }
        }
        /// <summary>
        /// Replaces each trimmed placeholder with its markup; the trimmed form still matches after
        /// tokenising has collapsed or trimmed the surrounding spaces.
        /// </summary>
        private void change골뱅이ToTable(ref string sTemp1, ref string sTemp2)
        {
            foreach (DataRow dr in _dtSpan.Rows)
            { //골뱅이 table 바꾸기
                sTemp1 = sTemp1.Replace(dr["gol"].ToString().Trim(), dr["text"].ToString());
                sTemp2 = sTemp2.Replace(dr["gol"].ToString().Trim(), dr["text"].ToString());
            }
        }
    }
}
