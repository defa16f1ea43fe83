/*
 * Computes a word-level diff of two strings and reports it as rows of a DataTable.
 * _GetEditOperations splits both inputs into words and fills an edit-distance matrix over them.
 * _EditOperation then walks back from the last cell, appending aligned entries to two parallel
 * FinalResult arrays through _Delete and _Insert. _PrintResult turns each mismatching aligned pair
 * into an inserted, deleted or changed row. The table is one instance field that is cleared on
 * every call, so each call returns the same object and replaces what the previous call put in it.
 */
using System;
using System.Data;
using System.Xml.XPath;

namespace TxtCompare
{
    class TxtCompare
    {
        /// <summary>
        /// Its value is written into the fromto column of every row, so it must be set before
        /// _GetEditOperations runs.
        /// </summary>
        public string gbn
        {
            get { return _gbn; }
            set { _gbn = value; }
        }

        public DataTable _GetEditOperations(string s1, string s2)
        {
            Init_dtChange();

            String[] a, b;
            int nWordNum1 = 0, nWordNum2 = 0;
            int i, j, k, p;
            FinalResult stResult1 = new FinalResult();
            FinalResult stResult2 = new FinalResult();

            // The word counts are taken from the array lengths, not from the ref argument.
            a = _GetWord(s1, ref nWordNum1);
            nWordNum1 = a.Length;
            b = _GetWord(s2, ref nWordNum2);
            nWordNum2 = b.Length;

            // Cell [i, j] holds the fewest word insertions, deletions and substitutions that turn
            // the first i words of a into the first j words of b. Row 0 and column 0 start at i
            // and j because those prefixes can only be built by pure deletion or insertion.
            int [,] ppMatrix = new int[nWordNum1+1, nWordNum2+1];

            for(i=0; i<=nWordNum1; i++)
                ppMatrix[i, 0] = i;

            for(j=1; j<=nWordNum2; j++)
                ppMatrix[0, j] = j;

            String srt = String.Empty;
            for( i=1; i<=nWordNum1; i++)
            {
                srt = srt + "\r" + a[i-1];
                for( j=1; j<=nWordNum2; j++)
                {
                    // The substitution cost is 0 only when CompareTo reports the two words as
                    // equal.
                    p = (_Compare(a[i-1], b[j-1]) == 0) ? 0 : 1;
                    ppMatrix[i, j] = GET_MIN(ppMatrix[i-1, j] + 1, ppMatrix[i, j-1] + 1, ppMatrix[i-1, j-1] + p);

                    srt = srt + "  || " + ppMatrix[i, j].ToString();
                }
            }
            k = ppMatrix[nWordNum1, nWordNum2];

            int MaxNum = (nWordNum1 > nWordNum2) ? nWordNum1 : nWordNum2;
            // Each alignment step consumes at least one word, so there are at most nWordNum1 +
            // nWordNum2 entries. That is no more than 2 * MaxNum, so the arrays cannot overflow.
            stResult1.m_pResult = new _Result[MaxNum * 2 + 1];
            stResult1.m_nNumber = 0;

            stResult2.m_pResult = new _Result[MaxNum * 2 + 1];
            stResult2.m_nNumber = 0;

            // The results are passed by ref because FinalResult is a struct; the callee's counter
            // increments must reach this frame.
            _EditOperation(ppMatrix, a, b, nWordNum1, nWordNum2, ref stResult1, ref stResult2);

            String retstr = _PrintResult(stResult1, stResult2);
            return _dtChange;
        }

        private int GET_MIN(int a, int b, int c)
        {
            // Returns the smallest of the three values; for example, GET_MIN(3, 1, 2) takes a > b
            // and then b <= c, giving 1.
            return (a > b) ? ((b > c) ? c : b) : ((a > c) ? c : a);
        }

        private DataTable _dtChange = new DataTable();
        private void Init_dtChange()
        {
            _dtChange.Columns.Clear();
            _dtChange.Columns.Add("result");
            _dtChange.Columns.Add("fromto");
            _dtChange.Columns.Add("pos", typeof(int));
            _dtChange.Columns.Add("gbn");
            _dtChange.Columns.Add("length", typeof(int));
            _dtChange.Columns.Add("from");
            _dtChange.Columns.Add("to");
            _dtChange.Rows.Clear();
        }

        /// <summary>
        /// One aligned slot. A null m_pWord marks a gap on this side, and m_nWordLen then holds the
        /// other side's word length.
        /// </summary>
        private struct _Result
        {
            public String m_pWord;
            public int m_nWordLen;
        };

        private struct FinalResult
        {
            public _Result[] m_pResult;
            public int m_nNumber;
        };

