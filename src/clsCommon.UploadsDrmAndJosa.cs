/*
 * Checks the numbering of articles, and of the hang, ho, mok and dan items inside revised
 * articles, in a law XML document. It also rewrites bracketed tag strings and date strings, posts
 * text fields and files as multipart HTTP requests, and runs DRM encryption and decryption through
 * an external executable or a COM object. The rest marks or removes item nodes and picks Korean
 * particles from a word's last syllable. chkJoNumber hands each revised article to
 * checkHangHoNumber, and bulgiDt4Jun and commonDt read the string shape that bulgiDt produces. The
 * uploads report the server response through the shared clsDef.multiGianUrl or a ref string, and
 * encryption and decryption share startFsDrm, the per-site domain id and the fsdinit file under
 * clsDef.velvetixDrive. Many methods catch their own exceptions, show them through WMsg, and
 * return their input or false instead of throwing.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Net;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Net.Http;
using System.Collections.Specialized;

using WORKPACKAGERV3Lib;
using System.Web;

using iTextSharp.text.pdf;
using TXTextControl.DocumentServer.PDF;

namespace AlveLix
{
    public partial class clsCommon
    {
        /// <summary>
        /// Returns an empty string when the article numbering passes, otherwise one message for the
        /// first article that fails. It walks every jo element from getDocRoot(law) in document
        /// order and compares each counted article with the one counted before it. Only articles
        /// whose startcha equals clsDef.BookInfo.revCha are judged, but every counted article
        /// becomes the new reference. The scan stops at the first failure or at the first article
        /// whose parent is buchick or buchicklist.
        /// </summary>
        internal string chkJoNumber(string law)
        {
            doc_root rootInfo = getDocRoot(law);

            // The XPath takes all jo descendants, so articles nested under other parents come back
            // too; the parent check further down decides which of them count.
            String xPath = string.Format("{0}{1}", clsDef.descendant, clsDef.elem.jo);

            bool bErr = false;
            bool firstJo = true;
            string revTitle = string.Empty;
            bool bNormal = true;

            XmlNodeList joList = rootInfo.root.SelectNodes(xPath);

            // HJoNumber and HSubJoNumber hold the last counted article's contno and contsubno.
            // They start at 0, so a revised article counted first must be number 1.
            int HJoNumber = 0;
            int HSubJoNumber = 0;
            int cJoNumber = 0;
            int cSubJoNumber = 0;

            string rRet = string.Empty;

            // Each skip below leaves the reference numbers untouched, so the next counted article
            // is still compared with the last counted one.
            foreach (XmlNode cNode in joList )
            {

                //부칙이 시작되면 loop를 끝낸다.
                if (cNode.ParentNode.Name == clsDef.elem.buchick || cNode.ParentNode.Name == clsDef.elem.buchicklist)
                {
                    break;
                }

                // Only nodes whose endcha is "9999" are checked.
                if (cNode.GetAttVal(clsDef.attr.endcha, "") != "9999")
                    continue;


                // 그림 조.. 넘어간다.
                if (cNode.GetAttVal(clsDef.attr.img, "") == "Y")
                {
                    continue;
                }

                // 삭제된 경우.. 넘어간다.
                if (cNode.GetAttVal(clsDef.attr.curstate, "") == clsDef.stateVal.delete)
                    continue;

                // An article whose parent is not bon counts only if that parent's endcha is also
                // "9999".
                if (cNode.ParentNode != null)
                {
                    if (cNode.ParentNode.Name != clsDef.elem.bon)  // 장, 절, 관 밑 조. 조숫자 재설정 안한다.
                        if (cNode.ParentNode.GetAttVal(clsDef.attr.endcha, "") != "9999")
                            continue;
                }

                // A missing contno or contsubno reads as "0". A non-numeric value ends the scan
                // with the number error for this article.
                string chkContNo = cNode.GetAttVal(clsDef.attr.contno, "0");
                string chkContSubNo = cNode.GetAttVal(clsDef.attr.contsubno, "0");
                try
                {
                    cJoNumber = Convert.ToInt32(chkContNo);
                    cSubJoNumber = Convert.ToInt32(chkContSubNo);
                } 
                catch
                {
                    rRet = string.Format("{0}번호가 잘못 되었습니다.", contTitle(cNode, false));
                    bErr = true;
                    break;
                }
                // A revised node with the same number as the previous article is a branch article.
                // After a plain article (sub 0) its sub-number must be 2, and after a branch it
                // must be one more. Example: 5 then 5-2 passes, 5-2 then 5-3 passes, and 5 then
                // 5-3 fails.
                if (HJoNumber ==cJoNumber &&  cNode.GetAttVal(clsDef.attr.startcha, "") == clsDef.BookInfo.revCha)//현행이 아닌 것만 
                {  // 조번호 스페스

                    if (HSubJoNumber == 0 )
                    {
                        if (cSubJoNumber != 2)
                        {
                            rRet = string.Format("{0}번호가 잘못 되었습니다.", contTitle(cNode, false));
                            bErr = true;
                            break;
                        }
                    }
                    else
                    {
                        if (HSubJoNumber + 1 != cSubJoNumber&& cNode.GetAttVal(clsDef.attr.startcha, "") == clsDef.BookInfo.revCha) //현행이 아닌 것만 
                        {
                            rRet = string.Format("{0}번호가 잘못 되었습니다.", contTitle(cNode, false));
                            bErr = true;
                            break;
                        }
                    }
                }
                else
                {
                    // A new number must be exactly one more than the last. Example: after 5 or
                    // 5-3, 6 passes and 7 fails. The sub-number of the new article is not looked
                    // at in this branch.
                    if (HJoNumber + 1 != cJoNumber && cNode.GetAttVal(clsDef.attr.startcha, "") == clsDef.BookInfo.revCha) //현행이 아닌 것만 
                    {
                        rRet = string.Format("{0}번호가 잘못 되었습니다.", contTitle(cNode, false));
                        bErr = true;
                        XmlNode tmpNode = cNode.PreviousSibling;
                        break;
                    }
                }

                //조안의 항호목단 번호 체크
                if (cNode.GetAttVal(clsDef.attr.startcha, "") == clsDef.BookInfo.revCha)
                {
                    string sRetHang = checkHangHoNumber(cNode);
                    if (sRetHang != string.Empty)
                    {
                        rRet = rRet + contTitle(cNode, false) + "\r" + sRetHang;
                        bErr = true;
                        break;
                    }
                
                }                


                // These are updated for every counted article, revised or not, so each revised
                // article is compared with its immediate counted predecessor.
                HSubJoNumber = cSubJoNumber;
                HJoNumber = cJoNumber;

            }

            if (bErr)
            {
                return rRet;
            }
            else
            {
                return  string.Empty;
            };

        }

        /// <summary>
        /// Returns one line per numbering break among the hang, ho, mok and dan elements in NewJo's
        /// subtree, or an empty string. nowNumber keeps the last number seen at each of four
        /// levels, indexed by the position of NodeHNAME's result in "항호목단". Any exception, such as
        /// a non-numeric contno, ends the scan quietly and returns the lines gathered so far.
        /// </summary>
        private string checkHangHoNumber(XmlNode NewJo)
        {

            string rStr = string.Empty;
            try
            {
                // XmlNodeReader yields the subtree in document order, so nested items come right
                // after the item that holds them.
                XmlNodeReader nr = new XmlNodeReader(NewJo);

                int[] nowNumber = new int[4];
                string sFindHStr = "항호목단";

                string oldstr = string.Empty;                                
                while (nr.Read())
                {
                    if (nr.NodeType != XmlNodeType.Element)
                        continue;

                    if (nr.Name.Equals(clsDef.elem.hang) || nr.Name.Equals(clsDef.elem.ho) || nr.Name.Equals(clsDef.elem.mok) || nr.Name.Equals(clsDef.elem.dan))
                    {
                        int nContno = Convert.ToInt32(getNodeAttVal(nr, "contno"));
                        string sSub = getNodeAttVal(nr, "contsubno");
                        int nContSubNo = 0;
                        // An empty contsubno counts as 0, which marks a plain item that must
                        // follow in sequence.
                        if (sSub != "") nContSubNo = Convert.ToInt32(sSub);
                        
                        string sNODENAME = NodeHNAME(nr.Name);
                        int sFindLocal = sFindHStr.IndexOf(sNODENAME);


                        // When the level changes, every deeper counter is reset, so a new hang
                        // restarts its ho, mok and dan at zero. Example: hang 1, ho 1, ho 2, hang
                        // 2, ho 1. At hang 2 the ho counter goes back to 0, so the second ho 1
                        // passes.
                        if (oldstr != sNODENAME)
                        {
                            for (int k = sFindLocal + 1; k < 4; k++)
                                nowNumber[k] = 0;
                        }

                        // A plain item must be one more than the last number at its level. An item
                        // with a nonzero contsubno is exempt from the check but still becomes the
                        // new last number.
                        if (nowNumber[sFindLocal] + 1 != nContno && nContSubNo == 0)
                        {
                            // The particle after the label is "가" after 호, which ends in a vowel,
                            // and "이" after the other three.
                            string sJ = "이";
                            if (sNODENAME.Equals("호")) sJ = "가";

                            // Mok numbers are printed through clsDef._sMok indexed by the number,
                            // with nowNumber[2] standing for the previous mok.
                            if (sNODENAME.Equals("목"))
                            {
                                rStr = rStr + sNODENAME + "번호오류 : " + clsDef._sMok[nowNumber[2]].ToString() + sNODENAME + " 다음에 " + clsDef._sMok[nContno].ToString() + sNODENAME + sJ + " 나왔습니다!\r\n";
                            }
                            else
                            {
                                rStr = rStr + sNODENAME + "번호오류 : " + nowNumber[sFindLocal].ToString() + sNODENAME + " 다음에 " + nContno.ToString() + sNODENAME + sJ + " 나왔습니다!\r\n";
                            }
                            

                        }
                        nowNumber[sFindLocal] = nContno;
                        oldstr = sNODENAME;
                    }
                }

            }
            catch { }
            return rStr;
        }

        /// <summary>
        /// Turns a tag string such as "[a][b]" into "[a, b]". Splitting on "][", "[" and "]" with
        /// empty entries removed means "a][b" and "[a]b" give the same pieces. Input with no text
        /// between brackets gives an empty string. On an exception, such as a null tag, the error
        /// is shown through WMsg and tag is returned.
        /// </summary>
        internal string sumShowTag(string tag)
        {
            try
            {
                if (tag == "") return "";

                string[] splitStr = { "][", "[", "]" };
                string[] sTags = tag.Split(splitStr, StringSplitOptions.RemoveEmptyEntries);
                string sRet = "[";
                int nloop = 0;
                foreach (string s in sTags)
                {
                    if (nloop == 0) sRet += s;
                    else sRet = sRet + ", " + s;

                    nloop++;
                }
                sRet += "]";

                if (sRet == "[]") sRet = string.Empty;


                return sRet;
            }
            catch (Exception Ex)
            {
                WMsg(Ex);
                return tag;
            }

        }

        /// <summary>
        /// Rebuilds the tag string without any tag that contains both sDt and "개정". Example:
        /// "[2013.03.04 개정][x]" with sDt "2013.03.04" gives "[x]". Kept tags are rewrapped one per
        /// bracket pair, so the output is normalized even when nothing is removed. An empty sDt
        /// returns tag untouched.
        /// </summary>
        internal string tagRemove4GaeJung(string tag, string sDt)
        {
            try
            {
                if (sDt == "") return tag;
                string[] splitStr = { "][", "[", "]" };
                string[] sTags = tag.Split(splitStr, StringSplitOptions.RemoveEmptyEntries);
                string sRet = string.Empty;
                int nloop = 0;
                foreach (string s in sTags)
                {
                    if ( s.Contains(sDt) && s.Contains("개정") ) continue;

                    sRet +=  string.Format("[{0}]", s);
                }


                return sRet;
            }
            catch (Exception Ex)
            {
                WMsg(Ex);
                return tag;
            }


        }

        /// <summary>
        /// Uses the same rebuild but drops only tags exactly equal to DeleteString. Example:
        /// "[ab][a]" minus "a" gives "[ab]".
        /// </summary>
        internal string tagRemove4GaeJungString(string tag, string DeleteString)
        {
            try
            {
                if (DeleteString == "") return tag;
                string[] splitStr = { "][", "[", "]" };
                string[] sTags = tag.Split(splitStr, StringSplitOptions.RemoveEmptyEntries);
                string sRet = string.Empty;
                int nloop = 0;
                foreach (string s in sTags)
                {
                    if (s == DeleteString) continue;

                    sRet += string.Format("[{0}]", s);
                }


                return sRet;
            }
            catch (Exception Ex)
            {
                WMsg(Ex);
                return tag;
            }


        }
        /// <summary>
        /// Uses the same rebuild and drops every tag that contains sRemovTag anywhere. Example:
        /// "[ab][c]" minus "a" gives "[c]".
        /// </summary>
        internal string tagRemove(string tag, string sRemovTag)
        {
            try
            {
                if (sRemovTag == "") return tag;

                string[] splitStr = { "][", "[", "]" };
                string[] sTags = tag.Split(splitStr, StringSplitOptions.RemoveEmptyEntries);
                string sRet = string.Empty;
                int nloop = 0;
                foreach (string s in sTags)
                {
                    if (s.Contains(sRemovTag))
                    {
                        continue;
                    }

                    sRet += string.Format("[{0}]", s);
                    
                }

                
                return sRet;
            }
            catch (Exception Ex)
            {
                WMsg(Ex);
                return tag;
            }

        }

        /// <summary>
        /// Returns the date with 1915 subtracted from its year, as year.MM.dd with the year
        /// unpadded. Example: "20130304" becomes "2013.03.04", is parsed, and returns "98.03.04".
        /// Input shorter than 8 characters is reported and returned as is, and any parse failure
        /// returns the input silently.
        /// </summary>
        internal string wonDt(string revTagDt)
        {
            try
            {
                string sWonSilHaengDt = revTagDt;
                if (sWonSilHaengDt.Length < 8)
                {
                    WMsg(revTagDt + "\r\r날짜가 잘못되었습니다.\r\r관리자에게 문의하세요!", "wonDt");
                    return revTagDt;
                }
                // Eight characters with no "-" or "." are split by position into year, month and
                // day. Strings that already have separators go to Convert.ToDateTime as they are,
                // so how they are read depends on the current culture.
                if (sWonSilHaengDt.IndexOf("-") < 0 && sWonSilHaengDt.IndexOf(".") < 0)  //날짜형식이 아닌 20130304형식
                {
                    sWonSilHaengDt = string.Format("{0}.{1}.{2}", sWonSilHaengDt.Substring(0, 4), sWonSilHaengDt.Substring(4, 2), sWonSilHaengDt.Substring(6, 2));
                }
                DateTime WonDate = Convert.ToDateTime(sWonSilHaengDt).AddYears(-1915);

                string sRetVal = string.Format("{0}.{1}.{2}", WonDate.Year.ToString(), WonDate.Month.ToString().PadLeft(2, '0'), WonDate.Day.ToString().PadLeft(2, '0'));
                return sRetVal;
            }
            catch
            {
                return revTagDt;
            }
        }

        /// <summary>
        /// Follows the same steps as wonDt but adds 544 years, so "20130304" gives "2557.03.04".
        /// Its short-input message is also titled "wonDt".
        /// </summary>
        internal string budDt(string revTagDt)
        {
            try
            {
                string sWonSilHaengDt = revTagDt;
                if (sWonSilHaengDt.Length < 8)
                {
                    WMsg(revTagDt + "\r\r날짜가 잘못되었습니다.\r\r관리자에게 문의하세요!", "wonDt");
                    return revTagDt;
                }
                if (sWonSilHaengDt.IndexOf("-") < 0 && sWonSilHaengDt.IndexOf(".") < 0)  //날짜형식이 아닌 20130304형식
                {
                    sWonSilHaengDt = string.Format("{0}.{1}.{2}", sWonSilHaengDt.Substring(0, 4), sWonSilHaengDt.Substring(4, 2), sWonSilHaengDt.Substring(6, 2));
                }

                DateTime WonDate = Convert.ToDateTime(sWonSilHaengDt).AddYears(544);

                string sRetVal = string.Format("{0}.{1}.{2}", WonDate.Year.ToString(), WonDate.Month.ToString().PadLeft(2, '0'), WonDate.Day.ToString().PadLeft(2, '0'));
                return sRetVal;
            }
            catch
            {
                return revTagDt;
            }
        }
        /// <summary>
        /// Prefixes "불기 " and the year plus 544, keeps the written year in parentheses and leaves
        /// the rest of the string as is. Example: "2013.03.04" gives "불기 2557(2013).03.04", and
        /// "2013-03-04" gives "불기 2557(2013)-03-04". Dashes are turned into dots for the work and
        /// every dot back into a dash at the end. Input with no "." after that step throws in
        /// Substring and is returned unchanged.
        /// </summary>
        internal string bulgiDt(string revTagDt)
        {
            try
            {
                bool bPoint = false;
                if (revTagDt.IndexOf("-") > 0)
                {
                    bPoint = true;
                    revTagDt = revTagDt.Replace("-", ".");
                }

                int bonggi = 544;
                string strYear = revTagDt.Substring(0, revTagDt.IndexOf("."));
                string strRemain = revTagDt.Substring(revTagDt.IndexOf("."));

                // Two-digit years that start with 0 or 1 are read as 20xx and the rest as 19xx:
                // "13" becomes 2013 and "98" becomes 1998.
                if (strYear.Length == 2)
                {

                    if (strYear.StartsWith("0") || strYear.StartsWith("1")) strYear = "20" + strYear;
                    else strYear = "19" + strYear;
                }

                int nYear = System.Convert.ToInt32(strYear);
                if (bPoint)
                {
                    return string.Format("불기 {0}({1}){2}", (nYear + bonggi).ToString(), strYear, strRemain).Replace(".", "-");
                }
                return string.Format("불기 {0}({1}){2}", (nYear + bonggi).ToString(), strYear, strRemain);
            }
            catch
            {
                return revTagDt;
            }
        }

        /// <summary>
        /// Turns the dashed output of bulgiDt into year, month and day words: "2013-03-04" gives
        /// "불기 2557(2013)년 03월 04일". Dotted input leaves no dash to split on, so s[1] throws and
        /// the input is returned unchanged.
        /// </summary>
        internal string bulgiDt4Jun(string revTagDt)
        {
            try
            {
                
                string SRet = bulgiDt(revTagDt);
                string[] splitStr = { "-" };
                string[] s = SRet.Split(splitStr, StringSplitOptions.RemoveEmptyEntries);

                return string.Format("{0}년 {1}월 {2}일",s[0],s[1],s[2]);

                
            }
            catch
            {
                return revTagDt;
            }
        }
        /// <summary>
        /// Takes the year from inside the parentheses plus the month and day after it. Example: "불기
        /// 2557(2013)-03-04" splits into "불기 2557", "2013", "03" and "04" and gives "2013-03-04".
        /// Without "(" the input comes back unchanged. A shape with fewer pieces throws and is also
        /// returned as is.
        /// </summary>
        internal string commonDt(string revTagDt)
        {
            try
            {
                int ix = revTagDt.IndexOf("(");
                if (ix < 0) return revTagDt;

                string[] splitStr = { "(", ")", "-" };
                string[] s = revTagDt.Split(splitStr, StringSplitOptions.RemoveEmptyEntries);
                string sRetVal = string.Format("{0}-{1}-{2}", s[1], s[2], s[3]);
                return sRetVal;
            }
            catch
            {
                return revTagDt;
            }
        }

        /// <summary>
        /// Posts dataContents as a text part named dataContentsNaem, plus each file in sFiles as a
        /// part named "file" and its array index. It then blocks the calling thread until the
        /// response arrives. On status 200 it stores the trimmed body in clsDef.multiGianUrl and
        /// returns true. Any other status, or an exception such as a file that cannot be opened, is
        /// shown and returns false. clsDef.multiGianUrl is cleared first, so it is empty after
        /// every failure.
        /// </summary>
        internal bool saveFilesByMultiPart(string weblinkUrl, string[] sFiles, string dataContentsNaem, string dataContents)
        {
            HttpClient client = null;
            MultipartFormDataContent multiPartContent = null;
            try
            {   
                clsDef.multiGianUrl = string.Empty;

                // The URL "test" skips the request and reports success with multiGianUrl left
                // empty.
                if (weblinkUrl == "test") {
                    return true;                
                }
                client = new HttpClient();
                multiPartContent = new MultipartFormDataContent();

                multiPartContent.Add(new StringContent(dataContents), dataContentsNaem);

                // Part names use the array index, so skipped entries leave gaps: {"a", "", "b"}
                // sends file0 and file2. A null entry is not skipped and fails in File.Open, which
                // ends the upload with false.
                for (int ln = 0; ln < sFiles.Length; ln++)
                {
                    string path = sFiles[ln];
                    if (path == string.Empty) continue;

                    StreamContent streamContent = new StreamContent(File.Open(path, FileMode.Open));

                    streamContent.Headers.Add("Content-Type", "multipart/form-data");

                    if ( clsDef.site != clsDef.SiteList.WELDANEX)
                    {
                        // Every site except WELDANEX gets the full local path URL-encoded before it
                        // is used as the file name.
                        path = HttpUtility.UrlEncode(path);
                    }

                    string s = string.Format("form-data; name=\"file{0}\"; filename=\"{1}\"", ln.ToString(), path);
                    streamContent.Headers.Add("Content-Disposition", s);

                    multiPartContent.Add(streamContent, string.Format("file{0}", ln.ToString()), path);
                }

                HttpResponseMessage output = client.PostAsync(weblinkUrl, multiPartContent).Result;

                string sRetStr = output.Content.ReadAsStringAsync().Result;

                if (output.StatusCode != HttpStatusCode.OK)
                {
                    WMsg("saveFilesByMultiPart\r" + output.StatusCode.ToString(), "saveFilesByMultiPart");
                    return false;
                }

                // Only a 200 response reaches this assignment, so callers can read the trimmed
                // body from clsDef.multiGianUrl after true.
                clsDef.multiGianUrl = sRetStr.ToString().Trim();

                client.Dispose();
                return true;
            }
            catch (Exception Ex)
            {
                WMsg(Ex);
                return false;
            }
            finally
            {
                if (multiPartContent != null) multiPartContent.Dispose();
                if (client != null) client.Dispose();
            }

        }
        /// <summary>
        /// Performs the same upload as the four-argument saveFilesByMultiPart but has no "test"
        /// shortcut, skips null entries and always URL-encodes the path used as the filename. It
        /// returns nothing and reports errors only through WMsg. It does not clear
        /// clsDef.multiGianUrl first, so after a failure that field keeps whatever it held before.
        /// </summary>
        internal void saveFilesByMultiPart4한글파일명(string weblinkUrl, string[] sFiles, string dataContentsNaem, string dataContents)
        {
            HttpClient client = null;
            MultipartFormDataContent multiPartContent = null;
            try
            {
                client = new HttpClient();
                multiPartContent = new MultipartFormDataContent();

                multiPartContent.Add(new StringContent(dataContents), dataContentsNaem);

                for (int ln = 0; ln < sFiles.Length; ln++)
                {
                    string path = sFiles[ln];
                    if (path == string.Empty || path == null) continue;

                    StreamContent streamContent = new StreamContent(File.Open(path, FileMode.Open));

                    streamContent.Headers.Add("Content-Type", "multipart/form-data");

                    path = HttpUtility.UrlEncode(path);

                    string s = string.Format("form-data; name=\"file{0}\"; filename=\"{1}\"", ln.ToString(), path);
                    streamContent.Headers.Add("Content-Disposition", s);

                    multiPartContent.Add(streamContent, string.Format("file{0}", ln.ToString()), path);
                }

                HttpResponseMessage output = client.PostAsync(weblinkUrl, multiPartContent).Result;

                string sRetStr = output.Content.ReadAsStringAsync().Result;

                if (output.StatusCode != HttpStatusCode.OK)
                {
                    WMsg("saveFilesByMultiPart4한글파일명\r" + output.StatusCode.ToString(), "saveFilesByMultiPart4한글파일명");
                }
                else
                {
                    clsDef.multiGianUrl = sRetStr.ToString().Trim();
                }


            }
            catch (Exception Ex)
            {
                WMsg(Ex);
            }
            finally
            {
                if (multiPartContent != null) multiPartContent.Dispose();
                if (client != null) client.Dispose();
            }

        }


        /// <summary>
        /// This overload returns the trimmed response body through SRetStr instead of
        /// clsDef.multiGianUrl, and sends paths as filenames without URL encoding. It returns true
        /// only on status 200. SRetStr is set to empty on other statuses and is left as passed in
        /// after an early return or an exception.
        /// </summary>
        internal bool saveFilesByMultiPart(string weblinkUrl, string[] sFiles, string dataContentsNaem, string dataContents, ref string SRetStr)
        {
            bool bRet = false;
            string sQueryTxt = string.Empty;
            HttpClient client = null;
            MultipartFormDataContent multiPartContent = null;
            try
            {
                client = new HttpClient();
                string qqq = string.Empty;
                multiPartContent = new MultipartFormDataContent();

                multiPartContent.Add(new StringContent(dataContents), dataContentsNaem);

                for (int ln = 0; ln < sFiles.Length; ln++)
                {
                    try
                    {
                        string path = sFiles[ln];
                        if (path == string.Empty) continue;

                        StreamContent streamContent = new StreamContent(File.Open(path, FileMode.Open));

                        streamContent.Headers.Add("Content-Type", "multipart/form-data");

                        string s = string.Format("form-data; name=\"file{0}\"; filename=\"{1}\"", ln.ToString(), path);
                        streamContent.Headers.Add("Content-Disposition", s);


                        multiPartContent.Add(streamContent, string.Format("file{0}", ln.ToString()), path);
                    }
                    catch (Exception Ex)
                    {
                        // A file that cannot be opened ends the upload with false on every site but
                        // MIDELIX. On MIDELIX the file is left out and the post goes on.
                        if (clsDef.site != clsDef.SiteList.MIDELIX)
                        {
                            WMsg("saveFilesByMultiPart 7469\r" + Ex.ToString(), "saveFilesByMultiPart 7469");      
                            return bRet;
                        }
                        
                    }                    
                }

                // On MIDELIX the post goes ahead even when some or all files were left out, so the
                // server may receive only the text part.
                HttpResponseMessage output = client.PostAsync(weblinkUrl, multiPartContent).Result;

                string sRetStr = output.Content.ReadAsStringAsync().Result;

                if (output.StatusCode != HttpStatusCode.OK)
                {
                    WMsg("saveFilesByMultiPart 7479\r" + output.StatusCode.ToString(), "saveFilesByMultiPart 7479");
                    // When the first file's path contains "query.txt", its contents are read for
                    // the error message. They are decrypted with clsDef.PBEWithMD5AndDES_PassWord
                    // on BELRELIA or MELTERIX outside debug mode, or whenever
                    // clsDef.PBEWithMD5AndDES is set. A null first entry makes this check throw,
                    // which ends in the catch below.
                    if (sFiles[0].Contains("query.txt"))
                    {
                        sQueryTxt = readFile(sFiles[0]);
                        if ((clsDef.site == clsDef.SiteList.BELRELIA && !clsDef.debug) || (clsDef.site == clsDef.SiteList.MELTERIX && !clsDef.debug) || clsDef.PBEWithMD5AndDES)
                        {
                            sQueryTxt = PBEWithMD5AndDES.Decrypt(sQueryTxt, clsDef.PBEWithMD5AndDES_PassWord);
                        }
                    }
                    if (sQueryTxt != string.Empty) WMsg("sQueryTxt\r" + sQueryTxt, "saveFilesByMultiPart");
                    SRetStr = string.Empty;
                    bRet = false;
                }
                else
                {
                    bRet = true;
                    SRetStr = sRetStr.ToString().Trim();
                }


            }
            catch ( Exception Ex)
            {
                WMsg("saveFilesByMultiPart 7504\r" + Ex.ToString(), "saveFilesByMultiPart 7504");
            }
            finally
            {
                if (multiPartContent != null) multiPartContent.Dispose();
                if (client != null) client.Dispose();
            }
            return bRet;

        }
        /// <summary>
        /// This overload sends every key of nv as a text part before the files. For a key with
        /// several values, NameValueCollection.Get joins them with commas. A file that cannot be
        /// opened is reported and left out on every site, and the post goes on. The result is
        /// handled as in the dataContents overload, with the response body in SRetStr.
        /// </summary>
        internal bool saveFilesByMultiPart(string weblinkUrl, string[] sFiles, NameValueCollection nv, ref string SRetStr)
        {
            bool bRet = false;
            string sFileList = string.Empty;
            string sQueryTxt = string.Empty;
            HttpClient client = null;
            MultipartFormDataContent multiPartContent = null;
            try
            {
                client = new HttpClient();
                string qqq = string.Empty;
                multiPartContent = new MultipartFormDataContent();


                foreach (string nm in nv.AllKeys)
                {
                    string nmVal = nv.Get(nm);
                    multiPartContent.Add(new StringContent(nmVal), nm);
                }

                for (int ln = 0; ln < sFiles.Length; ln++)
                {
                    try
                    {
                        // Null and empty entries are skipped before File.Open, but their index is
                        // still used up, so later parts keep their array index in the name.
                        if (sFiles[ln] == null || sFiles[ln] == "") continue;
                        string path = sFiles[ln];
                        if (path == string.Empty) continue;

                        StreamContent streamContent = new StreamContent(File.Open(path, FileMode.Open));

                        streamContent.Headers.Add("Content-Type", "multipart/form-data");

                        string s = string.Format("form-data; name=\"file{0}\"; filename=\"{1}\"", ln.ToString(), path);
                        streamContent.Headers.Add("Content-Disposition", s);

                        multiPartContent.Add(streamContent, string.Format("file{0}", ln.ToString()), path);

                        // sFileList gathers only the paths already added, for the message shown
                        // when a later file fails.
                        sFileList = sFileList + "\r" + path;
                    }
                    catch ( Exception Ex)
                    {
                        WMsg("saveFilesByMultiPart 7536 sfileList=\r" + sFileList + "\r" + Ex.ToString(), "saveFilesByMultiPart 7536");
                    }                    
                }

                HttpResponseMessage output = client.PostAsync(weblinkUrl, multiPartContent).Result;

                string sRetStr = output.Content.ReadAsStringAsync().Result;

                if (output.StatusCode != HttpStatusCode.OK)
                {
                    WMsg("saveFilesByMultiPart 7545\r" + output.StatusCode.ToString(), "saveFilesByMultiPart 7545");
                    if (sFiles[0].Contains("query.txt"))
                    {
                        sQueryTxt = readFile(sFiles[0]);
                        // The decrypting sites here include KR as well as the two checked in the
                        // dataContents overload.
                        if ((clsDef.site == clsDef.SiteList.BELRELIA && !clsDef.debug) || (clsDef.site == clsDef.SiteList.KR && !clsDef.debug) || (clsDef.site == clsDef.SiteList.MELTERIX && !clsDef.debug) || clsDef.PBEWithMD5AndDES)
                        {
                            sQueryTxt = PBEWithMD5AndDES.Decrypt(sQueryTxt, clsDef.PBEWithMD5AndDES_PassWord);
                        }
                    }
                    
                    if (sQueryTxt != string.Empty)
                    {
                        // Program._fProc is hidden before each message box in this overload, here
                        // and in the catch.
                        Program._fProc.HideForm();
                        WMsg("sQueryTxt\r" + sQueryTxt, "saveFilesByMultiPart");
                    }
                    SRetStr = string.Empty;
                    bRet = false;
                }
                else
                {
                    bRet = true;
                    SRetStr = sRetStr.ToString().Trim();
                }
            }
            catch ( Exception Ex)
            {
                Program._fProc.HideForm();
                WMsg("saveFilesByMultiPart 7560\r" + Ex.ToString(), "saveFilesByMultiPart 7560");
            }
            finally
            {
                if (multiPartContent != null) multiPartContent.Dispose();
                if (client != null) client.Dispose();
            }
            return bRet;   
        }

        

        internal static void doEvents()
        {

            if (clsDef.downLoad || clsDef.NH ) return;

        }        

        
        /// <summary>
        /// Launches sExeFileName with args and waits for it to finish, polling WaitForExit once a
        /// second and refreshing the process between polls. A missing or zero-byte executable, or a
        /// failed start, is only reported. The wait loop then runs on a process that never started,
        /// and HasExited throws InvalidOperationException to the caller.
        /// </summary>
        private void startFsDrm(string sExeFileName, string args)
        {
            Process oProcess = new Process();
            oProcess.StartInfo.FileName = sExeFileName;
            oProcess.StartInfo.Arguments = args;

            oProcess.EnableRaisingEvents = true;

            FileInfo fi = new FileInfo(oProcess.StartInfo.FileName);
            if (fi.Exists && fi.Length > 0)
            {
                try
                {
                    oProcess.Start();
                }
                catch (Exception Ex)
                {
                    WMsg("암호화 프로그램을 실행 할 수 없습니다!\r" + Ex.ToString(), "startProcess");
                }
            }
            else
            {
                WMsg("암호화 프로그램을 실행 할 수 없습니다!\r\r파일사이즈가 0 이거나 파일이 없습니다." , "startLkrms5");
            }

            do
            {
                if (!oProcess.HasExited) 
                {
                    oProcess.Refresh();
                }
            } while (!oProcess.WaitForExit(1000));

        }

        internal void encryption2(string strOrgFilePath)
        {
        }

        // FS DRM Admin 프로그램의 위치를 구하여
        // 명령어 인수를 이용하여 암호화 실행
        internal void encryption(string strOrgFilePath)
        {
            // Encrypts strOrgFilePath on ZENTENIA and PELTENEX and does nothing on other sites or
            // for an empty path. The file is first copied to TmpPath under a name from GetRandomId
            // with the same extension, and the original is deleted. The tool then reads the copy.
            // On ZENTENIA it writes back to the original path, and if no file is there afterwards
            // the copy is put back so the plain file is not lost.
            try
            {
                string encrypId = "";
                // The domain id chosen here is passed to both the executable and the COM object
                // below.
                if (clsDef.site == clsDef.SiteList.ZENTENIA)
                {
                    encrypId = "DRM_DOMAIN_ID_1";
                }
                else if (clsDef.site == clsDef.SiteList.PELTENEX)
                {
                    encrypId = "DRM_DOMAIN_ID_2";
                }
                else
                {
                    return;
                }

                if (strOrgFilePath == string.Empty) return;
                FileInfo fi = new FileInfo(strOrgFilePath);
                string sTmpPath = createFolder("TmpPath");
                string s = GetRandomId();
                string strEncFile = string.Format("{0}\\{1}{2}", sTmpPath, s, fi.Extension);
                string Org = strOrgFilePath;
                // The copy overwrites any file of the same name. A failed delete of the original
                // is ignored, and the steps go on with the original still in place.
                File.Copy(strOrgFilePath, strEncFile, true);

                try
                {
                    File.Delete(strOrgFilePath);
                }
                catch {  }

                string strInitFileName = string.Format("{0}\\velvetix\\exe\\fsdinit", clsDef.velvetixDrive);

                if ( clsDef.site == clsDef.SiteList.ZENTENIA)
                { 
                    try
                    {
                        string YN = "Y";
                        string args = string.Format("{0} \"{1}\"  \"{2}\"  \"{3}\"", encrypId, strEncFile, strOrgFilePath, "Y");

                        // Argument order for the tool: the flag "Y", the init file, the domain id,
                        // the source (the temp copy), the destination (the original path), then
                        // "N". decryption uses the same order with "N" as the first flag.
                        args = string.Format("{0} \"{1}\"  \"{2}\"  \"{3}\" \"{4}\" \"{5}\"", YN, strInitFileName, encrypId, strEncFile, strOrgFilePath, "N");

                        startFsDrm(string.Format("{0}\\velvetix\\exe\\FsDrm64.exe", clsDef.velvetixDrive), args);
                    }
                    catch
                    {                        
                    }
                    // Any failure of the tool, including an exception swallowed above, ends here.
                    // On this site the temp copy is not deleted and stays in TmpPath.
                    if (!File.Exists(strOrgFilePath)) File.Copy(strEncFile, strOrgFilePath, true);
                    return;
                }

                // PELTENEX encrypts through this COM object instead of the executable. The
                // packaged output goes to a drm2 file in the content tmp folder, not back to the
                // original path.
                WORKPACKAGERV3Lib.WorkPackagerADK wp = (WorkPackagerADK)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("A1F07262-DF30-4E93-9E93-63A3D50C991F")));
                int retValue = 0;
                bool bPacked = false;
                string s1 = createFolder(string.Format("{0}\\velvetix\\exe\\content\\tmp", clsDef.velvetixDrive));


                // The output name is "drm2" plus the same random id and the original extension,
                // inside the content\tmp folder under clsDef.velvetixDrive.
                s1 = string.Format("{0}\\drm2{1}{2}", s1, s, fi.Extension);
                if (clsDef.debug) WMsg(s1,"암호화파일");
                try
                {
                    // A GetFileType result of 29 is taken as a plain file and an IsSupportFile
                    // result of 0 as a supported extension. Any other value is shown with its
                    // code, and nothing is packaged.
                    retValue = wp.GetFileType(strEncFile);
                    if (retValue == 29)
                    { //일반 파일
                        retValue = wp.IsSupportFile(strInitFileName, encrypId, strEncFile);
                        if (retValue == 0)
                        { //지원확장자
                            wp.OverwriteFlag = 1;
                            // OverwriteFlag is set to 1 before packaging, and success is judged
                            // only by LastErrorNum being 0.
                            wp.DoPackagingFsn2(strInitFileName, encrypId, strEncFile, Org, s1, "admin", "관리자", "test", "아무개", "001", "팀_1", "test", "아무개", "001", "팀_1", "1");

                            if (wp.LastErrorNum == 0)
                            {
                                bPacked = true;
                            }
                            else
                            { //실패
                                if (clsDef.debug) WMsg("실패! : " + wp.LastErrorStr + "[" + wp.LastErrorNum.ToString() + "]");
                            }
                        }
                        else
                        {
                            WMsg("지원 확장자가 아닌경우 암호화 불가능 합니다.[" + retValue + "]");
                        }
                    }
                    else
                    {
                        WMsg("일반 파일이 아닌경우 암호화 불가능 합니다.[" + retValue + "]");
                    }

                    // When packaging did not succeed, the temp copy is put back at the original
                    // path. The temp copy is then deleted either way, so after success the
                    // packaged file at s1 is the result.
                    if (!bPacked && !File.Exists(strOrgFilePath)) File.Copy(strEncFile, strOrgFilePath, true);

                    try
                    {                        
                        File.Delete(strEncFile);
                    }
                    catch { }
                }
                catch 
                {
                    // The catch repeats the same restore and cleanup and shows the error from the
                    // COM object.
                    WMsg("오류! : " + wp.LastErrorStr + "[" + wp.LastErrorNum.ToString() + "]", "encryption");
                    if (!bPacked && !File.Exists(strOrgFilePath)) File.Copy(strEncFile, strOrgFilePath, true);
                    try
                    {
                        File.Delete(strEncFile);
                    }
                    catch { }
                }
            }
            catch (Exception Ex)
            {
                WMsg(Ex.ToString(), "encryption");
            }
        }
        /// <summary>
        /// Runs the DRM tool with "N" in the first argument to decrypt strOrgFilePath into
        /// strDecFile. It does nothing on sites other than ZENTENIA and PELTENEX.
        /// </summary>
        internal void decryption(string strOrgFilePath, string strDecFile)
        {
            try
            {
                string YN = "N";

                string strInitFileName = string.Format("{0}\\velvetix\\exe\\fsdinit", clsDef.velvetixDrive);
                string encrypId = "";

                if (clsDef.site == clsDef.SiteList.ZENTENIA)
                {
                    encrypId = "DRM_DOMAIN_ID_1";
                }
                else if (clsDef.site == clsDef.SiteList.PELTENEX)
                {
                    encrypId = "DRM_DOMAIN_ID_2";
                }
                else
                {
                    return;
                }

                // The flag "N" comes first, then the same order as in encryption: init file,
                // domain id, source, destination and "N". startFsDrm waits for the tool to exit,
                // and an exception from it is shown with the title "encryption".
                string args = string.Format("{0} \"{1}\"  \"{2}\"  \"{3}\" \"{4}\" \"{5}\"", YN, strInitFileName, encrypId, strOrgFilePath, strDecFile, "N");
                
               startFsDrm(string.Format("{0}\\velvetix\\exe\\FsDrm64.exe", clsDef.velvetixDrive), args);
            }
            catch (Exception Ex)
            {
                WMsg(Ex.ToString(), "encryption");
            }
        }


        /// <summary>
        /// Walks node and all its descendants. Each hang, ho, mok or dan element whose gbn is "add"
        /// is removed from its parent. Every other such element gets gbn set to mark, and the
        /// attribute is created when absent. Other nodes are only descended into.
        /// </summary>
        internal void delMarkChildnode(XmlNode node, string mark)
        {
            if (node.NodeType == XmlNodeType.Element && (node.Name.Equals("hang") || node.Name.Equals("ho") || node.Name.Equals("mok")  || node.Name.Equals("dan")))
            {
                if (node.Attributes["gbn"] != null && node.Attributes["gbn"].Value.ToString().Equals("add"))
                {
                    // Removing the node breaks its link to the next sibling, so the loop below
                    // reads each next sibling before recursing.
                    node.ParentNode.RemoveChild(node);
                }
                else
                {

                    
                    if (node.Attributes["gbn"] != null)
                    {
                        node.Attributes["gbn"].Value = mark;
                    }
                    else
                    {
                        XmlAttribute createAttr = node.OwnerDocument.CreateAttribute("gbn");
                        createAttr.Value = mark;
                        node.Attributes.SetNamedItem(createAttr);
                        
                    }
                    
                }
            }
            // This runs for removed elements too, so their children are then marked inside the
            // detached subtree rather than in the document.
            XmlNode  child = node.FirstChild;
            XmlNode  nextChild;
            for (; child != null; child = nextChild)
            {
                nextChild = child.NextSibling;
                delMarkChildnode(child, mark);
            }
        }

        
        /// <summary>
        /// Returns the particle for the last character of str. With start it gives "는" or "은",
        /// otherwise "로" or "으로"; empty input gives an empty string, and non-Hangul gives the
        /// vowel-final form.
        /// </summary>
        public string getJosa4jueo(string str, bool start)
        {
            // An empty string returns early, so the Substring on the last character below always
            // has one to read.
            if (str.Equals(string.Empty)) return string.Empty;

            int StructCode, JongsungIndex, BunjaEndCode, JaEndCode;
            string LastWord = str.Substring(str.Length-1);
            char cs = Convert.ToChar(LastWord);
            StructCode = Convert.ToInt32(Convert.ToChar(str.Substring(str.Length - 1)));

            #region /* 한글 유니코드 */
            /*
             완성된 한글은 44032 에서 시작하여 55203 에서 끝나며 다음과 같은 계산 방식으로
             초성, 중성, 종성 코드를 얻을 수 있다.
             
             CODE = 초성 * 588 + 중성 * 28 + 종성 + 44032;
             
             초성 = CODE / 588;
             중성 = CODE % 588 / 28;
             종성 = CODE % 588 % 28;
             
             이후 각 초성, 중성, 종성에 해당하는 코드로 글자를 조립하면 됨.
                 
             가
             588( 21 * 28 ) 씩 네 묶음 = 2,352
             28씩 21묶음 = 588
             28씩 21묶음에 처음 것으로 서른 한개 = 28
             가부터 한 자씩 간다.           
           
            */
            #endregion

            if (StructCode < 44032 || StructCode > 55203)
            {
                if (start) return "는";
                else return "로";
            }

            // The syllable's offset from 44032, taken mod 588 and then mod 28, is its
            // final-consonant index; this equals the offset mod 28 because 588 = 21 × 28. Third at
            // that index decides, with '0' meaning no final consonant. Example: 가 (44032) gives 0
            // and 강 (44053) gives 21.
            BunjaEndCode = StructCode - 44032;
            JongsungIndex = BunjaEndCode % 588;
            JaEndCode = JongsungIndex % 28;

            if (Third[JaEndCode] == '0') //종성이 없는 것
            {
                if (start) return "는";
                else return "로";
            }
            else
            {
                if (start) return "은";
                else return "으로";
            }
        }
        /// <summary>
        /// Returns "을" or "를" when start is true, otherwise "으로" or "로", for the last character of
        /// str. Digits and a few marks are decided first: "013678." take 을/으로 and "2459,\"'" take
        /// 를/로. So "제3" gives "을" and "제2" gives "를". Other non-Hangul characters take the
        /// vowel-final form, and Hangul syllables use Third as in getJosa4jueo. An empty string
        /// returns empty.
        /// </summary>
        public string getJosa(string str, bool start)  /*"을" or "를" or ...*/
        {
            #region keywords
            //을_를
            //은_는
            //와_과
            //이_가
            //으로_로  
            #endregion
            if (str.Equals(string.Empty)) return string.Empty;

            int StructCode, JongsungIndex, BunjaEndCode, JaEndCode;
            string LastWord = str.Substring(str.Length - 1);

            string chkString1 = "013678.";
            string chkString2 = "2459,\"'";

            if (start)
            {
                if (chkString1.Contains(LastWord)) return "을";
                if (chkString2.Contains(LastWord)) return "를";
            }
            else
            {
                if (chkString1.Contains(LastWord)) return "으로";
                if (chkString2.Contains(LastWord)) return "로";
            }

            char cs = Convert.ToChar(LastWord);
            StructCode = Convert.ToInt32(Convert.ToChar(str.Substring(str.Length - 1)));
            #region /* 한글 유니코드 */
            /*
             완성된 한글은 44032 에서 시작하여 55203 에서 끝나며 다음과 같은 계산 방식으로
             초성, 중성, 종성 코드를 얻을 수 있다.
             
             CODE = 초성 * 588 + 중성 * 28 + 종성 + 44032;
             
             초성 = CODE / 588;
             중성 = CODE % 588 / 28;
             종성 = CODE % 588 % 28;
             
             이후 각 초성, 중성, 종성에 해당하는 코드로 글자를 조립하면 됨.
                 
             가
             
             588( 21 * 28 ) 씩 네 묶음 = 2,352
             28씩 21묶음 = 588
             28씩 21묶음에 처음 것으로 서른 한개 = 28
             가부터 한 자씩 간다.           
           
            */
            #endregion

            if (StructCode < 44032 || StructCode > 55203)
            {
                if (start) return "를";
                else return "로";
            } 

            BunjaEndCode = StructCode - 44032;
            JongsungIndex = BunjaEndCode % 588;
            JaEndCode = JongsungIndex % 28;

            if (Third[JaEndCode] == '0') //종성이 없는 것
            {
                if (start) return "를";
                else return "로";
            }
            else
            {
                if (start) return "을";
                else return "으로";
            }        
        }

        /// <summary>
        /// Returns "이" or "가" when start is true, otherwise "으로" or "로", by the final consonant of
        /// the last syllable. Characters outside the syllable range return "를" when start is true
        /// and "로" otherwise. An empty string returns empty.
        /// </summary>
        public string getJosa은는이가(string str, bool start)
        {
            
            if (str.Equals(string.Empty)) return string.Empty;


            int StructCode, JongsungIndex, BunjaEndCode, JaEndCode;
            StructCode = Convert.ToInt32(Convert.ToChar(str.Substring(str.Length - 1)));

            #region /* 한글 유니코드 */
            /*
             완성된 한글은 44032 에서 시작하여 55203 에서 끝나며 다음과 같은 계산 방식으로
             초성, 중성, 종성 코드를 얻을 수 있다.
             
             CODE = 초성 * 588 + 중성 * 28 + 종성 + 44032;
             
             초성 = CODE / 588;
             중성 = CODE % 588 / 28;
             종성 = CODE % 588 % 28;
             
             이후 각 초성, 중성, 종성에 해당하는 코드로 글자를 조립하면 됨.
                 
             가
             
             588( 21 * 28 ) 씩 네 묶음 = 2,352
             28씩 21묶음 = 588
             28씩 21묶음에 처음 것으로 서른 한개 = 28
             가부터 한 자씩 간다.           
           
            */
            #endregion

            if (StructCode < 44032 || StructCode > 55203)
            {
                if (start) return "를";
                else return "로";
            }

            BunjaEndCode = StructCode - 44032;
            JongsungIndex = BunjaEndCode % 588;
            JaEndCode = JongsungIndex % 28;

            if (Third[JaEndCode] == '0') //종성이 없는 것
            {
                if (start) return "가";
                else return "로";
            }
            else
            {
                if (start) return "이";
                else return "으로";
            }        
        }

        /// <summary>
        /// Returns true for every character from 44032 through 55203, with or without a final
        /// consonant, and false for any other character.
        /// </summary>
        public bool getJosa(char chr)
        {
            #region keywords
            //을_를
            //은_는
            //와_과
            //이_가
            //으로_로  
            #endregion

            int StructCode, JongsungIndex, BunjaEndCode, JaEndCode;
            StructCode = Convert.ToInt32(chr);
            #region /* 한글 유니코드 */
            /*
             완성된 한글은 44032 에서 시작하여 55203 에서 끝나며 다음과 같은 계산 방식으로
             초성, 중성, 종성 코드를 얻을 수 있다.
             
             CODE = 초성 * 588 + 중성 * 28 + 종성 + 44032;
             
             초성 = CODE / 588;
             중성 = CODE % 588 / 28;
             종성 = CODE % 588 % 28;
             
             이후 각 초성, 중성, 종성에 해당하는 코드로 글자를 조립하면 됨.
                 
             가
             
             588( 21 * 28 ) 씩 네 묶음 = 2,352
             28씩 21묶음 = 588
             28씩 21묶음에 처음 것으로 서른 한개 = 28
             가부터 한 자씩 간다.           
           
            */
            #endregion

            if (StructCode < 44032 || StructCode > 55203)
            {
                return false;
            }

            BunjaEndCode = StructCode - 44032;
            JongsungIndex = BunjaEndCode % 588;
            JaEndCode = JongsungIndex % 28;

            if (Third[JaEndCode] == '0') //종성이 없는 것
            {
                return true;
            }
            else
            {
                return true;
            }        
        }              
        
        /// <summary>
        /// Returns an id from getID("ContID") and calls it once more if the first call throws. A
        /// second failure propagates to the caller. encryption uses the id to name its temp files.
        /// </summary>
        internal string GetRandomId()
        {
            try
            {
                return getID("ContID");
            }
            catch (Exception)
            {
                return getID("ContID");
            }            
        }

        /// <summary>
        /// Returns the title of the hisitem whose revcha equals clsDef.curCha in the given XML.
        /// When no such item exists, its title is empty, or anything throws,
        /// clsDef.BookInfo.lawTitle is returned instead.
        /// </summary>
        internal string GetBTitle(string XML)
        {
            try
            {
                doc_root rootInfo = getDocRoot(XML);

                string a = string.Format("{0}{1}[@revcha='{2}']", clsDef.descendant, clsDef.elem.hisitem, clsDef.curCha);

                XmlNode h = rootInfo.root.SelectSingleNode(a);

                if (h != null && h.GetAttVal(clsDef.hisItemAttr.title, "") != "")  //법령이구나
                {
                    return getNodeAttVal(h, clsDef.hisItemAttr.title);
                }
                return clsDef.BookInfo.lawTitle;
            }
            catch { return clsDef.BookInfo.lawTitle; }
        }
    }    


}
