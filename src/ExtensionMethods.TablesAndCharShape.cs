/*
 * Builds and formats tables and character shapes in an HWP document through extension methods on
 * the HWP automation object. Most methods follow one pattern: create a named action, fill its
 * parameter set, and execute it against whatever is selected or under the cursor. The cursor and
 * the current block selection are the state these methods share, so the order of calls matters.
 * tableCreate leaves the cursor in the named first cell so that tableRowContents can fill cells
 * left to right. The character-shape helpers select a recorded text range first and then apply a
 * CharShape action to that block.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace AlveLix
{
    public static partial class ExtensionMethods
    {
        //서식표 작성
        public static bool tableCreate(this HwpObjectLib.IHwpObject axHwpCtrl1, string FirstCellName, int[] ColWidthArray, int[] RowHeightArray, bool TreatAsChar, bool RepeatHeader, int rowCnt)
        {
            // Any exception thrown while the table is built or formatted is caught, and the method
            // then returns false, so a true result means every step ran without throwing.
            try
            {
                // This flag is fixed to true, so the PageBreak value 6 and the margin pass after
                // Execute are the paths that run.
                bool PageBreak = true;
                HwpObjectLib.IDHwpAction act = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("TableCreate");
                HwpObjectLib.IDHwpParameterSet set = (HwpObjectLib.IDHwpParameterSet)act.CreateSet();
                act.GetDefault(set);
                //표 개체 속성
                set.SetItem("Rows", rowCnt);       //행의수(내용행 개수 +1(제목행 포함))
                // The column count comes from the width array, so a widths array of length 4 gives
                // a 4-column table whatever rowCnt is.
                set.SetItem("Cols", ColWidthArray.Length);    //열의 수
                set.SetItem("WidthType", 2);       //폭지정방식(종이에 맞게)
                set.SetItem("HeightType", 1);      //높이지정방식(최소)
                // TableProperties and TableBorderFill are nested item sets inside the TableCreate
                // set, and they are sent with it when the action executes.
                HwpObjectLib.IDHwpParameterSet setTablePorperties = (HwpObjectLib.IDHwpParameterSet)set.CreateItemSet("TableProperties", "Table");
                setTablePorperties.SetItem("TreatAsChar", 1);   //글자처럼취급
                HwpObjectLib.IDHwpParameterSet setTableBorderFill = (HwpObjectLib.IDHwpParameterSet)setTablePorperties.CreateItemSet("TableBorderFill", "BorderFill");
                setTableBorderFill.SetItem("BreakCellSeparateLine", 1);
                setTableBorderFill.SetItem("DiagonalType", 1);      //대각선종류(없음)
                setTableBorderFill.SetItem("DiagonalWidth", 2);     //대각선굵기
                setTableBorderFill.SetItem("DiagonalColor", 0);
                set.SetItem("ShapeType", 3);       //배치방식

                // The RepeatHeader argument maps to 1 or 0 on the table properties, not on the
                // outer set.
                if (RepeatHeader)
                    setTablePorperties.SetItem("RepeatHeader", 1);  //표제목행 반복
                else
                    setTablePorperties.SetItem("RepeatHeader", 0);  //표제목행 반복

                if (TreatAsChar)
                {
                    set.SetItem("TreatAsChar", 1);  //글자처럼 취급
                }
                else
                {
                    set.SetItem("TreatAsChar", 0);  //글자처럼 취급
                }

                //표가 페이지 하단에 걸쳐져서 출력될 경우, 페이지를 넘어가게 수정
                if (PageBreak == true)
                {
                    set.SetItem("PageBreak", 6);
                } else {
                    set.SetItem("PageBreak", 1);
                }

                int nSize = 0;

                nSize = RowHeightArray.Length;
                // The row-height array is sized from RowHeightArray, not from rowCnt, so its
                // length and the Rows item are set separately.
                HwpObjectLib.IDHwpParameterArray parray = (HwpObjectLib.IDHwpParameterArray)set.CreateItemArray("RowHeight", nSize);
                for (int i = 0; i < nSize; i++)
                {
                    parray.SetItem(i, RowHeightArray[i]);
                }

                nSize = ColWidthArray.Length;
                parray = (HwpObjectLib.IDHwpParameterArray)set.CreateItemArray("ColWidth", nSize);
                for (int i = 0; i < nSize; i++)
                {
                    parray.SetItem(i, ColWidthArray[i]);
                }

                // The name is assigned right after Execute, so it lands on the field at the cursor
                // when the call is made, which is what later MoveToField calls look up.
                act.Execute(set);
                axHwpCtrl1.SetCurFieldName(FirstCellName, "1", "", "");

                if (PageBreak == true)
                {
                    // SelectCtrlReverse selects the table object just created so that the object
                    // property dialog action below applies to it.
                    axHwpCtrl1.Run("SelectCtrlReverse");
                    // The table is switched to non-character placement with a margin value of 2 on
                    // every cell side.
                    axHwpCtrl1.tablePropertyDialog_ShapeObject(false,2);          //표속성 대화상자의 셀여백을 정할 수 없어 개체 상자를 불러서 정
                    // Cancel drops the object selection, and MoveToField then puts the cursor back
                    // inside the first named cell so that content entry can begin there.
                    axHwpCtrl1.Run("Cancel");
                    axHwpCtrl1.MoveToField(FirstCellName, true, true, true);
                    // DoEvents lets the control process pending window messages before the caller
                    // continues.
                    System.Windows.Forms.Application.DoEvents();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a Table parameter set with a Cell subset and assigns it to CellShape, so it acts
        /// on the cell or cells at the cursor.
        /// </summary>
        public static void titleCell(this HwpObjectLib.IHwpObject axHwpCtrl_0, int repeatHeader)
        {
            HwpObjectLib.IDHwpParameterSet set = (HwpObjectLib.IDHwpParameterSet)axHwpCtrl_0.CreateSet("Table");
            HwpObjectLib.IDHwpParameterSet setCell = (HwpObjectLib.IDHwpParameterSet)set.CreateItemSet("Cell", "Cell");
            //Header가 1이면 표제로 리페이트 함, 0이면 표제로 리페이트 하지 않음
            setCell.SetItem("Header", repeatHeader);
            //배경
            setCell.SetItem("BorderFill", Convert.ToInt32("FF0000", 16));
            // Convert.ToInt32 with base 16 turns "FF0000" into 16711680, which is the value
            // written to BorderFill above.
            axHwpCtrl_0.CellShape = set;
        }
        //개체속성 표속성
        public static void tablePropertyDialog_ShapeObject(this HwpObjectLib.IHwpObject axHwpCtr_0, bool TreatAsChar, int nMargin)
        {
            // Any exception here is swallowed, so a table that rejects the action is left
            // unchanged and the caller gets no error.
            try
            {
                HwpObjectLib.IDHwpAction act = (HwpObjectLib.IDHwpAction)axHwpCtr_0.CreateAction("TablePropertyDialog");
                act = (HwpObjectLib.IDHwpAction)axHwpCtr_0.CreateAction("TablePropertyDialog");
                HwpObjectLib.IDHwpParameterSet set = (HwpObjectLib.IDHwpParameterSet)act.CreateSet();
                HwpObjectLib.IDHwpParameterSet setShapeObject = (HwpObjectLib.IDHwpParameterSet)set.CreateItemSet("ShapeObject", "ShapeObject");
                // The defaults are loaded into the ShapeObject subset, and that subset is what
                // Execute receives below.
                act.GetDefault(setShapeObject);
                if (TreatAsChar)
                {
                    setShapeObject.SetItem("TreatAsChar", 1);   //글자처럼취급
                }
                else
                {
                    setShapeObject.SetItem("TreatAsChar", 0);   //글자처럼취급
                    // The placement type is set only when the table is not treated as a character.
                    setShapeObject.SetItem("ShapeType", 6);     //배치방식
                }
                // The same nMargin value goes through clsCommon.mmToHWPUNIT for each of the four
                // sides, so all cell margins come out equal.
                long nMarginTop = Convert.ToInt32(clsCommon.mmToHWPUNIT(nMargin));   //셀 여백 상
                long nMarginBottom = Convert.ToInt32(clsCommon.mmToHWPUNIT(nMargin));   //셀 여백 하
                long nMarginLeft = Convert.ToInt32(clsCommon.mmToHWPUNIT(nMargin));  //셀 여백 좌
                long nMarginRight = Convert.ToInt32(clsCommon.mmToHWPUNIT(nMargin)); //셀 여백 우

                setShapeObject.SetItem("CellMarginTop", nMarginTop);     //셀 여백 상
                setShapeObject.SetItem("CellMarginBottom", nMarginBottom);  //셀 여백 하
                setShapeObject.SetItem("CellMarginLeft", nMarginLeft);    //셀 여백 좌
                setShapeObject.SetItem("CellMarginRight", nMarginRight);    //셀 여백 우

                act.Execute(setShapeObject);
            }
            catch (Exception)
            {
                //은행표는 에러남
            }
        }
        //표 내용 등록
        public static void tableRowContents(this HwpObjectLib.IHwpObject axHwpCtrl1, string[] columnArray, string[] align, string[] colorArray, string[] underLine, int[] styleIdx)
        {
            // Fills one row, starting at the cursor cell and stepping right after each value. The
            // align, colorArray, underLine and styleIdx arrays may each be null; if one is not
            // null, it must have at least as many entries as columnArray.
            for (int i = 0; i < columnArray.Length; i++)
            {
                //텍스트가 null인 경우, 다음 필드 이동이 불가하기 때문에 공백으로 처리
                if (columnArray[i] == null)
                    columnArray[i] = "";

                // pos1 records where the inserted text sits, and the colour and underline helpers
                // below reselect that range.
                clsCommon.pos pos1 = new clsCommon.pos();
                // A negative style index, or a null styleIdx array, falls back to plain InsertText
                // with no style.
                if (styleIdx != null && styleIdx[i] >= 0) //null은 굵게 처리 안함
                {
                    pos1 = axHwpCtrl1.insertText(columnArray[i], styleIdx[i], false);
                }
                else
                {
                    pos1 = axHwpCtrl1.InsertText(columnArray[i]);
                }
                //글자 배열 설정
                if (align != null && align[i] == "1")
                {
                    // The value "1" means centred; any other value, including a null align array,
                    // gives left alignment.
                    axHwpCtrl1.Run("ParagraphShapeAlignCenter");
                }
                else
                {
                    axHwpCtrl1.Run("ParagraphShapeAlignLeft");
                }

                //글자색 설정
                if (colorArray != null && colorArray[i] == "1")
                {
                    // A colour flag of "1" gives 16711680, the value parsed from "FF0000"; every
                    // other case resets the colour to 0.
                    axHwpCtrl1.charShapeColor(Convert.ToInt32("FF0000", 16), pos1);
                }
                else
                {
                    axHwpCtrl1.charShapeColor(0, pos1);
                }

                // The underline flag works the same way, where "1" turns the underline on for the
                // recorded range.
                if (underLine != null && underLine[i] == "1")
                    axHwpCtrl1.charShapeUnderLine(true, pos1);
                else
                    axHwpCtrl1.charShapeUnderLine(false);

                // The cursor moves right after each column, so after the last value it has left
                // the cell that was last filled.
                axHwpCtrl1.moveCell("TableRightCell");
            }
        }
        //밑줄
        //2016. 4. 18. 예전 밑줄 대신 언더라인을 사용
        //밑줄은 표시줄 지원 지점(한글97)
        //아래아한글 2007에서 밑줄만 동작
        public static void charShapeUnderLine(this HwpObjectLib.IHwpObject axHwpCtrl1, bool bUnderLine, clsCommon.pos pos)
        {
            // Reselects the recorded range and then applies the underline to that block; any
            // exception is discarded.
            try
            {
                axHwpCtrl1.selectText(pos);
                axHwpCtrl1.charShapeUnderLine(bUnderLine);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reselects the range, applies the colour, and then runs Cancel so that no block stays
        /// selected afterwards.
        /// </summary>
        public static void charShapeColor(this HwpObjectLib.IHwpObject axHwpCtrl1, int TextColor, clsCommon.pos pos1)
        {
            try
            {
                axHwpCtrl1.selectText(pos1);
                axHwpCtrl1.charShapeColor(TextColor);
                axHwpCtrl1.Run("Cancel");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Applies only the text colour through a CharShape action to the current block, and
        /// swallows any exception.
        /// </summary>
        public static void charShapeColor(this HwpObjectLib.IHwpObject axHwpCtrl1, int TextColor)
        {
            try
            {
                HwpObjectLib.IDHwpAction act = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
                HwpObjectLib.IDHwpParameterSet set = (HwpObjectLib.IDHwpParameterSet)act.CreateSet();
                // ApplyTo 1 limits the change to the selected block, as the note on this line
                // explains.
                set.SetItem("ApplyTo", 1);  //블록지정이 없는 경우 문서전체에 적용(3), 커서가 위치한 단어에만 적용(2), 블록지정이 되어 있으면 블록지정된 부분에만 적용(1)
                act.GetDefault(set);
                set.SetItem("TextColor", TextColor);
                act.Execute(set);
            }
            catch
            {
            }
        }
        //밑줄
        //2016. 4. 18. 예전 밑줄 대신 언더라인을 사용
        //밑줄은 표시줄 지원 지점(한글97)
        //아래아한글 2007에서 밑줄만 동작
        public static void charShapeUnderLine(this HwpObjectLib.IHwpObject axHwpCtrl1, bool bUnderLine)
        {
            try
            {
                // true maps to a solid bottom underline, and false maps to type NONE and shape
                // NONE.
                if (bUnderLine == true)
                {
                    axHwpCtrl1.charShapeUnderLine(clsDef.UNDERLINETYPE.BOTTOM, clsDef.UNDERLINESHAPE.SOLID);
                }
                else
                {
                    axHwpCtrl1.charShapeUnderLine(clsDef.UNDERLINETYPE.NONE, clsDef.UNDERLINESHAPE.NONE);
                }
            }
            catch
            {
            }
        }
        //언더라인 설정
        internal static void charShapeUnderLine(this HwpObjectLib.IHwpObject axHwpCtrl1, clsDef.UNDERLINETYPE UnderlineType, clsDef.UNDERLINESHAPE UnderlineShape)
        {
            // This is the lowest-level underline setter, and the bool and range overloads all end
            // up here.
            try
            {
                HwpObjectLib.IDHwpAction act = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
                HwpObjectLib.IDHwpParameterSet set = (HwpObjectLib.IDHwpParameterSet)act.CreateSet();
                set.SetItem("ApplyTo", 1);  //블록지정이 없는 경우 문서전체에 적용(3), 커서가 위치한 단어에만 적용(2), 블록지정이 되어 있으면 블록지정된 부분에만 적용(1)
                act.GetDefault(set);
                // The NULL enum values mean "leave as is": that item is not written, so the value
                // loaded by GetDefault stays.
                if (UnderlineType != clsDef.UNDERLINETYPE.NULL)
                {
                    set.SetItem("UnderlineType", UnderlineType);
                }
                if (UnderlineShape != clsDef.UNDERLINESHAPE.NULL)
                {
                    set.SetItem("UnderlineShape", UnderlineShape);
                }
                act.Execute(set);
            }
            catch
            {
            }
        }
        //모든 표테두리와 표배경색 칠하기
        internal static void cellBorderAll(this HwpObjectLib.IHwpObject axHwpCtrl_0, int colCnt, int topLine, int bottomLine, int leftLine, int rightLine, clsDef.WinBrushHatchColor winBrushHatchColor = clsDef.WinBrushHatchColor.NONE)
        {
            // Selects from the top of the column down to its end, then applies fill and borders to
            // that block.
            axHwpCtrl_0.Run("TableColBegin");
            axHwpCtrl_0.Run("TableCellBlock");
            axHwpCtrl_0.Run("TableCellBlockExtend");
            axHwpCtrl_0.Run("TableColEnd");
            axHwpCtrl_0.cellBorder(colCnt, topLine, bottomLine, leftLine, rightLine, winBrushHatchColor);
        }
        //표테두리와 표배경색 설정
        internal static void cellBorder(this HwpObjectLib.IHwpObject axHwpCtrl_0, int colCnt, int topLine, int bottomLine, int leftLine, int rightLine, clsDef.WinBrushHatchColor winBrushHatchColor = clsDef.WinBrushHatchColor.NONE)
        {

            // Fill and lines run as two separate CellBorderFill actions on the same selection,
            // fill first.
            axHwpCtrl_0.cellBorder_FillAttr(winBrushHatchColor);
            axHwpCtrl_0.cellBorder_Line(topLine, bottomLine, leftLine, rightLine);
        }
        //선종류
        internal static void cellBorder_Line(this HwpObjectLib.IHwpObject axHwpCtrl_0, int topLine, int bottomLine, int leftLine, int rightLine)
        {
            // Any exception is swallowed, so the selection keeps its previous borders if the
            // action fails.
            try
            {
                HwpObjectLib.IDHwpAction act = (HwpObjectLib.IDHwpAction)axHwpCtrl_0.CreateAction("CellBorderFill");
                HwpObjectLib.IDHwpParameterSet set = (HwpObjectLib.IDHwpParameterSet)act.CreateSet();
                act.GetDefault(set);
                // ApplyTo 0 applies the four border types only to the selected cells.
                set.SetItem("ApplyTo", 0);     //선택한곳에 적용
                set.SetItem("BorderTypeTop", topLine);
                set.SetItem("BorderTypeBottom", bottomLine);
                set.SetItem("BorderTypeLeft", leftLine);
                set.SetItem("BorderTypeRight", rightLine);
                act.Execute(set);
            }
            catch (Exception)
            {
            }
        }
        //배경색
        internal static void cellBorder_FillAttr(this HwpObjectLib.IHwpObject axHwpCtrl_0, clsDef.WinBrushHatchColor winBrushHatchColor = clsDef.WinBrushHatchColor.NONE)
        {
            // Any value other than NONE produces the same fill, using 14540253 as both hatch and
            // face colour, so the specific enum member is not otherwise used.
            try
            {
                HwpObjectLib.IDHwpAction act = (HwpObjectLib.IDHwpAction)axHwpCtrl_0.CreateAction("CellBorderFill");
                HwpObjectLib.IDHwpParameterSet set = (HwpObjectLib.IDHwpParameterSet)act.CreateSet();
                act.GetDefault(set);
                HwpObjectLib.IDHwpParameterSet setFillAttr = (HwpObjectLib.IDHwpParameterSet)set.CreateItemSet("FillAttr", "FillAttr");
                // NONE writes fill Type 0, which turns the background off instead of leaving it
                // untouched.
                if (winBrushHatchColor == clsDef.WinBrushHatchColor.NONE)
                {
                    setFillAttr.SetItem("Type", 0);      //적용하지않음
                }
                else
                {
                    setFillAttr.SetItem("Type", 1);      //배경
                    setFillAttr.SetItem("WinBrushFaceStyle", 6);      //채우기모양(채우지 않음)
                    setFillAttr.SetItem("WinBrushHatchColor", 14540253);   //표시고양 색(은색)
                    setFillAttr.SetItem("WinBrushFaceColor", 14540253);    //채우기 색
                    setFillAttr.SetItem("WindowsBrush", 1);                //배경
                }
                act.Execute(set);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Copies a whole document between two controls by saving the source to a temp file and
        /// opening that file in the target. The result is true only if the save, the optional clear
        /// and the open all finish without throwing.
        /// </summary>
        internal static bool copyHwpTo(this HwpObjectLib.IHwpObject axHwpCtrl_Source, HwpObjectLib.IHwpObject axHwpCtrl_Target, bool bclear = true)
        {
            // bReturn stays false unless every step below completes.
            bool bReturn = false;
            clsCommon oCls = new clsCommon();
            try
            {
                // The temp file name is built from the configured TmpPath folder and a generated
                // FileID with the extension .hwp.
                string SavePath = Path.Combine(oCls.getConfig("TmpPath"), oCls.getID("FileID") + ".hwp");
                // The extension becomes .hwpx only when the HWPX flag is on and the current HWP
                // version is at least V2010.
                if (clsDef.HWPX && clsDef.hwpCurVersion >= clsDef.HwpVersionNo.V2010)
                {
                    SavePath = Path.Combine(oCls.getConfig("TmpPath"), oCls.getID("FileID") + ".hwpx");
                }

                axHwpCtrl_Source.SaveAs(SavePath, saveExtension(SavePath), "");
                //2016. 5. 17. Clear Pararam을 "true"에서 "1"로 수정
                if (bclear) axHwpCtrl_Source.Clear("1");
                axHwpCtrl_Target.Open(SavePath, saveExtension(SavePath), clsWin.versionwarning);
                bReturn = true;
            }
            catch (Exception ex)
            {
                // Errors are shown through clsCommon.WMsg instead of being thrown, and the method
                // then returns false.
                clsCommon.WMsg(ex);
            }

            return bReturn;
        }
        //셀 세로 정렬
        //셀을 클릭해서 세로 정렬을 해야 하는데, 한 행의 셀의 수(칼럼수)가 달라질 수 있어 불리함. 그래서 열어상하로 바꿈
        public static void valign(this HwpObjectLib.IHwpObject axHwpCtrl1, string firstCellName, bool valign)
        {
            try
            {
                // If the named field is not found, nothing is selected and nothing changes.
                if (axHwpCtrl1.MoveToField(firstCellName, false, false, false))
                {
                    // The block is started at the found cell and extended with TableColEnd and
                    // TableColPageDown, and the vertical alignment is applied to that whole block.
                    axHwpCtrl1.Run("TableCellBlock");
                    axHwpCtrl1.Run("TableCellBlockExtend");
                    axHwpCtrl1.Run("TableColEnd");
                    axHwpCtrl1.Run("TableColPageDown");
                    // true gives top alignment and false gives centre alignment.
                    if (valign)
                        axHwpCtrl1.Run("TableVAlignTop");
                    else
                        axHwpCtrl1.Run("TableVAlignCenter");
                    // Cancel releases the cell block after the alignment has been applied.
                    axHwpCtrl1.Run("Cancel");
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Sets the underline and the text colour in one CharShape action on the reselected range.
        /// Unlike charShapeColor, it does not run Cancel, so the block stays selected afterwards.
        /// </summary>
        public static void underLine_color(this HwpObjectLib.IHwpObject axHwpCtrl1, bool underLine, int TextColor, clsCommon.pos pos1)
        {
            try
            {
                axHwpCtrl1.selectText(pos1);
                HwpObjectLib.IDHwpAction act = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
                HwpObjectLib.IDHwpParameterSet set = (HwpObjectLib.IDHwpParameterSet)act.CreateSet();
                act.GetDefault(set);
                if (underLine)
                {
                    // Underline on writes type 1 with shape 0, while underline off writes only
                    // type 0 and leaves the shape at its default.
                    set.SetItem("UnderlineType", 1);
                    set.SetItem("UnderlineShape", 0);
                }
                else
                {
                    set.SetItem("UnderlineType", 0);
                }
                set.SetItem("TextColor", TextColor);
                act.Execute(set);
            }
            catch
            {
            }
        }
        /// <summary>
        /// This version works the same way but acts on the current selection, or on whatever the
        /// CharShape defaults target, without reselecting a range first.
        /// </summary>
        public static void underLine_color(this HwpObjectLib.IHwpObject axHwpCtrl1, bool underLine, int TextColor)
        {
            try
            {
                HwpObjectLib.IDHwpAction act = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
                HwpObjectLib.IDHwpParameterSet set = (HwpObjectLib.IDHwpParameterSet)act.CreateSet();
                act.GetDefault(set);
                if (underLine)
                {
                    set.SetItem("UnderlineType", 1);
                    set.SetItem("UnderlineShape", 0);
                }
                else
                {
                    set.SetItem("UnderlineType", 0);
                }
                // The text colour is always written, whether the underline is turned on or off.
                set.SetItem("TextColor", TextColor);
                act.Execute(set);
            }
            catch
            {
            }
        }
    }
}