        private void _AllocateResult(FinalResult pFinalResult1, FinalResult pFinalResult2, int nWordNum1, int nWordNum2)
        {
            int MaxNum = (nWordNum1 > nWordNum2) ? nWordNum1 : nWordNum2;

            pFinalResult1.m_pResult = new _Result[MaxNum * 2 + 1];
            pFinalResult1.m_nNumber = 0;

            pFinalResult2.m_pResult = new _Result[MaxNum * 2 + 1];
            pFinalResult2.m_nNumber = 0;
        }

        private String _gbn = String.Empty;
        /// <summary>
        /// ptr and ptr1 are character offsets into the first and second string. Each one advances
        /// by the word length plus one separator, but only when its side has a word in that slot.
        /// For example, aligning "a b" with "a c b" gives a/a, null/c and b/b; at the gap ptr1 is
        /// 2, so the row reads "pos 2 inserted 1 chars c".
        /// </summary>
        private String _PrintResult(FinalResult pFinalResult1, FinalResult pFinalResult2)
        {
            int ptr = 0;
            int ptr1 = 0;
            int i;
            String printstr = String.Empty;
            for (i = 0; i < pFinalResult1.m_nNumber; i++)
            {
                
                if (_Compare(pFinalResult1.m_pResult[i].m_pWord, pFinalResult2.m_pResult[i].m_pWord) != 0)
                {
                    String w1 = pFinalResult1.m_pResult[i].m_pWord;
                    String w2 = pFinalResult2.m_pResult[i].m_pWord;
                    int l1 = pFinalResult1.m_pResult[i].m_nWordLen;
                    int l2 = pFinalResult2.m_pResult[i].m_nWordLen;

                    String diffresult = String.Empty;
                    // The result is 0 here only when the first side is null, meaning a word exists
                    // only in the second string; its position is therefore taken from ptr1.
                    if (_Compare(pFinalResult1.m_pResult[i].m_pWord, null) == 0)
                    {
                        diffresult = String.Format("pos {0} inserted {1} chars {2}", ptr1.ToString(), pFinalResult1.m_pResult[i].m_nWordLen.ToString(), pFinalResult2.m_pResult[i].m_pWord);
                        printstr = printstr + "\n" + diffresult;
                        _dtChange.Rows.Add(new Object[] { diffresult, _gbn, ptr1, "inserted", pFinalResult1.m_pResult[i].m_nWordLen, pFinalResult2.m_pResult[i].m_pWord, "" });
                    }
                    else if (_Compare(pFinalResult2.m_pResult[i].m_pWord, null) == 0)
                    {
                        diffresult = String.Format("pos {0} deleted {1} chars {2}", ptr.ToString(), pFinalResult2.m_pResult[i].m_nWordLen.ToString(), pFinalResult1.m_pResult[i].m_pWord);
                        printstr = printstr + "\n" + diffresult;
                        // For deleted rows, the from column holds the removed word and the to
                        // column is empty.
                        _dtChange.Rows.Add(new Object[] { diffresult, _gbn, ptr, "deleted", pFinalResult2.m_pResult[i].m_nWordLen, pFinalResult1.m_pResult[i].m_pWord, "" });
                    }
                    else
                    {
                        
                        if (_Compare(pFinalResult1.m_pResult[i].m_pWord, pFinalResult2.m_pResult[i].m_pWord) != 0)
                        {
                            diffresult = String.Format("pos {0} changed {1} chars from {2} to {3}"
                                , ptr, 
                                pFinalResult1.m_pResult[i].m_pWord.Length.ToString(),
                                pFinalResult1.m_pResult[i].m_pWord, pFinalResult2.m_pResult[i].m_pWord);
                            printstr = printstr + "\n" + diffresult;
                            _dtChange.Rows.Add(new Object[] { diffresult, _gbn, ptr, "changed", pFinalResult1.m_pResult[i].m_pWord.Length, pFinalResult1.m_pResult[i].m_pWord,
                            pFinalResult2.m_pResult[i].m_pWord });
                        }

                    }
                }
                if (_Compare(pFinalResult1.m_pResult[i].m_pWord, null) != 0)
                {
                    ptr += pFinalResult1.m_pResult[i].m_nWordLen + 1;
                }

                if (_Compare(pFinalResult2.m_pResult[i].m_pWord, null) != 0)
                {
                    ptr1 += pFinalResult2.m_pResult[i].m_nWordLen + 1;
                }
                
            }

            return printstr;
        }

