/*
 * These clsCommon helpers cover five jobs: merging bracketed tag text, reformatting dotted dates,
 * serializing and searching XML trees, and turning tables and images in markup into numbered
 * "@@n##" placeholders. The remaining helpers rewrite red-underline span markup, add
 * comparison-table sibling elements to cont nodes, and do a few file and network tasks.
 * imageToSharp runs tablePattern and then imagePattern, and both feed patternProc. patternProc
 * shares the caller's nSerial counter and its dtTable, so placeholders keep counting up and
 * identical content reuses one row. Local image sources found along the way are uploaded through
 * imageFileUpload. addCont_ToGaeJungXml walks a tree with addCont_ToGaeJungXml_re, which gets its
 * text from getCont_string, and then serializes the owning document.
 */
using System;
using System.Net;
using System.Xml;
using System.IO;
using System.Data;
using System.Text;
using System.Xml.Xsl;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml.XPath;
using TXTextControl;
using System.Security.Policy;

namespace AlveLix
{
    public partial class clsCommon
    {
        /// <summary>
        /// 입력된 2개의 태그값을 기준으로 다른 값 있으면 ',' 연결시켜 리턴
        /// </summary>
        /// <param name="oldTag"></param>
        /// <param name="newTag"></param>
        /// <returns></returns>
        internal string getSumTag(string oldTag, string newTag)
        {
            // The first and last characters of oldTag are taken as its brackets, and the first
            // word of newTag (the text before its first space) as a label. Example: oldTag "<A x>"
            // and newTag "A y" give brackets "<" and ">", old text "A x" and label "A". The label
            // is already present, so newTag becomes "y", and because "A x" does not contain "y"
            // the result is "<A x,y>".
            string rStr = string.Empty;

            // Preconditions: oldTag must have at least one character, and newTag must contain a
            // space, otherwise a Substring call throws.
            string startBrace = oldTag.Substring(0, 1);
            string endBrace = oldTag.Substring(oldTag.Length - 1);

            // Replace strips every occurrence of the two bracket characters, so any inside the
            // text go as well, not only the ones at the ends.
            oldTag = oldTag.Replace(startBrace, "").Replace(endBrace, "").Trim();

            string addStr = newTag.Substring(0, newTag.IndexOf(" "));

            // Dropping a label the old tag already has keeps it from appearing twice; Replace
            // removes every occurrence of the label from newTag.
            if (oldTag.Contains(addStr)) newTag = newTag.Replace(addStr, "").Trim();

            // newTag is empty here when it held nothing but the label, so the old text is simply
            // bracketed again.
            if (newTag.Equals(""))
            {
                rStr = startBrace + oldTag + endBrace;
            }
            else
            {
                // Empty old text takes newTag whole, so the label stays in front. Otherwise the
                // duplicate test is a substring check, so a new value "1" counts as already
                // present in old text "12".
                if (oldTag == "")
                    rStr = startBrace + newTag + endBrace;
                else if (oldTag.Contains(newTag.Replace(addStr, "").Trim()))
                    rStr = startBrace + oldTag + endBrace;
                else
                    rStr = startBrace + oldTag + "," + newTag + endBrace;
            }

            return rStr;
        }

        /// <summary>
        /// 입력된 2개의 태그값을 기준으로 다른 값 있으면 ',' 연결시켜 리턴, 부칙인경우 대괄호 제거
        /// </summary>
        /// <param name="sOldTag"></param>
        /// <param name="sNewTag"></param>
        /// <returns></returns>
        internal string getSumTag4태그정리(string sOldTag, string sNewTag)
        {
            // 본조신설은 그대로 리턴.
            if (sNewTag.Contains("본조신설")) return sNewTag;

            // The brackets come from sOldTag but are stripped from both strings, so sNewTag may
            // arrive with or without them. Unlike getSumTag, entries here are joined with ", ",
            // comma plus space.
            string sResult = string.Empty;
            string startBrace = sOldTag.Substring(0, 1);
            string endBrace = sOldTag.Substring(sOldTag.Length - 1);

            sOldTag = sOldTag.Replace(startBrace, "").Replace(endBrace, "").Trim();
            sNewTag = sNewTag.Replace(startBrace, "").Replace(endBrace, "").Trim();

            // Example: old "[개정 A]" and new "[개정 B]" become "개정 A" and "B". "B" is not in the old
            // text, so the result is "[개정 A, B]"; a new "[개정 A]" would leave the old tag
            // unchanged.
            if (sOldTag.Contains("개정"))
                sNewTag = sNewTag.Replace("개정", "").Trim();

            if (sOldTag.Contains(sNewTag))
                sResult = startBrace + sOldTag + endBrace;
            else
                sResult = startBrace + sOldTag + ", " + sNewTag + endBrace;

            return sResult;
        }

        /// <summary>
        /// 일자 포맷변경
        /// </summary>
        /// <param name="strDate">2016. 6.30</param>
        /// <param name="formatStr">..</param>
        /// <returns>2016\06\30</returns>
        internal string dateFormat(string strDate, string formatStr)
        {
            // The string is split on "." with empty pieces dropped, and formatStr goes between the
            // pieces. A two-character first piece gets "19" in front, and the second and third
            // pieces are padded to two digits, so a piece "5" becomes "05". The first piece is
            // only trimmed, never padded.
            string rStr = string.Empty;
            try
            {
                string[] fieldDelimiter = { "." };
                string[] arrStr = strDate.Split(fieldDelimiter, System.StringSplitOptions.RemoveEmptyEntries);
                if (arrStr[0].Trim().Length == 2) arrStr[0] = "19" + arrStr[0].Trim();
                rStr = string.Format("{0}{3}{1}{3}{2}", arrStr[0].Trim(), arrStr[1].Trim().PadLeft(2, '0'), arrStr[2].Trim().PadLeft(2, '0'), formatStr);
            }
            catch { }

            return rStr;
        }

