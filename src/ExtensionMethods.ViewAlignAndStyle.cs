/*
 * Extends the HWP automation object and XmlNode with helpers that drive the editor through named
 * actions and pick style numbers for law-document XML elements. Page setup, style application and
 * replace-all share one pattern: create an action, create its parameter set, fill an item set,
 * then execute. getStyleIdx derives a style index from an element's name, parent and position, and
 * styleEx passes an index to the editor as the style to apply. The alignment helpers run
 * parameterless actions by name. Several methods catch their own exceptions, either silently, with
 * a message box, or through clsCommon.WMsg.
 */
using System;
using System.Xml;
using System.Net.Http;

using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.XPath;
using DevComponents.DotNetBar;
using TXTextControl;
using DevComponents.DotNetBar.Rendering;

using System.Xml.Xsl;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;

namespace AlveLix
{
    public static partial class ExtensionMethods
    {
        //사용자 정의 가로출력 확장메소드
        public static void landscape(this HwpObjectLib.IHwpObject axHwpCtrl1, int direction)
        {
            HwpObjectLib.IDHwpAction hwpAction_PageSetup;
            HwpObjectLib.IDHwpParameterSet hwpParamSet_PageSetup;
            HwpObjectLib.IDHwpParameterSet idhwpparamset;

            // The action supplies the parameter set, and the PageDef item set is created inside
            // it, so setting Landscape on the item set is carried when the outer set is executed.
            hwpAction_PageSetup = axHwpCtrl1.CreateAction("PageSetup");
            hwpParamSet_PageSetup = hwpAction_PageSetup.CreateSet();
            idhwpparamset = hwpParamSet_PageSetup.CreateItemSet("PageDef", "PageDef");
            // direction is passed through unchecked, and no defaults are loaded before execution,
            // unlike styleEx and allReplaceString. There is no try block, so editor errors reach
            // the caller.
            idhwpparamset.SetItem("Landscape", direction);
            hwpAction_PageSetup.Execute(hwpParamSet_PageSetup);
        }

        public static void visible(this HwpObjectLib.IHwpObject hwp, int visible)
        {
        }

        //사용자 정의 모둘 등록 확장메소드
        public static void registerModule(this HwpObjectLib.IHwpObject hwp)
        {
            // Everything below shares one try, so a failure in any call skips the rest: if
            // RegisterModule throws, neither message box mode is set and full screen is not
            // applied. The error is then swallowed with no report.
            try
            {
                // File access security module
                hwp.RegisterModule("FilePathCheckDLL", "FilePathCheckerModule");

                // Both mode values are sent in sequence, exactly as given here.
                hwp.SetMessageBoxMode(1);
                hwp.SetMessageBoxMode(15);

                // Full screen depends on the shared clsWin.FrameFullScreen flag as it stands at
                // the moment of registration.
                if (clsWin.FrameFullScreen) hwp.Run("FrameFullScreen");
            }
            catch
            {
            }
        }

        #region HWP Action "ParagraphShapeAlignCenter"
        /// <summary>
        /// Each alignment helper runs its named action with no parameter set, so the editor uses
        /// its own defaults for the action. Exceptions are not caught here.
        /// </summary>
        internal static void hwpParagraphShapeAlignCenter(this HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.Run("ParagraphShapeAlignCenter");
        }
        #endregion

        #region HWP Action "ParagraphShapeAlignDistribute"
        internal static void hwpParagraphShapeAlignDistribute(this HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.Run("ParagraphShapeAlignDistribute");
        }
        #endregion

        #region HWP Action "ParagraphShapeAlignDivision"
        internal static void hwpParagraphShapeAlignDivision(this HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.Run("ParagraphShapeAlignDivision");
        }
        #endregion

        #region HWP Action "ParagraphShapeAlignJustify"
        internal static void hwpParagraphShapeAlignJustify(this HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.Run("ParagraphShapeAlignJustify");
        }
        #endregion

        #region HWP Action "ParagraphShapeAlignLeft"
        internal static void hwpParagraphShapeAlignLeft(this HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.Run("ParagraphShapeAlignLeft");
        }
        #endregion