        /// <summary>
        /// Recursing before appending makes the entries come out in left-to-right order. On ties it
        /// prefers the diagonal (match or substitution), then deletion, then insertion. nResult
        /// recomputes ppMatrix[i, j], so each test picks a neighbour that lies on a minimal path.
        /// </summary>
        private void _EditOperation(int[,] ppMatrix, String[] ppWordArray1, string[] ppWordArray2, int i, int j, ref FinalResult pFinalResult1, ref FinalResult pFinalResult2)
{
	if(i==0 && j==0)
		return;

	if(i==0)
	{
		_EditOperation(ppMatrix, ppWordArray1, ppWordArray2, i, j-1, ref pFinalResult1, ref pFinalResult2);
		_Insert(ref pFinalResult1, ref pFinalResult2, ppWordArray2[j-1]);
	}
	else if(j==0)
	{
		_EditOperation(ppMatrix, ppWordArray1, ppWordArray2, i-1, j, ref pFinalResult1, ref pFinalResult2);
		_Delete(ref pFinalResult1, ref pFinalResult2, ppWordArray1[i-1]);
	}
	else
	{
		int nResult;
		int p = (_Compare(ppWordArray1[i-1], ppWordArray2[j-1]) == 0) ? 0 : 1;
		nResult = GET_MIN(ppMatrix[i-1, j] + 1, ppMatrix[i, j-1] + 1, ppMatrix[i-1, j-1] + p);

		if(nResult == ppMatrix[i-1, j-1] + p)
		{
			int ptr;
			_EditOperation(ppMatrix, ppWordArray1, ppWordArray2, i-1, j-1, ref pFinalResult1, ref pFinalResult2);
			ptr = pFinalResult1.m_nNumber;
			int a = ppWordArray1[i-1].Length;
			pFinalResult1.m_pResult[ptr].m_pWord = ppWordArray1[i-1];
			pFinalResult1.m_pResult[ptr].m_nWordLen =a;

            a = ppWordArray2[j - 1].Length;
			pFinalResult2.m_pResult[ptr].m_pWord = ppWordArray2[j-1];
			pFinalResult2.m_pResult[ptr].m_nWordLen = a;
			pFinalResult1.m_nNumber++;
			pFinalResult2.m_nNumber++;
		}
		else if(nResult == ppMatrix[i-1, j] + 1)
		{
			_EditOperation(ppMatrix, ppWordArray1, ppWordArray2, i-1, j, ref pFinalResult1, ref pFinalResult2);
			_Delete(ref pFinalResult1, ref pFinalResult2, ppWordArray1[i-1]);
		}
		else
		{
			_EditOperation(ppMatrix, ppWordArray1, ppWordArray2, i, j-1, ref pFinalResult1, ref pFinalResult2);
			_Insert(ref pFinalResult1, ref pFinalResult2, ppWordArray2[j-1]);
		}
	
	}
}

        /// <summary>
        /// The gap marker null carries the word's length, so both sides stay index-aligned.
        /// </summary>
        private void _Delete(ref FinalResult pFinalResult1, ref FinalResult pFinalResult2, String pWord1)
        {
	// Both arrays share one index because their counters always advance together.
	int ptr;
	int a;
	ptr = pFinalResult1.m_nNumber;
	a = pWord1.Length;
	pFinalResult1.m_pResult[ptr].m_pWord = pWord1;
	pFinalResult1.m_pResult[ptr].m_nWordLen = a;

	pFinalResult2.m_pResult[ptr].m_pWord = null;
	pFinalResult2.m_pResult[ptr].m_nWordLen = a;

	pFinalResult1.m_nNumber++;
	pFinalResult2.m_nNumber++;

} 

/// <summary>
/// Mirrors _Delete: the gap goes on the first side, and the inserted word's length is recorded on
/// both sides.
/// </summary>
private void _Insert(ref  FinalResult pFinalResult1, ref  FinalResult pFinalResult2, String pWord2)
{
	int ptr;
	int a;
	ptr = pFinalResult1.m_nNumber;
	a = pWord2.Length;
	pFinalResult1.m_pResult[ptr].m_pWord = null;
	pFinalResult1.m_pResult[ptr].m_nWordLen = a;

	pFinalResult2.m_pResult[ptr].m_pWord = pWord2;
	pFinalResult2.m_pResult[ptr].m_nWordLen = a;

	pFinalResult1.m_nNumber++;
	pFinalResult2.m_nNumber++;
} 

/// <summary>
/// Two nulls compare equal, and a null sorts before any string. Otherwise string.CompareTo is used,
/// which compares by the current culture.
/// </summary>
private int _Compare(string p1, string p2)
{
	if ( (p1 == null) && (p2 == null))
		return 0;
	else
	{
		if (p1 == null)
			return -1;
		else if (p2 == null)
			return 1;
		else
		  return p1.CompareTo(p2);
	}
} 

private String[] _GetWord(String s1, ref int nWordNum1)
        {
            // Consecutive separators yield empty strings that count as words. "a  b" gives "a",
            // "", "b", and an empty input gives one empty word.
            string[] s = s1.Split(new char[] { ' ', '\n', '\t', '\r', '\v' });
    return s;
}
    }
}