        /// <summary>
        /// 생성된 xml을 리턴
        /// </summary>
        /// <param name="xdoc"></param>
        /// <returns></returns>
        internal StringBuilder xmlDocToSB(XmlDocument xdoc)
        {
            // The document is written indented as UTF-8 into memory, then read back line by line.
            // Lines are appended without separators, so the result is one line that keeps the
            // indent spaces but has no line breaks.
            StringBuilder sb = new StringBuilder();
            try
            {
                MemoryStream ms = new System.IO.MemoryStream();
                XmlTextWriter xtw = new XmlTextWriter(ms, Encoding.UTF8);

                xtw.Formatting = Formatting.Indented;
                // WriteContentTo writes all of the document's child nodes, so an XML declaration
                // node in the document is included.
                xdoc.WriteContentTo(xtw);
                xtw.Flush();
                // Rewinding is required before reading back, since the writer leaves the stream
                // position at the end; the Seek below rewinds once more through the reader.
                ms.Position = 0;

                StreamReader sr = new StreamReader(ms);
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                while (sr.Peek() > -1)
                {
                    sb.Append(sr.ReadLine());
                }

                xtw.Close();
                xtw = null;
                ms.Close();
                sr.Close();
                ms.Dispose();
                sr.Dispose();
            }
            catch (Exception ex)
            {
                // On failure the builder is still returned, holding whatever had been appended
                // before the error, after the message goes to LogWrite and WMsg.
                string msg = "xmlDocToSB \r\r" + ex.ToString();
                LogWrite(msg);
                WMsg(msg, "xmlDocToSB");
            }

            return sb;
        }

        internal bool xmlNodeHasSubNo(XmlNode node)
        {
            // This is a depth-first search that stops at the first hit. An element other than "jo"
            // matches when its contsubno attribute is present and is neither "0" nor empty, or
            // when its contno value contains "의". A "jo" element is never tested itself, but its
            // descendants are.
            bool tf = false;

            if (node.NodeType == XmlNodeType.Element && !node.Name.Equals("jo"))
            {
                if (node.Attributes["contsubno"] != null && node.Attributes["contsubno"].Value.ToString() != "0" && node.Attributes["contsubno"].Value.ToString() != "")
                    return true;
                else if (getNodeAttVal(node, "contno").Contains("의"))
                    return true;
            }

            // Each child is searched in document order, and the break ends the walk as soon as one
            // subtree reports a match.
            for (XmlNode xNode = node.FirstChild; xNode != null; xNode = xNode.NextSibling)
            {
                tf = xmlNodeHasSubNo(xNode);
                if (tf) break;
            }

            return tf;
        }

        internal bool subNodeHasRevision(XmlNode node)
        {
            // A node counts as revised when its startcha equals clsDef.BookInfo.revCha. When
            // curstate contains clsDef.stateVal.delete, endcha is compared with revCha; otherwise
            // it is compared with clsDef.curCha. If none of these hold, the children are searched.
            bool tf = false;

            if ((getNodeAttVal(node, "startcha").Equals(clsDef.BookInfo.revCha)))
            {
                return true;
            }
            else
            {
                if ((getNodeAttVal(node, clsDef.attr.curstate).Contains(clsDef.stateVal.delete)))
                {
                    if ((getNodeAttVal(node, "endcha").Equals(clsDef.BookInfo.revCha)))
                    {
                        return true;
                    }
                }
                else
                {
                    if ((getNodeAttVal(node, "endcha").Equals(clsDef.curCha)))
                    {
                        return true;
                    }
                }

                // The loop condition ends the walk at the first child that fails
                // isJoesangTotElement or passes isZeroLevelTreeElement, so siblings after that
                // child are not examined at all, rather than that one child being skipped.
                for (XmlNode xNode = node.FirstChild; xNode != null && isJoesangTotElement(xNode.Name) && !isZeroLevelTreeElement(xNode.Name); xNode = xNode.NextSibling)
                {
                    tf = subNodeHasRevision(xNode);
                    if (tf) break;
                }
                return tf;
            }
        }

        internal bool subNodeHasRevision_2(XmlNode node)
        {
            // This runs the same child walk as subNodeHasRevision but never tests the node itself,
            // so only its descendants can make the result true.
            bool tf = false;

            for (XmlNode xNode = node.FirstChild; xNode != null && isJoesangTotElement(xNode.Name) && !isZeroLevelTreeElement(xNode.Name); xNode = xNode.NextSibling)
            {
                tf = subNodeHasRevision(xNode);
                if (tf) break;
            }

            return tf;
        }

