/*
 * Shows, in an embedded browser, a table comparing the articles of the working XML documents with
 * the review-side documents, and on save rewrites the working XML so that each article matches the
 * side the user picked. The caller sets the four XML strings and then shows the form. Shown parses
 * the strings into the four doc_root fields, and showBrowser flattens GLAW (twice) and GLAWS into
 * a DataTable keyed by bcontid. Each article gets a two-letter work code and is rendered as radio
 * rows from an HTML template. saveWork reads the checked radios back from the browser DOM. Per
 * article, it either copies review content into _dcLaw/_dcGLaw with applySimsa, stashing the
 * previous content as iban_jo/iban_gae children, or restores from that stash with applyIban. On
 * success the edited documents are handed to clsLaw and the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.IO;
namespace AlveLix
{
    public partial class FrmWebSamdan : Form
    {
        /// <summary>
        /// Owner form reference, set only through SetParent.
        /// </summary>
        FrmRe _frmRe = null;

        /// <summary>
        /// Helper instance that parses XML strings into doc_root values, reads node attributes,
        /// loads config entries and files, and formats article titles.
        /// </summary>
        private clsCommon cComm = new clsCommon();

        /// <summary>
        /// Input XML strings set by the caller. _LAW and _GLAW become the documents edited on save.
        /// _LAWS and _GLAWS are only read, and supply the content copied in when a row's S option
        /// is saved.
        /// </summary>
        private string _LAWS = string.Empty;
        private string _GLAWS = string.Empty;
        private string _LAW = string.Empty;
        private string _GLAW = string.Empty;
        private string _newLAW = string.Empty;
        private string _newGLAW = string.Empty;
        /// <summary>
        /// Sorted article table built by showBrowser and rendered by getTableHtml. saveWork reads
        /// the browser DOM, not this table.
        /// </summary>
        private System.Data.DataTable _dt;

        /// <summary>
        /// Parsed forms of the four input strings, created in FrmWebSamdan_Shown. applySimsa and
        /// applyIban change _dcLaw and _dcGLaw in place and only read _dcLawS and _dcGLawS, so
        /// within one save, edits made for earlier rows are visible to later rows.
        /// </summary>
        private clsCommon.doc_root _dcLaw;
        private clsCommon.doc_root _dcGLaw;
        private clsCommon.doc_root _dcLawS;
        private clsCommon.doc_root _dcGLawS;


        /// <summary>
        /// Write-only inputs. They are read only when the form is shown, so they must be set before
        /// Show or ShowDialog.
        /// </summary>
        public string LAWS { set { this._LAWS = value; } }
        public string GLAWS { set { this._GLAWS = value; } }
        public string LAW { set { this._LAW = value; } }
        public string GLAW { set { this._GLAW = value; } }
        public string newLAW { get { return this._newLAW; } }
        public string newGLAW { get { return this._newGLAW; } }


        public void SetParent(FrmRe frmRe)
        {
            this._frmRe = frmRe;
        }

        public FrmWebSamdan()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Runs when the form first appears. It parses the four XML strings into the doc_root
        /// fields and then builds the table, so the setters must already have been called.
        /// </summary>
        private void FrmWebSamdan_Shown(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;

            this._dcLaw = cComm.getDocRoot(this._LAW);
            this._dcGLaw = cComm.getDocRoot(this._GLAW);
            this._dcLawS = cComm.getDocRoot(this._LAWS);
            this._dcGLawS = cComm.getDocRoot(this._GLAWS);

            // The fields must be parsed before this call, because getTableHtml calls
            // isSimsaApplied, which reads _dcGLaw. showBrowser itself builds its table from the
            // _GLAW and _GLAWS strings rather than from these fields.
            showBrowser();
        }

        private void buttonItem_save_Click(object sender, EventArgs e)
        {
            saveWork();
        }

        private void saveWork_old()
        {
            try
            {
                clsCommon.doc_root dcL = cComm.getDocRoot(this._LAW);
                clsCommon.doc_root dcG = cComm.getDocRoot(this._GLAW);
                clsCommon.doc_root dcLB = cComm.getDocRoot(this._LAWS);
                clsCommon.doc_root dcGB = cComm.getDocRoot(this._GLAWS);

                string x = webBrowser1.Document.Body.InnerHtml;
                // Only INPUT elements are visited; these are the radio pairs written by
                // getTableHtml.
                HtmlElementCollection col = webBrowser1.Document.GetElementsByTagName("INPUT");
                foreach (HtmlElement thisInput in col)
                {
                    String val = string.Empty;
                    String xp = string.Empty;
                    string a = thisInput.GetAttribute("CHECKED");
                    if (a.Equals("True"))
                    {
                        string gubun = thisInput.GetAttribute("value");
                        string bcontId = thisInput.GetAttribute("bcontid");
                        string cur = thisInput.GetAttribute("current");
                        string sWork = thisInput.GetAttribute("work");
                        if (gubun.Equals("I"))//의견
                        {
                            xp = "descendant::jo[@bcontid=\"" + bcontId + "\"]";
                            XmlNode bInodeG = dcG.root.SelectSingleNode(xp);
                            XmlNode bInodeL = dcL.root.SelectSingleNode(xp);
                            XmlNode bIban_join = bInodeG.SelectSingleNode(clsDef.elem.iban_jo);
                            // LAW missing with a stash goes to applyIbanDeleteInSimsa, both
                            // present goes to applyIban, and LAW present without a stash is
                            // skipped. LAW missing without a stash falls through with no change.
                            if (bInodeL == null && bIban_join != null)//신설 조문을 심사에서 삭제하다.
                            {
                                if (!this.applyIbanDeleteInSimsa(bcontId, dcL, dcG))
                                {
                                    val = "error0";
                                    clsCommon.WMsg(val);
                                    return;
                                }
                            }
                            else if (bInodeL != null && bIban_join == null) continue;
                            //신설 조문을 심사반영하지 않다.
                            else if (bInodeL != null && bIban_join != null)
                            {
                                if (!this.applyIban(bcontId, dcL, dcG))
                                {
                                    val = "error0";
                                    clsCommon.WMsg(val);
                                    return;
                                }
                            }
                        }
                        else if (gubun.Equals("S"))//심사
                        {
                            xp = "descendant::jo[@bcontid=\"" + bcontId + "\"]";
                            XmlNode bInodeG = dcG.root.SelectSingleNode(xp);
                            XmlNode bIban_join = bInodeG.SelectSingleNode(clsDef.elem.iban_jo);
                            // An existing iban_jo means review content was already applied, so an
                            // S selection needs no change.
                            if (bIban_join != null) continue;
                            // If LAWS has no article with this bcontid, the review removed it:
                            // applyDeletedInSimsa restores the base article and wraps the
                            // revision. Otherwise applySimsa copies in the LAWS/GLAWS content.
                            XmlNode nodeLS = dcLB.root.SelectSingleNode(xp);
                            if (nodeLS == null)//상정이후 삭제건
                            {
                                if (!this.applyDeletedInSimsa(bcontId, dcL, dcG))
                                {
                                    val = "error";
                                    clsCommon.WMsg(val);
                                    return;
                                }
                            }
                            else//심사의견 반영
                            {
                                if (!this.applySimsa(bcontId, dcL, dcG, dcLB, dcGB))
                                {
                                    val = "error2";
                                    clsCommon.WMsg(val);
                                    return;
                                }
                            }
                        }
                    }
                }

                // The edited copies are published to clsLaw only after a full pass; an early
                // return leaves clsLaw unassigned.
                clsLaw.dcLaw = dcL;
                clsLaw.dcGLaw = dcG;
                this.DialogResult = DialogResult.OK; this.Close();
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "saveWork"); ;
            }
        }
        private void saveWork()
        {
            try
            {
                string x = webBrowser1.Document.Body.InnerHtml;
                // Gray rows from getTableHtml have no inputs, so only article rows that offer a
                // choice are seen here.
                HtmlElementCollection col = webBrowser1.Document.GetElementsByTagName("INPUT");
                foreach (HtmlElement thisInput in col)
                {
                    String val = string.Empty;
                    String xp = string.Empty;
                    // Unchecked radios are skipped, so each pair contributes at most its one
                    // checked member.
                    string a = thisInput.GetAttribute("CHECKED");
                    if (a.Equals("True"))
                    {
                        string gubun = thisInput.GetAttribute("value");
                        string bcontId = thisInput.GetAttribute("bcontid");
                        string cur = thisInput.GetAttribute("current");
                        string sWork = thisInput.GetAttribute("work");
                        if (gubun.Equals("I"))//의견
                        {
                            // For on, nd and ne, fillDtJo put the contid into the bcontid column
                            // because the article's bcontid was "0". The 4new check therefore
                            // looks the article up by contid.
                            if (sWork.Equals("on") || sWork.Equals("nd") || sWork.Equals("ne"))
                            {
                                if (!isSimsaApplied4new(bcontId)) continue;
                                if (!this.applyIban(sWork, bcontId)) return;
                            }
                            else
                            {
                                // Same rule for the other codes, with the article found by
                                // bcontid.
                                if (!isSimsaApplied(bcontId))
                                    continue;
                                if (!this.applyIban(sWork, bcontId)) return;
                            }
                        }
                        else if (gubun.Equals("S"))//심사
                        {
                            if (sWork.Equals("on") || sWork.Equals("nd") || sWork.Equals("ne"))
                            {
                                // S selected: an article that already holds a stash is left alone;
                                // otherwise applySimsa copies the review content in.
                                if (isSimsaApplied4new(bcontId)) continue;
                                if (!this.applySimsa(sWork, bcontId)) return;
                            }
                            else
                            {
                                if (isSimsaApplied(bcontId)) continue;
                                if (!this.applySimsa(sWork, bcontId)) return;
                            }
                        }
                    }
                }

                // The doc_root objects edited above are handed to clsLaw; the caller reads them
                // after DialogResult.OK.
                clsLaw.dcLaw = this._dcLaw;
                clsLaw.dcGLaw = this._dcGLaw;

                this.DialogResult = DialogResult.OK; this.Close();
            }
            catch (Exception ex)
            {
                // Any exception from the DOM walk or the apply methods is shown through WMsg, and
                // the dialog stays open without publishing.
                clsCommon.WMsg(ex.ToString(), "saveWork"); ;
            }
        }

        /// <summary>
        /// Undoes an applied review selection for one article, using the copies applySimsa stored
        /// under the GLAW article: iban_jo holds the former LAW article and iban_gae the former
        /// GLAW article. Each branch handles one work code. rr/ne restore in place; rc re-creates
        /// the LAW revision and marks the base article revised; or/on delete the articles the
        /// review added; nd re-inserts the LAW article beside a neighbour. Returns true on success;
        /// any exception is reported with the code and id and yields false.
        /// </summary>
        private bool applyIban(string sWork,string sBContId)
        {
            bool ok = false;
            try
            {
                string xp = string.Empty;
                // The id is a contid for new-article codes and a bcontid otherwise, matching how
                // fillDtJo keyed the row.
                if (sWork.Equals("on") || sWork.Equals("nd") || sWork.Equals("ne"))
                    xp = "descendant::jo[@contid=\"" + sBContId + "\"]";
                else
                    xp = "descendant::jo[@bcontid=\"" + sBContId + "\"]";

                XmlNode nLaw = this._dcLaw.root.SelectSingleNode(xp);
                XmlNode nGLaw = this._dcGLaw.root.SelectSingleNode(xp);
                XmlNode nLaws = this._dcLawS.root.SelectSingleNode(xp);
                XmlNode nGLaws = this._dcGLawS.root.SelectSingleNode(xp);
                // Every branch except or/on dereferences this stash, so a GLAW article without an
                // iban_jo child raises an exception that ends in the catch below.
                XmlNode thisIban_jo = nGLaw.SelectSingleNode(clsDef.elem.iban_jo);

                // Replacing nGLaw's InnerXml also drops its iban_jo and iban_gae children, which
                // clears the marker that isSimsaApplied looks for.
                if (sWork.Equals("rr")||sWork.Equals("ne"))
                {
                    XmlNode bIban_join = thisIban_jo.SelectSingleNode(clsDef.elem.jo);
                    nLaw.InnerXml = bIban_join.InnerXml;
                    copyAttribute(bIban_join,nLaw);

                    XmlNode bIban_gae = nGLaw.SelectSingleNode(clsDef.elem.iban_gae);
                    XmlNode bIbanGae_join = bIban_gae.SelectSingleNode(clsDef.elem.jo);
                    nGLaw.InnerXml = bIbanGae_join.InnerXml;
                    copyAttribute(bIbanGae_join,nGLaw);
                }
               else if (sWork.Equals("rc"))
                {
                    // For rc the base article has a contid equal to the revision's bcontid. It is
                    // marked revised with endcha set to clsDef.curCha, reversing applySimsa, which
                    // gave it createstate and 9999.
                    xp = "descendant::jo[@contid=\"" + sBContId + "\"]";
                    XmlNode nLawCont = this._dcLaw.root.SelectSingleNode(xp);
                    nLawCont.Attributes[clsDef.attr.curstate].Value = clsDef.stateVal.revised;
                    nLawCont.Attributes[clsDef.attr.endcha].Value = clsDef.curCha;
                    XmlNode nGLawCont = this._dcGLaw.root.SelectSingleNode(xp);
                    nGLawCont.Attributes[clsDef.attr.curstate].Value = clsDef.stateVal.revised;
                    nGLawCont.Attributes[clsDef.attr.endcha].Value = clsDef.curCha;

                    XmlNode bIban_join = thisIban_jo.SelectSingleNode(clsDef.elem.jo);
                    XmlElement ilaw_join = this._dcLaw.xdoc.CreateElement(clsDef.elem.jo);
                    ilaw_join.InnerXml = bIban_join.InnerXml;
                    copyAttribute(bIban_join, ilaw_join);
                    // The restored revision goes directly after the base article. copyAttribute
                    // creates the attributes in _dcLaw's document, so the stash held in _dcGLaw
                    // can be copied across.
                    nLawCont.ParentNode.InsertAfter(ilaw_join, nLawCont);

                    XmlNode bIban_gae = nGLaw.SelectSingleNode(clsDef.elem.iban_gae);
                    XmlNode bIbanGae_join = bIban_gae.SelectSingleNode(clsDef.elem.jo);
                    // The GLAW article was kept as a placeholder that holds the stash, so it is
                    // restored in place rather than re-inserted.
                    nGLaw.InnerXml = bIbanGae_join.InnerXml;
                    copyAttribute(bIbanGae_join, nGLaw);
                }
                else if (sWork.Equals("or") || sWork.Equals("on")) 
                {
                    // or/on articles exist only on the review side, so undoing them means removing
                    // the articles applySimsa added; the null checks skip any that are already
                    // gone.
                    if (sWork.Equals("or"))
                        xp = "descendant::jo[@bcontid=\"" + sBContId + "\"]";
                    else
                        xp = "descendant::jo[@contid=\"" + sBContId + "\"]";

                    XmlNode bIban_jo = this._dcLaw.root.SelectSingleNode(xp);
                    if (bIban_jo != null) bIban_jo.ParentNode.RemoveChild(bIban_jo);

                    XmlNode bIban_gae = this._dcGLaw.root.SelectSingleNode(xp);
                    if (bIban_gae != null) bIban_gae.ParentNode.RemoveChild(bIban_gae);
                    
                    // For or, the base article (contid equal to the id) had taken LAWS attributes;
                    // here its curstate is reset to createstate and its endcha to 9999 in both
                    // documents.
                    if (sWork.Equals("or"))
                    {
                        xp = "descendant::jo[@contid=\"" + sBContId + "\"]";
                        XmlNode nLaw_2del = this._dcLaw.root.SelectSingleNode(xp);
                        nLaw_2del.Attributes[clsDef.attr.curstate].Value = nLaw_2del.Attributes[clsDef.attr.createstate].Value;
                        nLaw_2del.Attributes[clsDef.attr.endcha].Value = "9999";
                        XmlNode nGLaw_2del = this._dcGLaw.root.SelectSingleNode(xp);
                        nGLaw_2del.Attributes[clsDef.attr.curstate].Value = nGLaw_2del.Attributes[clsDef.attr.createstate].Value;
                        nGLaw_2del.Attributes[clsDef.attr.endcha].Value = "9999";
                    }
                }
                else if (sWork.Equals("nd"))
                {
                    // The LAW article was removed when the review was applied, so its position is
                    // taken from the GLAW placeholder's neighbour. An empty result means there was
                    // no neighbour or the lookup failed.
                    string contid = this.getSiblingContid4Iban(sBContId);
                    if (contid.Equals(""))
                    {
                        return false;
                    }
                    bool pn = true;
                    // The prefix tells which side the neighbour is on. "prev42" gives pn true and
                    // contid "42", so the article is inserted after article 42. "next42" inserts
                    // it before article 42.
                    if (contid.Substring(0, 4).Equals("next")) pn = false;
                    contid = contid.Substring(4);
                    xp = "descendant::jo[@contid=\"" + contid + "\"]";
                    XmlNode nLawsib = this._dcLaw.root.SelectSingleNode(xp);
                    if (nLawsib == null)
                    {
                        clsCommon.WMsg("추가할 형제조를 찾지 못했습니다.", "applySimsa");
                        return false;
                    }
                    // The LAW article is rebuilt from the iban_jo copy, content and attributes, as
                    // a new element in _dcLaw's document.
                    XmlNode bIban_join = thisIban_jo.SelectSingleNode(clsDef.elem.jo);
                    XmlElement nLawjo = this._dcLaw.xdoc.CreateElement(clsDef.elem.jo);
                    nLawjo.InnerXml = bIban_join.InnerXml;
                    copyAttribute(bIban_join, nLawjo);
                    if (pn)
                        nLawsib.ParentNode.InsertAfter(nLawjo, nLawsib);
                    else
                        nLawsib.ParentNode.InsertBefore(nLawjo, nLawsib);

                    // As with rc, the GLAW placeholder is restored in place from iban_gae.
                    XmlNode bIban_gae = nGLaw.SelectSingleNode(clsDef.elem.iban_gae);
                    XmlNode bIbanGae_join = bIban_gae.SelectSingleNode(clsDef.elem.jo);
                    nGLaw.InnerXml = bIbanGae_join.InnerXml;
                    copyAttribute(bIbanGae_join, nGLaw);

                }

                ok = true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(),string.Format("applyIban sWork ={0} // bcontid={1} ",sWork,sBContId));
            }
            return ok;
        }
        /// <summary>
        /// Applies the review content for one article to _dcLaw and _dcGLaw and records what it
        /// replaced, so that applyIban can reverse it. Normally the LAW article gets the LAWS
        /// content and attributes and the GLAW article the GLAWS ones. The former LAW and GLAW XML
        /// is appended to the GLAW article as iban_jo and iban_gae, the stash that isSimsaApplied
        /// detects. For rc and nd the article becomes a removal instead: the LAW copy is deleted
        /// and the GLAW copy is emptied to hold only the stash. For or and on the target articles
        /// are created first, since they exist only on the review side.
        /// </summary>
        private bool applySimsa(string sWork, string sBContId)
        {
            bool ok = false;
            try
            {
                string xp = string.Empty;
                // Same id rule as applyIban: contid for on/nd/ne, bcontid otherwise.
                if (sWork.Equals("on") || sWork.Equals("nd") || sWork.Equals("ne"))
                    xp = "descendant::jo[@contid=\"" + sBContId + "\"]";
                else
                    xp = "descendant::jo[@bcontid=\"" + sBContId + "\"]";

                XmlNode nLaw = this._dcLaw.root.SelectSingleNode(xp);
                XmlNode nGLaw = this._dcGLaw.root.SelectSingleNode(xp);
                XmlNode nLaws = this._dcLawS.root.SelectSingleNode(xp);
                XmlNode nGLaws = this._dcGLawS.root.SelectSingleNode(xp);
                string bcontidL = string.Empty;
                string contidG = string.Empty;

                // Codes starting with "o" have no article in LAW yet, so nothing is captured and
                // the stash elements end up empty.
                if (!sWork.Substring(0, 1).Equals("o"))
                {
                    bcontidL = nLaw.OuterXml;
                    contidG = nGLaw.OuterXml;
                }

                if (sWork.Equals("rc") ||sWork.Equals("nd"))
                {
                    if (sWork.Equals("rc"))
                    {
                        // rc: the base article has a contid equal to the id and an endcha other
                        // than 9999. It takes its createstate as curstate and endcha 9999, and the
                        // search then switches back to the revision by bcontid.
                        xp = "descendant::jo[@contid=\"" + sBContId + "\" and not(@endcha=\"9999\")]";
                        nLaw = this._dcLaw.root.SelectSingleNode(xp);
                        nLaw.Attributes[clsDef.attr.curstate].Value = cComm.getNodeAttVal(nLaw, clsDef.attr.createstate);
                        nLaw.Attributes[clsDef.attr.endcha].Value = "9999";
                        nGLaw = this._dcGLaw.root.SelectSingleNode(xp);
                        nGLaw.Attributes[clsDef.attr.curstate].Value = cComm.getNodeAttVal(nGLaw, clsDef.attr.createstate);
                        nGLaw.Attributes[clsDef.attr.endcha].Value = "9999";

                        xp = "descendant::jo[@bcontid=\"" + sBContId + "\"]";
                    }
                    else
                        xp = "descendant::jo[@contid=\"" + sBContId + "\" and (@endcha=\"9999\")]";
                    // For nd the article is found by contid with endcha 9999; for rc, by bcontid.
                    nLaw = this._dcLaw.root.SelectSingleNode(xp);
                    nGLaw = this._dcGLaw.root.SelectSingleNode(xp);

                    // Both stash elements are created in _dcGLaw's document because they are
                    // appended to the GLAW article. That article is emptied first, so it holds
                    // only the two copies.
                    XmlElement ilaw_join = this._dcGLaw.xdoc.CreateElement(clsDef.elem.iban_jo);
                    ilaw_join.InnerXml = nLaw.OuterXml;
                    XmlElement iglaw_join = this._dcGLaw.xdoc.CreateElement(clsDef.elem.iban_gae);
                    iglaw_join.InnerXml = nGLaw.OuterXml;
                    nGLaw.InnerXml = "";
                    nGLaw.AppendChild(ilaw_join);
                    nGLaw.AppendChild(iglaw_join);
                    // The LAW article is removed outright; only the GLAW placeholder keeps a
                    // record of it.
                    nLaw.ParentNode.RemoveChild(nLaw);
                }
                else if (sWork.Equals("nd"))
                {
                    xp = "descendant::jo[@contid=\"" + sBContId + "\" and not(@endcha=\"9999\")]";
                    nLaw = this._dcLaw.root.SelectSingleNode(xp);
                    nLaw.Attributes[clsDef.attr.curstate].Value = cComm.getNodeAttVal(nLaw, clsDef.attr.createstate);
                    nLaw.Attributes[clsDef.attr.endcha].Value = "9999";
                    nGLaw = this._dcGLaw.root.SelectSingleNode(xp);
                    nGLaw.Attributes[clsDef.attr.curstate].Value = cComm.getNodeAttVal(nGLaw, clsDef.attr.createstate);
                    nGLaw.Attributes[clsDef.attr.endcha].Value = "9999";

                    xp = "descendant::jo[@bcontid=\"" + sBContId + "\" and (@endcha=\"9999\")]";
                    nLaw = this._dcLaw.root.SelectSingleNode(xp);
                    nGLaw = this._dcGLaw.root.SelectSingleNode(xp);

                    XmlElement ilaw_join = this._dcGLaw.xdoc.CreateElement(clsDef.elem.iban_jo);
                    ilaw_join.InnerXml = nLaw.OuterXml;
                    XmlElement iglaw_join = this._dcGLaw.xdoc.CreateElement(clsDef.elem.iban_gae);
                    iglaw_join.InnerXml = nGLaw.OuterXml;
                    nGLaw.InnerXml = "";
                    nGLaw.AppendChild(ilaw_join);
                    nGLaw.AppendChild(iglaw_join);
                    nLaw.ParentNode.RemoveChild(nLaw);
                }
                else if (sWork.Equals("or"))
                {
                    // or: the base article (contid equal to the id) is cloned and the clone placed
                    // right after it to become the revision. The original takes the attributes of
                    // the LAWS article with the same contid.
                    xp = "descendant::jo[@contid=\"" + sBContId + "\"]";
                    XmlNode nLaw_old = this._dcLaw.root.SelectSingleNode(xp);
                    nLaw = (XmlNode)nLaw_old.Clone();
                    nLaw_old.ParentNode.InsertAfter(nLaw, nLaw_old);
                    XmlNode nLawsib = this._dcLawS.root.SelectSingleNode(xp);
                    copyAttribute(nLawsib, nLaw_old);

                    // The GLAW side is cloned the same way, and its original takes its attributes
                    // from the new clone.
                    XmlNode nGLaw_old = this._dcGLaw.root.SelectSingleNode(xp);
                    nGLaw = (XmlNode)nGLaw_old.Clone();
                    nGLaw_old.ParentNode.InsertAfter(nGLaw, nGLaw_old);
                    nLawsib = this._dcGLawS.root.SelectSingleNode(xp);
                    copyAttribute(nGLaw, nGLaw_old);
                }
                else if (sWork.Equals("on"))
                {
                    // on: the new article's place comes from its neighbour in LAWS, with the same
                    // "prev"/"next" prefix handling as applyIban. An empty answer, or a neighbour
                    // missing from LAW, returns false before anything is inserted.
                    string contid = this.getSiblingContid(sBContId);
                    if (contid.Equals(""))
                    {
                        return false;
                    }
                    bool pn = true;
                    if (contid.Substring(0, 4).Equals("next")) pn = false;
                    contid = contid.Substring(4);
                    xp = "descendant::jo[@contid=\"" + contid + "\"]";
                    XmlNode nLawsib = this._dcLaw.root.SelectSingleNode(xp);
                    if (nLawsib == null)
                    {
                        clsCommon.WMsg("추가할 형제조를 찾지 못했습니다.", "applySimsa");
                        return false;
                    }
                    // The empty jo borrows the neighbour's attributes for now; the final block's
                    // copyAttribute removes them and applies the article's own LAWS attributes.
                    nLaw = this._dcLaw.xdoc.CreateElement(clsDef.elem.jo);
                    if (pn)
                        nLawsib.ParentNode.InsertAfter(nLaw, nLawsib);
                    else
                        nLawsib.ParentNode.InsertBefore(nLaw, nLawsib);
                    nLawsib = this._dcLawS.root.SelectSingleNode(xp);
                    copyAttribute(nLawsib, nLaw);

                    // The GLAW insert uses the same neighbour contid, looked up in _dcGLaw and
                    // _dcGLawS. If the neighbour is missing there, the exception ends in the catch
                    // after the LAW insert has already happened.
                    xp = "descendant::jo[@contid=\"" + contid + "\"]";
                    nLawsib = this._dcGLaw.root.SelectSingleNode(xp);
                    nGLaw = this._dcGLaw.xdoc.CreateElement(clsDef.elem.jo);
                    if (pn)
                        nLawsib.ParentNode.InsertAfter(nGLaw, nLawsib);
                    else
                        nLawsib.ParentNode.InsertBefore(nGLaw, nLawsib);
                    nLawsib = this._dcGLawS.root.SelectSingleNode(xp);
                    copyAttribute(nLawsib, nGLaw);
                    
                }

                // Final step shared by or, on, rr and ne. Content and attributes come from the
                // LAWS/GLAWS articles found by the first XPath, and the captured XML (empty for
                // or/on) is appended as iban_jo and iban_gae. Example: an rr article ends with LAW
                // holding the LAWS text, and GLAW holding the GLAWS text plus both former copies.
                if (sWork.Equals("or") || sWork.Equals("on") || sWork.Equals("rr") || (sWork.Equals("ne")))
                {
                    XmlElement ilaw_join = this._dcGLaw.xdoc.CreateElement(clsDef.elem.iban_jo);
                    ilaw_join.InnerXml = bcontidL;
                    // Assigning InnerXml replaces the old children, so the stash must come from
                    // the strings captured before any change.
                    nLaw.InnerXml = nLaws.InnerXml;
                    copyAttribute(nLaws, nLaw);
                    XmlElement iglaw_join = this._dcGLaw.xdoc.CreateElement(clsDef.elem.iban_gae);
                    iglaw_join.InnerXml = contidG;
                    nGLaw.InnerXml = nGLaws.InnerXml;
                    copyAttribute(nGLaws, nGLaw);

                    nGLaw.AppendChild(ilaw_join);
                    nGLaw.AppendChild(iglaw_join);

                }

                ok = true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), string.Format("applySimsa sWork ={0} // bcontid={1} ", sWork, sBContId));
            }
            return ok;
        }


        /// <summary>
        /// Finds the neighbour of a _dcGLaw article by contid and returns the neighbour's contid
        /// prefixed with "prev" or "next", preferring the previous sibling. Returns empty when the
        /// article has no siblings. A missing article throws, is reported, and also yields empty.
        /// </summary>
        private string getSiblingContid4Iban(string sContId)
        {
            string sContid = string.Empty;
            try
            {
                string xp = "descendant::jo[@contid=\"" + sContId + "\"]";
                XmlNode nBGAE = this._dcGLaw.root.SelectSingleNode(xp);
                if (nBGAE.PreviousSibling != null)
                    sContid = "prev" + cComm.getNodeAttVal(nBGAE.PreviousSibling, clsDef.attr.contid);

                else if (nBGAE.NextSibling != null)
                    sContid = "next" + cComm.getNodeAttVal(nBGAE.NextSibling, clsDef.attr.contid);

                return sContid;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "getSiblingContid4Iban contid :" + sContId);
            }
            return sContid;

        }
        /// <summary>
        /// Same lookup as getSiblingContid4Iban, but in _dcLawS, for articles that exist only on
        /// the review side.
        /// </summary>
        private string getSiblingContid(string sContId)
        {
            string sContid = string.Empty;
            try
            {
                string xp = "descendant::jo[@contid=\"" + sContId + "\"]";
                XmlNode nBLAWS = this._dcLawS.root.SelectSingleNode(xp);
                if (nBLAWS.PreviousSibling != null)
                    sContid = "prev" + cComm.getNodeAttVal(nBLAWS.PreviousSibling, clsDef.attr.contid);
                
                else if (nBLAWS.NextSibling != null)
                    sContid = "next" + cComm.getNodeAttVal(nBLAWS.NextSibling, clsDef.attr.contid);

                return sContid;
            }
            catch(Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "getSiblingContid contid :" + sContId);
            }
            return sContid;
            
        }

        /// <summary>
        /// saveWork_old's undo step. An empty iban_jo means the review had turned an added article
        /// into a removal. In that case the base article (contid equal to the id) takes createstate
        /// and endcha 9999, and the bcontid articles in both documents are removed. Otherwise both
        /// articles are restored from the iban_jo and iban_gae copies. Any exception, including a
        /// missing stash, yields false.
        /// </summary>
        private bool applyIban(string sContid, clsCommon.doc_root dcLaw, clsCommon.doc_root dcGLaw)
        {
            bool ok = false;
            try
            {
                string xp = "descendant::jo[@bcontid=\"" + sContid + "\"]";
                XmlNode nGLaw = dcGLaw.root.SelectSingleNode(xp);
                XmlNode nLaw = dcLaw.root.SelectSingleNode(xp);

                // A GLAW article without iban_jo gives null here, and the next line's dereference
                // ends in the catch.
                XmlNode IbanJo = nGLaw.SelectSingleNode(clsDef.elem.iban_jo);


                if (IbanJo.InnerXml == "")//추가된 조를 삭제로 심사할 시
                {
                    xp = "descendant::jo[@contid=\"" + sContid + "\"]";
                    XmlNode nLaw2 = dcLaw.root.SelectSingleNode(xp);
                    nLaw2.Attributes[clsDef.attr.curstate].Value = cComm.getNodeAttVal(nLaw2, clsDef.attr.createstate);//작업중 new,nor,norno , 반영후 = createstate
                    nLaw2.Attributes[clsDef.attr.endcha].Value = "9999";


                    XmlNode nGLaw2 = dcGLaw.root.SelectSingleNode(xp);
                    nGLaw2.Attributes[clsDef.attr.curstate].Value = cComm.getNodeAttVal(nGLaw2, clsDef.attr.createstate);
                    nGLaw2.Attributes[clsDef.attr.endcha].Value = "9999";

                    // Both the LAW revision and the GLAW placeholder are removed, leaving only the
                    // reset base article.
                    nLaw.ParentNode.RemoveChild(nLaw);
                    nGLaw.ParentNode.RemoveChild(nGLaw);
                    return true;
                }
                XmlNode thisJo = IbanJo.SelectSingleNode(clsDef.elem.jo);
                nLaw.InnerXml = thisJo.InnerXml;
                copyAttribute(thisJo,nLaw);

                // As in the other restore paths, replacing nGLaw's content also removes its stash
                // children.
                XmlNode IbanJo2 = nGLaw.SelectSingleNode(clsDef.elem.iban_gae);
                XmlNode thisJo2 = IbanJo2.SelectSingleNode(clsDef.elem.jo);
                nGLaw.InnerXml = thisJo2.InnerXml;
                copyAttribute(thisJo2,nGLaw);

                ok = true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "applyDeletedInSimsa");
            }
            return ok;
        }
        /// <summary>
        /// Performs the same steps as the three-argument applyIban; saveWork_old calls it when LAW
        /// no longer has the article.
        /// </summary>
        private bool applyIbanDeleteInSimsa(string sContid, clsCommon.doc_root dcLaw, clsCommon.doc_root dcGLaw)
        {
            bool ok = false;
            try
            {
                string xp = "descendant::jo[@bcontid=\"" + sContid + "\"]";
                XmlNode nGLaw = dcGLaw.root.SelectSingleNode(xp);
                XmlNode nLaw = dcLaw.root.SelectSingleNode(xp);

                XmlNode IbanJo = nGLaw.SelectSingleNode(clsDef.elem.iban_jo);


                if (IbanJo.InnerXml == "")//추가된 조를 삭제로 심사할 시
                {
                    xp = "descendant::jo[@contid=\"" + sContid + "\"]";
                    XmlNode nLaw2 = dcLaw.root.SelectSingleNode(xp);
                    nLaw2.Attributes[clsDef.attr.curstate].Value = cComm.getNodeAttVal(nLaw2, clsDef.attr.createstate);//작업중 new,nor,norno , 반영후 = createstate
                    nLaw2.Attributes[clsDef.attr.endcha].Value = "9999";


                    XmlNode nGLaw2 = dcGLaw.root.SelectSingleNode(xp);
                    nGLaw2.Attributes[clsDef.attr.curstate].Value = cComm.getNodeAttVal(nGLaw2, clsDef.attr.createstate);
                    nGLaw2.Attributes[clsDef.attr.endcha].Value = "9999";

                    nLaw.ParentNode.RemoveChild(nLaw);
                    nGLaw.ParentNode.RemoveChild(nGLaw);
                    return true;
                }
                XmlNode thisJo = IbanJo.SelectSingleNode(clsDef.elem.jo);
                nLaw.InnerXml = thisJo.InnerXml;
                copyAttribute(thisJo, nLaw);

                XmlNode IbanJo2 = nGLaw.SelectSingleNode(clsDef.elem.iban_gae);
                XmlNode thisJo2 = IbanJo2.SelectSingleNode(clsDef.elem.jo);
                nGLaw.InnerXml = thisJo2.InnerXml;
                copyAttribute(thisJo2, nGLaw);

                ok = true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "applyDeletedInSimsa");
            }
            return ok;
        }
        /// <summary>
        /// Replaces every attribute of toNode with copies of fromNode's. New attributes are created
        /// by toNode's own document, so nodes from different documents can be paired. A null node
        /// throws, is reported, and returns false.
        /// </summary>
        private bool copyAttribute(XmlNode fromNode, XmlNode toNode)
        {
            bool ok = false;
            try
            {
                // Clearing first means attributes present only on the target do not survive.
                toNode.Attributes.RemoveAll();
                foreach (XmlAttribute a in fromNode.Attributes)
                {
                    XmlAttribute newAttr = toNode.OwnerDocument.CreateAttribute(a.Name);
                    newAttr.Value = a.Value;
                    toNode.Attributes.SetNamedItem(newAttr);
                }
                ok = true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "");
            }
            return ok;
        }

        /// <summary>
        /// saveWork_old's apply step. If LAW lacks the revision, one is created by cloning the base
        /// article in both documents, and the stash stays empty. An existing GLAW article with an
        /// empty iban_gae also gets an empty stash. Otherwise the current LAW and GLAW XML is
        /// stored. LAW and GLAW then take the dcLawB/dcGLawB content and attributes, and the two
        /// stash elements are appended to GLAW.
        /// </summary>
        private bool applySimsa(string sContid, clsCommon.doc_root dcLaw, clsCommon.doc_root dcGLaw, clsCommon.doc_root dcLawB, clsCommon.doc_root dcGLawB)
        {
            bool ok = false;
            try
            {
                string xp = "descendant::jo[@bcontid=\"" + sContid + "\"]";
                XmlNode nLaw = dcLaw.root.SelectSingleNode(xp);
                XmlNode nGLaw = dcGLaw.root.SelectSingleNode(xp);
                XmlNode nLawB = dcLawB.root.SelectSingleNode(xp);
                XmlNode nGLawB = dcGLawB.root.SelectSingleNode(xp);

                bool inSimsa = false;
                if (nLaw == null)
                {
                    inSimsa = true;
                    xp = "descendant::jo[@contid=\"" + sContid + "\"]";
                    XmlNode nLaw_old = dcLaw.root.SelectSingleNode(xp);
                    nLaw = (XmlNode)nLaw_old.Clone();
                    nLaw_old.ParentNode.InsertAfter(nLaw, nLaw_old);
                    XmlNode nLawsib = dcLawB.root.SelectSingleNode(xp);
                    copyAttribute(nLawsib, nLaw_old);

                    XmlNode nGLaw_old = dcGLaw.root.SelectSingleNode(xp);
                    nGLaw = (XmlNode)nGLaw_old.Clone();
                    nGLaw_old.ParentNode.InsertAfter(nGLaw, nGLaw_old);
                    nLawsib = dcGLawB.root.SelectSingleNode(xp);
                    copyAttribute(nGLaw, nGLaw_old);
                }
                else
                {
                    // Looks up the literal child name "iban_gae"; an empty one marks an article
                    // already created during review.
                    XmlNode nIbanGae = nGLaw.SelectSingleNode("iban_gae");

                    if ((nIbanGae != null) && (nIbanGae.InnerXml == ""))
                        inSimsa = true;
                    else
                        inSimsa = false;

                }
                // An empty stash marks an article that did not exist before the review; applyIban
                // later treats that as a deletion.
                XmlElement ilaw_join = dcGLaw.xdoc.CreateElement(clsDef.elem.iban_jo);
                if (inSimsa) ilaw_join.InnerXml = "";
                else ilaw_join.InnerXml = nLaw.OuterXml;
                // The stash is built from nLaw's XML before its content is overwritten, so these
                // two lines must stay in this order.
                nLaw.InnerXml = nLawB.InnerXml;
                copyAttribute(nLawB, nLaw);
                XmlElement iglaw_join = dcGLaw.xdoc.CreateElement(clsDef.elem.iban_gae);
                if (inSimsa) iglaw_join.InnerXml = "";
                else iglaw_join.InnerXml = nGLaw.OuterXml;
                nGLaw.InnerXml = nGLawB.InnerXml;
                copyAttribute(nGLawB, nGLaw);

                nGLaw.AppendChild(ilaw_join);
                nGLaw.AppendChild(iglaw_join);
                ok = true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "applyDeletedInSimsa");
            }
            return ok;
        }

        /// <summary>
        /// Handles an article the review removed. The base article whose endcha is not 9999 takes
        /// createstate and 9999. The revision (bcontid equal to the id, endcha 9999) is then moved
        /// into a stash: GLAW keeps an emptied copy holding iban_jo/iban_gae, and LAW loses the
        /// article.
        /// </summary>
        private bool applyDeletedInSimsa(string sContid, clsCommon.doc_root dcLaw, clsCommon.doc_root dcGLaw)
        {
            bool ok = false;
            try
            {
                string xp = "descendant::jo[@contid=\"" + sContid + "\" and not(@endcha=\"9999\")]";

                XmlNode nLaw = dcLaw.root.SelectSingleNode(xp);
                nLaw.Attributes[clsDef.attr.curstate].Value = cComm.getNodeAttVal(nLaw, clsDef.attr.createstate);
                nLaw.Attributes[clsDef.attr.endcha].Value = "9999";
                XmlNode nGLaw = dcGLaw.root.SelectSingleNode(xp);
                nGLaw.Attributes[clsDef.attr.curstate].Value = cComm.getNodeAttVal(nGLaw, clsDef.attr.createstate);
                nGLaw.Attributes[clsDef.attr.endcha].Value = "9999";


                // After the reset above, the base article also has endcha 9999, but the bcontid
                // test singles out the revision.
                xp = "descendant::jo[@bcontid=\"" + sContid + "\" and (@endcha=\"9999\")]";

                nLaw = dcLaw.root.SelectSingleNode(xp);
                nGLaw = dcGLaw.root.SelectSingleNode(xp);

                XmlElement ilaw_join = dcGLaw.xdoc.CreateElement(clsDef.elem.iban_jo);
                ilaw_join.InnerXml = nLaw.OuterXml;
                XmlElement iglaw_join = dcGLaw.xdoc.CreateElement(clsDef.elem.iban_gae);
                iglaw_join.InnerXml = nGLaw.OuterXml;
                nGLaw.InnerXml = "";
                nGLaw.AppendChild(ilaw_join);
                nGLaw.AppendChild(iglaw_join);
                nLaw.ParentNode.RemoveChild(nLaw);

                ok = true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "applyDeletedInSimsa");
            }
            return ok;
        }


        /// <summary>
        /// True when the GLAW article with this bcontid already carries an iban_jo, which means the
        /// review result has been applied. The parsed _dcGLaw is read, so the answer reflects
        /// edits already made while saving.
        /// </summary>
        private bool isSimsaApplied(string bcontId)
        {
            bool ok = false;
            try
            {
                string xp = "descendant::jo[@bcontid=\"" + bcontId + "\"]";
                clsCommon.doc_root dcG = this._dcGLaw;
                XmlNode nG = dcG.root.SelectSingleNode(xp);
                // A GLAW article that cannot be found counts as not applied; an exception also
                // yields false.
                if (nG == null) return false;
                XmlNode bIban_jo = nG.SelectSingleNode(clsDef.elem.iban_jo);
                if (bIban_jo == null)
                    ok = false;
                else
                    ok = true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "isSimsaApplied");
            }
            return ok;
        }
        
        /// <summary>
        /// 심사반영유무를 체크하되 신규로 추가된 (iban_jo) 의 경우를 추가로 체크
        /// </summary>
        /// <param name="bcontId"></param>
        /// <returns></returns>
        private bool isSimsaApplied4new(string bcontId)
        {
            bool ok = false;
            try
            {
                // New-article rows carry the contid in their bcontid column, so this version
                // matches on @contid; otherwise it behaves like isSimsaApplied.
                string xp = "descendant::jo[@contid=\"" + bcontId + "\"]";
                clsCommon.doc_root dcG = this._dcGLaw;
                XmlNode nG = dcG.root.SelectSingleNode(xp);
                if (nG == null) return false;
                XmlNode bIban_jo = nG.SelectSingleNode(clsDef.elem.iban_jo);
                if (bIban_jo == null)
                    ok = false;
                else
                    ok = true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "isSimsaApplied4new");
            }
            return ok;
        }

        /// <summary>
        /// 상정본과 현재본의 해당 조문이 다르거나 어느 한쪽에 없으면 true, 같으면 false
        /// </summary>
        /// <param name="bcontId"></param>
        /// <returns></returns>
        private bool isRevisionInSimsa(string bcontId)
        {
            bool ok = false;
            try
            {
                string xp = "descendant::jo[@bcontid=\"" + bcontId + "\"]";
                // Builds its documents with getDocRoot from the _GLAWS and _GLAW strings rather
                // than using the _dc fields.
                clsCommon.doc_root dcGS = cComm.getDocRoot(this._GLAWS);
                clsCommon.doc_root dcGA = cComm.getDocRoot(this._GLAW);
                XmlNode nGS = dcGS.root.SelectSingleNode(xp);
                XmlNode nGA = dcGA.root.SelectSingleNode(xp);
                // A missing article on either side counts as a difference. Otherwise exact
                // OuterXml equality is required, so a changed attribute alone makes the row show.
                if (nGS == null || nGA == null) return true;
                if (nGS.OuterXml == nGA.OuterXml)
                    ok = false;
                else
                    ok = true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "isRevisionInSimsa");
            }
            return ok;
        }

        /// <summary>
        /// Closes with Cancel without assigning clsLaw, so in-memory edits from a failed save are
        /// not published.
        /// </summary>
        private void buttonItem_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel; this.Close();
        }
        /// <summary>
        /// Builds the comparison page. GLAW fills history columns 0 and 1 and GLAWS column 2; the
        /// rows are then sorted, converted to HTML by getTableHtml and inserted into the list.html
        /// template. fillDtJo must run in index order, because pass 0 creates the rows and passes 1
        /// and 2 compare against them.
        /// </summary>
        private void showBrowser()
        {
            int historyCount = 3;
            clsCommon.doc_root[] dca = new clsCommon.doc_root[historyCount];
            clsCommon.doc_root dcT;
            dcT = cComm.getDocRoot(this._GLAW);
            dca[0] = dcT;

            // Column 1 is filled from the same _GLAW string, so table columns 7 and 8 carry the
            // same article XML. fillDtJo's nn/ne test compares column 8 with the GLAWS column 9.
            dcT = cComm.getDocRoot(this._GLAW);
            dca[1] = dcT;

            dcT = cComm.getDocRoot(this._GLAWS);
            dca[2] = dcT;

           
            // historyCount sizes the XML columns, but fillDtJo and getTableHtml read indexes 7 to
            // 11 directly, so the layout assumes three passes.
            DataTable dtT = makeDtJo(historyCount);
            for (int j = 0; j < historyCount; j++)
            {
                fillDtJo(dtT, dca[j].root, j.ToString(), clsDef.BookInfo.revCha);
            }

            DataTable dt = dtT;
            DataView dvSort = new DataView(dt);
            // Rows are ordered by the six integer position columns, leftmost first, so a row added
            // in pass 2 lands among the pass 0 rows by position rather than at the end.
            string sort1 = string.Format("{0} ASC, {1} ASC , {2} ASC , {3} ASC , {4} ASC , {5} ASC",
                clsDef.elem.pyun,
                clsDef.elem.jang,
                clsDef.elem.jeol,
                clsDef.elem.gwan,
                clsDef.elem.jo,
                "josubno");
            dvSort.Sort = sort1;//asc
            this._dt = dvSort.ToTable();
            String joHtml = getTableHtml(this._dt, historyCount);
            // fileDownLoadToPc returns the local path of list.html, whose text must contain the
            // ##form## and #title# placeholders.
            string sH = cComm.fileDownLoadToPc("list.html");

            String rHtml = cComm.readFile(sH);

            // Replace swaps every occurrence: the generated rows go into ##form## and the book's
            // lawTitle into #title#.
            rHtml = rHtml.Replace("##form##", joHtml).Replace("#title#", clsDef.BookInfo.lawTitle);
            this.webBrowser1.DocumentText = rHtml;

        }

        /// <summary>
        /// The column order is fixed, and later code reads by index. Columns 0–5 are the integer
        /// position keys (pyun, jang, jeol, gwan, jo, josubno), 6 is bcontid, and 7 to
        /// 6+historyCount hold the article XML per pass, followed by igbn and sgbn. With
        /// historyCount 3, igbn is at 10 and sgbn at 11, the indexes getTableHtml reads.
        /// </summary>
        private DataTable makeDtJo(int historyCount)
        {
            DataTable dt = new DataTable();
            DataColumn[] key = new DataColumn[6];
            DataColumn[] pk = new DataColumn[1];

            DataColumn dc = new DataColumn();
            dt.Columns.Clear();

            dc.ColumnName = clsDef.elem.pyun;
            dc.DataType = System.Type.GetType("System.Int32");
            dt.Columns.Add(dc);
            key[0] = dc;

            dc = new DataColumn();
            dc.ColumnName = clsDef.elem.jang;
            dc.DataType = System.Type.GetType("System.Int32");
            dt.Columns.Add(dc);
            key[1] = dc;
            
            dc = new DataColumn();
            dc.ColumnName = clsDef.elem.jeol;
            dc.DataType = System.Type.GetType("System.Int32");
            dt.Columns.Add(dc);
            key[2] = dc;
            
            dc = new DataColumn();
            dc.ColumnName = clsDef.elem.gwan;
            dc.DataType = System.Type.GetType("System.Int32");
            dt.Columns.Add(dc);
            key[3] = dc;
            
            dc = new DataColumn();
            dc.ColumnName = clsDef.elem.jo;
            dc.DataType = System.Type.GetType("System.Int32");
            dt.Columns.Add(dc);
            key[4] = dc;

            dc = new DataColumn();
            dc.ColumnName = "josubno";
            dc.DataType = System.Type.GetType("System.Int32");
            dt.Columns.Add(dc);
            key[5] = dc;

            // bcontid is the primary key, so Rows.Find can locate rows, and adding a second row
            // with the same id throws.
            dc = new DataColumn();
            dc.ColumnName = "bcontid";
            dt.Columns.Add(dc);
            pk[0] = dc;

            for (int i = 0; i < historyCount; i++)
            {
                // The XML columns are named by pass index: "0", "1", "2".
                dt.Columns.Add(i.ToString());
            }
            dt.Columns.Add("igbn");
            dt.Columns.Add("sgbn");
            dt.PrimaryKey = pk;
            
            return dt;
        }

        /// <summary>
        /// Recursively walks one document and records the structure and article elements whose
        /// startcha equals revCha, keyed by bcontid (or by contid when bcontid is "0"). Pass i
        /// stores the element's XML in column 7+i. Pass "0" adds rows; later passes add missing
        /// rows or update existing ones, and pass "2" sets the final classification letters.
        /// </summary>
        private void fillDtJo(DataTable dtRev, XmlNode node, string i, string revCha)
        {
            int[] joa = new int[6];
            try
            {
                // Body elements below an article are not walked, so only their containing article
                // is listed.
                if (node.NodeType == XmlNodeType.Element &&
                (node.Name.Equals(clsDef.elem.hang) ||
                node.Name.Equals(clsDef.elem.ho) ||
                node.Name.Equals(clsDef.elem.mok)||
                    node.Name.Equals(clsDef.elem.dan)))
                {
                    return;
                }
                // Text-holding children (old, new, history, cont, comment) are skipped entirely as
                // well.
                if (node.NodeType == XmlNodeType.Element && (node.Name.Equals(clsDef.gElem.old) ||
                                                   node.Name.Equals(clsDef.gElem.NEW) ||
                                                   node.Name.Equals(clsDef.elem.history) ||
                                                   node.Name.Equals(clsDef.elem.cont) ||
                    node.Name.Equals(clsDef.elem.comment)))
                {
                    return;
                }
                // Elements whose parent name contains "iban" are stashed copies, so they are not
                // listed as rows, but the walk still goes through their children.
                if (node.NodeType == XmlNodeType.Element && !node.ParentNode.Name.Contains("iban") &&
                    (node.Name.Equals(clsDef.elem.pyun) ||
                    node.Name.Equals(clsDef.elem.jang) ||
                    node.Name.Equals(clsDef.elem.jeol) ||
                    node.Name.Equals(clsDef.elem.gwan) ||
                    node.Name.Equals(clsDef.elem.jo)))
                {
                    string createstate = cComm.getNodeAttVal(node, clsDef.attr.createstate);
                    string curstate = cComm.getNodeAttVal(node, clsDef.attr.curstate);

                    if (cComm.getNodeAttVal(node, clsDef.attr.startcha).Equals(revCha))
                    {
                        bool b = false;
                        joa = cComm.FindParentNodeJoEsang(node);
                        string bcontid = cComm.getNodeAttVal(node, clsDef.attr.bcontid);

                        // A bcontid of "0" is replaced by the element's contid as the row key, and
                        // b flags the row for the n-type letters.
                        if (bcontid.Equals("0"))
                        {
                            bcontid = cComm.getNodeAttVal(node, clsDef.attr.contid);
                            b = true;
                        }

                        // An empty iban_gae marks an article created during review (applySimsa
                        // left no copy), so it is left out. A non-empty one means the stored GLAW
                        // copy is used as the row content instead of the current node.
                        XmlNode node4iban = node.SelectSingleNode("iban_gae");
                        if (node4iban == null || node4iban.InnerXml != string.Empty)
                        {
                            string str = node.OuterXml;
                            // For structure elements the clone is emptied, so only the element and
                            // its attributes are stored.
                            if (node.Name != clsDef.elem.jo)
                            {
                                XmlNode tNode = node.Clone();
                                tNode.InnerText = "";
                                str = tNode.OuterXml;
                            }
                            if (node4iban != null && node4iban.InnerXml != string.Empty)
                            {
                                str = node4iban.InnerXml;
                            }

                            // Pass 0 sets igbn/sgbn to n/d for a new article and r/c otherwise.
                            // Pass 2 turns c into r, and d into n or e, when the article is also
                            // in GLAWS, and gives o/n or o/r to articles found only there. So rc
                            // and nd mean absent from GLAWS; rr, nn and ne mean present in both;
                            // or and on mean present only in GLAWS.
                            if (i.Equals("0"))
                            {
                                dtRev.Rows.Add(joa[0], joa[1], joa[2], joa[3], joa[4], joa[5], bcontid);
                                // Pass "0" always adds. A duplicate bcontid throws a
                                // ConstraintException, which the catch below reports, and that
                                // element's children are then not walked.
                                dtRev.Rows[dtRev.Rows.Count - 1][7 + Convert.ToInt32(i)] = str;
                                if (b)
                                {
                                    dtRev.Rows[dtRev.Rows.Count - 1]["igbn"] = "n";
                                    dtRev.Rows[dtRev.Rows.Count - 1]["sgbn"] = "d";
                                }
                                else
                                {
                                    dtRev.Rows[dtRev.Rows.Count - 1]["igbn"] = "r";
                                    dtRev.Rows[dtRev.Rows.Count - 1]["sgbn"] = "c";
                                }


                            }
                            else
                            {
                                // Later passes match rows by key, so an article is paired across
                                // GLAW and GLAWS only when its key values agree.
                                DataRow dr = dtRev.Rows.Find(bcontid);
                                if (dr == null)
                                {
                                    dtRev.Rows.Add(joa[0], joa[1], joa[2], joa[3], joa[4], joa[5], bcontid);
                                    dtRev.Rows[dtRev.Rows.Count - 1][7 + Convert.ToInt32(i)] = str;
                                    // A row first seen in pass 1 or 2 also gets its XML in column
                                    // 7.
                                    dtRev.Rows[dtRev.Rows.Count - 1][7] = str;
                                    if (i.Equals("2"))
                                    {
                                        if (b)
                                        {
                                            dtRev.Rows[dtRev.Rows.Count - 1]["igbn"] = "o";
                                            dtRev.Rows[dtRev.Rows.Count - 1]["sgbn"] = "n";
                                        }
                                        else
                                        {
                                            dtRev.Rows[dtRev.Rows.Count - 1]["igbn"] = "o";
                                            dtRev.Rows[dtRev.Rows.Count - 1]["sgbn"] = "r";

                                        }
                                    }
                                }
                                else
                                {
                                    // For an existing row only this pass's column changes. In pass
                                    // 2, a new article whose GLAW and GLAWS XML are identical gets
                                    // "n" (nn); any difference gives "e" (ne).
                                    dr[7 + Convert.ToInt32(i)] = str;

                                    if (i.Equals("2"))
                                    {
                                        if (b)
                                        {
                                            string r = dr[8].ToString();
                                            string r2 = dr[9].ToString();
                                            if (r == r2)
                                                dr["sgbn"] = "n";
                                            else
                                                dr["sgbn"] = "e";

                                        }
                                        else
                                            dr["sgbn"] = "r";
                                    }
                                }


                            }
                        }
                    }
                }
                // Every node not returned above has its children walked in document order, whether
                // or not it was recorded.
                XmlNode childNode = node.FirstChild;
                while (childNode != null)
                {
                    fillDtJo(dtRev, childNode, i, revCha);
                    childNode = childNode.NextSibling;
                }
            }
            catch (Exception ex)
            {
                string s = "fill_dtRev 오류!\n\r/ 0:" + joa[0].ToString() + "/ 1:" + joa[1].ToString() + "/ 2:" + joa[2].ToString() + "/ 3:" + joa[3].ToString() + "/ 4:" + joa[4].ToString() + "/ 5:" + joa[5].ToString()+ ex.ToString();

                clsCommon.WMsg(ex.ToString());
            }

        }

        /// <summary>
        /// Turns each table row into HTML rows with three content columns: column 0 from the old
        /// text, column 1 from the GLAW-side new text, column 2 from GLAWS, plus a comment cell.
        /// Rows whose article is the same in GLAW and GLAWS are dropped. Article rows get a title
        /// row with an I/S radio pair and a gray body row; structure rows and nn articles get gray
        /// rows without radios. Any exception is reported and the method returns an empty string.
        /// </summary>
        private string getTableHtml(DataTable dtRev,int colCount)//dtRev = this._dt , colCount= 3
        {
            string s = string.Empty;
            clsCommon.doc_root dc;
            XmlNode iban;

            string newtrStr_gray = "style=\"text-align:left; background:#f0f0f0;\"";
            string allStr = string.Empty;
            try
            {
                foreach (DataRow dr in dtRev.Rows)
                {
                    string bContId = dr["bcontid"].ToString();

                    if (!isRevisionInSimsa(bContId)){
                        continue;
                    }

                    string currentC = string.Empty;
                    string toC = string.Empty;
                    string forIc = string.Empty;

                    // Column 10 is igbn and 11 is sgbn, so sgig is the two-letter work code, such
                    // as "rr". It is written into each radio's work attribute for saveWork.
                    string sg = dr[10].ToString();
                    string ig = dr[11].ToString();
                    string sgig = sg + ig;

                    bool sApply = false;

                    // Rows already applied get S checked and the others get I, so the page opens
                    // showing the documents' current state, and saveWork edits only rows whose
                    // checked side changed.
                    if (sgig.Equals("on") || sgig.Equals("nd") || sgig.Equals("ne"))
                        sApply = this.isSimsaApplied4new(bContId);
                    else
                        sApply = this.isSimsaApplied(bContId);
                    if (sApply)
                    {

                        currentC = "CHECKED";
                        forIc = "S";
                    }
                    else
                    {
                        toC = "CHECKED";
                        forIc = "I";
                    }

                    // jeCont holds titles, jeCont2 bodies plus one extra slot for the comment, and
                    // jeCont3 the contids used as cell ids. All start empty, so unused cells
                    // render blank.
                    string[] jeCont = new string[colCount];
                    string[] jeCont2 = new string[colCount + 1];
                    string[] jeCont3 = new string[colCount];
                    for (int i = 0; i < colCount; i++)
                    {
                        jeCont[i] = "";
                        jeCont2[i] = "";
                        jeCont3[i] = "";
                    }
                    jeCont2[colCount] = "";

                    // Rows not starting with "o" exist on the GLAW side and are built from column
                    // 7. "o" rows exist only in GLAWS and are built from column 9.
                    if (!sgig.Substring(0, 1).Equals("o"))
                    {
                        dc = cComm.getDocRoot(dr[7].ToString());
                        XmlNode thisHist = dc.root.SelectSingleNode("old");
                        // For rc and nd rows the GLAW-side XML can be in stash form, so when there
                        // is no direct old child, the old text is taken from the copy under
                        // iban_gae/jo.
                        if ( thisHist== null && (sgig.Equals("rc") || sgig.Equals("nd") )) 
                        {
                            thisHist = iban = dc.root.SelectSingleNode("iban_gae/jo/old");
                        }

                        if (sgig.Substring(0, 1).Equals("r"))
                        {
                            jeCont[0] = cComm.contTitle(dc.root, false);

                            jeCont2[0] = getContHtml(thisHist);
                            jeCont3[0] = cComm.getNodeAttVal(dc.root, "contid");
                        }
                        else if (sgig.Substring(0, 1).Equals("n"))
                        {
                            jeCont[0] = "신설";
                            jeCont2[0] = "신설";
                            jeCont3[0] = "신설";
                        }
                        thisHist = dc.root.SelectSingleNode("new");
                        if (thisHist == null && (sgig.Equals("rc") || sgig.Equals("nd") )) {
                            thisHist = iban = dc.root.SelectSingleNode("iban_gae/jo/new");
                        }
                        jeCont[1] = cComm.contTitle(dc.root, false);
                        jeCont2[1] = getContHtml(thisHist);
                        jeCont3[1] = cComm.getNodeAttVal(dc.root, "contid");
                        // rr, ne and nn fill column 2 from the GLAWS XML in column 9. rc and nd
                        // show the same title with a fixed note, because the article is absent
                        // from GLAWS.
                        if (sgig.Equals("rr") || sgig.Equals("ne") || sgig.Equals("nn"))
                        {
                            dc = cComm.getDocRoot(dr[9].ToString());
                            thisHist = dc.root.SelectSingleNode("new");
                            jeCont[2] = cComm.contTitle(dc.root, false);
                            jeCont2[2] = getContHtml(thisHist);
                            jeCont3[2] = cComm.getNodeAttVal(dc.root, "contid");
                        }
                        else if (sgig.Equals("rc"))
                        {
                            jeCont[2] = jeCont[1];
                            jeCont2[2] = "심사단계에서 개정취소";
                            jeCont3[2] = "";
                        }
                        else if (sgig.Equals("nd"))
                        {
                            jeCont[2] = jeCont[1];
                            jeCont2[2] = "심사단계에서 삭제";
                            jeCont3[2] = "";
                        }
                    }
                    else
                    {
                        // For "o" rows, column 2 always comes from GLAWS, and columns 0 and 1 are
                        // filled per code below.
                        dc = cComm.getDocRoot(dr[9].ToString());
                        XmlNode thisHist = dc.root.SelectSingleNode("new");
                        jeCont[2] = cComm.contTitle(dc.root, false);
                        // A deleted article's new text is shown as plain inner text with escaped
                        // angle brackets restored, instead of going through the XSLT.
                        if (cComm.getNodeAttVal(dc.root, clsDef.attr.curstate).Contains(clsDef.stateVal.delete))
                        {
                            jeCont2[2] = thisHist.InnerText.Replace("&lt;", "<").Replace("&gt;", ">");
                        }
                        else
                            jeCont2[2] = getContHtml(thisHist);
                        jeCont3[2] = cComm.getNodeAttVal(dc.root, "contid");
                        if (sgig.Equals("or"))
                        {
                            dc = cComm.getDocRoot(dr[9].ToString());
                            thisHist = dc.root.SelectSingleNode("old");
                            jeCont[0] = cComm.contTitle(dc.root, false);
                            jeCont2[0] = getContHtml(thisHist);
                            jeCont3[0] = cComm.getNodeAttVal(dc.root, "contid");
                            jeCont[1] = jeCont[0];
                            jeCont2[1] = "심사단계에서 개정";
                            jeCont3[1] = "";
                        }
                        else if (sgig.Equals("on"))
                        {
                            jeCont[0] = "심사단계에서 신설";
                            jeCont2[0] = "심사단계에서 신설";
                            jeCont3[0] = "";
                            jeCont[1] = "심사단계에서 신설";
                            jeCont2[1] = "심사단계에서 신설";
                            jeCont3[1] = "";
                        }

                    }

                    // The comment cell is filled for every code not ending in c or d, from
                    // whichever document dc last held.
                    if (!sgig.Substring(1, 1).Equals("c") && !sgig.Substring(1, 1).Equals("d"))
                    {
                        XmlNode comment = dc.root.SelectSingleNode(clsDef.elem.comment);
                        if (comment != null) jeCont2[3] = comment.InnerText;
                    }

                    // Column 4 is the jo position: a non-zero value marks an article row, and zero
                    // marks a structure row that gets only a gray title row.
                    if (dr[4].ToString() != "0")
                    {
                        string newtrStr = string.Empty;
                        if (sgig!="nn")
                        newtrStr = string.Format(
"<tr id=\"{11}\"><th><input type=\"radio\" {7} name=\"radio{0}{5}{9}\" id=\"{1}\" value=\"I\" work=\"{11}\" bcontid=\"{9}\" current=\"{10}\"/></th><th><input type=\"radio\" {8} name=\"radio{0}{5}{9}\" id=\"{1}\" value=\"S\" work=\"{11}\" bcontid=\"{9}\" current=\"{10}\" /></th><th id=\"{1}\">{2}</th><th id=\"{3}\">{4}</th><th id=\"{5}\">{6}</th><th></th></tr>",
                            jeCont3[0],
                            jeCont3[0],
                            jeCont[0],
                            jeCont3[1],
                            jeCont[1],
                            jeCont3[2],
                            jeCont[2],
                            toC,
                            currentC,
                            bContId,
                            forIc,sgig);
                        else
                            newtrStr = string.Format(
"<tr id=\"tr1\"><th {7}></th><th  {7}></th><th id=\"{1}\">{2}</th><th id=\"{3}\">{4}</th><th id=\"{5}\">{6}</th><th></th></tr>",
                            jeCont3[0],
                            jeCont3[0],
                            jeCont[0],
                            jeCont3[1],
                            jeCont[1],
                            jeCont3[2],
                            jeCont[2],
                         newtrStr_gray);

                               
                        allStr = allStr + "\r" + newtrStr;

                        // The second row holds the rendered bodies and the comment, all shaded
                        // gray.
                        newtrStr = string.Format("<tr id=\"tr1\"><th {8}></th><th  {8}></th><th  {8} id=\"{1}\">{2}</th><th  {8} id=\"{3}\">{4}</th><th  {8} id=\"{5}\">{6}</th><th  {8}>{7}</th></tr>",
                            jeCont3[0],
                            jeCont3[0],
                            jeCont2[0],
                            jeCont3[1],
                            jeCont2[1],
                            jeCont3[2],
                            jeCont2[2],
                            jeCont2[3],
                         newtrStr_gray);

                        allStr = allStr + "\r" + newtrStr;
                    }
                    else
                    {
                        string newtrStr = string.Empty;
                        newtrStr = string.Format(
"<tr id=\"tr1\"><th {7}></th><th  {7}></th><th id=\"{1}\">{2}</th><th id=\"{3}\">{4}</th><th id=\"{5}\">{6}</th><th></th></tr>",
                            jeCont3[0],
                            jeCont3[0],
                            jeCont[0],
                            jeCont3[1],
                            jeCont[1],
                            jeCont3[2],
                            jeCont[2],
                         newtrStr_gray);


                        allStr = allStr + "\r" + newtrStr;

                    }

                }

                s = allStr;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "getTableHtml");
            }

            return s;
        }
        /// <summary>
        /// Renders an old or new element's children to an HTML fragment with the XSLT named by the
        /// getContHtml config entry, and returns the part between &lt;body&gt; and &lt;/body&gt;. A
        /// null node gives an empty string.
        /// </summary>
        private string getContHtml(XmlNode node)
        {
            string s = string.Empty;
            if (node == null) return s;
            string rr = cComm.attachXmlHead(node.InnerXml);
            
            XmlDocument _dcCont = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the content are not
            // fetched. LoadXml runs outside the try, so content that fails to parse throws to the
            // caller.
            _dcCont.XmlResolver = null;
            _dcCont.LoadXml(rr);
            XslCompiledTransform xlTrans = new XslCompiledTransform();
            try
            {
                XsltArgumentList argsT = new XsltArgumentList();
                // The stylesheet receives the book's revCha as startcha and the configured
                // ImageURL.
                argsT.AddParam("startcha", "", clsDef.BookInfo.revCha);
                argsT.AddParam("ImageURL", "", cComm.getConfig("ImageURL"));
                string sWEBXSLCONT = cComm.getConfig("getContHtml");
                xlTrans.Load(sWEBXSLCONT);
                System.IO.MemoryStream tos = new System.IO.MemoryStream();
                xlTrans.Transform(_dcCont, argsT, tos);
                tos.Position = 0;
                // The transform output is decoded as euc-kr, so the stylesheet's output encoding
                // must match.
                StreamReader sr = new StreamReader(tos, Encoding.GetEncoding("euc-kr"));
                s = sr.ReadToEnd();

                // Escaped markup becomes tags again: "&amp;lt;b&amp;gt;" turns into "<b>", and so
                // does "&lt;b&gt;". Every "<br><br>" pair is removed.
                s = s.Replace("&amp;lt;", "<").Replace("&amp;gt;", ">").Replace("<br><br>", "");
                s = s.Replace("&lt;", "<").Replace("&gt;", ">");
                // Keeps only what lies between the body tags. If either tag is missing, the
                // exception is reported and s keeps whatever it held at that point.
                s = s.Substring( s.IndexOf("<body>") + "<body>".Length);
                s = s.Remove(s.IndexOf("</body>"));
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString()+"\r"+ex.StackTrace+"\r"+ex.TargetSite.ToString(), "getContHtml");
            }
            return s;
        }

        /// <summary>
        /// Transforms a whole XML string with the XslCONT stylesheet and book-wide parameters, and
        /// returns the body element including its tags. Failures are shown and logged, and the
        /// result is whatever sHtml held at that point.
        /// </summary>
        private string xmlToHtml(string xml)
        {
            string sHtml = string.Empty;
            try
            {
                string webXsl = cComm.getConfig("XslCONT"); //클라이언트 PC
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.LoadXml(xml);
                XslCompiledTransform xlTrans = new XslCompiledTransform();
                xlTrans.Load(webXsl);
                XsltArgumentList argsT = new XsltArgumentList();
                argsT.AddParam("bookid", "", clsDef.BookInfo.bookId);
                argsT.AddParam("startdt", "", clsDef.BookInfo.startDt);
                argsT.AddParam("enddt", "", clsDef.BookInfo.endDt);
                argsT.AddParam("startcha", "", clsDef.startcha);
                argsT.AddParam("endcha", "", clsDef.endcha);
                argsT.AddParam("DownLoadFile", "", cComm.getConfig("DownLoadFile"));
                argsT.AddParam("ImageURL", "", cComm.getConfig("ImageURL"));
                MemoryStream tos = new MemoryStream();
                xlTrans.Transform(xDoc, argsT, tos);
                tos.Position = 0;
                StreamReader sr = new StreamReader(tos, Encoding.GetEncoding("euc-kr"));
                sHtml = sr.ReadToEnd();

                sHtml = sHtml.Replace("&amp;lt;", "<").Replace("&amp;gt;", ">");
                sHtml = sHtml.Replace("&lt;", "<").Replace("&gt;", ">");
                // Unlike getContHtml, the <body> and </body> tags themselves are kept.
                sHtml = sHtml.Substring(sHtml.IndexOf("<body>") );
                sHtml = sHtml.Remove( sHtml.IndexOf("</body>")+"</body>".Length );
            }
            catch (Exception ex)
            {
                // The same text goes to the message box and to LogWrite.
                string g = "xmlToHtml\r" + ex.ToString();
                clsCommon.WMsg(g, "xmlToHtml");
                cComm.LogWrite(g);
            }
            return sHtml;
        }
    }
}
