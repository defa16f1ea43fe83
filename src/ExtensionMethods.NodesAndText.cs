/*
 * Extension methods over the HWP document control (IHwpObject) and the XmlNode tree that describes
 * numbered clauses. The control-side methods follow one pattern. They build a named action, fill
 * its parameter set and execute it, often selecting a block first and running "Cancel" afterwards
 * so the next step starts with no selection. repeatFind locates text and returns its range.
 * charShape, underLine_color and the shading methods then format that range, and allReplaceString
 * strips marker strings once formatting is done. The XmlNode helpers read numbering attributes,
 * build clause labels such as "3의2." and detect revision marks anywhere beneath a node.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;

namespace AlveLix
{

    using MySet = System.Collections.Generic.HashSet<string>;
    using System.Net.Http;
    using System.Windows.Forms;


    using HwpObjectLib;

    public static partial class ExtensionMethods
    {
        /// <summary>
        /// Sets the control's edit mode and returns the previous state: true when EditMode was
        /// nonzero, false when it was 0. If reading or writing throws, the error is reported
        /// through WMsg and the method returns whatever was read so far, which is false if the read
        /// itself failed.
        /// </summary>
        public static bool ctlEditMode(this IHwpObject axHwpCtrl_0, bool BEditable)
        {
            bool oldOne=false;

            try
            {
                var _old = axHwpCtrl_0.EditMode;
                if (_old == 0)
                {
                    oldOne=false;
                }
                else
                {
                    oldOne=true;
                }

                if (BEditable)
                {
                    axHwpCtrl_0.EditMode = 1;
                }
                else
                {
                    axHwpCtrl_0.EditMode = 0;
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }

            return oldOne;
        }
        public static void breakLine(this IHwpObject axHwpCtrl1)
        {
            // Inserts the two-character sequence "\n\r" at the caret through InsertText.
            InsertText(axHwpCtrl1, "\n\r");
        }

        /// <summary>
        /// NEW 노드 반환 
        /// </summary>
        /// <param name="xmlNodeIn"></param>
        /// <returns></returns>
        internal static XmlNode selectNewNode(this XmlNode xmlNodeIn)
        {
            XmlNode newOne = xmlNodeIn.SelectSingleNode(clsDef.gElem.NEW);

            return newOne;
        }

        /// <summary>
        /// 변경 표시 구간을 찾아 밑줄/색상을 적용한 후 표시 문자열을 제거한다.
        /// showDiff : false 이면, 표시 문자열만 제거한다. 
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="showDiff"></param>
        /// <param name="underLine"></param>
        public static void t0String(this IHwpObject axHwpCtrl1, bool showDiff, bool underLine)
        {
            try
            {
                if (showDiff)
                {
                    // Search starts from the top so that each repeatFind call can reach every
                    // marked span.
                    MoveFirstPage(axHwpCtrl1);

                    // Pulls the whole document as plain text, so the regex runs over text rather
                    // than over the control.
                    string str_text = axHwpCtrl1.GetTextFile("TEXT", "").ToString();
                    MatchCollection mc = Regex.Matches(str_text, clsDef.matchPattern.t0, RegexOptions.IgnoreCase);


                    //loop through matches
                    foreach (Match m in mc)
                    {

                        // Finds the matched text, markers included, in the live document and
                        // formats that range. The markers must still be present here, which is why
                        // they are only stripped after the loop.
                        clsCommon.pos posOfSiu = repeatFind(axHwpCtrl1, m.Value.ToString(), 0, 0);
                        underLine_color(axHwpCtrl1, underLine, 16711680, posOfSiu);
                    }
                }
                // Returns to the top and strips both marker strings, leaving only the formatting
                // applied above.
                MoveFirstPage(axHwpCtrl1);
                allReplaceString(axHwpCtrl1, clsDef.color.t0, "");
                allReplaceString(axHwpCtrl1, clsDef.color.t1, "");
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// 변경 표시 구간 전체를 찾아 밑줄/색상을 적용한 후 표시 문자열을 제거한다.
        /// showDiff : false 이면, 표시 문자열만 제거한다. 
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="showDiff"></param>
        /// <param name="underLine"></param>
        public static void t0String4(this IHwpObject axHwpCtrl1, bool showDiff, bool underLine)
        {
            try
            {
                if (showDiff)
                {
                    MoveFirstPage(axHwpCtrl1);

                    string str_text = axHwpCtrl1.GetTextFile("TEXT", "").ToString();

                    // Matches from a literal "$c$" to the nearest following "#c#", spanning line
                    // breaks because [\s\S] includes newlines. For example, "a $c$ x\ny #c# b"
                    // yields "$c$ x\ny #c#".
                    string t0_deffind = "\\$c\\$.*?[\\s\\S]*?#c#";
                    MatchCollection mc = Regex.Matches(str_text, t0_deffind, RegexOptions.IgnoreCase);


                    //loop through matches
                    foreach (Match m in mc)
                    {

                        clsCommon.pos posOfSiu = repeatFind(axHwpCtrl1, m.Value.ToString(), 0, 0);
                        underLine_color(axHwpCtrl1, underLine, 16711680, posOfSiu);
                    }
                }
                MoveFirstPage(axHwpCtrl1);
                allReplaceString(axHwpCtrl1, clsDef.color.t0, "");
                allReplaceString(axHwpCtrl1, clsDef.color.t1, "");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 변경 표시 구간을 찾아 밑줄/색상을 적용한 후 표시 문자열을 제거한다.
        /// showDiff : false 이면, 표시 문자열만 제거한다. 
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="showDiff"></param>
        public static void t01String(this IHwpObject axHwpCtrl1, bool showDiff)
        {
            try
            {
                if (showDiff)
                {
                    MoveFirstPage(axHwpCtrl1);

                    string str_text = axHwpCtrl1.GetTextFile("TEXT", "").ToString();
                    MatchCollection mc = Regex.Matches(str_text, clsDef.matchPattern.t01, RegexOptions.IgnoreCase);


                    //loop through matches
                    foreach (Match m in mc)
                    {

                        // The located range is not passed on. The three-argument underLine_color
                        // overload is called instead, with no position.
                        clsCommon.pos posOfSiu = repeatFind(axHwpCtrl1, m.Value.ToString(), 0, 0);
                        underLine_color(axHwpCtrl1, true, 255);
                    }
                }
                MoveFirstPage(axHwpCtrl1);
                // The t01 and t11 markers are removed whether or not showDiff was set.
                allReplaceString(axHwpCtrl1, clsDef.color.t01, ""); // color replace
                allReplaceString(axHwpCtrl1, clsDef.color.t11, ""); // color replace
            }
            catch (Exception ex)
            {
            }
        }



        /// <summary>
        /// 각 문서별 타이틀을 마크한다. 사이트에 따라 색상을 지정한다.
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="junTitles"></param>
        public static void joTitles(this IHwpObject axHwpCtrl1, string junTitles)
        {
            try
            {
                int color0 = -1;

                bool bold0 = true;
                if (clsDef.site == clsDef.SiteList.SYBEBEX || clsDef.site == clsDef.SiteList.WELDANEX) color0 = 16711680;

                if (!bold0 && color0 == -1) return;

                joTitles(axHwpCtrl1, junTitles, color0, bold0);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 각 문서별 타이틀을 마크한다.
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="junTitles"></param>
        /// <param name="TextColor"></param>
        /// <param name="bold"></param>
        public static void joTitles(this IHwpObject axHwpCtrl1, string junTitles, int TextColor, bool bold)
        {
            try
            {
                // BRARAREX never gets a title color, whatever the caller passed.
                if (clsDef.site == clsDef.SiteList.BRARAREX) TextColor = -1;



                // Nothing to apply when bold is off and no color is set, so the document is not
                // touched.
                if (!bold && TextColor == -1) return;

                MoveFirstPage(axHwpCtrl1);

                // Empty entries are dropped. For example, "제1조;;제2조" yields two titles.
                string[] arrJt = junTitles.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string junTitle in arrJt)
                {
                    // Advances the shared progress indicator once per title.
                    Program.progress.perform();
                    // FindType 2 is used here, whereas the marker methods above pass 0. The range
                    // found is formatted by charShape, which also clears the selection.
                    clsCommon.pos posOfJt = repeatFind(axHwpCtrl1, junTitle, 0, 2);

                    charShape(axHwpCtrl1, TextColor, bold, posOfJt);
                }
                // Leaves the caret at the top of the document for the next caller.
                MoveFirstPage(axHwpCtrl1);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sets up an AllReplace of FindString with ReplaceString. Before the replace executes, it
        /// bolds the range that is selected when the method is entered and sets its color to
        /// 16711680. The result of Execute is discarded, and all exceptions are swallowed.
        /// </summary>
        public static void allReplaceString4(this IHwpObject axHwpCtrl_0, string FindString, string ReplaceString)
        {
            clsCommon.pos posOfRep = new AlveLix.clsCommon.pos();
            try
            {
                axHwpCtrl_0.SetMessageBoxMode(16);
                IDHwpAction oanpAction = (IDHwpAction)axHwpCtrl_0.CreateAction("AllReplace");
                IDHwpParameterSet oanpSet = (IDHwpParameterSet)oanpAction.CreateSet();
                IDHwpParameterSet oanpParameterSet = (IDHwpParameterSet)oanpSet.CreateItemSet("FindReplace", "FindReplace");
                oanpAction.GetDefault(oanpParameterSet);
                oanpParameterSet.SetItem("IgnoreMessage", 1);
                oanpParameterSet.SetItem("Direction", 2);
                oanpParameterSet.SetItem("FindType", 1);
                oanpParameterSet.SetItem("FindString", FindString);


                // The position is read before anything is searched, so it reflects the caller's
                // current selection, not a match of FindString.
                posOfRep = GetSelectedPos(axHwpCtrl_0);

                oanpParameterSet.SetItem("ReplaceString", ReplaceString);

                charShape(axHwpCtrl_0, 16711680, true, posOfRep);

                bool o1b = oanpAction.Execute(oanpParameterSet);
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Selects the given range and applies bold and, unless TextColor is -1, a text color. Bold
        /// is always written, so passing false removes bold from the range. There is no try/catch,
        /// so failures propagate to the caller.
        /// </summary>
        internal static void charShape(this IHwpObject axHwpCtrl1, int TextColor, bool bold, clsCommon.pos pos)
        {
            axHwpCtrl1.SelectText(pos.spara, pos.spos, pos.epara, pos.epos);    //해당 위치로 블록설정
            // Lets the control process pending messages so the selection is in place before the
            // action reads it.
            clsCommon.doEvents();

            IDHwpAction o1aAction = (IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
            IDHwpParameterSet o1aSet = (IDHwpParameterSet)o1aAction.CreateSet();
            o1aSet.SetItem("ApplyTo", 0);
            o1aAction.GetDefault(o1aSet);


            // A TextColor of -1 skips the color item, leaving the existing text color untouched.
            if (TextColor != -1) o1aSet.SetItem("TextColor", TextColor);

            o1aSet.SetItem("Bold", bold);

            o1aAction.Execute(o1aSet);
            // Clears the block so later finds and inserts are not applied to this range.
            axHwpCtrl1.Run("Cancel"); //위치와 관계없이 현재 블럭상태 해제
            clsCommon.doEvents();
        }

        /// <summary>
        /// 찾기 반복
        /// RepeatFind
        /// </summary>
        public static clsCommon.pos repeatFind(this IHwpObject axHwpCtrl_0, string FindString, int Direction, int FindType)
        {
            clsCommon.pos posOfJt = new AlveLix.clsCommon.pos();
            try
            {
                // Sets the message-box mode and the IgnoreMessage item so the search runs without
                // prompting.
                axHwpCtrl_0.SetMessageBoxMode(16);
                IDHwpAction o1mAction = (IDHwpAction)axHwpCtrl_0.CreateAction("RepeatFind");
                IDHwpParameterSet o1mSet = (IDHwpParameterSet)o1mAction.CreateSet();
                o1mAction.GetDefault(o1mSet);
                o1mSet.SetItem("FindString", FindString);
                o1mSet.SetItem("IgnoreFindString", 0);
                o1mSet.SetItem("IgnoreMessage", 1);
                o1mSet.SetItem("Direction", Direction);
                o1mSet.SetItem("FindType", FindType);
                bool o1Bool = o1mAction.Execute(o1mSet);

                // The selection must be captured before the MovePos call below changes the caret.
                posOfJt = GetSelectedPos(axHwpCtrl_0);
                clsCommon.doEvents();

                axHwpCtrl_0.MovePos("27", "", "");
            }
            catch (Exception ex)
            {
            }
            return posOfJt;
        }

        /// <summary>
        /// 조문내용 전체에 대한 음영 처리(해당 위치로 블록 설정)
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="pos1"></param>
        public static void charShapeShadeColor(this IHwpObject axHwpCtrl1, clsCommon.pos pos1)
        {
            try
            {
                selectText(axHwpCtrl1, pos1);  //해당 위치로 블록 설정
                charShapeShadeColor(axHwpCtrl1, 15847591); // 글자 음영
                axHwpCtrl1.Run(@"Cancel"); //위치와 관계없이 현재 블럭상태 해제
            }
            catch
            {
            }
        }

        /// <summary>
        /// 조문내용 전체에 대한 음영 처리
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="TextColor"></param>
        public static void charShapeShadeColor(this IHwpObject axHwpCtrl1, int TextColor)
        {
            try
            {
                IDHwpAction o1aAction = (IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
                IDHwpParameterSet o1aSet = (IDHwpParameterSet)o1aAction.CreateSet();
                o1aSet.SetItem("ApplyTo", 1);
                o1aAction.GetDefault(o1aSet);
                o1aSet.SetItem("ShadeColor", TextColor);
                o1aAction.Execute(o1aSet);
            }
            catch
            {
            }
        }

        /// <summary>
        /// contno 속성값 반환
        /// </summary>
        /// <param name="XNode"></param>
        /// <param name="Sdefault"></param>
        /// <returns></returns>
        public static string getContNo(this XmlNode XNode, string Sdefault = "0")
        {
            string contno = string.Empty;

            try
            {
                contno = GetAttVal(XNode, clsDef.attr.contno, Sdefault);
            }
            catch
            {

            }
            return contno;
        }

        /// <summary>
        /// contid 속성값 반환
        /// </summary>
        /// <param name="XNode"></param>
        /// <param name="Sdefault"></param>
        /// <returns></returns>
        public static string getContId(this XmlNode XNode, string Sdefault = "0")
        {
            string contid = string.Empty;

            try
            {
                contid = GetAttVal(XNode, clsDef.attr.contid, Sdefault);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
            return contid;
        }

        /// <summary>
        /// contsubno 속성값 반환
        /// </summary>
        /// <param name="XNode"></param>
        /// <param name="Sdefault"></param>
        /// <returns></returns>
        public static string getContSubNo(this XmlNode XNode, string Sdefault = "0")
        {
            string contno = string.Empty;

            try
            {
                contno = GetAttVal(XNode, clsDef.attr.contsubno, Sdefault);
            }
            catch
            {

            }
            return contno;
        }
        /// <summary>
        /// Bigo  처리 
        /// </summary>
        /// <param name="xNode"></param>
        /// <param name="Sdefault"></param>
        /// <returns></returns>
        public static string getBigo(this XmlNode xNode, string Sdefault = "")
        {
            string Bigo = Sdefault;

            try
            {
                XmlNode xCommentNode = xNode.SelectSingleNode(clsDef.elem.comment);
                if (xCommentNode != null)
                {
                    XmlNode lastNode = xCommentNode.LastChild;
                    if (lastNode != null)
                    {
                        Bigo = lastNode.InnerText;
                    }
                }

            }
            catch
            {

            }
            return Bigo;
        }
        /// <summary>
        /// Counterpart of selectNewNode for clsDef.gElem.old. It returns null when there is no
        /// match.
        /// </summary>
        internal static XmlNode selectOldNode(this XmlNode xmlNodeIn)
        {
            XmlNode oldOne = xmlNodeIn.SelectSingleNode(clsDef.gElem.old);

            return oldOne;
        }

        /// <summary>
        /// AlveLix 안의 XmlNode Outter, Inner 보기 
        /// </summary>
        /// <param name="XNode"></param>
        /// <param name="outXml"></param>
        /// <returns></returns>
        public static string xmlStr(this XmlNode XNode, bool outXml = true)
        {
            try
            {
                if (XNode == null)
                    return string.Empty;

                MemoryStream ms = new System.IO.MemoryStream();
                XmlTextWriter xw = new XmlTextWriter(ms, Encoding.UTF8);

                xw.Formatting = Formatting.Indented;
                if (outXml)
                    XNode.WriteTo(xw);
                else
                    XNode.WriteContentTo(xw);

                xw.Flush();
                // Rewinds the stream so the reader starts at the first byte written instead of at
                // the end.
                ms.Position = 0;

                StreamReader sr = new StreamReader(ms);
                string mstr = sr.ReadToEnd();
                return mstr;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 개정이력1,2,3,4 공통으로 사용함.
        /// </summary>
        /// <param name="axHwpCtrl_0"></param>
        /// <param name="CellName"></param>
        /// <param name="CellText"></param>
        /// <param name="styleIdx"></param>
        public static void insertCellText(this IHwpObject axHwpCtrl_0, string CellName, string CellText, int styleIdx)
        {
            if (MoveToCellField(axHwpCtrl_0, CellName))
            {
                clsCommon.doEvents();
                insertText(axHwpCtrl_0, CellText, styleIdx);
            }
        }


        /// <summary>
        /// 텍스트를 삽입하고 스타일을 적용한다.
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="strText"></param>
        /// <param name="styleIndex"></param>
        /// <param name="bAppend"></param>
        /// <returns></returns>
        public static clsCommon.pos insertText(this IHwpObject axHwpCtrl1, string strText, int styleIndex, bool bAppend=false)
        {
            clsCommon.pos posOfSiu = new AlveLix.clsCommon.pos();

            try
            {
                if (bAppend)
                {
                    MoveLastPage(axHwpCtrl1);
                }
                posOfSiu = InsertText(axHwpCtrl1, strText);

                selectText(axHwpCtrl1, posOfSiu);
                styleEx(axHwpCtrl1, styleIndex);
                // Clears the block so the style does not carry over to text inserted next.
                axHwpCtrl1.Run("Cancel");
            }
            catch (Exception ex)
            {
            }
            return posOfSiu;
        }


        /// <summary>
        /// 셀 블럭후 이동, 후 셀블럭 해제
        /// </summary>
        /// <param name="clsDef_ActionId"></param>
        public static void moveCell(this IHwpObject axHwpCtrl1, string clsDef_ActionId)
        {
            try
            {
                axHwpCtrl1.Run(@"TableCellBlock");
                axHwpCtrl1.Run(clsDef_ActionId);
                axHwpCtrl1.Run("Cancel");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sets the four border types of the current cell block through CellBorderFill and then
        /// clears the block. Exceptions are swallowed.
        /// </summary>
        public static void cellBorderFill_FillAttr_Line(this IHwpObject axHwpCtrl_0, int topLine, int bottomLine, int leftLine, int rightLine)
        {
            try
            {
                IDHwpAction actMngdoc = (IDHwpAction)axHwpCtrl_0.CreateAction("CellBorderFill");
                IDHwpParameterSet set = (IDHwpParameterSet)actMngdoc.CreateSet();
                actMngdoc.GetDefault(set);
                set.SetItem("ApplyTo", 0);
                set.SetItem("BorderTypeTop", topLine);
                set.SetItem("BorderTypeBottom", bottomLine);
                set.SetItem("BorderTypeLeft", leftLine);
                set.SetItem("BorderTypeRight", rightLine);
                IDHwpParameterSet fillAttr = (IDHwpParameterSet)set.Item("FillAttr");

                actMngdoc.Execute(set);
                axHwpCtrl_0.Run(@"Cancel"); //위치와 관계없이 현재 블럭상태 해제

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 바로 하위 노드이름을 리턴한다. ho mok
        /// </summary>
        /// <param name="xNode"></param>
        /// <returns></returns>
        internal static string getSubXnodeName(this XmlNode xNode)
        {
            try
            {
                string name = string.Empty;

                if (xNode.Name == clsDef.elem.hang) name = clsDef.elem.ho;
                else if (xNode.Name == clsDef.elem.ho) name = clsDef.elem.mok;
                else if (xNode.Name == clsDef.elem.mok) name = clsDef.elem.dan;

                return name;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the label shown before a clause from its numbers and element name. For example,
        /// ho with contno 3 gives "3.", with contsubno 2 it gives "3의2.", and dan 4 gives "4)".
        /// Non-numeric attributes or an index outside _sHang/_sMok throw, and the catch turns that
        /// into an empty string.
        /// </summary>
        public static string get1stChar(this XmlNode xmlNode, bool bOrg, bool bOnlyContNo, bool include1stHang)
        {
            try
            {
                if (xmlNode == null)
                    return string.Empty;

                string contNo = getContNo(xmlNode, "0");
                string contSubNo = getContSubNo(xmlNode, "0");

                if (bOrg)
                {
                    // bOrg switches to the f_contno/f_contsubno attributes in place of the current
                    // numbers.
                    contNo = getOrgContNo(xmlNode, "0");
                    contSubNo = getOrgContSubNo(xmlNode, "0");
                }


                int ContNo = System.Convert.ToInt32(contNo);
                int ContSubNo = System.Convert.ToInt32(contSubNo); // 호의 의 아라비아 숫자.
                             
                XmlNode cont = xmlNode.SelectSingleNode(clsDef.elem.cont);
                string str_junorohang = string.Empty;
                if (xmlNode.Name == clsDef.elem.hang)
                {
                    // 항이 하나뿐인 경우 1항 기호는 include1stHang 일 때만 표시한다.
                    if ((ContNo != 1 || xmlNode.NextSibling != null) | include1stHang)
                    {
                        str_junorohang = clsDef._sHang[ContNo].ToString();
                    }
                }
                else if (xmlNode.Name == clsDef.elem.ho)
                {
                    str_junorohang = @String.Format("{0}.", contNo);
                    if (ContSubNo > 0)
                    {
                        str_junorohang = @String.Format("{0}의{1}.", contNo, contSubNo);
                    }
                }
                else if (xmlNode.Name == clsDef.elem.mok)
                {
                    str_junorohang = @String.Format("{0}.", clsDef._sMok[ContNo].ToString());
                }
                else if (xmlNode.Name == clsDef.elem.dan)
                {
                    str_junorohang = @String.Format("{0})", ContNo.ToString());
                }

                // Drops the trailing "." for ho and mok only. For example, "3의2." becomes "3의2"
                // and "7." becomes "7", while hang symbols and dan's ")" are kept.
                if (bOnlyContNo && xmlNode.Name != clsDef.elem.hang && xmlNode.Name != clsDef.elem.dan) // * 항과 단은 제외함. 7. -> 7
                {
                    str_junorohang = str_junorohang.Remove(str_junorohang.Length - 1); // 마지막글자 지운다.
                }

                return str_junorohang;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads f_contno for the numbering that get1stChar uses when bOrg is set. It returns an
        /// empty string if GetAttVal throws.
        /// </summary>
        public static string getOrgContNo(this XmlNode XNode, string Sdefault = "0")
        {
            string contno = string.Empty;

            try
            {
                contno = GetAttVal(XNode, clsDef.hangAtt.f_contno, Sdefault);
            }
            catch
            {

            }
            return contno;
        }
        

        /// <summary>
        /// Reads f_contsubno. It follows the same default and empty-string-on-error rules as
        /// getOrgContNo.
        /// </summary>
        public static string getOrgContSubNo(this XmlNode XNode, string Sdefault = "0")
        {
            string contno = string.Empty;

            try
            {

                contno = GetAttVal(XNode, clsDef.hangAtt.f_contsubno, Sdefault);
                
            }
            catch
            {

            }
            return contno;
        }

        /// <summary>
        /// Reads the gbn attribute with an empty default. The revision checks below compare this
        /// value against the clsDef.gbnVal values.
        /// </summary>
        public static string getGbn(this XmlNode XNode, string Sdefault = "")
        {
            string gbn = string.Empty;

            try
            {
                gbn = GetAttVal(XNode, clsDef.hangAtt.gbn, Sdefault);
            }
            catch
            {

            }
            return gbn;
        }

        /// <summary>
        /// Returns true at the first revision sign found, checked in this order. First come ghist
        /// descendants with gbn="chg" or imgChange="Y" and any clsDef.gElem.ghist match. Then the
        /// node's own gbn is checked against add, del, delmark, mov or chg, then the sinGuNotEqual
        /// test, and finally the same gbn values on the nodes from getHangHoExp. A null node gives
        /// false.
        /// </summary>
        public static bool hasGaeJungIncludeBelow(this XmlNode node)
        {
            if (node == null) return false;

            bool t = false;
            // The clsDef.descendant prefix makes the ghist search reach below the node's direct
            // children.
            string xpath = string.Format(@"{0}ghist[@gbn=""chg""]", clsDef.descendant);
            if (node.SelectNodes(xpath).Count > 0)
            {
                return true;
            }

            xpath = string.Format(@"{0}ghist[@imgChange=""Y""]", clsDef.descendant);
            if (node.SelectNodes(xpath).Count > 0)
            {
                return true;
            }

            if (node.SelectNodes(clsDef.gElem.ghist).Count > 0)
            {
                return true;
            }

            string gbn = getGbn(node);
            if (gbn.Equals(clsDef.gbnVal.add) ||
                gbn.Equals(clsDef.gbnVal.del) ||
                gbn.Equals(clsDef.gbnVal.delmark) ||
                gbn.Equals(clsDef.gbnVal.mov) ||
                gbn.Equals(clsDef.gbnVal.chg)
                )
            {
                return true;
            }

            if (sinGuNotEqual(node))
            {
                return true;
            }

            // Uses the XPath from getHangHoExp rather than the descendant prefix, per the existing
            // note, so only the nodes that expression selects are checked.
            xpath = clsCommon.getHangHoExp(); // descendant 영향을 피하기 위하여....
            XmlNodeList xNodeList = node.SelectNodes(xpath);
            foreach (XmlNode x in xNodeList)
            {
                gbn = getGbn(x);
                if (gbn.Equals(clsDef.gbnVal.add) ||
                    gbn.Equals(clsDef.gbnVal.del) ||
                    gbn.Equals(clsDef.gbnVal.delmark) ||
                    gbn.Equals(clsDef.gbnVal.mov) ||
                    gbn.Equals(clsDef.gbnVal.chg)
                    )
                {
                    return true;
                }
            }
            return t;
        }

       

        /// <summary>
        /// True only when both the clsDef.gElem.cont_gu4sin and clsDef.elem.cont elements exist and
        /// their trimmed inner XML differs. If either is missing, or an error occurs, the result is
        /// false.
        /// </summary>
        internal static bool sinGuNotEqual(this XmlNode XNode)
        {
            bool sinGuNEq = false;

            try
            {
                XmlNode sinGu = XNode.SelectSingleNode(clsDef.gElem.cont_gu4sin);
                XmlNode cont = XNode.SelectSingleNode(clsDef.elem.cont);

                if (sinGu != null && cont != null)
                {
                    string sinGUContent = sinGu.InnerXml.Trim();
                    string contContent = cont.InnerXml.Trim();

                    if (sinGUContent != contContent)
                    {
                        sinGuNEq = true;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return sinGuNEq;
        }

        /// <summary>
        /// Reads the bcontid attribute with "0" as the default. It returns an empty string if
        /// GetAttVal throws.
        /// </summary>
        public static string getBContId(this XmlNode XNode, string Sdefault = "0")
        {
            string contid = string.Empty;

            try
            {
                contid = GetAttVal(XNode, clsDef.attr.bcontid, Sdefault);
            }
            catch
            {

            }
            return contid;
        }
    }
}
