/*
 * Static extension methods that drive an HWP document control through its action and parameter-set
 * objects, plus one string helper for file names. Most methods follow the same pattern: create a
 * named action, fill a parameter set (often starting from GetDefault), then Execute it. The
 * methods also work on the control's cursor and selection, so the order of calls matters:
 * MoveFirstPage and MoveLastPage reposition the caret, and FindStringPos leaves the caret where
 * the search stopped. Edit mode is read and restored by CtlEditMode around table changes, and
 * SetVersion writes the shared clsDef settings.
 */
using System;
using System.Windows.Forms;
using HwpObjectLib;
using TXTextControl;

namespace AlveLix
{
    public static partial class ExtensionMethods
    {
        #region HwpCtrl

        /// <summary>
        /// Sets a fixed zoom ratio (ZoomType 0) taken from ZoomRatio, 75 when omitted; the value is
        /// passed to the control unchecked.
        /// </summary>
        public static void ViewZoom(this IHwpObject axHwpCtrl1, Int32 ZoomRatio = 75)
        {
            IDHwpAction Act = (IDHwpAction)axHwpCtrl1.CreateAction("ViewZoom");
            IDHwpParameterSet Set = (IDHwpParameterSet)Act.CreateSet();
            IDHwpParameterSet pset = (IDHwpParameterSet)Set.CreateItemSet("ViewProperties", "ViewProperties");
            pset.SetItem("ZoomType", 0);
            pset.SetItem("ZoomRatio", ZoomRatio);
            Act.Execute(Set);
        }


        /// 한글파일 열기(지원되는 포맷일 경우만 연다.)
        public static string OpenHwpFile(this IHwpObject axHwpCtrl_0 )
        {
            try
            {
                // Expands to
                // "한글문서(HWP)|*HWP|한글문서(.HWP)|*.HWP|한글문서(HWPX)|*HWPX|한글문서(.HWPX)|*.HWPX", four
                // description|pattern pairs, and FilterIndex 1 preselects the first pair.
                string filter = String.Format("{0}({1})|*{1}|{0}(.{1})|*.{1}|{0}({2})|*{2}|{0}(.{2})|*.{2}", "한글문서", "HWP", "HWPX");
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = filter;
                dlg.FilterIndex = 1;
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The format argument comes from saveExtension on the chosen path; after
                    // opening, the caret is moved to the document end.
                    axHwpCtrl_0.Open(dlg.FileName, saveExtension(dlg.FileName), clsWin.versionwarning);
                    axHwpCtrl_0.MoveLastPage();
                    return dlg.FileName;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening is shown through WMsg, and the caller gets an empty
                // string, the same result as a cancelled dialog.
                clsCommon.WMsg(ex);
                return string.Empty;
            }
        }