        internal bool isImageIn(string strIn, ref string matchValue)
        {
            // The pattern finds the first placeholder of the form "@@", one to three digits, "##",
            // the shape patternProc writes. matchValue receives it, or "" when there is none.
            string captureRegex = @"@@\d{1,3}##";
            RegexOptions captureOption = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture;
            Match match_item = Regex.Match(strIn, captureRegex, captureOption);
            if (match_item.Success)
            {
                matchValue = match_item.Value;
                return true;
            }
            else
            {
                matchValue = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// table Pattern 찾아서 치환, image pattern 찾아서 치환
        /// </summary>
        /// <param name="strSearch"></param>
        /// <param name="dtTable"></param>
        /// <param name="nSerial"></param>
        /// <returns></returns>
        internal string imageToSharp(string strSearch, DataTable dtTable, ref int nSerial)
        {
            // Tables are handled first, so each whole table collapses into one placeholder before
            // imagePattern runs; imagePattern then only sees images outside tables. nSerial passes
            // through both calls, so numbering carries on from one to the next.
            string strResult = strSearch;
            try
            {
                strResult = tablePattern(strSearch, dtTable, ref nSerial);
                strResult = imagePattern(strResult, dtTable, ref nSerial);
            }
            catch (Exception ex)
            {
                WMsg(ex.ToString(), "imageToSharp");
            }

            return strResult;
        }

        internal string imagePattern(string strSearch, DataTable dtTable, ref int nSerial)
        {
            // Patterns run in this order: image tags written "<IMG", then those written "<image",
            // then literal "@@@" markers. patternProc matches ignoring case, so "<img" tags are
            // caught as well.
            string strResult = strSearch;
            string[] matchPattern = { "<IMG.*?>", "<image.*?>", "@@@" };
            return patternProc(strResult, matchPattern, dtTable, ref nSerial);
        }

        internal string tablePattern(string strSearch, DataTable dtTable, ref int nSerial)
        {
            string strResult = strSearch;

            string[] matchPattern = { "<IMG.*?>", "<image.*?>" };
            // imgProcInTable scans the whole text, not just table contents, and swaps each local
            // image source for getConfig("ImageURL") plus the uploaded file name.
            strResult = imgProcInTable(strSearch, matchPattern); // 테이블 안의 이미지 처리 -> 테이블이전에 IMG 붙음
            // The tag names are uppercased because IndexOf just below is case-sensitive. Only the
            // exact lowercase forms "<table" and "</table>" are changed.
            strResult = strResult.Replace("<table", "<TABLE").Replace("</table>", "</TABLE>");

            // INSERT(추가) 문서에 표가 없으면 그냥 내보냄.
            if (strResult.IndexOf("<TABLE") < 0) return strSearch;

            // Each lazy match runs from a "<TABLE" to the first "</TABLE>" after it.
            matchPattern = new string[] { "<TABLE.*?[\\s\\S]*?</TABLE>" };
            return patternProc(strResult, matchPattern, dtTable, ref nSerial);
        }

        internal string patternProc(string strSearch, string[] matchPattern, DataTable dtTable, ref int nSerial)
        {
            // Matches are always taken from the unmodified strSearch. Each one takes the next
            // serial, and its normalized content is looked up in dtTable through Rows.Find, which
            // needs a primary key on the table. A found row lends its "from" value as the
            // replacement; otherwise a new row is added, in column order, holding the salt flag,
            // the new placeholder and the content.
            string strResult = strSearch;
            for (int i = 0; i < matchPattern.Length; i++)
            {
                // Create a regular expression for the current index.
                RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture;

                // Get a MatchCollection that contains the Regex matches.
                MatchCollection match_list = Regex.Matches(strSearch, matchPattern[i], options);

                foreach (Match match_item in match_list)
                {
                    // Get the original text before changes.
                    string imatchStr = match_item.Value;
                    // A "@@@" marker is stored as "<a5b5/>", but the text replaced in the result
                    // is still the "@@@" that was matched.
                    if (imatchStr.Equals("@@@")) imatchStr = "<a5b5/>";
                    // The serial goes up before the lookup, so a duplicate still uses a number.
                    // With nSerial 4 and two identical images, the first becomes "@@5##" in a new
                    // row. The second takes 6, finds that row and would map to "@@5##", but the
                    // first Replace has already rewritten both copies.
                    nSerial = nSerial + 1;

                    string sValue = "@@" + nSerial.ToString() + "##";

                    // Modify the original text.
                    string modify = string.Empty;
                    string salt = "";
                    if (matchPattern[i].Contains("</TABLE>"))
                    {
                        // A table is kept inside a CDATA section within a <table> element, with
                        // non-breaking spaces removed. The salt column is "Y" for tables, "N" for
                        // images and "" for other patterns.
                        modify = string.Format("<table><![CDATA[\r{0}\r]]></table>", imatchStr.Replace("\u00A0", ""));
                        salt = "Y";
                    }
                    else if (matchPattern[i].Contains("IMG") || matchPattern[i].Contains("image"))
                    {
                        salt = "N";
                        modify = imatchStr;

                        string imgSrc = extract_Imgsrc(imatchStr);

                        bool bUpload = true;
                        if (!imgSrc.StartsWith("data:image"))
                        {
                            if (bUpload && !imgSrc.Contains("http://") && !imgSrc.Contains("https://"))
                            {
                                string tFl = imgSrc;
                                if (tFl.Contains("file:///"))
                                {
                                    tFl = tFl.Replace("file:///", "").Replace("/", "\\");
                                }
                                // If the upload does not succeed, imageFileUpload returns the
                                // local path or "", and that value is written into the tag.
                                string sFile = imageFileUpload(tFl);
                                modify = imatchStr.Replace(imgSrc, sFile);
                            }
                            else
                            {
                                // modify still equals imatchStr at this point, so this extracts
                                // the same source as imgSrc. A source ending in "/x/y.png" is
                                // reduced to "y.png".
                                string sFile = extract_Imgsrc(modify);
                                sFile = sFile.Substring(sFile.LastIndexOf("/") + 1);
                                modify = imatchStr.Replace(imgSrc, sFile);
                            }
                        }
                    }
                    else
                    {
                        modify = imatchStr;
                    }

                    // Removing the space between adjacent tags normalizes the content, so items
                    // that differ only in that space share one row.
                    modify = modify.Replace("> <", "><");

                    DataRow drFind = dtTable.Rows.Find(modify);
                    if (drFind != null)
                    {
                        sValue = drFind["from"].ToString();
                    }
                    else
                    {
                        dtTable.Rows.Add(new object[] { salt, sValue, modify });

                    }

                    // Set the new text for the value.
                    strResult = strResult.Replace(match_item.Value, sValue);
                }
            }

            return strResult;
        }

        internal string imgProcInTable(string strSearch, string[] matchPattern)
        {
            // Local image sources are uploaded the same way as in patternProc, but here no
            // placeholder is created. Every occurrence of the source string, inside or outside a
            // tag, is replaced with getConfig("ImageURL") followed by the uploaded name. Each
            // match triggers its own upload, even when the same path appears twice.
            string strResult = strSearch;
            for (int i = 0; i < matchPattern.Length; i++)
            {
                // Create a regular expression for the current index.
                RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture;

                // Get a MatchCollection that contains the Regex matches.
                MatchCollection match_list = Regex.Matches(strSearch, matchPattern[i], options);

                foreach (Match match_item in match_list)
                {
                    // Get the original text before changes.
                    string imatchStr = match_item.Value;

                    string imgSrc = extract_Imgsrc(imatchStr);
                    if (!imgSrc.StartsWith("data:image") && !imgSrc.Contains("http://") && !imgSrc.Contains("https://"))
                    {
                        string tFl = imgSrc;
                        if (tFl.Contains("file:///"))
                        {
                            tFl = tFl.Replace("file:///", "").Replace("/", "\\");
                        }
                        string sFile = imageFileUpload(tFl);
                        string imgURL = getConfig("ImageURL") + sFile;
                        strResult = strResult.Replace(imgSrc, imgURL);

                    }
                }
            }

            return strResult;
        }

        internal string replaceColorTag(string sColor, bool Tag, bool Clear)
        {
            // Red-underline span openings in three encodings (double-escaped "&amp;lt;", escaped
            // "&lt;" and raw) become one form: an HTML span when Tag is set,
            // "$$REDSTART$$"/"$$REDEND$$" markers when it is not, or nothing when Clear leaves t0
            // and t1 empty. Every closing span in those encodings is replaced, whether or not it
            // closes a red span.
            string strIN = sColor;
            string t0 = string.Empty;
            string t1 = string.Empty;
            if (!Clear)
            {
                if (Tag)
                {
                    t0 = @"<span style=""color: red; text-decoration: underline;"">";
                    t1 = @"</span>";
                }
                else
                {
                    t0 = @"$$REDSTART$$";
                    t1 = @"$$REDEND$$";
                }
            }

            // Only the double-escaped opening tag is accepted in both style orders; the other
            // encodings match only "color: red; text-decoration: underline;".
            if (strIN.Contains(@"&amp;lt;span style=""text-decoration:underline; color:red;""&amp;gt;")) strIN = strIN.Replace(@"&amp;lt;span style=""text-decoration:underline; color:red;""&amp;gt;", t0);
            if (strIN.Contains(@"&amp;lt;span style=""color: red; text-decoration: underline;""&amp;gt;")) strIN = strIN.Replace(@"&amp;lt;span style=""color: red; text-decoration: underline;""&amp;gt;", t0);
            if (strIN.Contains(@"&lt;span style=""color: red; text-decoration: underline;""&gt;")) strIN = strIN.Replace(@"&lt;span style=""color: red; text-decoration: underline;""&gt;", t0);
            if (strIN.Contains(@"<span style=""color: red; text-decoration: underline;"">")) strIN = strIN.Replace(@"<span style=""color: red; text-decoration: underline;"">", t0);
            if (strIN.Contains(@"&amp;lt;/span&amp;gt;")) strIN = strIN.Replace(@"&amp;lt;/span&amp;gt;", t1);
            if (strIN.Contains(@"&lt;/span&gt;")) strIN = strIN.Replace(@"&lt;/span&gt;", t1);
            if (strIN.Contains(@"</span>")) strIN = strIN.Replace(@"</span>", t1);

            // These two steps first remove a space between a closing span and the next opening
            // span, then put one before the closing tag, so "a</span> <span" becomes "a
            // </span><span". They only act on raw span markup that is left in the text, for
            // example the HTML form produced when Tag is set.
            strIN = strIN.Replace("</span> <span", "</span><span");
            strIN = strIN.Replace("</span><span", " </span><span");
            return strIN;
        }

        internal string replaceColorTag4c0c1(string sColor, bool Tag, bool Clear)
        {
            // This works like replaceColorTag, except that with Tag set the markers are
            // clsDef.color.t0 and t1, so whether the final two replacements act depends on those
            // values.
            string strIN = sColor;
            string t0 = string.Empty;
            string t1 = string.Empty;
            if (!Clear)
            {
                if (Tag)
                {
                    t0 = clsDef.color.t0;
                    t1 = clsDef.color.t1;
                }
                else
                {
                    t0 = "$$REDSTART$$";
                    t1 = "$$REDEND$$";
                }
            }

            if (strIN.Contains(@"&amp;lt;span style=""text-decoration:underline; color:red;""&amp;gt;")) strIN = strIN.Replace(@"&amp;lt;span style=""text-decoration:underline; color:red;""&amp;gt;", t0);
            if (strIN.Contains(@"&amp;lt;span style=""color: red; text-decoration: underline;""&amp;gt;")) strIN = strIN.Replace(@"&amp;lt;span style=""color: red; text-decoration: underline;""&amp;gt;", t0);
            if (strIN.Contains(@"&lt;span style=""color: red; text-decoration: underline;""&gt;")) strIN = strIN.Replace(@"&lt;span style=""color: red; text-decoration: underline;""&gt;", t0);
            if (strIN.Contains(@"<span style=""color: red; text-decoration: underline;"">")) strIN = strIN.Replace(@"<span style=""color: red; text-decoration: underline;"">", t0);
            if (strIN.Contains(@"&amp;lt;/span&amp;gt;")) strIN = strIN.Replace(@"&amp;lt;/span&amp;gt;", t1);
            if (strIN.Contains(@"&lt;/span&gt;")) strIN = strIN.Replace(@"&lt;/span&gt;", t1);
            if (strIN.Contains(@"</span>")) strIN = strIN.Replace(@"</span>", t1);

            strIN = strIN.Replace("</span> <span", "</span><span");
            strIN = strIN.Replace("</span><span", " </span><span");
            return strIN;
        }

        internal string addHttpToImgSrc(string strSearch)
        {
            // For each image tag with a non-empty source that does not start with "http",
            // getConfig("ImageURL") is put in front of the source. The prefix test also covers
            // "https".
            string[] matchPattern = { "<IMG.*?>", "<image.*?>" };
            string strResult = strSearch;
            for (int i = 0; i < matchPattern.Length; i++)
            {
                // Create a regular expression for the current index.
                RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture;

                // Get a MatchCollection that contains the Regex matches.
                MatchCollection match_list = Regex.Matches(strSearch, matchPattern[i], options);

                foreach (Match match_item in match_list)
                {
                    // Get the original text before changes.
                    string imatchStr = match_item.Value;

                    string imgSrc = extract_Imgsrc(imatchStr);
                    if (imgSrc != string.Empty && !imgSrc.StartsWith("http"))
                    {
                        string imgURL = getConfig("ImageURL") + imgSrc;
                        // Replace changes every occurrence of this whole tag in the text.
                        strResult = strResult.Replace(imatchStr, imatchStr.Replace(imgSrc, imgURL));

                    }
                }
            }

            return strResult;
        }

        internal string imageFileUpload(string imgSrc)
        {
            // A new id comes from getID("FileID"), and the stored server name is that id plus the
            // original extension, so id X and "C:\img\a.png" give "X.png" with filetype "png". The
            // method returns the server name when fileUpload succeeds, "" when the id contains
            // "오류", and the original path otherwise.
            string rStr = imgSrc;
            userFile fileDS = new userFile();
            try
            {
                FileInfo fInfo = new FileInfo(imgSrc);

                string sID = getID("FileID");
                if (sID.Contains("오류"))
                {
                    WMsg(@"이미지 저장 실패" + "\n" + sID, "ImgFileProc");
                    LogWrite(@"ImgFileProc" + "\n" + sID);
                    return string.Empty;
                }

                fileDS.fileid = sID;
                fileDS.filecd = "IMAGE";
                fileDS.pcfilename = fInfo.Name;
                fileDS.serverfile = fileDS.fileid + fInfo.Extension;
                fileDS.fullname = fInfo.FullName;
                // A file with no extension makes Substring(1) throw; the catch then reports it and
                // the original path is returned.
                fileDS.filetype = fInfo.Extension.Substring(1);
                fileDS.bookid = clsDef.BookInfo.bookId;
                fileDS.statehistoryid = clsDef.BookInfo.stateHistoryId;
                // The record's contid is read through getSelNodeAttVal rather than taken from the
                // image's own markup.
                fileDS.contid = getSelNodeAttVal("contid");
                fileDS.work = "INSERT";

                if (fileUpload(fileDS))
                {
                    rStr = fileDS.serverfile;
                }

            }
            catch (Exception ex)
            {
                WMsg(string.Format("imageFileUpload({0})\r\r{1}", imgSrc, ex.ToString()), "imageFileUpload");
            }

            return rStr;
        }

        internal string addCont_ToGaeJungXml(XmlNode root)
        {
            // The tree is changed in place, and then the whole owning document, not just root, is
            // serialized through xmlDocToStr. Any exception leaves the result as "".
            string sResult = string.Empty;

            try
            {
                addCont_ToGaeJungXml_re(root);

                string strXML = xmlDocToStr(root.OwnerDocument);

                sResult = strXML;

            }
            catch (Exception ex)
            {
                string sMsg = string.Format("{0}\r{1}\r{2}", ex.ToString(), root.Name, root.OuterXml);
                WMsg(sMsg, "addContGaeJungXml");
            }

            return sResult;
        }

        internal void addCont_ToGaeJungXml_re(XmlNode node)
        {
            // Each cont or cont_org element gets five new siblings right after it. Every
            // InsertAfter places its element directly behind the node, so they end up in reverse
            // order of creation: the clsDef.gElem cont_gu4sin, cont_gu, cont_sin, cont_gubar, then
            // cont_sinbar elements. The sin pair both carry sPreSin2 and the gu pair both carry
            // sPreGu.
            try
            {
                if (node.NodeType == XmlNodeType.Element && (node.Name.Equals("cont") || node.Name.Equals("cont_org")))
                {

                    string sPreGu = string.Empty;
                    string sPreSin = string.Empty;
                    string sPreSin2 = string.Empty;
                    string sGu4Sin = string.Empty;

                    // Under a hang or any other parent except jo, the text comes from
                    // getCont_string. A jo parent instead gets fixed placeholder text whose
                    // spacing depends on clsDef.site, an empty sPreGu, and the node's own markup
                    // for gu4sin.
                    if (node.ParentNode.Name == "hang")
                    {
                        getCont_string(node, ref sPreGu, ref sPreSin, ref sPreSin2, ref sGu4Sin);
                    }
                    else if (node.ParentNode.Name == "jo")
                    {
                        if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR) sPreSin = "( 생 략 )"; else sPreSin = "(생 략)";
                        if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR) sPreSin2 = "( 현행 과 같음 )"; else sPreSin2 = "(현행과 같음)";
                        sGu4Sin = node.InnerXml;
                    }
                    else
                    {
                        getCont_string(node, ref sPreGu, ref sPreSin, ref sPreSin2, ref sGu4Sin);
                    }

                    XmlElement newElem = null;

                    newElem = node.OwnerDocument.CreateElement(clsDef.gElem.cont_sinbar);
                    // InnerText escapes any markup in the string, so node markup copied into
                    // sPreGu or sPreSin2 by getCont_string is stored as text. Only cont_gu4sin,
                    // set through InnerXml, keeps real child elements.
                    newElem.InnerText = sPreSin2;
                    node.ParentNode.InsertAfter(newElem, node);

                    newElem = node.OwnerDocument.CreateElement(clsDef.gElem.cont_gubar);
                    newElem.InnerText = sPreGu;
                    node.ParentNode.InsertAfter(newElem, node);

                    newElem = node.OwnerDocument.CreateElement(clsDef.gElem.cont_sin);
                    newElem.InnerText = sPreSin2;
                    node.ParentNode.InsertAfter(newElem, node);

                    newElem = node.OwnerDocument.CreateElement(clsDef.gElem.cont_gu);
                    newElem.InnerText = sPreGu;
                    node.ParentNode.InsertAfter(newElem, node);

                    newElem = node.OwnerDocument.CreateElement(clsDef.gElem.cont_gu4sin);
                    newElem.InnerXml = sGu4Sin;
                    node.ParentNode.InsertAfter(newElem, node);

                }

                // The new elements are siblings, not children, so the parent's loop reaches them
                // next through NextSibling. They are processed again only if they are themselves
                // named cont or cont_org.
                XmlNode childNode = node.FirstChild;
                for (; childNode != null; childNode = childNode.NextSibling)
                {
                    addCont_ToGaeJungXml_re(childNode);
                }
            }
            catch (Exception ex)
            {
                // An exception skips the rest of this node's children, but the caller's loop goes
                // on with the next sibling.
                string sMsg = string.Format("{0}\r{1}\r{2}", ex.ToString(), node.Name, node.OuterXml);
                WMsg(sMsg, "addContGaeJungXml_re");
            }
        }