        /// <summary>
        /// Returns the editor's own result for the open. It returns false when the open fails with
        /// an exception, after showing the exception, the file name and a fixed caption.
        /// </summary>
        internal static bool Open(this HwpObjectLib.IHwpObject hwpAuto, string fileName)
        {
            // HWP 문서를 Open
            bool bReturn = false;

            try
            {
                // The format is the upper-cased extension without its dot, e.g. "report.hwp" gives
                // ".hwp", then "hwp", then "HWP". A name with no extension gives an empty
                // extension, so Substring(1) throws and the catch returns false.
                bReturn = hwpAuto.Open(fileName, Path.GetExtension(fileName).Substring(1).ToUpper(), clsWin.versionwarning);
                return bReturn;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "\r" + "파일네임=\r" + fileName, "Open 1059");
                return false;
            }
        }

        /// <summary>
        /// 파일이름을 받아서 확장자문자열만 대문자로 되돌려준다.
        /// </summary>
        /// <param name="fileName">파일이름</param>
        /// <returns>대문자확장자</returns>
        internal static string saveExtension(this string fileName)
        {
            // Upper-cases before dropping the dot, e.g. "a.xml" gives "XML". There is no catch, so
            // a name with no extension throws ArgumentOutOfRangeException to the caller.
            return Path.GetExtension(fileName).ToUpper().Substring(1);
        }


        // revisiontag Revision tag 를 얻는다. 없음 공백 =  ''
        // xml 중에 항, 호, 목,단 에서는 cont의 @tag 값을 얻는다. 당연히 없으면, '' 공백
        // cdata 에서는 cont의 @tag 값을 얻는다.
        // 나머지는 자신의 노드에서 @revisiontag 값을 읽는다. 없으면 '' 공백
        /// <summary>
        /// Revision tag 를 얻는다. 없음 공백 =  ''
        /// </summary>
        public static string getRevisiontag(this XmlNode XNode, string Sdefault = "")
        {
            string _tag = String.Empty;

            try
            {
                // A null node returns an empty string even when Sdefault is not empty.
                if (XNode == null)
                {
                    return string.Empty;
                }

                //xml 중에 항, 호, 목,단 에서는 cont의 @tag 값을 얻는다. 당연히 없으면, '' 공백
                if (XNode.Name == clsDef.elem.hang || XNode.Name == clsDef.elem.ho || XNode.Name == clsDef.elem.mok || XNode.Name == clsDef.elem.dan)
                {
                    // Only the first child cont is read. When a hang, ho, mok or dan has no cont
                    // child, _tag stays String.Empty and Sdefault is not used.
                    XmlNode _cont = XNode.SelectSingleNode(clsDef.elem.cont);

                    if (_cont != null)
                    {
                        _tag = GetAttVal(_cont, clsDef.gbnVal.tag, Sdefault);
                    }

                }
                else if (XNode.Name == clsDef.elem.cont)
                {
                    // '' 공백이 안나오도록 sdefault 방식 얻는다.
                    _tag = GetAttVal(XNode, "tag", Sdefault);

                }
                else
                {//나머지는 자신의 노드에서 @revisiontag 값을 읽는다. 없으면 '' 공백
                    _tag = GetAttVal(XNode, clsDef.attr.revisiontag, Sdefault);
                }

                return _tag;
            }
            catch
            {
                // Any exception yields an empty string, not Sdefault.
                _tag = "";
            }

            return _tag;
        }

