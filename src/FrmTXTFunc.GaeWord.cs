/*
 * Turns statute amendment XML into Korean amendment sentences and appended content inside a TX
 * Text Control document, and builds a table comparing one law's text across revisions.
 * gaeWordJoEha walks an article (jo) and its hang/ho/mok/dan children recursively. It uses the
 * isExist* helpers to decide whether a clause ends a sentence or chains into the next one, getJosa
 * to pick the Korean particle, and gujoNo to render unit numbers. Progress between recursive calls
 * is shared through the _sWorkGujo table, whose rows are found by each unit's name in _sJoSubGujo.
 * makeHtmlText and makeJoBuchicksubText run configured XSLT files, append the HTML result, and
 * collect addenda HTML in _sBuchickHtml at _nBuchickcnt. makeSinGuHistory loads the current and
 * stored historical documents, sizes the page and table, and fills rows from a sorted DataTable
 * built by makeDtJo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Web;
using System.Windows.Forms;
using System.Data;
using System.Windows;


namespace AlveLix
{
    public partial class FrmTXTFunc
    {
        #region Word문서에 대비표를 출력하는 함수
        /// <summary>
        /// Writes one Korean sentence for an attachment node and records a matching row in dtByul
        /// with four values in this order: shown title, pcfilename, serverfilename, and "new" or
        /// "delete". dtByul must already have four columns.
        /// </summary>
        private void gaeWordByul(TXTextControl.TextControl TX, XmlNode node, DataTable dtByul) {
            string sNodeState = string.Empty;

            // An endcha of "9999" means the node's state is read from the curstate attribute; any
            // other value, including a missing one, uses createstate. The chosen string is an
            // attribute name, and it is used as an index on node.Attributes below.
            if (cComm.getNodeAttVal(node, clsDef.attr.endcha).Equals("9999"))
                sNodeState = clsDef.attr.curstate;
            else
                sNodeState = clsDef.attr.createstate;

            string sConts = string.Empty;
            try {
                // _bByulStart puts a two-line gap before the first attachment sentence only. The
                // flag is cleared right after, so later calls append directly until something else
                // sets it again.
                if (_bByulStart) appendText(TX, clsDef.PARASTYPE.gaeBody, TXTextControl.AppendSettings.StartWithNewParagraph, "\n\n");

                _bByulStart = false;

                XmlNode oldNode = node.SelectSingleNode("old");
                XmlNode newNode = node.SelectSingleNode("new");

                string sNewShowTitle = string.Empty, sOldShowTitle = string.Empty;
                XmlNode curNode = node.SelectSingleNode("new/" + node.Name);

                // The node must carry the chosen state attribute; if it is missing, Attributes
                // returns null and the exception is caught and reported below. A new attachment
                // takes its title from the node itself.
                if (node.Attributes[sNodeState].Value.Equals(clsDef.stateVal.NEW)) {
                    sNewShowTitle = node.Attributes[clsDef.attr.showtitle].Value.Replace("&lt;", "").Replace("&gt;", "");
                    sConts = sNewShowTitle + "를 붙임과 같이 한다." + "\n";

                    // NEW and revision both record a "new" row under the new title. Only delete
                    // and allrevision record "delete".
                    dtByul.Rows.Add(new object[] {
                        sNewShowTitle
                        , cComm.getNodeAttVal(node, clsDef.attr.pcfilename)
                        , cComm.getNodeAttVal(node, clsDef.attr.serverfilename)
                        , "new" });
                }
                else if (node.Attributes[sNodeState].Value.Equals(clsDef.stateVal.delete) ||
                    node.Attributes[sNodeState].Value.Equals(clsDef.stateVal.allrevision)) {
                    // For deleted or fully revised attachments, the old title comes from the first
                    // child of the <old> element, so that element must exist and have a child
                    // carrying showtitle.
                    sOldShowTitle = oldNode.FirstChild.Attributes[clsDef.attr.showtitle].Value.Replace("&lt;", "").Replace("&gt;", "");
                    sConts = sOldShowTitle + "를 삭제한다." + "\n";

                    dtByul.Rows.Add(new object[] {
                        sOldShowTitle
                        , cComm.getNodeAttVal(node, clsDef.attr.pcfilename)
                        , cComm.getNodeAttVal(node, clsDef.attr.serverfilename)
                        , "delete"});
                }
                else if (node.Attributes[sNodeState].Value.Equals(clsDef.stateVal.revision)) {
                    // A revision reads the old title but writes the sentence and the row with the
                    // new title only.
                    sOldShowTitle = oldNode.FirstChild.Attributes[clsDef.attr.showtitle].Value.Replace("&lt;", "").Replace("&gt;", "");
                    sNewShowTitle = node.Attributes[clsDef.attr.showtitle].Value.Replace("&lt;", "").Replace("&gt;", "");
                    sConts = sNewShowTitle + "를 붙임과 같이 한다." + "\n";

                    dtByul.Rows.Add(new object[] {
                        sNewShowTitle
                        , cComm.getNodeAttVal(node, clsDef.attr.pcfilename)
                        , cComm.getNodeAttVal(node, clsDef.attr.serverfilename)
                        , "new" });
                }

                // For any other state value, sConts is still empty, so an empty string is appended
                // and no row is added.
                appendText(TX, clsDef.PARASTYPE.gaeBody, TXTextControl.AppendSettings.None, sConts);
            }
            catch (Exception e) {
                string serr = string.Format("nodeName={0} \rcontid={1} \rcontno={2} \r{3}" , node.Name, cComm.getNodeAttVal(node, clsDef.attr.contid), cComm.getNodeAttVal(node, clsDef.attr.contno), e.ToString());
                // Errors are shown to the user with the method name and are not rethrown, so the
                // caller continues with the next node.
                clsCommon.WMsg(e.ToString(), "gaeWordByul");
            }
        }

        /// <summary>
        /// Recursively writes amendment sentences for a jo or a sub-unit and then for each of its
        /// hang/ho/mok/dan children. bJoBeforeGaejung tells whether a location phrase was already
        /// written, which drops the repeated unit particle or " 중 ". bNextLine is passed on to the
        /// recursive calls.
        /// </summary>
        private void gaeWordJoEha(XmlNode node, TXTextControl.TextControl TX, bool bJoBeforeGaejung, bool bNextLine) {
            string sWord = string.Empty, sWordJT = string.Empty, sWordJT_last = string.Empty;  //말뭉치
            Boolean bJoWithGaejung = false;                  //조항호목에 개정부분이 있는지 검사                                        

            //개정부분 있는지 점검
            XmlNodeList ghists = node.SelectNodes("ghist[@gbn=\"chg\"]");

            // _sWorkGujo is a two-column table. Its row is the index of the Korean unit name in
            // _sJoSubGujo; column 0 holds the current unit number, and column 1 is set to "1" once
            // a sentence has mentioned that level. Every unit name met here must exist in
            // _sJoSubGujo, because IndexOf returns -1 otherwise and the array access throws.
            _sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(node.Name)), 0] = cComm.getNodeAttVal(node, clsDef.attr.contno);

            string sJosaFrom = string.Empty, sJosaTo = string.Empty;
            string sWordFrom = string.Empty, sWordTo = string.Empty;

            // Each direct ghist child with gbn="chg" produces one phrase. Phrases are joined with
            // " 하고, " while isExistNextGaeJung or isExistSubGaeJung finds more changes, and the
            // last one ends with " 한다.".
            for (int hcnt = 0; hcnt < ghists.Count; hcnt++) {
                bJoWithGaejung = true;
                XmlNode ghist = ghists.Item(hcnt);

                sWordFrom = cComm.getNodeAttVal(ghist, "from").Trim();
                sWordTo = cComm.getNodeAttVal(ghist, "to").Trim();
                // Only the replacement text is unescaped before the particle is chosen. getJosa
                // then reads the real last character of each word rather than the escape sequence.
                sWordTo = sWordTo.Replace("&lt;", "<").Replace("&gt;", ">");

                sJosaFrom = getJosa(sWordFrom, true);
                sJosaTo = getJosa(sWordTo, false);

                // The words are wrapped in curly quotes after the particle is computed. For
                // example, from="허가" becomes “허가” followed by its particle and a space, so the
                // particle still depends on the word's last syllable and not on the quote mark.
                sWordFrom = "“" + sWordFrom + "”" + sJosaFrom + " ";
                sWordTo = "“" + sWordTo + "”" + sJosaTo;

                sWordFrom = sWordFrom.Replace("&gt;", ">").Replace("&lt;", "<");
                sWordTo = sWordTo.Replace("&gt;", ">").Replace("&lt;", "<");


                // A whole-unit revision writes a "replace as follows" sentence and then appends
                // the unit's full cont_sin content, instead of a word-by-word substitution.
                if (cComm.getNodeAttVal(ghist, "pos").Equals("전부개정")) {
                    // The default particle follows the unit name. It is replaced by " 내용을" when
                    // the node has child nodes.
                    string prex = getJosa(cComm.NodeHNAME(node.Name), true);

                    if (node.HasChildNodes) {
                        prex = " 내용을";
                    }

                    // A sub-unit under a jo is named by its own number alone. A deeper unit, such
                    // as a ho under a hang, is named by its parent's number and its own number.
                    if (!node.Name.Equals(clsDef.elem.jo)) {
                        if (node.ParentNode.Name.Equals(clsDef.elem.jo)) {
                            if (node.NextSibling != null)
                                sWordJT = " 제" + gujoNo(node, node.Attributes[clsDef.attr.contno].Value) + cComm.NodeHNAME(node.Name);
                            else
                                sWordJT = " 제" + gujoNo(node, node.Attributes[clsDef.attr.contno].Value) + cComm.NodeHNAME(node.Name);

                            sWordJT = sWordJT + prex + " 다음과 같이 한다.";
                        }
                        else {
                            sWordJT = " 제" + gujoNo(node.ParentNode, node.ParentNode.Attributes[clsDef.attr.contno].Value)
                            + cComm.NodeHNAME(node.ParentNode.Name) + " 제" + gujoNo(node, node.Attributes[clsDef.attr.contno].Value) + cComm.NodeHNAME(node.Name) + prex + " 다음과 같이 한다.";
                        }

                        // Both the parent's and this unit's flags are set, so later sentences at
                        // those levels can refer back with "같은".
                        _sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(node.ParentNode.Name)), 1] = "1";
                    }
                    else {
                        // For a jo, the location was already written by the caller when
                        // bJoBeforeGaejung is true, so only the verb phrase is appended.
                        sWordJT = (bJoBeforeGaejung ? "" : prex) + " 다음과 같이 한다.";
                    }
                    _sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(node.Name)), 1] = "1";

                    appendText(TX, clsDef.PARASTYPE.gaeBody, TXTextControl.AppendSettings.None, sWordJT);

                    // The unit must have a cont_sin child. Its markup is recolored and parsed into
                    // a separate document before being appended as a new paragraph.
                    string contXml = node.SelectSingleNode(clsDef.gElem.cont_sin).OuterXml;
                    contXml = cComm.replaceColorTag(contXml, true, false);

                    clsCommon.doc_root cont_doc = cComm.getDocRoot(contXml);


                    appendContNode_new(TX, cont_doc.root, clsDef.PARASTYPE.gaeBody, TXTextControl.AppendSettings.StartWithNewParagraph, 0);
                }
                else {
                    // Only the first change of a unit carries the location prefix. Later changes
                    // (hcnt > 0) append just the quoted from/to pair and the connector.
                    if (hcnt == 0) {
                        if (!node.Name.Equals(clsDef.elem.jo)) {
                            // The parent flag chooses the wording. An unflagged parent gets a full
                            // location, and a flagged parent is referred to as "같은" plus its unit
                            // name.
                            if (!_sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(node.ParentNode.Name)), 1].Equals("1")) {
                                //상위조에 개정부문이 없을 경우

                                if (node.ParentNode.Name.Equals(clsDef.elem.jo)) {
                                    // Under a jo, the unit is numbered only when its next sibling
                                    // has the same element name. Otherwise the sentence uses " 내용중
                                    // " without a number.
                                    if (node.NextSibling != null && node.Name == node.NextSibling.Name)
                                        sWordJT = " 제" + gujoNo(node, node.Attributes[clsDef.attr.contno].Value) + cComm.NodeHNAME(node.Name) + " 중 " + sWordFrom + sWordTo + (isExistNextGaeJung(node, (hcnt + 1), true) ? " 하고, " : " 한다.");
                                    else
                                        sWordJT = " 내용중 " + sWordFrom + sWordTo + (isExistNextGaeJung(node, (hcnt + 1), true) ? " 하고, " : " 한다.");
                                }
                                else {
                                    sWordJT = " 제" + gujoNo(node.ParentNode, node.ParentNode.Attributes[clsDef.attr.contno].Value)
                                        + cComm.NodeHNAME(node.ParentNode.Name) + " 제" + gujoNo(node, node.Attributes[clsDef.attr.contno].Value) + cComm.NodeHNAME(node.Name) + " 중 " + sWordFrom + sWordTo + (isExistNextGaeJung(node, (hcnt + 1), true) ? " 하고, " : " 한다.");
                                }

                                _sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(node.ParentNode.Name)), 1] = "1";
                            }
                            else {
                                sWordJT = " 같은" + cComm.NodeHNAME(node.ParentNode.Name) + " 제" + gujoNo(node, node.Attributes[clsDef.attr.contno].Value) + cComm.NodeHNAME(node.Name) + " 중 " + sWordFrom + sWordTo + (isExistNextGaeJung(node, (hcnt + 1), true) ? " 하고, " : " 한다.");
                            }
                        }
                        else {
                            // Passing hcnt + 1 means a connector is chosen only if this jo has
                            // more chg ghist entries after the current one or a child carries a
                            // change.
                            sWordJT = (bJoBeforeGaejung ? "" : " 중 ") + sWordFrom + sWordTo + (isExistSubGaeJung(node, (hcnt + 1)) ? " 하고, " : " 한다."); ;
                        }
                    }
                    else {
                        if (!node.Name.Equals(clsDef.elem.jo)) {
                            sWordJT = sWordFrom + sWordTo + (isExistNextGaeJung(node, (hcnt + 1), true) ? " 하고, " : " 한다.");
                        }
                        else {
                            sWordJT = sWordFrom + sWordTo + (isExistSubGaeJung(node, (hcnt + 1)) ? " 하고, " : " 한다.");
                        }
                    }
                    appendText(TX, clsDef.PARASTYPE.gaeBody, TXTextControl.AppendSettings.None, sWordJT);

                    // The flag is set after every partial change, so the first sentence of any
                    // child refers to this unit with "같은".
                    _sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(node.Name)), 1] = "1";
                }
            }                       


            //하위조 신설부분 체크
            if (node.HasChildNodes) {
                // The second pass handles structural changes of the children: additions, deletions
                // and moves. Child elements other than hang/ho/mok/dan are skipped entirely.
                XmlNodeList nodeHangs = node.ChildNodes;

                for (int i = 0; i < nodeHangs.Count; i++) {
                    XmlNode nodeHang = nodeHangs.Item(i);

                    if (!nodeHang.Name.Equals(clsDef.elem.hang)
                        && !nodeHang.Name.Equals(clsDef.elem.ho)
                        && !nodeHang.Name.Equals(clsDef.elem.mok)
                        && !nodeHang.Name.Equals(clsDef.elem.dan))
                    {
                        
                    }
                    else {
                        string jeongyong = cComm.NodeHNAME(nodeHang.Name);
                        sJosaFrom = getJosa(jeongyong, true);
                        sJosaTo = getJosa(jeongyong, false);

                        // Each of these children must carry contno and the hangAtt.gbn attribute,
                        // because both are read through Attributes without a null check.
                        string _gujoNo = gujoNo(nodeHang, nodeHang.Attributes[clsDef.attr.contno].Value);
                        _sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(nodeHang.Name)), 0] = cComm.getNodeAttVal(nodeHang, clsDef.attr.contno);

                        // If this unit already produced a sentence, including one from an earlier
                        // child in this loop, child sentences start with "같은" plus the unit name.
                        if (_sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(node.Name)), 1].Equals("1") ) {
                            bJoWithGaejung = true;
                        }

                        if (nodeHang.Attributes[clsDef.hangAtt.gbn].Value.Equals(clsDef.gbnVal.add)) {
                            // An added child gets a "newly inserted as follows" sentence, its
                            // cont_sin content as a new paragraph, and a trailing line break.
                            sWordJT = (bJoWithGaejung ? "같은 " + cComm.NodeHNAME(node.Name) : "") + " 제" + _gujoNo + jeongyong + sJosaFrom + "다음과 같이 신설한다.";
                            XmlNode cont = nodeHang.SelectSingleNode("cont");

                            appendText(TX, clsDef.PARASTYPE.gaeBody, TXTextControl.AppendSettings.None, sWordJT);
                            _sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(nodeHang.Name)), 1] = "1";

                            _sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(node.Name)), 1] = "1";

                            string contXml = nodeHang.SelectSingleNode(clsDef.gElem.cont_sin).OuterXml;
                            contXml = cComm.replaceColorTag(contXml, true, false);

                            clsCommon.doc_root cont_doc = cComm.getDocRoot(contXml);

                            appendContNode_new(TX, cont_doc.root, clsDef.PARASTYPE.gaeBody, TXTextControl.AppendSettings.StartWithNewParagraph, 0);
                            appendText(TX, clsDef.PARASTYPE.gaeBody, TXTextControl.AppendSettings.None, "\n");
                            bNextLine = true;
                            bJoBeforeGaejung = true;
                        }
                        else if (nodeHang.Attributes[clsDef.hangAtt.gbn].Value.Equals(clsDef.gbnVal.del) || nodeHang.Attributes[clsDef.hangAtt.gbn].Value.Equals(clsDef.gbnVal.delmark)) {
                            // A deleted or delete-marked child produces a "delete" phrase. It ends
                            // with "하고, " if any later change follows in reading order, otherwise
                            // with "한다.".
                            sWordJT = (bJoWithGaejung ? "같은 " + cComm.NodeHNAME(node.Name) : "") + " 제" + _gujoNo + jeongyong + sJosaFrom
                                + " 삭제" + (isExistNextGaeJung(nodeHang, 0, true) ? "하고, " : "한다.");

                            appendText(TX, clsDef.PARASTYPE.gaeBody, TXTextControl.AppendSettings.None, sWordJT);
                            _sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(nodeHang.Name)), 1] = "1";

                            _sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(node.Name)), 1] = "1";
                            bJoBeforeGaejung = true;
                        }
                        else if (nodeHang.Attributes[clsDef.hangAtt.gbn].Value.Equals(clsDef.gbnVal.mov)) {
                            // A moved child names its old number from f_contno and its new number
                            // from contno. For example, for a hang moving from 2 to 3, both
                            // numbers are rendered through gujoNo before the target particle is
                            // added.
                            sWordJT = (bJoWithGaejung ? "같은 " + cComm.NodeHNAME(node.Name) : "") + " 기존 제" + gujoNo(nodeHang, nodeHang.Attributes["f_contno"].Value) + jeongyong + sJosaFrom
                            + " 제" + _gujoNo + jeongyong + sJosaTo + (isExistNextGaeJung(nodeHang, 0, true) ? " 하고, " : " 한다.");

                            if (bNextLine)
                                appendText(TX, clsDef.PARASTYPE.gaeBody, TXTextControl.AppendSettings.None, sWordJT);
                            else
                                appendText(TX, clsDef.PARASTYPE.gaeBody, TXTextControl.AppendSettings.None, sWordJT);

                            _sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(nodeHang.Name)), 1] = "1";

                            _sWorkGujo[_sJoSubGujo.IndexOf(cComm.NodeHNAME(node.Name)), 1] = "1";
                            bNextLine = false;
                            bJoBeforeGaejung = true;
                        }

                        // Recursion runs for every hang/ho/mok/dan child, whatever its gbn, so
                        // changes nested deeper are always visited. The flags updated above are
                        // passed down.
                        gaeWordJoEha(nodeHang, TX, bJoBeforeGaejung, bNextLine);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Renders the node's cont_sin content through the XSLT named by the "dllcont4Hwp" setting
        /// and appends the HTML as a new styled paragraph at the end of TX. For a buchick node, the
        /// HTML is also stored in _sBuchickHtml.
        /// </summary>
        private void makeHtmlText(XmlNode node, TXTextControl.TextControl TX, String buchickText) //XSL를 이용하여 Html 결과를 TX에 넣어 준다, 부칙내용때약 "" 혹은 "buchick", "daechak"
        {
            String xmlStr = cComm.attachXmlHead(node.OuterXml);
            clsCommon.doc_root root = cComm.getDocRoot(xmlStr);


            // The node is reparsed on its own, so the descendant lookup finds the cont_sin under
            // the first element with the node's name. The lookup must succeed, or Cnode is null
            // and InnerXml throws outside the try block.
            string path = "descendant::" + node.Name + "/cont_sin";

            XmlNode Cnode = root.root.SelectSingleNode(path);

            string str = "<hang><cont>" + Cnode.InnerXml + "</cont></hang>";
                str = cComm.attachXmlHead(str);

            XmlDocument braw_root = new XmlDocument();
            // Setting XmlResolver to null stops LoadXml from resolving external DTDs or entities
            // referenced by the content.
            braw_root.XmlResolver = null;

            braw_root.LoadXml(str);

            System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();
                         

            try {
                System.Xml.Xsl.XsltArgumentList args = new System.Xml.Xsl.XsltArgumentList();

                // These parameters are passed to the stylesheet with an empty namespace.
                // buchickTitle is always "yes" here.
                args.AddParam("buchickText", String.Empty, buchickText);
                args.AddParam("ImageURL", String.Empty, cComm.getConfig("ImageURL"));
                args.AddParam("bookid", String.Empty, _sBookId);
                args.AddParam("revcha", String.Empty, _sRevCha);
                args.AddParam("buchickTitle", String.Empty, "yes");

                xslt.Load(cComm.getConfig("dllcont4Hwp"));                

                MemoryStream  fs = new MemoryStream ();

                xslt.Transform(braw_root, args, fs);
                fs.Position = 0;

                // The transform output is read back from the start of the memory stream and
                // decoded as EUC-KR.
                StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("euc-kr"));

                string html = sr.ReadToEnd();
                html = cComm.replaceColorTag(html, true, false);

                // Double-escaped brackets are collapsed first and then turned into literal '<' and
                // '>'. Reversing the two steps would leave "&lt;" text in the output.
                html = html.Replace("&amp;lt;", "&lt;").Replace("&amp;gt;", "&gt;");
                html = html.Replace("&gt;", ">").Replace("&lt;", "<");
                html = html.Replace("&amp;nbsp;", " ").Replace("charset=utf-8", "charset=euc-kr");
              
                moveLastPage(TX);

                // Positions are taken before and after Append, so setParagraphStyle receives the
                // start and length of exactly the appended text.
                int lengthBefore = TX.InputPosition.TextPosition;
                TX.Append(html, TXTextControl.StringStreamType.HTMLFormat, TXTextControl.AppendSettings.StartWithNewParagraph);

                int lengthAfter = TX.InputPosition.TextPosition - lengthBefore;

                setParagraphStyle(TX, lengthBefore, lengthAfter, clsDef.PARASTYPE.gaeBody);

                moveLastPage(TX);

                if (node.Name.Equals(clsDef.elem.buchick)) {
                    // The marker is removed only from the copy stored in _sBuchickHtml. The text
                    // already appended to TX keeps it.
                    if (html.Contains("7777.12.31"))
                        html = html.Replace("<7777.12.31>", "");

                    _sBuchickHtml[_nBuchickcnt] = html;
                    _nBuchickcnt++;
                }
            }
            catch (Exception ex) {
                clsCommon.WMsg(ex);
                // On failure the current slot is blanked, but _nBuchickcnt is not advanced.
                _sBuchickHtml[_nBuchickcnt] = "";
            }
        }

        /// <summary>
        /// Renders the &lt;new&gt; content of an article or addendum node through the XSLT named by
        /// "dllNewJoBuchickXsl" and appends the result to TX. For any node other than a jo, the
        /// HTML is also stored in _sBuchickHtml.
        /// </summary>
        private void makeJoBuchicksubText(XmlNode node, TXTextControl.TextControl TX, String buchickText) {
            
            String xmlStr = node.SelectSingleNode("new").InnerXml;
            // The caller's node is modified in place: its children are replaced by the inner XML
            // of its <new> child, so the wrapper element is lost after this call. The node must
            // have a <new> child, or a null reference is thrown before the try block.
            node.InnerXml = xmlStr;
            
            xmlStr = cComm.attachXmlHead(node.OuterXml);

            XmlDocument braw_root = new XmlDocument();
            braw_root.XmlResolver = null;

            braw_root.LoadXml(xmlStr);

            System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();

            try {
                System.Xml.Xsl.XsltArgumentList args = new System.Xml.Xsl.XsltArgumentList();

                args.AddParam("buchickText", String.Empty, buchickText);
                args.AddParam("ImageURL", String.Empty, cComm.getConfig("ImageURL"));
                args.AddParam("bookid", String.Empty, _sBookId);
                args.AddParam("revcha", String.Empty, _sRevCha);
                args.AddParam("buchickTitle", String.Empty, "yes");

                xslt.Load(cComm.getConfig("dllNewJoBuchickXsl"));

                MemoryStream fs = new MemoryStream();

                xslt.Transform(braw_root, args, fs);
                fs.Position = 0;

                StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("euc-kr"));
                
                string html = sr.ReadToEnd();
                html = cComm.replaceColorTag(html, true, false);

                // Unlike makeHtmlText, single escapes are left as they are here. That is why the
                // marker below is removed in its escaped "&lt;…&gt;" form.
                html = html.Replace("&amp;lt;", "&lt;").Replace("&amp;gt;", "&gt;");
                html = html.Replace("&amp;nbsp;", " ");
                html = hangNo(html);
                if (!node.Name.Equals(clsDef.elem.jo)) {
                    if (html.Contains("7777.12.31"))
                        html = html.Replace("&lt;7777.12.31&gt;", "");

                    // The HTML is stored before it is appended to TX, so a failure during the
                    // append still leaves the stored copy in place with the counter already
                    // advanced.
                    _sBuchickHtml[_nBuchickcnt] = html;
                    _nBuchickcnt++;
                }

                moveLastPage(TX);

                int lengthBefore = TX.InputPosition.TextPosition;
                TX.Append(html, TXTextControl.StringStreamType.HTMLFormat, TXTextControl.AppendSettings.StartWithNewParagraph);

                int lengthAfter = TX.InputPosition.TextPosition - lengthBefore;

                setParagraphStyle(TX, lengthBefore, lengthAfter, clsDef.PARASTYPE.gaeBody);
                                
                moveLastPage(TX);
            }
            catch (Exception ex) {
                clsCommon.WMsg(ex);
                _sBuchickHtml[_nBuchickcnt] = "";
            }
        }

        /// <summary>
        /// Returns true if any chg ghist is found through the clsDef.descendant path. Otherwise it
        /// returns true if the node's own gbn is one of add, del, delmark, mov or chg. Otherwise it
        /// checks the hang/ho/mok/dan children recursively and stops at the first one that reports
        /// a change.
        /// </summary>
        private Boolean isExistSubGaeJung(XmlNode node) {
            Boolean bReturn = false;
            string path = clsDef.descendant + "ghist[@gbn=\"chg\"]";

            //하위에 개정부분이 존재하는지 확인
            if (node.SelectNodes(path).Count > 0)
                return true;
            else {
                string sGbn = cComm.getNodeAttVal(node, "gbn");

                if (sGbn.Equals(clsDef.gbnVal.add) ||
                    sGbn.Equals(clsDef.gbnVal.del) ||
                    sGbn.Equals(clsDef.gbnVal.delmark) ||
                    sGbn.Equals(clsDef.gbnVal.mov) ||
                    sGbn.Equals(clsDef.gbnVal.chg))
                    return true;
                else {
                    if (node.HasChildNodes) {
                        for (XmlNode childNode = node.FirstChild; childNode != null; childNode = childNode.NextSibling) {
                            if(childNode.Name.Equals(clsDef.elem.hang)
                                || childNode.Name.Equals(clsDef.elem.ho) 
                                || childNode.Name.Equals(clsDef.elem.mok) 
                                || childNode.Name.Equals(clsDef.elem.dan)
                            )
                            {
                                bReturn = isExistSubGaeJung(childNode); 
                            }

                            if (bReturn)
                                return bReturn;
                        }
                    }

                    return bReturn;
                }
            }
        }

        /// <summary>
        /// Reports whether changes remain in this node after the first startNodeCnt chg entries, or
        /// anywhere in its hang/ho/mok/dan subtree. A createstate of allrevision counts as a change
        /// at once.
        /// </summary>
        private Boolean isExistSubGaeJung(XmlNode node, int startNodeCnt) {
            if (cComm.getNodeAttVal(node, clsDef.attr.createstate).Equals(clsDef.stateVal.allrevision))  
                 return true;

            Boolean bReturn = false;
            string path = string.Empty;

            // A non-jo unit keeps its change entries under a gaejung element, while a jo holds
            // ghist elements directly.
            if(!node.Name.Equals(clsDef.elem.jo))
                path = "gaejung/ghist[@gbn=\"chg\"]";
            else
                path = "ghist[@gbn=\"chg\"]";

            // For example, a jo with three chg entries checked with startNodeCnt 1 gives 3 > 1, so
            // true is returned. With startNodeCnt 3 it falls through to the child checks.
            if (node.SelectNodes(path).Count > startNodeCnt) //현재 조에서 revision된 개수보다 크냐?
                return true;
            else {
                if (node.HasChildNodes) {
                    XmlNodeList childNodes = node.ChildNodes;

                    for (int i = 0; i < childNodes.Count; i++) {
                        XmlNode childNode = childNodes.Item(i);

                        if (!childNode.Name.Equals(clsDef.elem.hang)
                        && !childNode.Name.Equals(clsDef.elem.ho) 
                        && !childNode.Name.Equals(clsDef.elem.mok) 
                        && !childNode.Name.Equals(clsDef.elem.dan)) {
                        }
                        else {
                            string sGbn = cComm.getNodeAttVal(childNode, "gbn");

                            if(sGbn.Equals(clsDef.gbnVal.add) ||
                                sGbn.Equals(clsDef.gbnVal.del) ||
                                sGbn.Equals(clsDef.gbnVal.delmark) ||
                                sGbn.Equals(clsDef.gbnVal.mov) ||
                                sGbn.Equals(clsDef.gbnVal.chg))
                                return true;

                            // Children are checked with startNodeCnt 0, so any change entry in a
                            // child counts.
                            bReturn = isExistSubGaeJung(childNode, 0);

                            if (bReturn) {
                                break;
                            }
                        }
                    }
                }
                return bReturn;
            }
        }

        /// <summary>
        /// Reports whether the node has change history. For a jo, this means any ghist at any depth
        /// under the clsDef.descendant path, whatever its gbn. For other units, it means a chg
        /// entry under gaejung. Errors are reported and give false.
        /// </summary>
        private Boolean isExistGhist(XmlNode node) {
            Boolean bReturn = false;

            try
            {
                string path = clsDef.descendant + "ghist";

                if(!node.Name.Equals(clsDef.elem.jo))
                    path = "gaejung/ghist[@gbn=\"chg\"]";
                else
                    path = clsDef.descendant + "ghist";

                if (node.SelectNodes(path).Count > 0)
                    bReturn = true;
            }
            catch (Exception ex){
                clsCommon.WMsg(ex.ToString(), "isExistGhist(XmlNode node)");
            }
            return bReturn;
        }

        /// <summary>
        /// Reports whether any change follows the current point in reading order. With binit, the
        /// node's own chg entries beyond startNodeCnt are checked first. Then the following
        /// siblings are scanned, and the search climbs to the parent's following siblings until a
        /// jo parent is reached.
        /// </summary>
        private Boolean isExistNextGaeJung(XmlNode node, int startNodeCnt, Boolean binit) {
            Boolean bReturn = false;
            XmlNode curNode = null;
            
            if (binit) {

                if (node.SelectNodes("ghist[@gbn=\"chg\"]").Count > startNodeCnt)
                    return true;

                // A jo scans itself and its following siblings, so its own gbn and subtree count
                // as well. A sub-unit starts at its next sibling.
                if (node.Name.Equals(clsDef.elem.jo))
                    curNode = node;
                else
                    curNode = node.NextSibling;
            }
            else {
                curNode = node.NextSibling;
            }

            binit = false;

            XmlNode pNode = node.ParentNode;

            // The scan stops at the first ghist element, so siblings after a ghist are not
            // examined.
            while (curNode != null && !curNode.Name.Equals(clsDef.gElem.ghist)) {
                string sGbn = cComm.getNodeAttVal(curNode, "gbn");

                if (sGbn.Equals(clsDef.gbnVal.add) ||
                    sGbn.Equals(clsDef.gbnVal.del) ||
                    sGbn.Equals(clsDef.gbnVal.delmark) ||
                    sGbn.Equals(clsDef.gbnVal.mov) ||
                    sGbn.Equals(clsDef.gbnVal.chg)) {
                    bReturn = true;
                    break;
                }
                else
                    bReturn = isExistSubGaeJung(curNode, 0);

                if (bReturn) {
                    break;
                }

                curNode = curNode.NextSibling;
            }
            if (bReturn)
                return bReturn;
            else {
                // The search climbs only when the sibling list ran out without meeting a ghist,
                // and stops at a jo parent. For a ho under a hang under a jo, it first scans the
                // ho's later siblings, then the hang's later siblings.
                if (curNode == null && !pNode.Name.Equals(clsDef.elem.jo)) {
                    bReturn = isExistNextGaeJung(pNode, 0, false);
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Converts a unit number to its display form. For a hang or mok, contno is used as an
        /// index into the characters of clsDef._sHang or clsDef._sMok. Any other unit, a
        /// non-numeric value or an index out of range returns contno unchanged.
        /// </summary>
        private string gujoNo(XmlNode node, string contno) {
            try {
                string sNodeName = node.Name;

                if (sNodeName.Equals(clsDef.elem.hang)) {
                    char ch = clsDef._sHang[Convert.ToInt32(contno)];
                    return ch.ToString();
                }
                else if (sNodeName.Equals(clsDef.elem.mok)) {
                    char ch = clsDef._sMok[Convert.ToInt32(contno)];
                    return ch.ToString();
                }
                else
                    return contno;
            }
            catch {
                return contno;
            }
        }

        /// <summary>
        /// Picks the Korean object particle (start true) or directional particle (start false) from
        /// the last character of str. An empty string gives an empty result. Any character outside
        /// the Hangul syllable block gives "를" or "로".
        /// </summary>
        public String getJosa(String str, Boolean start){
            if(str.Equals(String.Empty)) return String.Empty;
            
            int Jose, Jose_first, Jose_second, Jose_third;
            String sTmp = str.Substring(str.Length - 1);

            char ch = Convert.ToChar(sTmp);

            // The last character's code point is read again here. For '법' (U+BC95) this gives
            // 48277.
            Jose = Convert.ToInt32(Convert.ToChar(str.Substring(str.Length - 1)));

            if (Jose < 0xAC00 || Jose > 0xD7A3) {
                if (start)
                    return "를";
                else
                    return "로";
            }

            // Hangul syllables are encoded as 0xAC00 + (initial × 21 + medial) × 28 + final, so
            // taking the offset mod 588 and then mod 28 leaves the final-consonant index. For '법',
            // the offset 4245 gives 4245 % 588 = 129 and 129 % 28 = 17.
            Jose_first = Jose - 0xAC00;
            Jose_second = Jose_first % 588;
            Jose_third = Jose_second % 28;

            // The final-consonant index selects an entry in Third. An entry of '0' picks the forms
            // "를"/"로"; any other entry picks "을"/"으로".
            if (Third[Jose_third] == '0') {
                if (start)
                    return "를";
                else
                    return "로";
            }
            else {
                if (start)
                    return "을";
                else
                    return "으로";
            }
        }

        /// <summary>
        /// Returns false for any character outside the Hangul syllable block (0xAC00–0xD7A3) and
        /// true for any character inside it.
        /// </summary>
        public Boolean getJosa(char chr) {
            int Jose, Jose_first, Jose_second, Jose_third;

            Jose = Convert.ToInt32(chr);

            if (Jose < 0xAC00 || Jose > 0xD7A3)  //한글이 아닌경우
            {
                return false;
            }
            Jose_first = Jose - 0xAC00;
            Jose_second = Jose_first % 588;
            Jose_third = Jose_second % 28;

            if (Third[Jose_third] == '0') {
                return true;
            }
            else {
                return true;
            }
        }
        
        /// <summary>
        /// Builds the comparison table in TX. It has one column for the current text (GLaw), one
        /// for each state-history row matched by the where clause, and a remarks column. The where
        /// text is placed directly into the SQL after "in", so it must be a parenthesized list.
        /// </summary>
        public void makeSinGuHistory(TXTextControl.TextControl TX, string bookid, string stateHistryId, string GLaw, string where) {

            //대비표 개정이력을 만든다.(표로 만든다.)
            try {
                // The control is made selectable and cleared so the title and table start in an
                // empty document. It is set to read-only again at the end, but that step is
                // skipped if an exception occurs.
                TX.EditMode = TXTextControl.EditMode.ReadAndSelect;
                TX.ResetContents();

                TXTextControl.Selection sel =  appendText(TX, clsDef.PARASTYPE.title , TXTextControl.AppendSettings.StartWithNewSection, _sLawTitle + " 신·구조문대비표");

                sel.ParagraphFormat.BottomDistance = mmTotwip(0);

                TX.Append("\n", TXTextControl.StringStreamType.PlainText, TXTextControl.AppendSettings.StartWithNewParagraph);
               
                string strSQL = string.Format("select bookid AS ID, statehistoryid, updt,statecd from tb_lm_statehistory a,tb_lm_state b where a.statehistoryid in {0} and a.stateid = b.stateid order by a.statehistoryid", where);
                string strXml = cComm.getXmlDataFromDB(strSQL);
                clsCommon.doc_root root = cComm.getDocRoot(strXml); 

                string itemPath = "descendant::item";
                XmlNodeList xml_itemList = root.root.SelectNodes(itemPath);

                // Column 0 is the current text, followed by one column per history item, plus the
                // remarks column. For example, two items give history_cnt 3 and col_count 4, with
                // headers "현 행", item 1, item 2, "비 고".
                int history_cnt = xml_itemList.Count + 1;
                int col_count = xml_itemList.Count + 2;
                string[] sArticleHistory = new string[col_count];
                string[] str_historyids = new String[history_cnt];
                clsCommon.doc_root[] glaw_doc = new clsCommon.doc_root[history_cnt];


                sArticleHistory[0] = "현 행";
               

                for (int idx = 0; idx < history_cnt; idx++) {
                    clsCommon.doc_root _glaw_doc;
                    if (idx == 0) {
                        sArticleHistory[0] = "현 행";
                        _glaw_doc = cComm.getDocRoot(GLaw);
                        glaw_doc[idx] = _glaw_doc;
                    }
                    else {
                        // Each item must have STATECD and STATEHISTORYID children with text. A
                        // state label of "현행" is shown as "개 정".
                        sArticleHistory[idx] = xml_itemList[(idx - 1)].SelectSingleNode("STATECD").FirstChild.Value;
                        if (sArticleHistory[idx] == "현행") sArticleHistory[idx] = "개 정";

                        str_historyids[idx] = xml_itemList[(idx - 1)].SelectSingleNode("STATEHISTORYID").FirstChild.Value;


                        // The history entry equal to stateHistryId reuses the GLaw text passed in.
                        // Every other entry is loaded by its history id through cXml.getGAlveLix.
                        if (str_historyids[idx].Equals(stateHistryId)) {
                            _glaw_doc = cComm.getDocRoot(GLaw);
                        }
                        else {
                            _glaw_doc = cComm.getDocRoot( cComm.streamToStr(cXml.getGAlveLix(str_historyids[idx])) );
                        }
                        glaw_doc[idx] = _glaw_doc;
                    }
                }


                sArticleHistory[col_count - 1] = "비 고";

                // With at least one history column, the page is set to 297 × 420 (A3). With only
                // the current and remarks columns, A4 is used.
                if (sArticleHistory.Length > 2){
                    pageSizeSetting(TX, true, 297, 420); //A3  
                }
                else
                    A4PageSetting(TX, true);

                int tableId = 11;

                // A one-row table with history_cnt + 1 columns (equal to col_count) is added and
                // then fetched by the same id. Its first row holds the headers.
                TX.Tables.Add(1, history_cnt + 1, tableId);
                TXTextControl.Table table = TX.Tables.GetItem(tableId);

                insertTableColumn(TX,table, true, sArticleHistory, false);
                // Pending window messages are processed before getTableWidth reads the table
                // width.
                System.Windows.Forms.Application.DoEvents();

                int width_table = getTableWidth(TX, tableId);
                int width_bigo = 0;

                if (clsDef.BIGO)
                {
                    // With remarks enabled, that column gets two-thirds of an even share. For
                    // example, a width of 12000 across 4 columns gives 12000 / 4 × 2 / 3 = 2000,
                    // and each other column gets (12000 − 2000) / 3 = 3333 with integer division.
                    width_bigo = width_table / sArticleHistory.Length * 2 / 3;
                }
                else width_bigo = 1;
                
                int width_column = (width_table - width_bigo) / (sArticleHistory.Length - 1);

                _nColumnWidth = width_column;
                for (int i = 1; i <= table.Columns.Count; i++) {
                    TXTextControl.TableCell cell = table.Cells.GetItem(1, i);
                    if (i < table.Columns.Count)
                        cell.Width = width_column;
                    else
                        cell.Width = width_bigo;
                }
                // Each document fills the DataTable column named by its index ("0", "1", …). Rows
                // are then sorted by the pyun, jang, jeol, gwan and jo numbers and josubno, so
                // articles appear in structural order.
                DataTable dt_Jo2 = makeDtJo(history_cnt);
                for (int i = 0; i < history_cnt; i++) {
                    fillDtJo(dt_Jo2, glaw_doc[i].root, i.ToString(), _sRevCha);
                }
                DataView dv = new DataView(dt_Jo2);

                string sortNodes = string.Format("{0} ASC, {1} ASC , {2} ASC , {3} ASC , {4} ASC , {5} ASC" , clsDef.elem.pyun , clsDef.elem.jang, clsDef.elem.jeol , clsDef.elem.gwan, clsDef.elem.jo, "josubno" );
                dv.Sort = sortNodes;
                DataTable dt_temp = dv.ToTable();
                // Body rows are added only when clsWin.hwpAutomation is set. Otherwise the table
                // keeps just its header row.
                if (clsWin.hwpAutomation) {
                    makeSinGuHistory_sub(TX, table, axHwpCtrlTemp_auto, dt_temp, col_count, sArticleHistory);
                }
                setTableRowBorder(TX, table, table.Rows.Count, 0, 1, 1, 1);

                // Without remarks, the 1-twip last column is merged top to bottom before
                // Columns.Remove is called on the table.
                if (!clsDef.BIGO) {
                    TXTextControl.TableCell cell1 =  table.Cells.GetItem(1, table.Columns.Count);
                    TXTextControl.TableCell cell2 = table.Cells.GetItem(table.Rows.Count, table.Columns.Count);

                    mergeCells(table, cell1, cell2);
                   
                    TXTextControl.TableCell cell = table.Cells.GetItem(1, table.Columns.Count);
                    TXTextControl.InputPosition ip = new TXTextControl.InputPosition(cell.Start + 1);
                    
                    TX.Tables.GetItem(table.ID).Columns.Remove();
                }
                TX.EditMode = TXTextControl.EditMode.ReadOnly;
            }
            catch (Exception ex) {
                 clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// Creates the DataTable that collects article rows across revisions. It has six Int32 sort
        /// columns, a bcontid key column, and one text column per history index named "0" to
        /// historyCount − 1.
        /// </summary>
        private DataTable makeDtJo(int historyCount) {
            DataTable dt_Jo = new DataTable();
            DataColumn[] dtc_pk = new DataColumn[6];
            DataColumn[] dtc_pk_2 = new DataColumn[1];

            DataColumn dc = new DataColumn();

            dt_Jo.Columns.Clear();

            dc.ColumnName =clsDef.elem.pyun;
            // The ordering columns are Int32 so the DataView sort compares numbers. For example,
            // article 10 sorts after article 9 rather than before it, as a text sort would place
            // it.
            dc.DataType = System.Type.GetType("System.Int32");
            dt_Jo.Columns.Add(dc);
            dtc_pk[0] = dc;
            dc = new DataColumn();

            dc.ColumnName = clsDef.elem.jang;
            dc.DataType = System.Type.GetType("System.Int32");
            dt_Jo.Columns.Add(dc);
            dtc_pk[1] = dc;

            dc = new DataColumn();
            dc.ColumnName = clsDef.elem.jeol;
            dc.DataType = System.Type.GetType("System.Int32");
            dt_Jo.Columns.Add(dc);
            dtc_pk[2] = dc;

            dc = new DataColumn();
            dc.ColumnName = clsDef.elem.gwan;
            dc.DataType = System.Type.GetType("System.Int32");
            dt_Jo.Columns.Add(dc);
            dtc_pk[3] = dc;

            dc = new DataColumn();
            dc.ColumnName = clsDef.elem.jo;
            dc.DataType = System.Type.GetType("System.Int32");
            dt_Jo.Columns.Add(dc);
            dtc_pk[4] = dc;

            dc = new DataColumn();
            dc.ColumnName = "josubno";
            dc.DataType = System.Type.GetType("System.Int32");
            dt_Jo.Columns.Add(dc);
            dtc_pk[5] = dc;

            dc = new DataColumn();
            dc.ColumnName = "bcontid";
            dt_Jo.Columns.Add(dc);
            dtc_pk_2[0] = dc;

            for (int i = 0; i < historyCount; i++) {
                dt_Jo.Columns.Add(i.ToString());
            }
            // Only bcontid is the primary key, so adding a second row with the same bcontid throws
            // a constraint exception. fillDtJo must update the existing row for a bcontid instead
            // of adding a new one.
            dt_Jo.PrimaryKey = dtc_pk_2;
            return dt_Jo;
        }
    }
}
