/*
 * Shared helpers for a rule-editing client: file logging and saving, XML wrapping and schema
 * validation, tree-view edits, flag loading from small text files, and server lookups sent as SQL
 * over HTTP. Validation is a two-part flow: XmlErrCheck creates the shared _dtError table,
 * VEHandler fills it during the read, and ShowError turns its line and position values into red
 * highlights in a rich text box. Every database lookup goes through getXmlDataFromDB, which
 * returns the raw XML reply, and then getDataFromDB, which picks one value out of that reply by
 * item ID. Several methods read or change static settings on clsDef, so the order of calls
 * matters. For example, assignManger must run before code that checks its flags, and
 * getXmlDataFromDB changes clsDef.site while it runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Security.Cryptography;

namespace AlveLix
{
    public partial class clsCommon
    {
        #region log
        /// <summary>
        /// Appends one timestamped entry, followed by a separator line, to the file named in
        /// clsDef.LogFile. The file is opened and closed on every call, and any exception is
        /// swallowed so that logging never interrupts the caller.
        /// </summary>
        public void LogWrite(string msg)
        {
            try
            {
                // An empty clsDef.LogFile means logging is off. GetLogFile returns exactly this
                // value when it fails.
                if (clsDef.LogFile == string.Empty) return;
                FileStream fs = new FileStream(clsDef.LogFile, FileMode.Append, FileAccess.Write);
                StreamWriter file = new StreamWriter(fs, Encoding.UTF8);
                // Hour, minute and second are not zero-padded, so 09:05:03 is written as "[9:5:3]
                // msg".
                file.WriteLine("[" + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + "] " + msg);
                file.WriteLine("===========================================================");
                file.Close();
                fs.Close();
            }
            catch
            {
            }
        }

        public void LogWrite2(string msg)
        {
        }
        /// <summary>
        /// Appends the message exactly as given, with no timestamp and no newline, to rulelist.txt
        /// in the application start folder. Callers must include their own line breaks. Errors are
        /// shown through WMsg instead of being swallowed.
        /// </summary>
        public void LogWrite4CD(string msg)
        {
            try
            {
                string file = string.Format("{0}\\rulelist.txt", Application.StartupPath);
                FileStream fs = new FileStream(file, FileMode.Append, FileAccess.Write);
                StreamWriter fileWriter = new StreamWriter(fs, Encoding.UTF8);
                // Write, not WriteLine, so consecutive calls run together on one line unless msg
                // ends with a break.
                fileWriter.Write(msg);
                fileWriter.Close();
                fs.Close();
            }
            catch (Exception e)
            {
                WMsg(e);
            }
        }
        #endregion
        /// <summary>
        /// Writes clsDef.metaXml to metaXml.xml. FileMode.Create truncates any earlier copy, and
        /// failures are silently ignored.
        /// </summary>
        public void saveMetaXml()
        {
            try
            {
                // The folder and file name are joined with no separator, so clsFirst._folder must
                // already end with a path separator for the file to land inside it.
                string file = string.Format("{0}{1}", clsFirst._folder, "metaXml.xml");
                FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write);
                StreamWriter fileWriter = new StreamWriter(fs, Encoding.UTF8);
                fileWriter.Write(clsDef.metaXml);
                fileWriter.Close();
                fs.Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds the path of today's log file in the configured LogPath, creating the folder and
        /// an empty file if they are missing. It returns the path, or an empty string on any
        /// failure.
        /// </summary>
        public string GetLogFile()
        {
            string lfn = string.Empty;
            try
            {
                // ToShortDateString follows the current culture. Any separator in the result, such
                // as '/', becomes part of the file path, and a path the file system rejects makes
                // creation fail and sends control to the catch.
                string dt = System.DateTime.Now.ToShortDateString();

                string logPath = getConfig("LogPath");
                if (!Directory.Exists(logPath)) Directory.CreateDirectory(logPath);

                // One file per day: every call on the same day yields the same path, and LogWrite
                // appends to it.
                lfn = string.Format("{0}\\{1}.log", logPath, dt);
                FileInfo fi = new FileInfo(lfn);
                if (fi.Exists == false)
                {
                    FileStream _fs = fi.Create();
                    _fs.Close();
                }
            }
            catch (Exception e)
            {
                // Returning empty on error lets callers pass the result straight to
                // clsDef.LogFile, which LogWrite then treats as logging off.
                lfn = string.Empty;
                WMsg(e.ToString(), "GetLogFile");
            }
            return lfn;
        }

        /// <summary>
        /// Saves an XML string as a file in the configured XmlPath, creating the folder first.
        /// There is no try, so parse and IO errors reach the caller.
        /// </summary>
        public void savePc(string bookid, string xml, string fname)
        {
            string xmlPath = getConfig("XmlPath");
            if (!Directory.Exists(xmlPath)) Directory.CreateDirectory(xmlPath);

            XmlDocument doc = new XmlDocument();
            // bookid and fname are concatenated directly, so "12" and "_a.xml" give "12_a.xml".
            string file = xmlPath + "\\" + bookid + fname;

            // Parsing before saving means malformed XML throws here and nothing is written.
            doc.LoadXml(xml);
            doc.Save(file);
        }

        /// <summary>
        /// Parses and saves xml as fname directly in the start folder. The bookid argument does not
        /// affect the path.
        /// </summary>
        public void SaveXML(string bookid, string xml, string fname)
        {
            string startPath = System.Windows.Forms.Application.StartupPath;
            XmlDocument doc = new XmlDocument();
            string file = startPath + "\\" + fname;

            doc.LoadXml(xml);
            doc.Save(file);
        }
        public void updateParentNode(TreeNode tnode)
        {
        }
        /// <summary>
        /// Applies one structural change to a TreeView, chosen by TreeMode (the codes are listed in
        /// the Korean comments below), then selects the affected node and repaints. curnode's index
        /// is read before anything moves, so the insert modes use its original position.
        /// </summary>
        public void treeUpdate(TreeView tv, TreeNode curnode, TreeNode newnode, int TreeMode)
        {
            // 1 : 추가(같은레벨)
            // 2 : 추가(하위레벨)
            // 3 : 지우기
            // 4 : 바꾸기에 (지우고 추가)
            // 5 : 바꾸기에 (지우지 않고 추가)
            // 6 : 추가(같은레벨, 뒤에)
            int curnodeindex = curnode.Index;
            // Modes 4, 5 and 6 use curnode.Parent, so curnode must not be a root node for them.
            // Mode 1 ignores curnode's position and adds at the end of the top level.
            switch (TreeMode)
            {
                case 1:
                    // Mode 1 appends to the root collection, not beside curnode.
                    tv.Nodes.Add(newnode);
                    break;
                case 2:
                    curnode.Nodes.Add(newnode);
                    curnode.Expand();
                    break;
                case 4:
                    // Inserting at curnode's index pushes curnode down one place, so the new node
                    // takes its slot. For example, if curnode is at index 2, the new node goes to
                    // 2 and curnode moves to 3 before removal.
                    curnode.Parent.Nodes.Insert(curnodeindex, newnode);
                    tv.Nodes.Remove(curnode);
                    break;
                case 5:
                    // Same insert as mode 4, but curnode stays, directly after the new node.
                    curnode.Parent.Nodes.Insert(curnodeindex, newnode);
                    break;
                case 6:
                    // Index + 1 puts the new node right after curnode. For example, curnode at 2
                    // places the new node at 3.
                    curnode.Parent.Nodes.Insert(curnodeindex + 1, newnode);

                    break;
                // Delete mode moves the selection before removing the node: next sibling first,
                // then previous sibling, then parent, so that a node stays selected afterwards
                // when one exists.
                case 3:
                    if (curnode.NextNode != null)
                    {
                        tv.SelectedNode = curnode.NextNode;
                    }
                    else
                    {
                        if (curnode.PrevNode != null)
                        {
                            tv.SelectedNode = curnode.PrevNode;
                        }
                        else
                        {
                            tv.SelectedNode = curnode.Parent;
                        }
                    }

                    // Removal comes after the selection change, so the selection never points at
                    // the removed node.
                    tv.Nodes.Remove(curnode);
                    break;
            }

            // Every mode except delete selects newnode. This includes an unrecognised TreeMode,
            // which changes nothing structurally but still moves the selection.
            if (TreeMode != 3)
            {
                tv.SelectedNode = newnode;
                // Assigns the node's own Tag back to it through SelectedNode, so the selected node
                // carries the same Tag object.
                tv.SelectedNode.Tag = newnode.Tag;
            }

            tv.Refresh();
        }
        /// <summary>
        /// Wraps a fragment in an XML declaration and a law root so it can be parsed as a document.
        /// For example, "&lt;jo/&gt;" becomes "&lt;?xml version=\"1.0\"
        /// encoding=\"euc-kr\"?&gt;&lt;law&gt;&lt;jo/&gt;&lt;/law&gt;". The check looks for a
        /// declaration anywhere in the string, so input that already has one is returned unchanged.
        /// </summary>
        public string attachXmlHead(string sGaeJungXml)
        {
            if (sGaeJungXml.Contains("<?xml version"))
                return sGaeJungXml;
            else
                return "<?xml version=\"1.0\" encoding=\"euc-kr\"?><law>" + sGaeJungXml + "</law>";
        }
        /// <summary>
        /// Same as attachXmlHead, but adds a jo element inside law, with carriage returns around
        /// the fragment. A string that already contains a declaration is returned as is, without
        /// the jo wrapper.
        /// </summary>
        public string attachXmlHeadJo(string sGaeJungXml)
        {
            if (sGaeJungXml.Contains("<?xml version"))
                return sGaeJungXml;
            else
                return "<?xml version=\"1.0\" encoding=\"euc-kr\"?><law><jo>\r" + sGaeJungXml + "\r</jo></law>";
        }
        /// <summary>
        /// Removes every non-digit character, keeping the digits in order. For example, "제33조의7"
        /// gives "337", and text with no digits gives an empty string.
        /// </summary>
        public string selectInt(string strTemp)
        {
            string strRet = "";
            string pattern = "\\D";
            // In .NET, \D matches any character that is not a Unicode decimal digit, so digits
            // from other scripts are kept too.
            strRet = Regex.Replace(strTemp, pattern, "");
            return strRet;
        }
        /// <summary>
        /// Returns the first match of the configured dan pattern with ')' removed and trimmed, or
        /// an empty string when there is no match.
        /// </summary>
        public string selectDanNum(string sLine)
        {
            string strRet = string.Empty;
            Match oMatch = Regex.Match(sLine, clsDef.matchPattern.dan, RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase);
            if (oMatch.Success)
            {
                // ExplicitCapture makes unnamed groups in the pattern non-capturing. Only the
                // whole match (Value) is used here.
                strRet = oMatch.Value.Replace(")", "").Trim();
            }
            return strRet;
        }
        /// <summary>
        /// Returns the trimmed text between the first '(' and the first ')'. For example, "제3조(목적)
        /// ..." gives "목적".
        /// </summary>
        public string JoTitle(string sLine)
        {
            string sTitle = string.Empty;
            // The length is the distance between the two brackets minus one. If ')' is missing or
            // comes before '(', the length is negative and Substring throws, because there is no
            // handling here.
            int gaplen = sLine.IndexOf(")") - 1 - sLine.IndexOf("(");
            sTitle = sLine.Substring(sLine.IndexOf("(") + 1, gaplen).Trim();
            return sTitle;
        }
        /// <summary>
        /// Returns the branch number that follows "의" in an article label, as a string. For
        /// example, "제33조의7" gives "7", and input with no "의" gives "0".
        /// </summary>
        public string Josubno(string sSub)
        {
            string strRet = string.Empty;
            // "의" 뒤의 숫자.
            // ~ 제33조의7(금부과금액) 2012.10.19 개정  <개정 2012.2.17> ① 관장은 법 제35조의7 제1항제5호에 
            int idx = sSub.IndexOf("의");
            // Every digit after the first "의" is joined together, so the input should end at the
            // branch number. Any later digits would be appended to it.
            strRet = idx < 0 ? "0" : selectInt(sSub.Substring(idx + 1));

            // Digits followed by nothing give an empty string, and a digit run too long for Int32
            // also fails. Convert.ToInt32 then throws FormatException or OverflowException, and
            // both cases become "0".
            try
            {
                if (Convert.ToInt32(strRet) < 0)
                {
                    strRet = "0";
                }
            }
            catch
            {
                strRet = "0";
            }
            return strRet;
        }
        #region   /**Validate xml and output errors**/

        /// <summary>
        /// Validates xml against one of four configured schemas and returns a table of problems. An
        /// empty table means the document passed.
        /// </summary>
        public DataTable XmlErrCheck(string xml, bool edit_sin, bool GLAW)
        {
            try
            {
                // The table is stored in the _dtError field, not a local, because VEHandler adds
                // its rows there during the read. Each call therefore replaces the table returned
                // by the previous call.
                _dtError = new DataTable();
                _dtError.Columns.Add("gbn");
                _dtError.Columns.Add("msg");
                _dtError.Columns.Add("uri");
                _dtError.Columns.Add("line");
                _dtError.Columns.Add("pos");

                _dtError.Rows.Clear();

                // Set up validation.
                XmlSchemaSet sc = new XmlSchemaSet();

                // 신설은 무조건 지정된 스키마 파일로 검사
                // 2013.4.23 일자로 종전 파일 변경
                // 기준이 법령지원 DB 2013.4.17 버전
                if (edit_sin)
                {
                    // edit_sin selects the edit schemas (LawEdit and GLawEdit) and GLAW selects
                    // the G variants. getConfig provides each schema's location.
                    if (GLAW)
                        sc.Add(null, getConfig("GLawEdit.xsd"));
                    else
                        sc.Add(null, getConfig("LawEdit.xsd"));
                }
                else
                {
                    if (GLAW)
                        sc.Add(null, getConfig("GLaw.xsd"));
                    else
                        sc.Add(null, getConfig("Law.xsd"));
                }

                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas = sc;
                // With a handler attached, schema violations are reported to VEHandler instead of
                // being thrown, so reading continues and can collect many "err" rows.
                settings.ValidationEventHandler += new ValidationEventHandler(VEHandler);

                XmlReader reader = XmlReader.Create(new StringReader(xml), settings);

                while (reader.Read()) ;
            }
            catch (Exception e)
            {
                // Reaching this catch ends the read. A well-formedness error (XmlException) or a
                // schema that fails to load adds a single "try" row after any "err" rows. Other
                // exception types leave line and pos empty.
                string line = string.Empty;
                string pos = string.Empty;
                if (e is XmlException)
                {
                    line = ((XmlException)e).LineNumber.ToString();
                    pos = ((XmlException)e).LinePosition.ToString();
                }
                else if (e is XmlSchemaException)
                {
                    line = ((XmlSchemaException)e).LineNumber.ToString();
                    pos = ((XmlSchemaException)e).LinePosition.ToString();
                }

                // Rows use the order gbn, msg, uri, line, pos. For a "try" row, uri holds the
                // exception's Source, not a document URI.
                _dtError.Rows.Add("try", e.Message, e.Source, line, pos);
            }

            return _dtError;
        }

        /// <summary>
        /// Validation callback for XmlErrCheck. It adds an "err" row with the message, source URI,
        /// line and position to the current _dtError.
        /// </summary>
        public void VEHandler(object sender, ValidationEventArgs args)
        {
            if (args.Exception != null)
            {
                _dtError.Rows.Add("err", args.Exception.Message, args.Exception.SourceUri,
                                  args.Exception.LineNumber, args.Exception.LinePosition);
            }
        }

        /// <summary>
        /// Sets Korean headers on the first five grid columns, so the grid must already have at
        /// least five. Then, for each error row, it colours in red the token at that row's line and
        /// position in the rich text box.
        /// </summary>
        public void ShowError(DataTable dtError, DataGridViewX dataGridViewX1, RichTextBoxEx richTextBoxEx1)
        {
            // Only headers and sizing are set here. The grid's data source is not assigned.
            dataGridViewX1.Columns[0].HeaderText = "오류종류";
            dataGridViewX1.Columns[1].HeaderText = "오류내역";
            dataGridViewX1.Columns[2].HeaderText = "uri";
            dataGridViewX1.Columns[3].HeaderText = "오류 줄";
            dataGridViewX1.Columns[4].HeaderText = "오류위치";
            dataGridViewX1.TopLeftHeaderCell.Value = "파일";

            dataGridViewX1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dataGridViewX1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewX1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridViewX1.AllowUserToAddRows = false;
            dataGridViewX1.AllowUserToDeleteRows = false;

            foreach (DataRow row in dtError.Rows)
            {
                // line and pos must hold integers. A "try" row with empty values, for example
                // after a schema load failure, makes Convert.ToInt32 throw, and nothing here
                // catches it.
                int Line = Convert.ToInt32(row["line"].ToString());
                int Pos = Convert.ToInt32(row["pos"].ToString());
                // Turns the one-based line and column into a character offset in the box's text.
                int iStartPos = GetStartPos(Line, Pos, richTextBoxEx1);

                string strPreLine = richTextBoxEx1.Text.Remove(iStartPos - 1);
                string strPostLine = richTextBoxEx1.Text.Substring(iStartPos);

                // pre is the last space, '>' or '<' before the error. When none is found, GET_MAX
                // returns -1 and the selection starts at 0.
                int pre = GET_MAX(strPreLine.LastIndexOf(" "), strPreLine.LastIndexOf(">"), strPreLine.LastIndexOf("<"));
                // post is meant to be the next space, '>' or '<' at or after the error. The extra
                // searches below run when GET_MIN yields -1, and the end of the text is the last
                // fallback.
                int post = GET_MIN(richTextBoxEx1.Text.IndexOf(" ", iStartPos), richTextBoxEx1.Text.IndexOf(">", iStartPos),
                    richTextBoxEx1.Text.IndexOf("<", iStartPos));

                if (post < 0) post = GET_MIN(richTextBoxEx1.Text.IndexOf("<", iStartPos), richTextBoxEx1.Text.IndexOf(">", iStartPos),
                    richTextBoxEx1.Text.IndexOf("<", iStartPos));
                if (post < 0) post = GET_MIN(richTextBoxEx1.Text.IndexOf(">", iStartPos), richTextBoxEx1.Text.IndexOf(">", iStartPos),
                    richTextBoxEx1.Text.IndexOf(">", iStartPos));
                if (post < 0)
                    post = richTextBoxEx1.Text.Length;

                // Selects the text strictly between the two delimiters. For example, pre=10 and
                // post=15 give Select(11, 4).
                richTextBoxEx1.Select(pre + 1, post - (pre + 1));
                richTextBoxEx1.SelectionColor = Color.Red;
            }
        }

        /// <summary>
        /// Adds up the lengths of all lines before Line, plus one character for each line break,
        /// then adds Pos. For example, with line lengths 10 and 4, Line=3 and Pos=5 give 11 + 5 + 5
        /// = 21.
        /// </summary>
        private int GetStartPos(int Line, int Pos, RichTextBoxEx richTextBoxEx1)
        {
            int iStartPos = 0;

            for (int i = 0; i < Line - 1; i++)
            {
                // The + 1 counts one character per break, which matches RichTextBox text where
                // lines are separated by a single '\n'.
                iStartPos += richTextBoxEx1.Lines[i].Length + 1;
            }
            return iStartPos + Pos;
        }

        /// <summary>
        /// Returns the smaller of a and c when a is non-negative and not above b; otherwise it
        /// returns the smaller of b and c. A -1 ("not found") in b or c can be returned this way.
        /// For example, a=5, b=8, c=-1 gives -1.
        /// </summary>
        private int GET_MIN(int a, int b, int c)
        {
            return (a <= b && a >= 0) ? ((a > c) ? c : a) : (b > c) ? c : b;
        }

        /// <summary>
        /// Plain maximum of three values. It returns -1 only if all three searches failed.
        /// </summary>
        private int GET_MAX(int a, int b, int c)
        {
            return (a >= b) ? ((a >= c) ? a : c) : ((b >= c) ? b : c);
        }

        #endregion
        /// <summary>
        /// Parses a law document, marks its articles as newly created through makeInitGLaw_re, and
        /// serialises the result with xmlDocToStr. On any error it shows and logs the message and
        /// returns an empty string.
        /// </summary>
        public string makeInitGLaw(string law)
        {
            string strRet = string.Empty;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(law);

                XmlElement root = doc.DocumentElement;
                XmlNodeList nl = root.ChildNodes;

                // The document is changed in place, so xmlDocToStr must run after the recursion to
                // pick up the changes.
                makeInitGLaw_re(doc, root);

                strRet = xmlDocToStr(doc);

                return strRet;
            }
            catch (Exception e)
            {
                // Both a message box and a log entry are produced, so a failure here is visible to
                // the user as well as recorded.
                WMsg("makeInitGLaw 오류\r" + e.ToString(), "makeInitGLaw");
                LogWrite("makeInitGLaw 오류\r" + e.ToString());
            }

            return strRet;
        }

        /// <summary>
        /// Walks the tree depth first. Each qualifying article-level element gets a createstate
        /// attribute set to the NEW state. jo, buchick and byul elements additionally have their
        /// content moved into a new old/new pair.
        /// </summary>
        private void makeInitGLaw_re(XmlDocument xdoc, XmlNode node)
        {
            // Descent stops at hang, ho, mok, dan and gElem.old elements, and at any node whose
            // name equals gElem.NEW. Because of where the parentheses fall, that last check
            // applies to every node type, not only elements.
            if ((node.NodeType == XmlNodeType.Element
                && (node.Name.Equals(clsDef.elem.hang)
                    || node.Name.Equals(clsDef.elem.ho)
                    || node.Name.Equals(clsDef.elem.mok)
                    || node.Name.Equals(clsDef.elem.dan)
                    || node.Name.Equals(clsDef.gElem.old)))
                || node.Name.Equals(clsDef.gElem.NEW))
                return;

            // Only elements accepted by isJoesangTotElement and rejected by isZeroLevelTreeElement
            // are changed.
            if (node.NodeType == XmlNodeType.Element
                && isJoesangTotElement(node.Name)
                && !isZeroLevelTreeElement(node.Name))
            {
                // Both the outer and inner XML are captured before the content is cleared, because
                // clearing it loses the original children.
                if (node.Name.Equals(clsDef.elem.jo)//신설조문
                    || node.Name.Equals(clsDef.elem.buchick)//부칙
                    || node.Name.Contains(clsDef.elem.byul))//별표 
                {
                    // 이전 코드 백업
                    string OLDXML = node.OuterXml;
                    // For byul elements, the new part receives the whole original element,
                    // including its own tag. jo and buchick receive only their former children.
                    string NEWXML = node.InnerXml;

                    // 신설은 InnerXml 을 사용하기때문에
                    node.InnerXml = "";

                    #region /**OLD**/
                    // The old part holds a fixed "(신 설)" placeholder. Its exact spacing depends on
                    // the site setting, and it contains no earlier text because the article did
                    // not exist before.
                    XmlElement oldEle = xdoc.CreateElement("old");
                    if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR)
                        oldEle.InnerXml = "<cont>( 신 설 )</cont>";
                    else
                        oldEle.InnerXml = string.Format("<cont>{0}</cont>", "(신 설)");
                    node.AppendChild(oldEle);
                    #endregion

                    #region /**NEW**/
                    XmlElement newEle = xdoc.CreateElement("new");
                    // Contains, not Equals, so any element whose name includes the byul name is
                    // treated as a byul.
                    if (node.Name.Contains(clsDef.elem.byul))
                        newEle.InnerXml = OLDXML;
                    else
                        newEle.InnerXml = NEWXML;

                    node.AppendChild(newEle);
                    #endregion
                }

                // 조문 번호 없음 props이 나타나도록 처리
                if (!isZeroLevelTreeElement(node.Name))
                {
                    // SetNamedItem replaces an existing createstate attribute instead of adding a
                    // second one.
                    XmlNode state = xdoc.CreateAttribute(clsDef.attr.createstate);
                    state.Value = clsDef.stateVal.NEW;
                    node.Attributes.SetNamedItem(state);
                }
            }

            // The children are read after any rewrite, so for rewritten nodes the walk continues
            // into the newly appended old and new elements.
            XmlNode tmp = node.FirstChild;

            while (tmp != null)
            {
                makeInitGLaw_re(xdoc, tmp);
                tmp = tmp.NextSibling;
            }
        }

        /// <summary>
        /// Reads the whole file using Encoding.Default, which is the system ANSI code page on .NET
        /// Framework. A missing file returns an empty string, and other read errors reach the
        /// caller.
        /// </summary>
        public string readFile(string filename)
        {
            if (File.Exists(filename))
            {
                // The reader is closed only on the normal path, so an exception during the read
                // skips the Close call.
                StreamReader sr = new StreamReader(filename, Encoding.Default);

                string retStr = sr.ReadToEnd();

                sr.Close();

                return retStr;
            }
            else
                return "";
        }

        /// <summary>
        /// Same as readFile(filename), but with an explicit encoding.
        /// </summary>
        public string readFile(string filename, Encoding encoding)
        {
            if (File.Exists(filename))
            {
                StreamReader sr = new StreamReader(filename, encoding);

                string retStr = sr.ReadToEnd();

                sr.Close();

                return retStr;
            }
            else
                return "";
        }

        /// <summary>
        /// Maps a workflow process code to its Korean label for display.
        /// </summary>
        public string getProcCdHname(string proccd)
        {
            string strRet = string.Empty;
            switch (proccd)
            {
                case "IBAN": strRet = "입안"; break;
                case "SGY": strRet = "사전검토요청"; break;
                case "SGB": strRet = "사전검토 법무팀반려"; break;
                case "SGS": strRet = "사전검토승인"; break;
                case "IBH": strRet = "입안확정"; break;
                case "IBGM": strRet = "입안결재중"; break;
                case "IBGB": strRet = "입안결재반려"; break;
                case "IBGH": strRet = "입안결재완료"; break;
                case "SY": strRet = "심의요청"; break;
                case "BUGM": strRet = "법무팀결재중"; break;
                case "BUGB": strRet = "법무팀결재반려"; break;
                case "BUGH": strRet = "법무팀결재완료"; break;
                case "SIH": strRet = "심의완료"; break;
                case "SIGM": strRet = "심의결재중"; break;
                case "SIGB": strRet = "심의결재반려"; break;
                case "SIGH": strRet = "심의결재완료"; break;
                case "GOY": strRet = "공포요청"; break;
                // Unknown codes, including null, are returned unchanged.
                default: strRet = proccd; break;
            }

            return strRet;
        }

        /// <summary>
        /// Loads several feature flags from small text files under velvetixDrive\velvetix and
        /// returns whether the manager code matched. A flag is true only when the trimmed file
        /// content exactly equals the expected value, so a missing file (read as "") sets it false.
        /// </summary>
        internal bool assignManger()
        {
            try
            {
                // The flags are set one after another. If a read throws partway through, the
                // earlier flags keep their new values, the later ones keep their old values, and
                // the method returns false.
                if (readFile(string.Format("{0}\\velvetix\\oldbyul.txt", clsDef.velvetixDrive)).Trim() == "1")
                    clsDef.OldByulUpdate = true;
                else
                    clsDef.OldByulUpdate = false;

                if (readFile(string.Format("{0}\\velvetix\\syj.txt", clsDef.velvetixDrive)).Trim() == "1")
                    clsDef.DBINSERT = true;
                else
                    clsDef.DBINSERT = false;

                //2015-09-16 관장님 계정으로 로그인 되었을때
                if (readFile(string.Format("{0}\\velvetix\\velvetix2.txt", clsDef.velvetixDrive)).Trim() == "1360")
                    clsDef.VELVETIX_MANAGER = true;
                else
                    clsDef.VELVETIX_MANAGER = false;

                //2016-08-10 
                if (readFile(string.Format("{0}\\velvetix\\dataUpdate.txt", clsDef.velvetixDrive)).Trim() == "1")
                    clsDef.dataUpdate = true;
                else
                    clsDef.dataUpdate = false;

                //2017.9.13 별표 파일별 저장 
                if (readFile(string.Format("{0}\\velvetix\\NH.txt", clsDef.velvetixDrive)).Trim() == "1")
                    clsDef.NH = true;
                else
                    clsDef.NH = false;

                if (readFile(string.Format("{0}\\velvetix\\byultag.txt", clsDef.velvetixDrive)).Trim() == "1")
                    clsDef.byulTag = true;
                else
                    clsDef.byulTag = false;

                if (readFile(string.Format("{0}\\velvetix\\buchickU.txt", clsDef.velvetixDrive)).Trim() == "1")
                    clsDef.buchickU = true;
                else
                    clsDef.buchickU = false;

                // MANAGER is reset before the check, so a failed match always leaves it false and
                // the return value mirrors it.
                clsDef.MANAGER = false;
                string strcd = readFile(string.Format("{0}\\velvetix\\velvetix.txt", clsDef.velvetixDrive)).Trim();
                if (strcd == "1360")
                {
                    clsDef.MANAGER = true;
                    // velvetix.txt and velvetix2.txt are compared with the same fixed code, but
                    // they set two separate flags, MANAGER and VELVETIX_MANAGER.
                    return true;
                }
                else
                    return false;

            }
            catch
            {
                // Any error counts as not a manager, but MANAGER itself keeps whatever value it
                // had before the failing step.
                return false;
            }
        }

        /// <summary>
        /// Returns true only when exceptbyul.txt contains exactly "1" after trimming. A missing
        /// file or a read error gives false.
        /// </summary>
        internal bool isExceptByul()
        {
            try
            {
                string strcd = readFile(string.Format("{0}\\velvetix\\exceptbyul.txt", clsDef.velvetixDrive)).Trim();
                if (strcd == "1")
                {
                    return true;
                }
                else
                    return false;

            }
            catch
            {
                return false;
            }
        }

        internal void setRevTagCharacter()
        {
            // The config stores markup characters as the words GT and LT, which are replaced with
            // '>' and '<'. For example, "LTrevGT" becomes "<rev>". Any other GT or LT in the value
            // is replaced as well.
            clsDef.revTag.LTagSQUARE = getConfig("LTagSQUARE").Replace("GT", ">").Replace("LT", "<");
            clsDef.revTag.RTagSQUARE = getConfig("RTagSQUARE").Replace("GT", ">").Replace("LT", "<");
            clsDef.revTag.LTag = getConfig("LTag").Replace("GT", ">").Replace("LT", "<");
            clsDef.revTag.RTag = getConfig("RTag").Replace("GT", ">").Replace("LT", "<");
            clsDef.revTag.allRev = getConfig("JOALLREV");

            // JOALLREVTAGSUM is true only for the exact config value "1".
            if (getConfig("JOALLREVTAGSUM").Equals("1"))
                clsDef.revTag.JOALLREVTAGSUM = true;
            else
                clsDef.revTag.JOALLREVTAGSUM = false;
        }

        #region 별표,부칙, 관리번호, 사람 META
        /// <summary>
        /// stateHistoryId
        /// before_statehistoryid
        /// revmode
        /// 를 가져옵니다.
        /// 2013.4.12 이후 : 개정이나 신설 후 splite로 인한 새로운 statehistoryid가 되면 before xml을 load 할수 있는 stateHistoryId 는 XML에 없더라 
        /// 그래서 revmode 도 읽었는데(whole 은 before를 읽음) 이것까지 스플릿후에 다시 읽게 바꿈
        /// </summary>
        internal void getMeatXml()
        {
            // Reads three values from clsDef.metaXml into static settings. A missing node leaves
            // the earlier value of its setting untouched.
            try
            {
                // Each lookup path is clsDef.descendant followed by an element name, and the first
                // matching node is used.
                doc_root dr = getDocRoot(clsDef.metaXml);
                string str = clsDef.descendant + "statehistoryid";
                XmlNode node = dr.root.SelectSingleNode(str);
                if (node != null)
                    clsDef.BookInfo.stateHistoryId = node.InnerText;

                str = clsDef.descendant + "before_statehistoryid";
                node = dr.root.SelectSingleNode(str);
                if (node != null)
                    clsDef.before_statehistoryid = node.InnerText;

                str = clsDef.descendant + "revmode";
                node = dr.root.SelectSingleNode(str);
                // A non-numeric revmode makes Convert.ToInt32 throw, which leads to the catch
                // below and ends the application.
                if (node != null)
                    clsDef.revMode = Convert.ToInt32(node.InnerText);
            }
            catch (Exception e)
            {
                if (clsDef.MSG_SHOW)
                    WMsg("getMeatXml 오류\r" + e.ToString(), "getMeatXml");
                LogWrite("getMeatXml 오류\r" + e.ToString());
                // Application.Exit closes the forms and message loops. It does not stop this
                // thread at once, so control still returns to the caller.
                Application.Exit();
            }
        }

        /// <summary>
        /// Returns the text of the first element with the given name in clsDef.metaXml, or an empty
        /// string. Unlike the overload with no arguments, an error here is only logged and
        /// reported.
        /// </summary>
        internal string getMeatXml(string elementName)
        {
            string retVal = string.Empty;

            try
            {
                doc_root dr = getDocRoot(clsDef.metaXml);
                string str = clsDef.descendant + elementName;
                XmlNode node = dr.root.SelectSingleNode(str);
                if (node != null)
                    retVal = node.InnerText;
            }
            catch (Exception e)
            {
                if (clsDef.MSG_SHOW)
                    WMsg("getMeatXml 오류\r" + e.ToString(), "getMeatXml");
                LogWrite("getMeatXml 오류\r" + e.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Same lookup as getMeatXml(elementName), but on any XML string passed in. On error it
        /// always shows the message box, regardless of MSG_SHOW.
        /// </summary>
        internal string getValueFromXml(string xml, string elementName)
        {
            string retVal = string.Empty;

            try
            {
                doc_root dr = getDocRoot(xml);
                string str = clsDef.descendant + elementName;
                XmlNode node = dr.root.SelectSingleNode(str);
                if (node != null)
                    retVal = node.InnerText;
            }
            catch (Exception e)
            {
                /*20140226 messagebox가 뜸 */
                WMsg("getValueFromXml 오류\r" + e.ToString(), "getValueFromXml");
                LogWrite("getValueFromXml 오류\r" + e.ToString());
            }

            return retVal;
        }
        #endregion

        #region "RFC & META"
        /// <summary>
        /// Runs a query and returns one value from the XML reply: the trimmed text of the elem
        /// child of the item whose ID attribute equals id. For example, the reply &lt;r&gt;&lt;item
        /// ID="42"&gt;&lt;SERVERFILE&gt;a.xml&lt;/SERVERFILE&gt;&lt;/item&gt;&lt;/r&gt; with id
        /// "42" and elem "SERVERFILE" gives "a.xml". Any failure returns an empty string.
        /// </summary>
        public string getDataFromDB(string sql, string id, string elem)
        {
            string retVal = string.Empty;

            try
            {
                // An empty reply, which is what getXmlDataFromDB returns after its own errors,
                // ends the lookup here without parsing.
                retVal = getXmlDataFromDB(sql);

                if (retVal == "") return string.Empty;

                doc_root dr = getDocRoot(retVal);
                if (dr == null) return "";

                // No item elements at all also means no value.
                if (dr.root.SelectNodes("descendant::item").Count < 1)
                {
                    return string.Empty;
                }

                // The query must alias its key column as ID, because the reply is searched by the
                // ID attribute. id has to match that attribute's text exactly.
                string str = "descendant::item[@ID='" + id + "']";
                XmlNode node = dr.root.SelectSingleNode(str);
                string rVal = string.Empty;

                // The value is the InnerText of the element's first child. A missing element or an
                // element with no children gives an empty string.
                if (node != null)
                {
                    XmlNode wnode = node.SelectSingleNode(elem);
                    if (wnode != null)
                        if (wnode.FirstChild != null)
                            rVal = wnode.FirstChild.InnerText;
                }

                return rVal.Trim();
            }
            catch (Exception er)
            {
                string msg = " getDataFromDB 에러\n" + er.ToString();
                LogWrite(msg);
                WMsg(er.ToString(), msg);
                return string.Empty;
            }
        }

        /// <summary>
        /// SQL에서 SELECT FROM WHERE 를 대문자로 바꿔서 보냄. 안에 있는 테이블 명 등은 다바꿈. 질의 구분에서 사용
        /// 2014.3.19 이후 일부 사이트는 질의문을 PBEWithMD5AndDES방식으로 암호화 하여 보냄
        /// 요약 : getQueryReq.rlaw 도 PBEWithMD5AndDES방식으로 복호화 하는 기능 추가 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string getXmlDataFromDB(string sql)
        {
            // Uppercases the whole query, including quoted literals, except when it contains
            // DATE_FORMAT(NOW(). Lowercase values inside quotes are therefore sent in uppercase.
            string strSql = sql;
            if (!sql.Contains("DATE_FORMAT(NOW()"))
            {
                strSql = sql.ToUpper();
            }

            #region "2012.9.6 보안 검증 따른 암호화 simple 처리"
            // For this site, the SELECT, FROM and WHERE keywords, each followed by a space, are
            // replaced with fixed tokens before sending.
            if (clsDef.site == clsDef.SiteList.BELRELIA)
            {
                // Only the forms with a trailing space are replaced, so a keyword followed by a
                // line break is sent unchanged.
                strSql = strSql.Replace("SELECT ", "1rjsxor1 ").Replace("FROM ", "2xpdlqmf2 ").Replace("WHERE ", "3djeltj3 ");
            }
            #endregion
            string res = string.Empty;
            string getQueryReqPath = getConfig("getQueryReq");
            int incrs;
            try
            {
                WebClient client = new WebClient();

                /**2012.7.16 쿼리문 파일로 보내어 웹에서 로그로 발견됨. 쿼리파일 로깅**/
                if (clsDef.getQueryReqFile)
                {
                    // In file mode the query is written to TmpPath\query{id}.txt in euc-kr and
                    // uploaded as a file, instead of being sent in the URL.
                    string tmpPath = getConfig("TmpPath");
                    string tfid = getID("FileID");

                    if (!Directory.Exists(tmpPath))
                        Directory.CreateDirectory(tmpPath);

                    string file = getConfig("TmpPath") + "\\query" + tfid + ".txt";
                    FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write);
                    StreamWriter fileWriter = new StreamWriter(fs, Encoding.GetEncoding("euc-kr"));

                    //2014.3.19 이후 질의문은 PBEWithMD5AndDES방식으로 암호화 하여 보냄
                    if ((clsDef.PBEWithMD5AndDES)
                     || (clsDef.site == clsDef.SiteList.BELRELIA)
                     || ((clsDef.site == clsDef.SiteList.KR) && (!clsDef.debug))
                     || ((clsDef.site == clsDef.SiteList.MELTERIX) && (!clsDef.debug)) 
                        )
                    {
                        // For the listed settings the query text is encrypted with
                        // clsDef.PBEWithMD5AndDES_PassWord before it is written. The KR and
                        // MELTERIX sites do this only outside debug mode.
                        strSql = PBEWithMD5AndDES.Encrypt(strSql, clsDef.PBEWithMD5AndDES_PassWord);
                    }

                    fileWriter.Write(strSql);
                    fileWriter.Close();
                    fs.Close();
                    #region "웹으로 전달"
                    // QueryFileMultiPart chooses saveFilesByMultiPart, which fills res through its
                    // ref argument. Errors from that call are logged and shown here, and res stays
                    // empty.
                    if (clsDef.QueryFileMultiPart)
                    {
                        string[] files = new string[1];

                        files[0] = file;

                        try
                        {
                            // Waits one second after closing the file and before uploading it.
                            Thread.Sleep(1000);
                            saveFilesByMultiPart(getQueryReqPath, files, "metaXml", "meta", ref res);
                        }
                        catch (Exception ex)
                        {
                            string msg = getQueryReqPath + " getDataFromDB 에러 001 \n" + strSql + "\r" + ex.ToString();
                            LogWrite(msg);
                            WMsg(msg, getQueryReqPath);
                        }
                    }
                    else
                    {
                        // Adjusts the shared connection settings for the query URL, which affects
                        // every request to that host.
                        System.Net.ServicePoint sp = ServicePointManager.FindServicePoint(new Uri(getQueryReqPath));

                        // A lease timeout of 100,000,000 ms, about 27.8 hours, keeps the pooled
                        // connection open across many calls.
                        sp.ConnectionLeaseTimeout = 100000000;
                        // TCP keep-alive probes start after 100,000 ms idle and repeat every 1,000
                        // ms.
                        sp.SetTcpKeepAlive(true, 100000, 1000);

                        /*2013.2.14 VO 이슈로 변경 */
                        clsDef.site = clsDef.ORGSITE;
                        // clsDef.site is set to ORGSITE only while the encoding is chosen, then
                        // set to DEBUGSITE. If UploadFile throws, the assignment after it is
                        // skipped and site stays ORGSITE.
                        if ((!clsDef.MireNixNoteBook) && (clsDef.site == clsDef.SiteList.PELTENEX || clsDef.utf8))
                        {
                            client.Encoding = System.Text.Encoding.UTF8;
                        }
                        else
                        {
                            client.Encoding = System.Text.Encoding.GetEncoding("euc-kr");
                        }
                        // The request and response encodings come from the same test (PELTENEX
                        // site or utf8, and not MireNixNoteBook), so the reply is decoded with the
                        // encoding used to send.
                        clsDef.site = clsDef.DEBUGSITE;
                        /*2013.2.14*/

                        byte[] returndata = client.UploadFile(getQueryReqPath, "POST", file);

                        /*2013.2.14 VO 이슈로 변경 */
                        clsDef.site = clsDef.ORGSITE;
                        if ((!clsDef.MireNixNoteBook) && (clsDef.site == clsDef.SiteList.PELTENEX || clsDef.utf8))
                        {
                            res = Encoding.UTF8.GetString(returndata).Trim();
                        }
                        else
                        {
                            res = Encoding.GetEncoding("euc-kr").GetString(returndata).Trim();
                        }
                        clsDef.site = clsDef.DEBUGSITE;
                        /*2013.2.14*/
                    }
                    #endregion
                }
                else
                {
                    // Without file mode, the query goes in the sQuery URL parameter of a GET
                    // request, and the reply is decoded with the system ANSI code page.
                    client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    client.QueryString["sQuery"] = strSql; //질의문!!

                    client.Encoding = Encoding.UTF8;
                    // The response stream and reader are not closed on this path.
                    Stream gs = client.OpenRead(getQueryReqPath);
                    StreamReader sr = new StreamReader(gs, Encoding.Default);

                    res = sr.ReadToEnd().Trim();
                }
            }
            catch (Exception e)
            {
                // Any failure is logged together with the query and shown to the user, and res
                // stays empty, which getDataFromDB treats as no result.
                string msg = getQueryReqPath + " getDataFromDB 에러\n" + strSql + "\r" + e.ToString();
                LogWrite(msg);
                WMsg(msg, getQueryReqPath);
            }

            // The plain query (before uppercasing or encryption) and the reply are logged after
            // every call, including failed ones.
            LogWrite("getXmlDataFromDB sql=\r" + sql);
            LogWrite("getXmlDataFromDB XML=\r" + res);

            // Text before the XML declaration is cut away. For example, "ok<?xml ..." has the
            // declaration at index 2 and keeps only "<?xml ...". A reply with no declaration, or
            // one that starts with it, is left as is.
            res = res.Trim();
            incrs = res.IndexOf("<?xml version=");
            if (incrs > 0)
            {
                res = res.Substring(incrs);
            }

            return res;
        }

        /// <summary>
        /// Doubles single quotes so the value fits inside a quoted SQL literal. For example, "a'b"
        /// becomes "a''b", and null passes through.
        /// </summary>
        private string sqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only ASCII digits, so "12-34" becomes "1234". Input with no digits becomes an
        /// empty string, leaving nothing after '=' in the query built from it.
        /// </summary>
        private string sqlNumber(string value)
        {
            return value == null ? value : Regex.Replace(value, "[^0-9]", "");
        }


        /// <summary>
        /// 서버에 해당 FILEID 가 존재하는지 확인
        /// </summary>
        /// <param name="fileid"></param>
        /// <returns></returns>
        public bool isServerFileExist(string fileid)
        {
            // Both queries run for MIVAFEN. Its second query casts fileid through DECIMAL to
            // VARCHAR so the returned ID is plain digits that can be compared as text.
            string fid = getDataFromDB("select fileid as ID from tbm_file where fileid = " + sqlNumber(fileid), fileid, "ID");
            if (clsDef.site == clsDef.SiteList.MIVAFEN)
            {
                fid = getDataFromDB("select CAST(CAST(fileid  AS DECIMAL(20)) AS VARCHAR(20)) as ID from tbm_file where fileid = " + sqlNumber(fileid), fileid, "ID");
            }

            // The match is exact text, so the returned ID must be spelled the same as the input.
            // For example, "007" does not match "7".
            if (fid.Equals(fileid))
                return true;
            else
                return false;
        }

        /// <summary>
        /// stateHistoryId/fileCd로 서버의 파일명을 얻어 옴.
        /// </summary>
        /// <remarks>
        /// 2013.6.28 개정법명없음 문제 해결
        /// msg라는 변수를 받아서 파일 없음 메시지 출력함
        /// </remarks>
        /// 
        /// <returns></returns>
        internal string getServerFileName(string stateHistoryId, string bookId, string fileCd, bool msg)
        {
            string retVal = string.Empty;
            try
            {
                // An empty stateHistoryId switches the lookup to bookId. Either way, the result is
                // the SERVERFILE value for fileCd.
                if (stateHistoryId == string.Empty)
                    retVal = getServerFileNameByBookId(bookId, fileCd);
                else
                    retVal = getServerFileNameByStateHistoryId(stateHistoryId, fileCd);

                // With msg set, an empty result shows a "file not found" message naming the file
                // code's label.
                if (msg)
                if (retVal == string.Empty)
                {
                    WMsg("서버에 저장된 " + findFilecdHname(fileCd) + " 파일이 없습니다!", findFilecdHname(fileCd));

                }
            }
            catch (Exception e)
            {
                WMsg(e.ToString(), "getServerFileName");
            }

            return retVal;
        }

        /// <summary>
        /// stateHistoryId/filecd로 TB_LM_RULEFILE에서 서버 파일명을 가져옴
        /// </summary>
        /// <param name="stateHistoryId"></param>
        /// <param name="filecd"></param>
        /// <returns></returns>
        /// 
        public string getServerFileNameByStateHistoryId(string stateHistoryId, string filecd)
        {
            // The id is sanitised by sqlNumber and filecd by sqlText. The ID alias is what
            // getDataFromDB matches against the raw stateHistoryId.
            string ssql = string.Format("select statehistoryid as ID,  fileid,serverfile from TB_LM_RULEFILE where statehistoryid={0} and filecd='{1}'", sqlNumber(stateHistoryId), sqlText(filecd));
            // MIVAFEN casts the numeric columns to text so the ID attribute is plain digits.
            if (clsDef.site == clsDef.SiteList.MIVAFEN)
            {
                ssql = string.Format("select CAST(CAST(statehistoryid  AS DECIMAL(20)) AS VARCHAR(20)) as ID, CAST(CAST(fileid  AS DECIMAL(20)) AS VARCHAR(20)) as fileid,serverfile from TB_LM_RULEFILE where statehistoryid={0} and filecd='{1}'", sqlNumber(stateHistoryId), sqlText(filecd));
            }
            string retVal = getDataFromDB(ssql, stateHistoryId, "SERVERFILE");

            return retVal;
        }

        /// <summary>
        /// 2016.1.8 서면조치 - 지정심의사항표 반영
        /// 지정심의사항표 있는 경우는 TB_LM_EXAMINER에 FILEID 저장 - 
        /// 따라서, fileid -> serverfilename
        /// </summary>
        /// <param name="stateHistoryId"></param>
        /// <param name="filecd"></param>
        /// <returns></returns>
        public string getServerFileNameByStateHistoryId4seomyeon(string stateHistoryId, string filecd)
        {
            string ssql = string.Empty;
            string retVal = string.Empty;

            // Finds the SEOMYEON file through the TB_LM_EXAMINER row for this stateHistoryId and
            // the current user's sabun. Here stateHistoryId is quoted as text and only passed
            // through sqlText.
            ssql = string.Format("SELECT  STATEHISTORYID AS ID, FILEID, SERVERFILE FROM TB_LM_RULEFILE  WHERE FILEID = (select FILEID from TB_LM_EXAMINER where STATEHISTORYID='{0}' and empno = '{1}') AND FILECD='SEOMYEON'", sqlText(stateHistoryId), sqlText(clsDef.Meta.sabun));

            retVal = getDataFromDB(ssql, stateHistoryId, "SERVERFILE");

            return retVal;
        }

        /// <summary>
        /// 2013.6.14 조문, 별표만 있고 결재본이 없는 경우 처리
        /// BOOKID 기준으로 저장된 경우.
        /// </summary>
        /// <param name="bookId"></param>
        /// <param name="filecd"></param>
        /// <returns></returns>
        public string getServerFileNameByBookId(string bookId, string filecd)
        {
            // Same lookup as getServerFileNameByStateHistoryId, but keyed by bookid and matched
            // against the raw bookId.
            string ssql = string.Format("select bookid as ID,  fileid,serverfile from TB_LM_RULEFILE where bookid={0} and filecd='{1}'", sqlNumber(bookId), sqlText(filecd));
            if (clsDef.site == clsDef.SiteList.MIVAFEN)
            {
                ssql = string.Format("select CAST(CAST(bookid  AS DECIMAL(20)) AS VARCHAR(20)) as ID, CAST(CAST(fileid  AS DECIMAL(20)) AS VARCHAR(20)) as fileid,serverfile from TB_LM_RULEFILE where bookid={0} and filecd='{1}'", sqlNumber(bookId), sqlText(filecd));
            }
            string retVal = getDataFromDB(ssql, bookId, "SERVERFILE");

            return retVal;
        }

        public string getServerFileName4Pdf(string stateHistoryId, string filecd)
        {
            // Same as getServerFileNameByStateHistoryId, but it returns the PDFFILE column.
            string ssql = string.Format("select statehistoryid as ID,  fileid,pdffile from TB_LM_RULEFILE where statehistoryid={0} and filecd='{1}'", sqlNumber(stateHistoryId), sqlText(filecd));
            if (clsDef.site == clsDef.SiteList.MIVAFEN)
            {
                ssql = string.Format("select CAST(CAST(statehistoryid  AS DECIMAL(20)) AS VARCHAR(20)) as ID, CAST(CAST(fileid  AS DECIMAL(20)) AS VARCHAR(20)) as fileid,pdffile from TB_LM_RULEFILE where statehistoryid={0} and filecd='{1}'", sqlNumber(stateHistoryId), sqlText(filecd));
            }
            string retVal = getDataFromDB(ssql, stateHistoryId, "PDFFILE");

            return retVal;
        }


        /// <summary>
        /// 서면조치에서는 fileid로만 PDF 파일명을 가져옴
        /// </summary>
        /// <param name="fileid"></param>
        /// <returns></returns>
        public string getServerFileName4PdfByFileid(string fileid)
        {
            // An empty fileid returns at once without querying the server.
            if (fileid == string.Empty) return string.Empty;

            string ssql = string.Format("select fileid as ID,  pdffile from TB_LM_RULEFILE where fileid={0}", sqlNumber(fileid));
            if (clsDef.site == clsDef.SiteList.MIVAFEN)
            {
                ssql = string.Format("select CAST(CAST(fileid  AS DECIMAL(20)) AS VARCHAR(20)) as ID, pdffile from TB_LM_RULEFILE where fileid={0}", sqlNumber(fileid));
            }
            string retVal = getDataFromDB(ssql, fileid, "PDFFILE");

            return retVal;
        }
        #endregion

    }
}