        /// <summary>
        /// cid에 대응하는 스타일번호를 반환한다.
        /// </summary>
        /// <param name="xNode"></param>
        /// <param name="fileCd"></param>
        /// <returns></returns>
        public static int getStyleIdx(this XmlNode xNode, string fileCd)
        {
            // 0 is the result for an unknown fileCd, for an element other than hang, ho, mok or
            // dan, and for any exception, so callers cannot tell these cases apart.
            int styleIdx = 0;

            try
            {
                if (fileCd == "JUN")//전자문서 조번호
                {
                    // Only hang needs its context: ho, mok and dan map straight to one style each
                    // for the given fileCd.
                    if (xNode.Name == clsDef.elem.hang)
                    {
                        if (xNode.ParentNode.Name == clsDef.elem.gaejo && xNode.Name == clsDef.elem.hang)//개정문 항
                        {
                            styleIdx = clsDef.styleJunIdx.Hang;
                        }
                        else if (xNode.ParentNode.Name == clsDef.elem.jo)
                        {
                            // PreviousSibling counts any node type, so the first hang of a jo gets
                            // JoNaeyong only when no other node, element or not, precedes it.
                            if (xNode.PreviousSibling == null)
                            {
                                styleIdx = clsDef.styleJunIdx.JoNaeyong;
                            }
                            else
                            {
                                styleIdx = clsDef.styleJunIdx.Hang;
                            }
                        }
                        else if (xNode.ParentNode.Name == clsDef.elem.buchick || xNode.ParentNode.ParentNode.Name == clsDef.elem.buchick)//개정문 항
                        {
                            styleIdx = clsDef.styleJunIdx.BuchickNaeyong;
                        }
                        else
                        {
                            if (xNode.PreviousSibling == null)
                            {
                                styleIdx = clsDef.styleJunIdx.JoNaeyong;
                            }
                            else
                            {
                                styleIdx = clsDef.styleJunIdx.Hang;
                            }

                        }

                    }
                    else if (xNode.Name == clsDef.elem.ho)
                        styleIdx = clsDef.styleJunIdx.Ho;
                    else if (xNode.Name == clsDef.elem.mok)
                        styleIdx = clsDef.styleJunIdx.Mok;
                    else if (xNode.Name == clsDef.elem.dan)
                        styleIdx = clsDef.styleJunIdx.Dan;
                }
                else if (fileCd == "SIN")//신구법
                {
                    if (xNode.Name == clsDef.elem.hang)
                    {
                        if (xNode.ParentNode.Name == clsDef.elem.gaejo && xNode.Name == clsDef.elem.hang)//개정문 항
                        {
                            styleIdx = clsDef.sinStyleIdx.Hang_3;
                        }
                        else if (xNode.ParentNode.Name == clsDef.elem.buchick || xNode.ParentNode.ParentNode.Name == clsDef.elem.buchick)//개정문 항
                        {
                            styleIdx = clsDef.sinStyleIdx.johang_12;
                        }
                        else
                        {
                            if (xNode.PreviousSibling == null)
                            {
                                styleIdx = clsDef.sinStyleIdx.johang_12;
                            }
                            else
                            {
                                styleIdx = clsDef.sinStyleIdx.Hang_3;
                            }

                        }
                    }
                    else if (xNode.Name == clsDef.elem.ho)
                        styleIdx = clsDef.sinStyleIdx.Ho_4;
                    else if (xNode.Name == clsDef.elem.mok)
                        styleIdx = clsDef.sinStyleIdx.Mok_5;
                    else if (xNode.Name == clsDef.elem.dan)
                        styleIdx = clsDef.sinStyleIdx.Dan_6;
                }
                else if (fileCd == "GAE")//전자문서 개정문
                {
                    if (xNode.Name == clsDef.elem.hang)
                    {
                        if (xNode.ParentNode.Name == clsDef.elem.gaejo && xNode.Name == clsDef.elem.hang)//개정문 항
                        {
                            styleIdx = clsDef.styleGaeIdx.Hang;
                        }
                        else if (xNode.ParentNode.Name == clsDef.elem.buchick || xNode.ParentNode.ParentNode.Name == clsDef.elem.buchick)//개정문 항
                        {
                            styleIdx = clsDef.styleGaeIdx.BuchickNaeyong;
                        }
                        else
                        {
                            if (xNode.PreviousSibling == null)
                            {
                                styleIdx = clsDef.styleGaeIdx.JoNaeyong;
                            }
                            else
                            {
                                styleIdx = clsDef.styleGaeIdx.Hang;
                            }

                        }

                    }
                    else if (xNode.Name == clsDef.elem.ho)
                        styleIdx = clsDef.styleGaeIdx.Ho;
                    else if (xNode.Name == clsDef.elem.mok)
                        styleIdx = clsDef.styleGaeIdx.Mok;
                    else if (xNode.Name == clsDef.elem.dan)
                        styleIdx = clsDef.styleGaeIdx.Dan;
                }

                return styleIdx;
            }
            catch
            {
                // Any failure maps to 0, the same value as "no mapping".
                return 0;
            }
        }