        internal string getBar(string cont)
        {
            // The result keeps each red span as it is and replaces every character between spans
            // with one clsDef.BarString. The input is returned unchanged if it holds an image
            // placeholder, has no escaped red span (only the escaped "&lt;" form is matched), or
            // an error occurs.
            try
            {
                string imatchStr = string.Empty;
                if (isImageIn(cont, ref imatchStr)) return cont;

                string Pattern = @"&lt;span style=""color: red; text-decoration: underline;""&gt;.*?&lt;/span&gt;";
                RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture;
                MatchCollection match_list = Regex.Matches(cont, Pattern, options);
                if (match_list.Count == 0) return cont;

                // For each match, column 0 holds the start of the gap before it: 0 for the first,
                // otherwise the end of the last closing span before it. Column 1 holds the match's
                // own index. Both are positions in the original cont.
                int[,] nMatchIndex = new int[match_list.Count, 2];
                string[] sMatchStr = new string[match_list.Count];

                int j = 0;
                foreach (Match match_item in match_list)
                {
                    sMatchStr[j] = match_item.ToString();
                    if (j == 0)
                    {
                        nMatchIndex[j, 0] = 0;
                        nMatchIndex[j, 1] = match_item.Index;
                    }
                    else
                    {
                        // 출력 값과는 다른 인덱스값을 이용한다. 즉 문장을 빼면 인덱스가 달라짐
                        nMatchIndex[j, 0] = cont.Substring(0, match_item.Index).LastIndexOf("&lt;/span&gt;") + "&lt;/span&gt;".Length;
                        nMatchIndex[j, 1] = match_item.Index;
                    }

                    j++;
                }

                string strAlert = string.Empty;
                int nBar = 1;
                int barDigit = 0;
                // nMatchIndex.Length is rows times 2, so halving it gives the number of matches.
                for (int i1 = 0; i1 < nMatchIndex.Length / 2; i1++)
                {
                    string sTempStr = cont.Substring(nMatchIndex[i1, 0], (nMatchIndex[i1, 1] - nMatchIndex[i1, 0]));
                    barDigit = getStrBarLength(sTempStr);
                    for (nBar = 1; nBar <= barDigit; nBar++)
                    {
                        strAlert = strAlert + clsDef.BarString;
                    }

                    strAlert = strAlert + sMatchStr[i1];
                }

                // Text after the last closing span also turns into bars. Example, writing the
                // escaped span as S and "-" for BarString: "abSc." gives "--S--", and the line
                // below then adds "." for "--S--.".
                string s11 = cont.Substring(cont.LastIndexOf("&lt;/span&gt;") + "&lt;/span&gt;".Length);
                barDigit = getStrBarLength(s11);
                for (nBar = 1; nBar <= barDigit; nBar++)
                {
                    strAlert = strAlert + clsDef.BarString;
                }

                // A final period was already counted among the trailing bars, so one extra "." is
                // added after them.
                if (cont.Substring(cont.Length - 1) == ".") strAlert = strAlert + ".";

                // A single "-" between two spans becomes a space.
                return strAlert.Replace("/span&gt;-&lt;span style", "/span&gt; &lt;span style");
            }
            catch (Exception ex)
            {
                WMsg(ex);
                return cont;
            }
        }

