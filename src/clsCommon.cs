/*
 * Builds the display titles that lists and reports show for law-document XML nodes, and gathers
 * shared helpers for attribute reads, element-name lookups, XML-to-string conversion,
 * configuration reads, HTTP requests and browser launches. The title builders read a node's
 * attributes through getNodeAttVal, IsExist and IsNot0. They turn element names into display words
 * through HNAME and pick one of many per-site formats from static settings on clsDef such as site,
 * newbyul, ByulGae and Newbyulji. The lookup methods scan the two-row tables _sElement,
 * _sNodeElement and _sTreeElement and the flat arrays _joEsangPyun and _hangEha. serverFileExist
 * finds its endpoint through getConfig, which queries the XML named by clsDef.configXml.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Configuration;

using ICSharpCode.SharpZipLib.Zip;
using System.Net.Http;

namespace AlveLix {
    public partial class clsCommon {

        /// <summary>
        /// xmlnode로 부터 타이틀(제목)을 추출한다.
        /// </summary>
        public string contTitle4report(XmlNode node) {

            // Each branch below sets rtn once, and only the IXVITEC buchick case returns early.
            // Unlike contTitle, this version always reads the unprefixed contno, contsubno and
            // title attributes. It also puts spaces around article numbers, so article 5 reads "제
            // 5 ..." here and "제5..." in contTitle.
            string rtn = string.Empty;

            // For IXVITEC buchick nodes the result is the title, a space and the revisiontag. A
            // tag containing "본부칙" is emptied, so title T gives "T " with a trailing space,
            // because this early return is not trimmed.
            if (node.Name.Equals("buchick") && clsDef.site == clsDef.SiteList.IXVITEC)
            {
                string sRevisionTag = node.GetAttVal(clsDef.attr.revisiontag);
                if (sRevisionTag.Contains("본부칙")) sRevisionTag = "";     //본부칙 그냥 없애주자
                return string.Format("{0} {1}",
                                                node.GetAttVal(clsDef.attr.title),
                                                sRevisionTag);
                                                        
            }

            // These brackets wrap appendix labels. Angle brackets are the default, and MELTERIX,
            // RALTATIX or any site with clsDef.newbyul switch to square brackets. The PELVEZO/BUD
            // branch below writes its own square brackets and ignores these.
            string arrow1 = "<";    //부록화살표
            string arrow2 = ">";

            if (clsDef.site == clsDef.SiteList.MELTERIX || clsDef.site == clsDef.SiteList.RALTATIX || clsDef.newbyul) {
                arrow1 = "[";    //부록화살표
                arrow2 = "]";
            }


            // Law and buchick nodes use their title attribute with carriage returns removed. The
            // attribute must exist, because its Value is read directly.
            if (node.Name.Equals("law") ||
                node.Name.Equals("buchick")) {
                rtn = node.Attributes["title"].Value.ToString().Replace("\r", "");

            }
            else if (node.Name.Equals("bon") || node.Name.Equals("buchicklist") || node.Name.Equals("byullist")) {
                // Container nodes get a fixed display word from the _sElement table instead of a
                // number or title. HNAME returns "NOTFOUND" when the name is not in the table.
                rtn = HNAME(node.Name);

            }
            else if (node.Name.Contains(clsDef.elem.byul)) {

                //byulcd는 별표, 별지를 구분하는데 사용한다. 

                if (clsDef.site == clsDef.SiteList.MELTERIX || clsDef.contTitleLikeMelterix)
                {
                    // MELTERIX-style titles are bare, with no parentheses. The title stays empty
                    // when curstate contains the delete marker, so a deleted form shows only its
                    // number.
                    string _contTitle = string.Empty;

                    if (!getNodeAttVal(node, clsDef.attr.curstate).Contains(clsDef.stateVal.delete))
                    {
                        _contTitle = getNodeAttVal(node, "title");
                    }

                    // This branch ignores byulcd, so every appendix element is labelled 별지 here.
                    // With [ ] and title T: a missing or "0" contno gives "[별지서식] T", contno 3
                    // with contsubno 2 gives "[별지 제3의2호 서식] T", and contno 3 alone gives "[별지 제3호
                    // 서식] T". Sites that only set contTitleLikeMelterix keep < > unless newbyul is
                    // set.
                    if (!IsNot0("contno", node))
                        rtn = string.Format("{1}별지서식{2} {0}", _contTitle, arrow1, arrow2);
                    else if (IsNot0("contsubno", node))
                        rtn = string.Format("{3}별지 제{0}의{1}호 서식{4} {2}", getNodeAttVal(node, "contno"), getNodeAttVal(node, "contsubno"), _contTitle, arrow1, arrow2);
                    else
                        rtn = string.Format("{2}별지 제{0}호 서식{3} {1}", getNodeAttVal(node, "contno"), _contTitle, arrow1, arrow2);
                }
                else if (clsDef.site == "PELVEZO" ||
                         clsDef.site == clsDef.SiteList.BUD)
                {
                    // PELVEZO and BUD always use square brackets. A byulcd of "별지서식" is shortened
                    // to "서식", so contno 4 with title T gives "[서식4] T". Any other byulcd is used
                    // as it stands, for example "[별표4] T". contsubno is not shown in this format.
                    string gubun = string.Empty;
                    if (getNodeAttVal(node, "byulcd").Equals("별지서식"))
                        gubun = "서식";
                    else
                        gubun = getNodeAttVal(node, "byulcd");


                    rtn = string.Format("[{0}{1}] {2}", gubun,
                                                        getNodeAttVal(node, "contno"),
                                                        getNodeAttVal(node, "title"));

                }
                else {
                    // Any byulcd other than "별지서식" becomes label plus number. For example, byulcd
                    // "별표", contno 2, contsubno 1 and title T give "<별표2의1> (T)". A zero or
                    // missing number is left out, and the parenthesized title is added only when
                    // the title is non-empty.
                    if (!getNodeAttVal(node, "byulcd").Equals("별지서식"))
                        rtn = arrow1 + getNodeAttVal(node, "byulcd") + (IsNot0("contno", node) ? getNodeAttVal(node, "contno") : "") +
                                (IsNot0("contsubno", node) ? "의" + getNodeAttVal(node, "contsubno") : "") + arrow2 + " " +
                                (IsExist("title", node) ? "(" + getNodeAttVal(node, "title") + ")" : "");
                    else

                    {
                        // PRIDENIX writes "호서식" with no space, so contno 3 gives "<별지 제3호서식> T".
                        // When a number exists the title is used bare, without parentheses.
                        if (clsDef.site == clsDef.SiteList.PRIDENIX)
                        {
                            string tt = getNodeAttVal(node, "title");
                            // With clsDef.ByulGae set, numbered PRIDENIX forms show no title at
                            // all.
                            if(clsDef.ByulGae)
                            {
                                tt = string.Empty;
                            }

                            // When contno is missing or "0", the title attribute is read again and
                            // wrapped in parentheses, so ByulGae does not blank it on this path.
                            if (!IsNot0("contno", node))
                                rtn = string.Format("{1}별지서식{2} {0}", (IsExist("title", node) ? "(" + getNodeAttVal(node, "title") + ")" : ""), arrow1, arrow2);
                            else if (IsNot0("contsubno", node))
                                rtn = string.Format("{3}별지 제{0}의{1}호서식{4} {2}", getNodeAttVal(node, "contno"), getNodeAttVal(node, "contsubno"), tt, arrow1, arrow2);
                            else
                                rtn = string.Format("{2}별지 제{0}호서식{3} {1}", getNodeAttVal(node, "contno"), tt, arrow1, arrow2);
                        }
                        else
                        {
                            // Other sites insert the number after the first two characters of
                            // byulcd, so byulcd needs at least two characters. For "별지서식" with
                            // contno 3 and contsubno 1 the inserted text is " 제3의1호 ", giving "<별지
                            // 제3의1호 서식> (T)". A zero contno still inserts " 제호 ".
                            rtn = arrow1 + getNodeAttVal(node, "byulcd").Insert(2, " 제" + (IsNot0("contno", node) ? getNodeAttVal(node, "contno") : "") + (IsNot0("contsubno", node) ? "의" + getNodeAttVal(node, "contsubno") : "") + "호 ") +
                            arrow2 + " " + (IsExist("title", node) ? "(" + getNodeAttVal(node, "title") + ")" : "");
                        }

                    }

                }

            }
            else {
                //조문의 subcontno가 null로 봐선 안되는 오류 수정 2014.02.24

                string strTmp = node.Attributes["contsubno"] != null ? node.Attributes["contsubno"].Value.ToString() : "0";
                // A missing or empty contsubno counts as "0", so Convert.ToInt32 below always gets
                // text. A non-numeric value throws, and the exception reaches the caller.
                if (strTmp.Length < 1) {
                    strTmp = "0";
                }

                // Articles (clsDef.elem.jo) put the title in parentheses after one space. For
                // contno 5, contsubno 2 and title "목적" the result is "제 5 X의2 (목적)", where X is
                // HNAME of the element name.
                if (node.Name.Equals(clsDef.elem.jo))
                {
                    if (node.Attributes["title"] != null && node.Attributes["title"].Value.ToString() != "")
                    {
                        if (Convert.ToInt32(strTmp) > 0)
                            rtn = string.Format("제 {0} {1}의{2} ({3})",
                                                    node.Attributes["contno"].Value.ToString(),
                                                    HNAME(node.Name),
                                                    strTmp,
                                                    node.Attributes["title"].Value.ToString());
                        else
                            rtn = string.Format("제 {0} {1} ({2})",
                                                    node.Attributes["contno"].Value.ToString(),
                                                    HNAME(node.Name),
                                                    node.Attributes["title"].Value.ToString());
                    }
                    else {
                        if (Convert.ToInt32(strTmp) > 0)
                            rtn = string.Format("제 {0} {1}의{2}",
                                                node.Attributes["contno"].Value.ToString(),
                                                HNAME(node.Name),
                                                strTmp);
                        else
                            rtn = string.Format("제 {0} {1}",
                                                node.Attributes["contno"].Value.ToString(),
                                                HNAME(node.Name));
                    }
                }
                else {
                    // Other elements put the title after two spaces: contno 2, contsubno 0 and
                    // title T give "제 2 X  T". The contno attribute must exist in every branch
                    // here.
                    if (node.Attributes["title"] != null && node.Attributes["title"].Value.ToString() != "")
                    {
                        if (Convert.ToInt32(strTmp) > 0)
                            rtn = string.Format("제 {0} {1}의{2}  {3}",
                                                    node.Attributes["contno"].Value.ToString(),
                                                    HNAME(node.Name),
                                                    strTmp,
                                                    node.Attributes["title"].Value.ToString());
                        else
                            rtn = string.Format("제 {0} {1}  {2}",
                                                    node.Attributes["contno"].Value.ToString(),
                                                    HNAME(node.Name),
                                                    node.Attributes["title"].Value.ToString());
                    }
                    else {
                        if (Convert.ToInt32(strTmp) > 0)
                            rtn = string.Format("제 {0} {1}의{2}",
                                                node.Attributes["contno"].Value.ToString(),
                                                HNAME(node.Name),
                                                strTmp);
                        else
                            rtn = string.Format("제 {0} {1}",
                                                node.Attributes["contno"].Value.ToString(),
                                                HNAME(node.Name));
                    }
                }
            }

            return rtn;

        }

        /// <summary>
        /// This works like contTitle(node, f_title) but turns on the USEJun handling, which drops
        /// the title of deleted articles on MELTERIX-like sites.
        /// </summary>
        public string contTitle4Jun(XmlNode node, bool f_title) {
            return contTitle(node, f_title, true);
        }
        /// <summary>
        /// This default entry point builds the title with USEJun off.
        /// </summary>
        public string contTitle(XmlNode node, bool f_title) {
            return contTitle(node, f_title, false);
        }

        /// <summary>
        /// 조문의 contno에 사용되는 속성은 f_title 일때 f_contno, f_contsubno에서 ("f_")를 붙인다
        /// 주: contno에 사용되는 속성을 f_contno, contsubno를 f_contsubno로 매치 시킨다
        /// </summary>
        /// <param name="node">호출할 node</param>
        /// <param name="f_title">제목에 f_title을 붙여준다 조문에서 사용함</param>
        public string contTitle(XmlNode node, bool f_title, bool USEJun)
        {
            // clsDef.allrevyn overrides the caller and forces the unprefixed attributes, whatever
            // f_title was passed.
            if (clsDef.allrevyn) f_title = false;
            // Everything below runs inside this try. Any exception, such as a missing contno or a
            // non-numeric contsubno, is reported through WMsg and becomes an empty title.
            try {
            if (node == null) return string.Empty;

            string head = string.Empty;
            // The prefix applies only to title, contno and contsubno. byulcd, curstate and img are
            // always read unprefixed. With f_title true an article reads f_contno, f_contsubno and
            // f_title.
            if (f_title) head = "f_";

                if (node.Name == clsDef.elem.jo)
                {
                    //2021.11.25 조문에 이미지가 있을 경우 제목에 표시해준다.
                    string img = getNodeAttVal(node, clsDef.attr.img);
                    // An article whose img attribute is "Y" is titled "이미지". This check runs
                    // before any site rule and skips all numbering.
                    if (img == "Y")
                    {
                        return "이미지";
                    }
                }

                // The IXVITEC rule is the same as in contTitle4report, except that the title
                // attribute honours the f_ prefix. This early return is not trimmed either.
                if (node.Name.Equals("buchick") && clsDef.site == clsDef.SiteList.IXVITEC)
                {
                    string sRevisionTag = node.GetAttVal(clsDef.attr.revisiontag);
                    if (sRevisionTag.Contains("본부칙")) sRevisionTag = "";     //본부칙 그냥 없애주자
                    return string.Format("{0} {1}",
                                                    node.GetAttVal(head + "title"),
                                                    sRevisionTag);

                }



                // The bracket choice matches contTitle4report. The PELVEZO and ZENTENIA formats
                // below write their own brackets and ignore these.
                string arrow1 = "<";    //부록화살표
                string arrow2 = ">";

                if (clsDef.site == clsDef.SiteList.MELTERIX || clsDef.site == clsDef.SiteList.RALTATIX || clsDef.newbyul) {
                    arrow1 = "[";    //부록화살표
                    arrow2 = "]";
                }

            string rtn = string.Empty;
            // Law and buchick titles come from the unprefixed title attribute even when f_title is
            // set.
            if (node.Name.Equals("law") ||
                node.Name.Equals("buchick"))
                rtn = node.Attributes["title"].Value.ToString().Replace("\r", "");
            else if (node.Name.Equals("bon") || node.Name.Equals("buchicklist") || node.Name.Equals("byullist"))
                rtn = HNAME(node.Name);
            else if (node.Name.Contains(clsDef.elem.byul)) {

                //byulcd는 별표, 별지를 구분하는데 사용한다. 

                if (clsDef.site == "PELVEZO") {
                    string gubun = string.Empty;
                    if (getNodeAttVal(node, "byulcd").Equals("별지서식"))
                        gubun = "서식";
                    else
                        gubun = getNodeAttVal(node, "byulcd");


                    rtn = string.Format("[{0}{1}] {2}", gubun
                                                        , getNodeAttVal(node, head + "contno")
                                                        , getNodeAttVal(node, head + "title"));
                }
                else {
                        //별지 제목이 없는 경우 괄호 "(" ")" 제거 처리
                        string _contTitle = getNodeAttVal(node, head + "title");
                        // ByulGae empties _contTitle, which every format below uses. The
                        // exceptions are the unnumbered 별지서식 cases of JALDETRO, PRIDENIX,
                        // MELTERIX, RALTATIX/Newbyulji and BRIDERIO, which read the title
                        // attribute again and still show it.
                        if(clsDef.ByulGae) {
                            _contTitle = string.Empty;
                        }

                        // The parentheses are added only when a title exists, so an untitled form
                        // yields "<별지 제3호 서식>" with no empty "()". For MELTERIX-like sites the
                        // title stays bare, and it is blanked when curstate contains the delete
                        // marker.
                        if (_contTitle != string.Empty) {

                            if (clsDef.site == clsDef.SiteList.MELTERIX || clsDef.contTitleLikeMelterix)
                            {
                                if (getNodeAttVal(node, clsDef.attr.curstate).Contains(clsDef.stateVal.delete))
                                {
                                _contTitle = string.Empty;
                                }
                            }
                            else
                            {
                                _contTitle = "(" + _contTitle + ")";
                            }
                        }

                    // byulcd "별표서식" uses one format for all sites. On a default site, contno 4,
                    // contsubno 2 and title T give "<별표 제4의2호 서식> (T)". With contno missing or "0"
                    // the result is "<별표서식> (T)".
                    if (getNodeAttVal(node, "byulcd").Equals("별표서식"))
                    {
                        if (!IsNot0(head + "contno", node))
                            rtn = string.Format("{1}별표서식{2} {0}", _contTitle, arrow1, arrow2);
                        else if (IsNot0(head + "contsubno", node))
                            rtn = string.Format("{3}별표 제{0}의{1}호 서식{4} {2}", getNodeAttVal(node, head + "contno"), getNodeAttVal(node, head + "contsubno"), _contTitle, arrow1, arrow2);
                        else
                            rtn = string.Format("{2}별표 제{0}호 서식{3} {1}", getNodeAttVal(node, head + "contno"), _contTitle, arrow1, arrow2);
                    }else if (getNodeAttVal(node, "byulcd").Equals("별지서식"))
                    {
                        // Within 별지서식 the first matching branch wins, so JALDETRO and PRIDENIX are
                        // checked before the flag-driven branches. For JALDETRO, contno 4 gives
                        // "<별지 제4호 서식> (T)".
                        if (clsDef.site == clsDef.SiteList.JALDETRO)
                        {
                            if (!IsNot0(head + "contno", node))
                                rtn = string.Format("{1}별지서식{2} {0}", (IsExist(head + "title", node) ? "(" + getNodeAttVal(node, head + "title") + ")" : ""), arrow1, arrow2);
                            else if (IsNot0(head + "contsubno", node))
                                rtn = string.Format("{3}별지 제{0}의{1}호 서식{4} {2}", getNodeAttVal(node, head + "contno"), getNodeAttVal(node, head + "contsubno"), _contTitle, arrow1, arrow2);
                            else
                                rtn = string.Format("{2}별지 제{0}호 서식{3} {1}", getNodeAttVal(node, head + "contno"), _contTitle, arrow1, arrow2);
                        }
                        else if (clsDef.site == clsDef.SiteList.PRIDENIX)
                        {
                            // PRIDENIX drops the space before 서식: contno 4 and contsubno 2 give
                            // "<별지 제4의2호서식> (T)".
                            if (!IsNot0(head + "contno", node))
                                rtn = string.Format("{1}별지서식{2} {0}", (IsExist(head + "title", node) ? "(" + getNodeAttVal(node, head + "title") + ")" : ""), arrow1, arrow2);
                            else if (IsNot0(head + "contsubno", node))
                                rtn = string.Format("{3}별지 제{0}의{1}호서식{4} {2}", getNodeAttVal(node, head + "contno"), getNodeAttVal(node, head + "contsubno"), _contTitle, arrow1, arrow2);
                            else
                                rtn = string.Format("{2}별지 제{0}호서식{3} {1}", getNodeAttVal(node, head + "contno"), _contTitle, arrow1, arrow2);
                        }
                        else if (clsDef.site == clsDef.SiteList.MELTERIX)
                        {
                                // MELTERIX puts the sub-number after 호: contno 4 and contsubno 2
                                // give "[별지 제4호의2 서식] T", using the bare title prepared above.
                                if (!IsNot0(head + "contno", node))
                                    rtn = string.Format("{1}별지서식{2} {0}", (IsExist(head + "title", node) ? "(" + getNodeAttVal(node, head + "title") + ")" : ""), arrow1, arrow2);
                                else if (IsNot0(head + "contsubno", node))
                                    rtn = string.Format("{3}별지 제{0}호의{1} 서식{4} {2}", getNodeAttVal(node, head + "contno"), getNodeAttVal(node, head + "contsubno"), _contTitle, arrow1, arrow2);
                                else
                                    rtn = string.Format("{2}별지 제{0}호 서식{3} {1}", getNodeAttVal(node, head + "contno"), _contTitle, arrow1, arrow2);
                        }
                        else if ( (clsDef.site == clsDef.SiteList.RALTATIX) || clsDef.Newbyulji)
                        {
                                // RALTATIX, or any site with Newbyulji, writes the sub-number
                                // after 호 with no space before 서식. For RALTATIX, contno 4 and
                                // contsubno 2 give "[별지 제4호의2서식] (T)". A Newbyulji site without
                                // newbyul keeps < >.
                                if (!IsNot0(head + "contno", node))
                                    rtn = string.Format("{1}별지서식{2} {0}", (IsExist(head + "title", node) ? "(" + getNodeAttVal(node, head + "title") + ")" : ""), arrow1, arrow2);
                                else if (IsNot0(head + "contsubno", node))
                                    rtn = string.Format("{3}별지 제{0}호의{1}서식{4} {2}", getNodeAttVal(node, head + "contno"), getNodeAttVal(node, head + "contsubno"), _contTitle, arrow1, arrow2);
                                else
                                    rtn = string.Format("{2}별지 제{0}호서식{3} {1}", getNodeAttVal(node, head + "contno"), _contTitle, arrow1, arrow2);
                        }
                        else if (clsDef.site == clsDef.SiteList.BRIDERIO || clsDef.byuljifullname && clsDef.site != clsDef.SiteList.ZENTENIA)
                        {
                            // && binds tighter than ||, so this branch is BRIDERIO, or
                            // byuljifullname on any site except ZENTENIA. ZENTENIA therefore
                            // reaches its own branch even when byuljifullname is set. Its format
                            // is "<별지 제4의2호 서식> (T)".
                            if (!IsNot0(head + "contno", node))
                                rtn = string.Format("{1}별지서식{2} {0}", (IsExist(head + "title", node) ? "(" + getNodeAttVal(node, head + "title") + ")" : ""), arrow1, arrow2);
                            else if (IsNot0(head + "contsubno", node))
                                rtn = string.Format("{3}별지 제{0}의{1}호 서식{4} {2}", getNodeAttVal(node, head + "contno"), getNodeAttVal(node, head + "contsubno"), _contTitle, arrow1, arrow2);
                            else
                                rtn = string.Format("{2}별지 제{0}호 서식{3} {1}", getNodeAttVal(node, head + "contno"), _contTitle, arrow1, arrow2);                                                    
                        }
                        else if (clsDef.site == clsDef.SiteList.ZENTENIA)
                        {
                            // ZENTENIA always writes angle brackets and a hyphenated sub-number:
                            // contno 4 and contsubno 2 give "<별지 서식 제4-2호 > (T)".
                            if (!IsNot0(head + "contno", node))
                                rtn = string.Format("<별지서식> {0}", _contTitle);
                            else if (IsNot0(head + "contsubno", node))
                                rtn = string.Format("<별지 서식 제{0}-{1}호 > {2}", getNodeAttVal(node, head + "contno"), getNodeAttVal(node, head + "contsubno"), _contTitle);
                            else
                                rtn = string.Format("<별지 서식 제{0}호> {1}", getNodeAttVal(node, head + "contno"), _contTitle);
                        }
                        else
                        {
                            // The remaining sites use a short label: contno 4 and contsubno 2 give
                            // "<별지4의2> (T)". With no number the label is "<별지> (T)".
                            rtn = arrow1 + "별지" + (IsNot0(head + "contno", node) ? getNodeAttVal(node, head + "contno") : "") +
                                    (IsNot0(head + "contsubno", node) ? "의" + getNodeAttVal(node, head + "contsubno") : "") + arrow2 + " " +
                                _contTitle;
                        }
                            
                    }
                    else
                    {
                        if (clsDef.site == clsDef.SiteList.JALDETRO)
                        {
                            rtn = arrow1 + getNodeAttVal(node, "byulcd") + (IsNot0(head + "contno", node) ? getNodeAttVal(node, head + "contno") : "")
                                    + (IsNot0(head + "contsubno", node) ? "의" + getNodeAttVal(node, head + "contsubno") : "") + arrow2 + " " +
                                    _contTitle;
                        }
                        else if ((clsDef.site == clsDef.SiteList.RALTATIX) ||
                                  (clsDef.Newbyulji == true))
                        {
                            // RALTATIX and Newbyulji sites put a space between label and number.
                            // On RALTATIX, byulcd "별표" with contno 3 gives "[별표 3] (T)", while an
                            // angle-bracket site in the other branches writes "<별표3> (T)".
                            rtn = arrow1 + getNodeAttVal(node, "byulcd") + (IsNot0(head + "contno", node) ? " " + getNodeAttVal(node, head + "contno") : "")
                                    + (IsNot0(head + "contsubno", node) ? "의" + getNodeAttVal(node, head + "contsubno") : "") + arrow2 + " " +
                                    _contTitle;
                        }
                        else
                        {
                            rtn = arrow1 + getNodeAttVal(node, "byulcd") + (IsNot0(head + "contno", node) ? getNodeAttVal(node, head + "contno") : "")
                                    + (IsNot0(head + "contsubno", node) ? "의" + getNodeAttVal(node, head + "contsubno") : "") + arrow2 + " " +
                                    _contTitle;
                        }
                    }

                }

            }
            else {
                //조문의 subcontno가 null로 되어 오류나는 것을 처리 2014.02.24
                string strTmp = node.Attributes[head + "contsubno"] != null ? node.Attributes[head + "contsubno"].Value.ToString() : "0";
                // contsubno gets the same "0" default as in contTitle4report, but it is read
                // through the prefix.
                if (strTmp.Length < 1) {
                    strTmp = "0";
                }

                string joTitle = getNodeAttVal(node, head + "title");
                // In the USEJun view, a deleted article whose text is only "삭제" shows its number
                // with no title, for example "제5조". This applies only to MELTERIX-like sites.
                if (USEJun && (clsDef.site == clsDef.SiteList.MELTERIX || clsDef.contTitleLikeMelterix ) && node.InnerText.Trim().Equals("삭제"))
                {
                    joTitle = string.Empty; //제목 없는 삭제
                }

                // Articles put the title in parentheses with no space, and other elements put it
                // after one space. An article with contno 12, contsubno 3 and title "정의" gives
                // "제12X의3(정의)". A non-article with contno 2 and title T gives "제2X T", where X is
                // HNAME of the element name.
                if (joTitle != "")
                {
                    if (Convert.ToInt32(strTmp) > 0) {
                        if (node.Name == clsDef.elem.jo)
                            rtn = string.Format("제{0}{1}의{2}({3})",
                                                    node.Attributes[head + "contno"].Value.ToString(),
                                                    HNAME(node.Name),
                                                    strTmp,
                                                    joTitle); 
                        else {
                            rtn = string.Format("제{0}{1}의{2} {3}",
                                                    node.Attributes[head + "contno"].Value.ToString(),
                                                    HNAME(node.Name),
                                                    strTmp,
                                                    joTitle); 
                        }
                    }
                    else {
                        if (node.Name == clsDef.elem.jo)
                            rtn = string.Format("제{0}{1}({2})",
                                                    node.Attributes[head + "contno"].Value.ToString(),
                                                    HNAME(node.Name),
                                                    joTitle);
                        else {
                            rtn = string.Format("제{0}{1} {2}",
                                                    node.Attributes[head + "contno"].Value.ToString(),
                                                    HNAME(node.Name),
                                                    joTitle);
                        }
                    }
                }
                else {
                    // Without a title only the number remains, for example "제5X" or "제5X의1". This
                    // is also what a deleted article shows in the USEJun case.
                    if (Convert.ToInt32(strTmp) > 0)
                        rtn = string.Format("제{0}{1}의{2}",
                                            node.Attributes[head + "contno"].Value.ToString(),
                                            HNAME(node.Name),
                                            strTmp);
                    else
                        rtn = string.Format("제{0}{1}",
                                            node.Attributes[head + "contno"].Value.ToString(),
                                            HNAME(node.Name));
                }
            }

            // Both branches perform the same replacement. The "&amp;" step turns an escaped
            // ampersand held in an attribute back into "&".
            if (clsDef.site == clsDef.SiteList.RALTATIX)
                rtn = rtn.Replace("(", "(").Replace("&amp;", "&");
            else
                rtn = rtn.Replace("(", "(").Replace("&amp;", "&");

            // Trim removes the trailing space left by formats that end with " " and an empty
            // title, so "<별지3> " becomes "<별지3>".
            return rtn.Trim();

            }
            catch(Exception ex)
            {
                // Failures are shown to the user together with the method that threw, and the
                // result is an empty title. Callers therefore see the same value for an error and
                // for a node with no title.
                WMsg(ex.ToString(), ex.TargetSite.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// The code reads the lookup tables as two rows: row 0 holds element names and row 1 holds
        /// display names, and a match on either row counts. Length / Rank then equals the column
        /// count, so a 2×6 table gives 12 / 2 = 6 passes. This method returns the row-1 name, or
        /// "NOTFOUND".
        /// </summary>
        public string NodeHNAME(string s) {

            for (int i = 0; i < _sNodeElement.Length / _sNodeElement.Rank; i++) {
                if (_sNodeElement[0, i].Equals(s) || _sNodeElement[1, i].Equals(s))
                    return _sNodeElement[1, i];
            }

            return "NOTFOUND";
        }

        /// <summary>
        /// Returns the column of the first match in either row of _sNodeElement, or -1 when nothing
        /// matches.
        /// </summary>
        public int NodeIndex(string s) {

            for (int i = 0; i < _sNodeElement.Length / _sNodeElement.Rank; i++) {
                if (_sNodeElement[0, i].Equals(s) || _sNodeElement[1, i].Equals(s))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Returns the row-0 name of the first column whose either row matches s, or "NOTFOUND".
        /// </summary>
        public string NodeENAME(string s) {

            for (int i = 0; i < _sNodeElement.Length / _sNodeElement.Rank; i++) {
                if (_sNodeElement[0, i].Equals(s) || _sNodeElement[1, i].Equals(s))
                    return _sNodeElement[0, i];
            }

            return "NOTFOUND";
        }

        /// <summary>
        /// Does the same two-way lookup on _sElement. The title builders use it to turn an element
        /// name into the word placed after the number.
        /// </summary>
        public string HNAME(string s) {

            for (int i = 0; i < _sElement.Length / _sElement.Rank; i++) {
                if (_sElement[0, i].Equals(s) || _sElement[1, i].Equals(s))
                    return _sElement[1, i];
            }

            return "NOTFOUND";
        }

        /// <summary>
        /// This is the reverse direction of HNAME on the same table: it returns row 0 of the first
        /// matching column, or "NOTFOUND".
        /// </summary>
        public string ENAME(string s) {

            for (int i = 0; i < _sElement.Length / _sElement.Rank; i++) {
                if (_sElement[0, i].Equals(s) || _sElement[1, i].Equals(s))
                    return _sElement[0, i];
            }

            return "NOTFOUND";
        }

        /// <summary>
        /// Returns true only when the node carries the attribute with a non-empty value. The
        /// #document check avoids reading Attributes on a document node, where that property is
        /// null.
        /// </summary>
        public bool IsExist(string sAttr, XmlNode node) {

            if (node == null) return false;

            if (!node.Name.Equals("#document")) {
                if (node.Attributes[sAttr] != null &&
                    !node.Attributes[sAttr].Value.ToString().Equals(""))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Works like IsExist but also treats "0" as absent, so contno "0" counts as no number.
        /// Unlike IsExist, it needs a non-null node.
        /// </summary>
        public bool IsNot0(string sAttr, XmlNode node) {

            if (!node.Name.Equals("#document")) {
                if (node.Attributes[sAttr] != null &&
                    !node.Attributes[sAttr].Value.ToString().Equals("0") &&
                    !node.Attributes[sAttr].Value.ToString().Equals(""))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks only row 0 of _sElement, so a display name from row 1 does not match.
        /// </summary>
        public bool isJoesangTotElement(string NodeName) {

            for (int i = 0; i < _sElement.Length / _sElement.Rank; i++) {
                if (_sElement[0, i].Equals(NodeName)) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for the four structural levels named in clsDef.elem: pyun, jang, jeol and
        /// gwan.
        /// </summary>
        public bool isPyunJang(string NodeName)
        {
            if (NodeName == clsDef.elem.pyun ||
                NodeName == clsDef.elem.jang ||
                NodeName == clsDef.elem.jeol ||
                NodeName == clsDef.elem.gwan)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when the name is an exact, case-sensitive entry of _joEsangPyun.
        /// </summary>
        public bool isJoEsangPyun(string NodeName) {

            for (int i = 0; i < _joEsangPyun.Length; i++) {
                if (_joEsangPyun[i].Equals(NodeName)) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the name is an exact entry of _hangEha.
        /// </summary>
        public bool isHangEhaDan(string NodeName) {

            for (int i = 0; i < _hangEha.Length; i++) {
                if (_hangEha[i].Equals(NodeName)) return true;
            }
            return false;
        }

        /// <summary>
        /// Checks only row 0 of _sTreeElement.
        /// </summary>
        public bool isZeroLevelTreeElement(string NodeName) {

            for (int i = 0; i < _sTreeElement.Length / _sTreeElement.Rank; i++) {
                if (_sTreeElement[0, i].Equals(NodeName)) return true;
            }
            return false;
        }

        /// <summary>
        /// Reads from the shared clsDef.selXmlNode, which must be set before the call. A missing
        /// attribute gives an empty string.
        /// </summary>
        public string getSelNodeAttVal(string attr) {

            string val = string.Empty;

            if (clsDef.selXmlNode.Attributes[attr] != null) {
                val = clsDef.selXmlNode.Attributes[attr].Value.ToString();
            }

            return val;
        }

        /// <summary>
        /// 리더기로 부터 속성을 읽는다.
        /// </summary>
        public string getNodeAttVal(System.Xml.XmlNodeReader reader, string attr) {

            // A null reader, or a missing attribute (where GetAttribute returns null), gives an
            // empty string.
            if (reader == null) return string.Empty;

            string val = string.Empty;

            if (reader.GetAttribute(attr) != null) {
                val = reader.GetAttribute(attr);
            }

            return val;
        }

        /// <summary>
        /// 노드로 부터 속성을 읽는다.
        /// </summary>
        public string getNodeAttVal(XmlNode node, string attr) {

            // Returns an empty string for a null node, for any non-element node such as text or
            // the document itself, for a missing attribute, and for any exception, which is
            // swallowed.
            if (node == null) return string.Empty;

            string val = string.Empty;

            try {
                if (node.NodeType != XmlNodeType.Element) {
                    return string.Empty;
                }

                if (node.Attributes[attr] != null) {
                    val = node.Attributes[attr].Value.ToString();
                }
            }
            catch {

            }

            return val;
        }

        /// <summary>
        /// 노드로 부터 속성을 읽는다.
        /// </summary>
        public string getNodeAttVal(XmlNode node, string attr,string SDefault) {

            // The default is used only when the attribute is missing. A present but empty
            // attribute gives "", and a null node gives "" rather than the default. This overload
            // has no element-type check.
            if (node == null) return string.Empty;

            string val = string.Empty;

            if (node.Attributes[attr] != null) {
                val = node.Attributes[attr].Value.ToString();
            }
            else {
                val = SDefault;
            }


            return val;
        }

        /// <summary>
        /// Serializes through an indented UTF-8 writer into memory. outXml true writes the node
        /// with its own tag, and false writes only its children.
        /// </summary>
        public string xmlDocToStr(XmlNode node, bool outXml)
        {
            MemoryStream stream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(stream, System.Text.Encoding.UTF8);


            writer.Formatting = Formatting.Indented;
            if (outXml)
                node.WriteTo(writer);
            else
                node.WriteContentTo(writer);
            // The writer buffers its output, so it must be flushed before reading or the stream
            // would not yet hold all the text.
            writer.Flush();
            // Rewind so the reader starts at the beginning of what was written.
            stream.Position = 0;
            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();


        }

        /// <summary>
        /// Writes the document's child nodes with indentation and reads them back as one string.
        /// </summary>
        public string xmlDocToStr(XmlDocument doc) {
            MemoryStream stream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(stream, System.Text.Encoding.UTF8);


            writer.Formatting = Formatting.Indented;
            doc.WriteContentTo(writer);
            writer.Flush();
            stream.Position = 0;
            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();


        }

        /// <summary>
        /// Returns the serialized document text as a string, in the same way as
        /// xmlDocToStr(XmlDocument).
        /// </summary>
        public string xmlDocToStream(XmlDocument doc) {
            MemoryStream stream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(stream, System.Text.Encoding.UTF8);


            writer.Formatting = Formatting.Indented;
            doc.WriteContentTo(writer);
            writer.Flush();
            stream.Position = 0;
            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();


        }

        /// <summary>
        /// Sends a GET to sURL and returns the trimmed body. Any failure is logged, shown through
        /// WMsg, and gives an empty string.
        /// </summary>
        public string getDataFromDb(string sURL) {

            string responseFromServer = string.Empty;


            try {
                WebClient client = new WebClient();
                client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                client.Encoding = Encoding.UTF8;
                Stream data = client.OpenRead(sURL);
                // OpenRead returns the raw body stream, so decoding is set here with
                // Encoding.Default; client.Encoding does not apply to this stream.
                StreamReader reader = new StreamReader(data, Encoding.Default);
                responseFromServer = reader.ReadToEnd();
            }
            catch (Exception ex) {
                string error = string.Format("{0} getDataFromDb에러\n{1}", sURL, ex.ToString());
                LogWrite(error);
                WMsg(error, sURL);
            }

            return responseFromServer.Trim();
        }

        public string getBookStatecd(string bookid) {

            return "";
        }

        /// <summary>
        /// Asks the server named by the ServerFileExist config key whether a file id exists,
        /// sending the id as the fileid query parameter. Only a trimmed body of exactly "false"
        /// means absent, so "true", "" or any other text returns true. An empty fileid returns
        /// false without a request.
        /// </summary>
        public bool serverFileExist(string fileid)
        {
            if (fileid == "")
                return false;
            //로컬에 없으면 서버에서 찾는다.
            string fileExistServerAddress = getConfig("ServerFileExist");
            string responseFromServer = string.Empty;

            try
            {
                WebClient client = new WebClient();
                client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                client.QueryString["fileid"] = fileid;
                client.Encoding = Encoding.UTF8;
                Stream data = client.OpenRead(fileExistServerAddress);
                StreamReader reader = new StreamReader(data, Encoding.Default);
                responseFromServer = reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                string error = string.Format("{0} SeverFileCheck 에러\n{1}", fileExistServerAddress, ex.ToString());
                LogWrite(error);
                // A failed request is logged and treated as the answer "false", so the file counts
                // as absent.
                responseFromServer = "false";
            }

            if (responseFromServer.Trim().Equals("false"))
                return false;
            else
                return true;
        }

        /// <summary>
        /// When cDef.smart is set, the value comes from the collection returned by cDef.Config().
        /// Otherwise it comes from the application's appSettings. Config() is called in both cases.
        /// </summary>
        public string getConfig_app(string ConFigKey)
        {
            string rtn = string.Empty;
            NameValueCollection config = cDef.Config();
            if (cDef.smart)
                rtn = config.Get(ConFigKey);
            else
                rtn = System.Configuration.ConfigurationManager.AppSettings[ConFigKey].ToString();

            return rtn;
        }

        public string getConfig(string ConFigKey) {


            string xpath = "descendant::";
            string rtn = string.Empty;

            try {
                if (clsDef.configXml.Equals("")) return string.Empty;

                doc_root d = getDocRoot(clsDef.configXml);

                string sQuery = string.Format("{0}add[@key='{1}']", xpath, ConFigKey);
                XmlNode node = d.root.SelectSingleNode(sQuery);
                if (node != null)
                    rtn = getNodeAttVal(node, "value");
            }
            catch (Exception ex) {
                WMsg("getConfig 오류\r" + ex.ToString(), string.Format("getConfig({0})", ConFigKey));
            }

            return rtn;
        }

        /// <summary>
        /// Runs the same query against a doc_root the caller already holds, instead of calling
        /// getDocRoot for each lookup.
        /// </summary>
        public string getConfig(doc_root dcConfig, string ConFigKey) {


            string xpath = "descendant::";
            string rtn = string.Empty;

            try {

                string sQuery = string.Format("{0}add[@key='{1}']", xpath, ConFigKey);
                XmlNode node = dcConfig.root.SelectSingleNode(sQuery);
                if (node != null)
                    rtn = getNodeAttVal(node, "value");
            }
            catch (Exception ex) {
                WMsg("getConfig 오류\r" + ex.ToString(), string.Format("getConfig({0})", ConFigKey));
            }

            return rtn;
        }

        /// <summary>
        /// Starts the executable named in the code with URL as its argument, maximized, and returns
        /// at once. Because EnableRaisingEvents is set, proc_Exited runs when that process ends.
        /// </summary>
        internal void iexploreProcess(string URL)
        {
            try
            {
                if (URL == string.Empty) return;

                Process p = new Process();
                p.StartInfo.FileName = "IExplore.exe";
                p.EnableRaisingEvents = true;
                p.Exited += proc_Exited;
                p.StartInfo.Arguments = URL;
                p.StartInfo.CreateNoWindow = false;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                p.Start();
            }
            catch (Exception ex)
            {
                WMsg(ex);
            }
        }

        /// <summary>
        /// Works like the overload above but launches the given browser executable directly, with
        /// UseShellExecute off. It returns without waiting.
        /// </summary>
        internal void iexploreProcess(string URL, string browserName)
        {
            try
            {
                if (URL == string.Empty) return;

                Process p = new Process();
                p.StartInfo.FileName = browserName;
                p.EnableRaisingEvents = true;
                p.Exited += proc_Exited;
                p.StartInfo.Arguments = URL;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                p.Start();
            }
            catch (Exception ex)
            {
                WMsg(ex);
            }
        }
        /// <summary>
        /// Works like iexploreProcess(URL, browserName) but blocks the calling thread until the
        /// started process exits. It waits up to one second per pass and refreshes the cached
        /// process data each time.
        /// </summary>
        internal void iexploreProcess4PELMERIO(string URL, string browserName)
        {
            try
            {
                if (URL == string.Empty) return;

                Process p = new Process();
                p.StartInfo.FileName = browserName;
                p.EnableRaisingEvents = true;
                p.Exited += proc_Exited;
                p.StartInfo.Arguments = URL;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                p.Start();
                do
                {
                    if (!p.HasExited)
                    {
                        p.Refresh();

                    }
                } while (!p.WaitForExit(1000));
            }
            catch (Exception ex)
            {
                WMsg(ex);
            }
        }
        /// <summary>
        /// Opens URL through a browser URI scheme by running start under cmd.exe. The empty "" is
        /// the window title that start takes as its first quoted argument. A null URL passes the
        /// empty check and becomes an empty string here.
        /// </summary>
        internal void edgeProcess(string URL)
        {
            try
            {
                if (URL == string.Empty) return;
                // Double quotes in the URL are turned into %22 so the quoted target cannot be
                // split into several arguments.
                string command = "start \"\" \"microsoft-edge:" + (URL ?? "").Replace("\"", "%22") + "\"";
                Process p = new Process();
                p.EnableRaisingEvents = true;
                p.Exited += proc_Exited;
                p.StartInfo.FileName = "cmd.exe";
                p.StartInfo.Arguments = string.Format("/C {0}", command);
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                p.Start();
                // The wait ends when cmd.exe exits, which happens once start has handed off the
                // URL.
                do
                {
                    if (!p.HasExited)
                    {
                        p.Refresh();

                    }
                } while (!p.WaitForExit(1000));
            }
            catch (Exception ex)
            {
                WMsg(ex);
            }
        }

        /// <summary>
        /// Launches through cmd.exe start with /max, using the same quoting as edgeProcess, and
        /// does not wait. When clsDef.MSG_SHOW is set, the full command line is shown in a message
        /// box and logged before the launch.
        /// </summary>
        internal void IeProcess(string URL)
        {
            try
            {
                if (URL == string.Empty) return;
                string command = "start \"\" /max iexplore.exe \"" + (URL ?? "").Replace("\"", "%22") + "\"";
                Process p = new Process();
                p.EnableRaisingEvents = true;
                p.Exited += proc_Exited;
                p.StartInfo.FileName = "cmd.exe";
                p.StartInfo.Arguments = string.Format("/C {0}", command);
                if (clsDef.MSG_SHOW)
                {
                    System.Windows.Forms.MessageBox.Show("cmd.exe " + p.StartInfo.Arguments, "Arguments");
                    LogWrite(p.StartInfo.Arguments);
                }
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                p.Start();
            }
            catch (Exception ex)
            {
                WMsg(ex);
            }
        }


    }
}