        /// <summary>
        /// 익스텐션 스타일 지정
        /// </summary>
        /// <param name="axHwpCtrl1"></param>
        /// <param name="styleIdx"></param>
        public static void styleEx(this HwpObjectLib.IHwpObject axHwpCtrl1, int styleIdx)
        {
            try
            {
                HwpObjectLib.IDHwpAction hwpAction_StyleEx;
                HwpObjectLib.IDHwpParameterSet hwpParamSet_StyleEx;
                HwpObjectLib.IDHwpParameterSet idhwpparamset;

                hwpAction_StyleEx = axHwpCtrl1.CreateAction("StyleEx");
                hwpParamSet_StyleEx = hwpAction_StyleEx.CreateSet();
                // Defaults are loaded into the outer set first, then ApplyTo and Apply are written
                // into its Style item set, and that item set is what Execute receives.
                hwpAction_StyleEx.GetDefault(hwpParamSet_StyleEx);
                idhwpparamset = hwpParamSet_StyleEx.CreateItemSet("Style", "Style");
                idhwpparamset.SetItem("ApplyTo", 1);
                idhwpparamset.SetItem("Apply", styleIdx);
                hwpAction_StyleEx.Execute(idhwpparamset);
            }
            catch (Exception Ex)
            {
                // Errors are reported through clsCommon.WMsg with the exception text and the
                // failing method, and the method then returns normally.
                clsCommon.WMsg(Ex.ToString(), Ex.TargetSite.ToString());
            }

        }

        /// <summary>
        /// 현한글 문서의 모든 문자열을 문자열로 바꾸어 준다.
        /// </summary>
        /// <param name="axHwpCtrl_0"></param>
        /// <param name="FindString"></param>
        /// <param name="ReplaceString"></param>
        public static void allReplaceString(this HwpObjectLib.IHwpObject axHwpCtrl_0, string FindString, string ReplaceString)
        {
            clsCommon.pos pos;
            pos = new clsCommon.pos();

            try
            {
                // This mode is set before the replace and is not reset afterwards, so it stays in
                // effect for later editor calls.
                axHwpCtrl_0.SetMessageBoxMode(16);


                HwpObjectLib.IDHwpAction idhwpact_RepAll;
                HwpObjectLib.IDHwpParameterSet idhwpparamset_RepAll;
                HwpObjectLib.IDHwpParameterSet idhwpparamset;

                idhwpact_RepAll = axHwpCtrl_0.CreateAction("AllReplace");
                idhwpparamset_RepAll = idhwpact_RepAll.CreateSet();
                idhwpparamset = idhwpparamset_RepAll.CreateItemSet("FindReplace", "FindReplace");
                // Here the defaults are loaded into the FindReplace item set itself, and the
                // fields set below override them.
                idhwpact_RepAll.GetDefault(idhwpparamset);

                // IgnoreMessage, Direction and FindType are fixed for every call. Only the find
                // and replace strings come from the caller, and both are passed unchecked.
                idhwpparamset.SetItem("IgnoreMessage", 1);
                idhwpparamset.SetItem("Direction", 2);
                idhwpparamset.SetItem("FindType", 1);
                idhwpparamset.SetItem("FindString", FindString);
                idhwpparamset.SetItem("ReplaceString", ReplaceString);
                // The replace runs with the set as filled here, without a dialog, because callers
                // replace markers while they build a document. Any exception is swallowed, so a
                // failed replace leaves the document unchanged with no report.
                idhwpact_RepAll.Execute(idhwpparamset);


            }
            catch (Exception)
            {

            }

        }
    }
}