        private int getStrBarLength(string str)
        {
            // One bar per character, so an entity such as "&amp;" counts as five.
            return str.Length;
        }

        internal void getCont_string(XmlNode node, ref string sPreGu, ref string sPreSin, ref string sPreSin2, ref string sGu4Sin)
        {
            // Four strings are filled from the cont node and its parent's attributes. When gbn is
            // "del", the old side is the node's markup and the new side a deletion placeholder.
            // When gbn is "add", the old side is a new-item placeholder and the new side the
            // markup. Any other gbn builds number prefixes from f_contno (old) and contno (new)
            // for the parent type. Placeholder spacing varies with clsDef.site.
            try
            {
                if (getNodeAttVal(node.ParentNode, "gbn").Equals("del"))
                {
                    sPreGu = node.InnerText;
                    sPreGu = node.InnerXml;  //해당내용이 2개이상 텍스트 포함시 미사용
                    if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR) sPreSin2 = "( 삭 제 )"; else sPreSin2 = "(삭 제)";
                    sGu4Sin = sPreSin2;
                }
                else if (getNodeAttVal(node.ParentNode, "gbn").Equals("add"))
                {
                    if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR) sPreGu = "( 신 설 )"; else sPreGu = "(신 설)";
                    sPreSin2 = node.InnerText;
                    sPreSin2 = node.InnerXml; //해당내용이 2개이상 텍스트 포함시 미사용
                    sGu4Sin = sPreGu;
                }
                else
                {
                    if (node.ParentNode.Name == "hang")
                    {
                        //화면 : contno, f_contno 사용
                        //중요사항비교표  : contno, f_contno 사용
                        // contno: 원본문서 항번호,  f_contno: 개정문생성시 항을 무조건 1로 처리했기 때문에 그때문에 생긴다.
                        // 1이외의 숫자는 본래숫자가 되니까 문제없다
                        // 그러나 문제가 생겨서 f_contno를 사용하도록 수정
                        string _temp = getNodeAttVal(node.ParentNode, "f_contno");
                        // f_contno and contno are turned into numbers with Convert.ToInt32 and
                        // used as indexes into clsDef._sHang. A non-numeric or out-of-range value
                        // throws, and the catch below reports it, leaving the strings partly
                        // filled.
                        sPreGu = clsDef._sHang[System.Convert.ToInt32(getNodeAttVal(node.ParentNode, "f_contno"))].ToString() + " ";
                        sPreSin = clsDef._sHang[System.Convert.ToInt32(getNodeAttVal(node.ParentNode, "contno"))].ToString() + " ";
                        // RALTATIX puts the raw f_contno value into the sentence, while other
                        // sites use the mapped _sHang symbol.
                        if (clsDef.site == clsDef.SiteList.LANVITOR || clsDef.site == clsDef.SiteList.PRIDENIX) sPreSin2 = sPreSin + "( 현행 제" + sPreGu + "항과 같음 ) "; else if (clsDef.site == clsDef.SiteList.RALTATIX) sPreSin2 = sPreSin + "(현행 제" + _temp + "항과 같음)"; else sPreSin2 = sPreSin + "(현행 제" + sPreGu + "항과 같음)";

                        //중요사항대비표  : 조문내용중 항번호 1부터 시작하도록 항번호 뺀다.
                        if (isWonMunjsIn(node.InnerXml))
                            sGu4Sin = node.InnerXml.Substring(1);
                        else
                            sGu4Sin = node.InnerXml;
                        // A leading symbol recognized by isWonMunjsIn is dropped first, so the old
                        // number prefix is not doubled.
                        sGu4Sin = sPreGu + sGu4Sin.Trim();
                    }
                    else if (node.ParentNode.Name == "ho")
                    {
                        sPreGu = getNodeAttVal(node.ParentNode, "f_contno") + ". ";
                        sPreSin = getNodeAttVal(node.ParentNode, "contno") + ". ";
                        if (clsDef.site == clsDef.SiteList.LANVITOR || clsDef.site == clsDef.SiteList.PRIDENIX) sPreSin2 = sPreSin + "( 현행 제" + getNodeAttVal(node.ParentNode, "f_contno") + "호와 같음 ) "; else sPreSin2 = sPreSin + "(현행 제" + getNodeAttVal(node.ParentNode, "f_contno") + "호와 같음)";

                        // The text after the first "." is kept. With no "." IndexOf returns -1, so
                        // the whole text is kept, behind the "n. " old-number prefix.
                        sGu4Sin = node.InnerXml.Substring(node.InnerXml.IndexOf(".") + 1);
                        sGu4Sin = sPreGu + sGu4Sin.Trim();
                    }
                    else if (node.ParentNode.Name == "mok")
                    {
                        // For mok, both numbers are mapped through clsDef._sMok, and a value that
                        // does not convert or index throws the same way.
                        sPreGu = clsDef._sMok[System.Convert.ToInt32(getNodeAttVal(node.ParentNode, "f_contno"))].ToString() + ". ";
                        sPreSin = clsDef._sMok[System.Convert.ToInt32(getNodeAttVal(node.ParentNode, "contno"))].ToString() + ". ";
                        if (clsDef.site == clsDef.SiteList.LANVITOR || clsDef.site == clsDef.SiteList.PRIDENIX) sPreSin2 = sPreSin + "( 현행 " + sPreGu + "목과 같음 ) "; else sPreSin2 = sPreSin + "(현행 " + sPreGu + "목과 같음)";

                        sGu4Sin = node.InnerXml.Substring(node.InnerXml.IndexOf(".") + 1);
                        sGu4Sin = sPreGu + sGu4Sin.Trim();
                    }
                    else if (node.ParentNode.Name == "dan")
                    {
                        sPreGu = getNodeAttVal(node.ParentNode, "f_contno") + ") ";
                        sPreSin = getNodeAttVal(node.ParentNode, "contno") + ") ";
                        if (clsDef.site == clsDef.SiteList.LANVITOR || clsDef.site == clsDef.SiteList.PRIDENIX) sPreSin2 = sPreSin + "( 현행 " + getNodeAttVal(node.ParentNode, "f_contno") + "단과 같음 ) "; else sPreSin2 = sPreSin + "(현행 " + getNodeAttVal(node.ParentNode, "f_contno") + "단과 같음)";

                        // dan items split at the first ")" instead of "."; with no ")" the whole
                        // text is kept.
                        sGu4Sin = node.InnerXml.Substring(node.InnerXml.IndexOf(")") + 1);
                        sGu4Sin = sPreGu + sGu4Sin.Trim();
                    }

                    // sPreGu gets the omission placeholder added after the number prefix, so
                    // cont_gu shows number plus placeholder while sGu4Sin keeps the number with
                    // the real text. A parent type not handled above leaves sPreGu holding only
                    // the placeholder.
                    if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR) sPreGu = sPreGu + "( 생 략 ) "; else sPreGu = sPreGu + "(생 략)";
                }

            }
            catch (Exception ex)
            {
                WMsg(ex);
            }
        }

        private bool isWonMunjsIn(string inStr)
        {
            // The first character of the trimmed input is compared with every _sHang entry from
            // index 1 on; entry 0 is never matched. Empty or all-whitespace input throws from
            // Substring.
            bool rTF = false;
            for (int i = 1; i < clsDef._sHang.Length; i++)
            {
                if (inStr.Trim().Substring(0, 1) == clsDef._sHang[i].ToString())
                {
                    rTF = true;
                    break;
                }
            }

            return rTF;
        }

        internal void setAttVal(XmlNode xmlNode, string attName, string attVal)
        {
            // No attribute is created just to hold "", but an existing attribute is overwritten
            // even with "".
            if (xmlNode.Attributes[attName] == null && attVal == "")
                return;
            else
            {
                if (xmlNode.Attributes[attName] == null)
                {
                    XmlAttribute attrib = xmlNode.OwnerDocument.CreateAttribute(attName);
                    attrib.Value = attVal;
                    xmlNode.Attributes.SetNamedItem(attrib);
                }
                else
                {
                    xmlNode.Attributes[attName].Value = attVal;
                }
            }
        }

        public string findFilecdHname(string filecd)
        {
            // Codes not listed return "", and a few names depend on clsDef.site.
            string fileName = string.Empty;
            switch (filecd)
            {
                case "GAE":
                    fileName = "개정문";
                    break;
                case "REA":
                    fileName = "제개정이유";
                    break;
                case "SIN":
                    fileName = "신구대비표";
                    break;
                case "AN":
                    fileName = "개정안";
                    break;
                case "JUN":
                    fileName = "전문";
                    break;
                case "VIEW":
                    fileName = "의견서";
                    break;
                case "RES":
                    fileName = "결재문서";
                    break;
                case "BUSIN":
                    if (clsDef.site == clsDef.SiteList.IXVITEC) fileName = "부패영향평가표"; else fileName = "부패영향평가 신청서";
                    break;
                case "BURES":
                    fileName = "부패영향평가 결과서";
                    break;
                case "SEOMYEON":
                    fileName = "서면결의서";
                    break;
                case "LAWOP":
                    fileName = "변호사의견서";
                    break;
                case "JAEJUNG":
                    fileName = "재정소요추계서";
                    break;
                case "SIMSAVIEW":
                    if (clsDef.site == clsDef.SiteList.KR) fileName = "법무처 심사의견"; else if (clsDef.site == clsDef.SiteList.IXVITEC) fileName = "제안의견서"; else fileName = "심사의견";
                    break;
                case "ASKSIME":
                    fileName = "심의요청서";
                    break;
                case "GL_002":
                    fileName = "별첨1,2(관계법령발췌서 및 참고사항)";
                    break;
                case "GL_001":
                    fileName = "사전검토항목";
                    break;
                case "GL_011":
                    fileName = "입안자정보";
                    break;
                case "GL_007":
                    fileName = "중요사항대비표";
                    break;
                case "BANGCHIMAN":
                    fileName = "방침안";
                    break;
                case "IBBUBYEGOAN":
                    fileName = "입법예고안";
                    break;
                case "LASTAN":
                    fileName = "최종안";
                    break;
                case "GONGPOMUN":
                    fileName = "공포문";
                    break;
                case "HUNBALREONGMUN":
                    fileName = "훈령발령문";
                    break;
                case "DOSAJUNBOGO":
                    fileName = "도사전보고문";
                    break;
                case "ICPA001":
                    fileName = "부패영향자체평가서";
                    break;
                case "ICPA002":
                    fileName = "부패영향평가서";
                    break;
                case "EVVITRO_001":
                    fileName = "사규 제․개정안 적합성 검토서";
                    break;
                case "EVVITRO_002":
                    fileName = "법무지원부 검토의견서";
                    break;
                case "EVVITRO_003":
                    fileName = "사전예고문";
                    break;
                case "JUNP":
                    fileName = "선택목차출력용전문";
                    break;
                case "SINP":
                    fileName = "신구조문 웹 조회용";
                    break;
            }

            // This override is checked after the switch and applies only to the name the "REA"
            // code produces.
            if (clsDef.site == clsDef.SiteList.BELVAVIK && fileName == "제개정이유")
            {
                fileName = "원규입안서";
            }
            return fileName;
        }

        public void writeResult(string YN)
        {
            try
            {
                // TmpPath is created if needed, and aResult.txt is replaced with the YN text
                // encoded as euc-kr.
                string tempPath = getConfig("TmpPath");
                if (!Directory.Exists(tempPath)) Directory.CreateDirectory(tempPath);

                string sResultYN = getConfig("TmpPath") + @"\aResult.txt";

                FileInfo fInfo = new FileInfo(sResultYN);
                if (fInfo.Exists) fInfo.Delete();

                FileStream file = new FileStream(sResultYN, FileMode.Create, FileAccess.Write);
                StreamWriter outStream = new StreamWriter(file, Encoding.GetEncoding("euc-kr"));
                outStream.Write(YN);
                outStream.Close();
                file.Close();
            }
            catch (Exception ex)
            {
                WMsg(ex.ToString());
            }
        }

        internal string fileDownLoadToString(string ServerUri)
        {
            // Application.Exit asks the message loops to close but does not stop this method, so
            // execution still reaches the return and "" comes back.
            string rStr = string.Empty;

            if (ServerUri == string.Empty)
            {
                WMsg("다운로드할 경로가 공백입니다.\r관리자에게 문의 하세요!", "fileDownLoadToString");
                Application.Exit();
                return rStr;
            }

            // 파일 다운로드
            try
            {
                // 웹서버의 문서 URL과 로컬서버에 저장될 디렉토리를 지정해 주고 WebClient 클래스의 DownloadFile 메소드를 사용해서 
                // 다운로드하면 서버의 문서를 다운로드 받을 수가 있다.

                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.UTF8;

                // These ServicePointManager settings are process-wide and apply to every later
                // request, not only this download. The callback accepts a certificate only when
                // there are no policy errors.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };

                rStr = wc.DownloadString(ServerUri);

            }
            catch (Exception ex)
            {
                // On any failure the message is shown, exit is requested, and rStr is still "", so
                // "" is returned.
                WMsg("다운로드가 실패하였습니다.\r관리자에게 문의 하세요!\rServerUri = " + ServerUri + "\r" + ex.ToString(), "fileDownLoadToString");
                Application.Exit();
            }

            return rStr;
        }

    }
}