        public static bool CtlEditMode(this IHwpObject axHwpCtrl_0, bool BEditable)
        {
            // Returns whether the control was editable before this call (any EditMode other than 0
            // counts as true), so callers can restore the old state; it stays false if reading
            // EditMode throws.
            bool RetBool = false;
            try
            {
                int CurrentEditMode = axHwpCtrl_0.EditMode;
                if (CurrentEditMode == 0)
                {
                    RetBool = false;
                }
                else
                {
                    RetBool = true;
                }
                //
                if (BEditable)
                {
                    axHwpCtrl_0.EditMode = 1;
                }
                else
                {
                    //요것은 읽기 전용
                    axHwpCtrl_0.EditMode = 0;
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
            return RetBool;
        }
        /// <summary>
        /// Sets raw values with no error handling, unlike the bool overload.
        /// </summary>
        internal static void CtlEditMode(this IHwpObject axHwpCtrl_0, int CtlEditMode, int SetFieldViewOption )
        {
            axHwpCtrl_0.EditMode = CtlEditMode;
            axHwpCtrl_0.SetFieldViewOption(SetFieldViewOption);
        }


        public static void MoveFirstPage(this IHwpObject axHwpCtrl1)
        {
            // Escaping the table after the jump keeps later actions from running inside a table
            // cell.
            axHwpCtrl1.MovePos( "2", "", "");   //문서 처음
            axHwpCtrl1.MovePos("27", "", "");   //표 탈출
        }


        public static void MoveLastPage(this IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.MovePos("3", "", "");   //문서 끝
            axHwpCtrl1.MovePos("27", "", "");   //표 탈출
        }
        /// <summary>
        /// Example: "a&lt;b&gt;:c d" becomes "a(b)_cd", since angle brackets become parentheses,
        /// the other reserved characters become underscores and spaces are removed. A null input
        /// throws.
        /// </summary>
        public static String removeImproperFileName(this string InStr)
        {
            //윈도우 파일명에 사용할 수 없는 특수문자는 업이 제거한다.(디비는 특수문자가 있어도되는 걸 파일명에 쓸 수가 없네!?)
            return InStr.Replace("<", "(").Replace(">", ")")
                          .Replace("/", "_").Replace(@"\", "_")
                          .Replace("*", "_").Replace(":", "_")
                          .Replace("?", "_").Replace("|", "_")
                          .Replace("\"", "_").Replace(" ", "");
        }

        /// <summary>
        /// Ignores the control. It always sets clsDef.HwpExt to ".hwp", sets the V2020 flag and
        /// returns the label "한글2020".
        /// </summary>
        public static string SetVersion(this IHwpObject axHwpCtrl_0)
        {
            string mVersion = string.Empty;

            clsDef.HwpExt = ".hwp";
            clsDef.HwpVersion.V2020 = true;
            mVersion = "한글2020";

            return mVersion;
        }
        #region [basic] 텍스트를 찾아서 파싱 후 반환

        /// 텍스트를 찾아서 바꾸기
        public static Boolean ReplaceString(this IHwpObject axHwpCtrl1, string s1, string s2)
        {
            // Probe search, run downward from the document start. If it finds nothing, the method returns
            // false without opening the replace action at all.
            axHwpCtrl1.MoveFirstPage();
            // Only the found flag from the probe is used; the returned position is discarded.
            int iFoundPos = 0;
            FindStringPos(axHwpCtrl1 , s1, 0, ref iFoundPos);

            if (iFoundPos == 0)
            {
                return false;
            }

            axHwpCtrl1.MoveFirstPage();

            IDHwpAction Act = (IDHwpAction)axHwpCtrl1.CreateAction("AllReplace");
            IDHwpParameterSet Set = (IDHwpParameterSet)Act.CreateSet();
            IDHwpParameterSet pset = (IDHwpParameterSet)Set.CreateItemSet("FindReplace", "FindReplace");
            Act.GetDefault(pset);
            pset.SetItem("IgnoreMessage", 1);
            pset.SetItem("FindString", s1);
            pset.SetItem("ReplaceString", s2);
            // The replace parameters are prefilled here, but the dialog is still popped up, so the
            // user confirms or edits them before Execute runs; a cancelled dialog replaces nothing.
            if (Act.PopupDialog(pset) != 1) return false;

            bool ret = Act.Execute(pset);
            return ret;
        }
        /// <summary>
        /// NResult becomes 1 when RepeatFind succeeds and 0 otherwise. The returned pos is read
        /// from the selection after the search, so when nothing is found it reflects wherever the
        /// caret was left.
        /// </summary>
        public static clsCommon.pos FindStringPos(this IHwpObject axHwpCtrl1, string FindString, int Direction, ref int NResult)
        {//검색할 문자열, 검색방향(0:Down/1:up)
            
            axHwpCtrl1.SetMessageBoxMode(16); //찾을 문자열이 없습니다.

            IDHwpAction Act = (IDHwpAction)axHwpCtrl1.CreateAction("RepeatFind");
            IDHwpParameterSet Set = (IDHwpParameterSet)Act.CreateSet();
            Act.GetDefault(Set);
            Set.SetItem("FindString", FindString);
            Set.SetItem("IgnoreFindString", 0);
            Set.SetItem("IgnoreMessage", 1);
            Set.SetItem("Direction", Direction);
            Set.SetItem("FindType", 0);

            bool ret = Act.Execute(Set);
            if (ret)
                NResult = 1;
            else
                NResult = 0;
            // Lets pending messages run before the selection is read.
            clsCommon.doEvents();
            clsCommon.pos O_clsCommon_pos = GetSelectedPos(axHwpCtrl1);
            // The table escape happens after the position is captured, so the returned pos is not
            // affected by it.
            axHwpCtrl1.MovePos("27", "", "");   //표 탈출

            return  O_clsCommon_pos ;
        }
        public static void CharShape(this IHwpObject axHwpCtrl1 , int Italic, clsCommon.pos pos)
        { //local_HwpCtrl = 한글 IHwpObject(개체), Italic = 기울임(0:설정안함/1:이탤릭) , pos 시작, 시작글자
            try
            {
                // Selects the text from pos.spara/pos.spos to pos.epara/pos.epos, then applies the
                // character shape to that selection.
                axHwpCtrl1.SelectText(pos.spara, pos.spos, pos.epara, pos.epos);

                IDHwpAction Act = (IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
                IDHwpParameterSet Set = (IDHwpParameterSet)Act.CreateSet();
                Act.GetDefault(Set);
                Set.SetItem("ApplyTo", 1);
                Set.SetItem("Italic", Italic); //0 Default System
                Act.Execute(Set);

                // Clears the selection so later actions do not act on the italicised range.
                axHwpCtrl1.Run("Cancel");
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }

        }
        #endregion


        #region [table] 검토의견 생성


        /// <summary>
        /// Works on the table at field "TableOldNew". It adds one line through TableInsertRowColumn
        /// and writes the header "검 토 의 견" at the column end. It then returns to the first column
        /// and applies colWidth one element per cell, moving right each time. Example: {20, 30, 50}
        /// sets three consecutive cells, and the caret ends back at the column start.
        /// </summary>
        public static void cellWidth(this IHwpObject axHwpCtrl_0, int[] colWidth)
        {
            axHwpCtrl_0.MoveToField("TableOldNew", false, false, false);
            axHwpCtrl_0.Run("TableColEnd");
            axHwpCtrl_0.TableInsertRowColumn();

            axHwpCtrl_0.Run("TableColEnd");
            axHwpCtrl_0.InsertText("검 토 의 견");


            axHwpCtrl_0.MoveToField("TableOldNew", false, false, false);
            axHwpCtrl_0.Run("TableColBegin");
            //v1.0.0.103 이전 문서 내용이 있을 때를 대비해 표 셀을 위쪽에 부터 채우도록한다.
            axHwpCtrl_0.Run("TableVAlignTop");
            for (int i = 0; i < colWidth.Length; i++)
            {
                axHwpCtrl_0.cellWidth(colWidth[i]);
                axHwpCtrl_0.Run("TableRightCell");
            };
            axHwpCtrl_0.Run("TableColBegin");
        }
        public static void cellWidth(this IHwpObject axHwpCtr_0, int ColumWidth)
        {
            try
            {
                // The widths are set on a "Table" set's Cell item and applied by assigning it to
                // CellShape, which affects the cell at the caret.
                IDHwpParameterSet Tset = (IDHwpParameterSet)axHwpCtr_0.CreateSet("Table");
                IDHwpParameterSet pset = (IDHwpParameterSet)Tset.CreateItemSet("Cell", "Cell");
                //0 : 셀 선택  3 : 열너비
                pset.SetItem("ShapeType", 3);
                //열너비적용
                pset.SetItem("ShapeCellSize", 1);
                //표 크기 설정후 설정이 겹치면 미적용되는 버그가 있어 예외처리
                int hwpWidth = (int)mmToHWPUNIT(ColumWidth);
                // ColumWidth is passed through mmToHWPUNIT before it is stored.
                pset.SetItem("Width", hwpWidth);
                axHwpCtr_0.CellShape = Tset;
            }
            catch (Exception e)
            {
                // Errors are reported with the full exception text rather than the exception
                // object.
                clsCommon.WMsg(e.ToString());
            }
        }

        public static void TableInsertRowColumn(this IHwpObject axHwpCtrl1)
        {
            // 표의 왼쪽에 row  추가
            IDHwpAction Act = (IDHwpAction)axHwpCtrl1.CreateAction("TableInsertRowColumn");
            IDHwpParameterSet Set = (IDHwpParameterSet)Act.CreateSet();
            IDHwpParameterSet pset = (IDHwpParameterSet)Set.CreateItemSet("TableInsertLine", "TableInsertLine");
            Act.GetDefault(pset);
            pset.SetItem("Side", 1);
            pset.SetItem("Count", 1);
            // Side and Count are taken as given; Count 1 inserts a single line next to the caret's
            // cell.
            Act.Execute(pset);
        }
        public static void tablePropertyDialog_ShapeObject(this IHwpObject axHwpCtr_0,int Offset)
        {
            try
            {
                IDHwpAction Act = (IDHwpAction)axHwpCtr_0.CreateAction("TablePropertyDialog");
                IDHwpParameterSet Set = (IDHwpParameterSet)Act.CreateSet();
                IDHwpParameterSet pset = (IDHwpParameterSet)Set.CreateItemSet("ShapeObject", "ShapeObject");
                Act.GetDefault(pset);
                // The offset goes through mmToHWPUNIT and then Convert.ToInt32; a result out of
                // Int32 range throws. Every exception in this method is discarded without a
                // message.
                int hwpOffset = Convert.ToInt32(mmToHWPUNIT(Offset));
                pset.SetItem("VertOffset", hwpOffset);
                pset.SetItem("ShapeType", 6);
                Act.Execute(pset);
            }
            catch (Exception)
            {
            }
        }
        public static void TableTreatAsChar4sin(this IHwpObject axHwpCtr_0, bool TreatAsChar)
        {//TreatAsChar = setLine표시TF
            // Forces edit mode on so the table property can be changed even in a read-only
            // document; the previous state is restored in finally.
            bool BEditableTF = axHwpCtr_0.CtlEditMode(true); //편집가능 전환
            try
            {
                // The table control at field "TableOldNew" must be selected before
                // TablePropertyDialog runs, and DoEvents lets that selection settle first.
                axHwpCtr_0.MoveToField("TableOldNew", false, false, false);
                axHwpCtr_0.Run("SelectCtrlReverse");
                Application.DoEvents();

                IDHwpAction Act = (IDHwpAction)axHwpCtr_0.CreateAction("TablePropertyDialog");
                Act = (IDHwpAction)axHwpCtr_0.CreateAction("TablePropertyDialog");
                IDHwpParameterSet Set = (IDHwpParameterSet)Act.CreateSet();
                IDHwpParameterSet pset = (IDHwpParameterSet)Set.CreateItemSet("ShapeObject", "ShapeObject");
                Act.GetDefault(pset);
                if (TreatAsChar)
                {
                    pset.SetItem("TreatAsChar", 1); // 글자처럼 취급
                }
                else
                {
                    pset.SetItem("TreatAsChar", 0); // 글자처럼 취급 해제
                    // Only the "not as character" case also sets ShapeType 6.
                    pset.SetItem("ShapeType", 6);
                }
                Act.Execute(pset);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
            finally
            {
                axHwpCtr_0.CtlEditMode(BEditableTF);
            }
        }




        #endregion

        /// <summary>
        /// Reads ZoomRatio from the defaults filled by GetDefault without executing the action, so
        /// the view is not changed. A value that is not numeric throws in Convert.ToInt32.
        /// </summary>
        public static int GetZoomRatio(this IHwpObject axHwpCtrl1)
        {
            IDHwpAction Act = (IDHwpAction)axHwpCtrl1.CreateAction("ViewZoom");
            IDHwpParameterSet Set = (IDHwpParameterSet)Act.CreateSet();
            IDHwpParameterSet pset = (IDHwpParameterSet)Set.CreateItemSet("ViewProperties", "ViewProperties");
            Act.GetDefault(pset);
            pset.SetItem("ZoomType", 0);
            int ZoomRatio = Convert.ToInt32(pset.Item("ZoomRatio").ToString());
            return ZoomRatio;
        }

        #endregion

    }






}
