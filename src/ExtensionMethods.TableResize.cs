/*
 * Shrinks every table in an HWP document so it fits within a given column width, leaving a 4 mm
 * margin. It walks the document's control chain from HeadCtrl and handles only controls whose ID
 * is "tbl". For each table it places the cursor at the anchor, selects the table object and nudges
 * it left. It then reads the table's width from the table property action and selects every cell.
 * If the table is too wide, it shrinks character height and runs TableResizeLeft until the width
 * fits. Edit mode is switched on for the whole pass and restored at the end.
 */
using HwpObjectLib;
using System;
using System.Windows.Forms;
using static AlveLix.clsCommon;

namespace AlveLix
{
    public static partial class ExtensionMethods
    {
        public static void tableResizeLeft(this HwpObjectLib.IHwpObject axHwpCtr_0, int ColumWidth, int charShapeHeightDecreaseCount, int tableResizeUpCount)
        {
            // ctlEditMode returns the previous mode, which the finally block restores even when an
            // exception ends the pass early.
            var 편집모드원래로 = axHwpCtr_0.ctlEditMode(true);
            try
            {
                IDHwpCtrlCode 컨트롤 = (IDHwpCtrlCode)axHwpCtr_0.HeadCtrl;

                // Controls are visited in chain order through Next until null, and non-table
                // controls are skipped.
                while (컨트롤 != null)
                {
                    string 컨트롤종류 = 컨트롤.CtrlID.ToString();

                    if (컨트롤종류 == "tbl")
                    {
                        // The anchor's List, Para and Pos values are where the cursor is placed
                        // before the table is selected.
                        IDHwpParameterSet pset = (IDHwpParameterSet)컨트롤.GetAnchorPos(0);
                        pos p = new pos();
                        p.slist = Convert.ToInt32(pset.Item("List"));
                        p.spara = Convert.ToInt32(pset.Item("Para"));
                        p.spos = Convert.ToInt32(pset.Item("Pos"));

                        axHwpCtr_0.SetPos(p.slist, p.spara, p.spos);//캡션 선택
                        axHwpCtr_0.MovePos("27", "", "");//캡션 선택
                        Application.DoEvents();
                        axHwpCtr_0.Run("SelectCtrlReverse");//캡션 선택

                        for (int i = 0; i < 20; i++)
                        {
                            axHwpCtr_0.Run("ShapeObjMoveLeft");//글자처럼 취급 인 경우 붙어서 못빠져 나오므로 메모리로 이동
                        }
                        Application.DoEvents();

                        // GetDefault fills ps from the currently selected table, so calling it
                        // again in the width loop reads the width after each resize.
                        IDHwpAction ac = (IDHwpAction)axHwpCtr_0.CreateAction("TablePropertyDialog");
                        IDHwpParameterSet ps = (IDHwpParameterSet)ac.CreateSet();
                        ac.GetDefault(ps);

                        IDHwpParameterSet ps표 = (IDHwpParameterSet)ps.CreateItemSet("ShapeObject", "ShapeObject");
                        int WidthRelTo = Convert.ToInt32(ps.Item("WidthRelTo").ToString());
                        int HeightRelTo = Convert.ToInt32(ps.Item("HeightRelTo").ToString());
                        int 표폭 = Convert.ToInt32(ps.Item("Width").ToString());
                        int 표높이 = Convert.ToInt32(ps.Item("Height").ToString());

                        // The block is extended from the first column of the top row to the last
                        // column of the bottom row, so the later resize commands apply to the
                        // whole table.
                        axHwpCtr_0.Run("ShapeObjTableSelCell");//셀 선택모드로 변환
                        axHwpCtr_0.Run("TableColPageUp");
                        axHwpCtr_0.Run("TableColBegin");
                        axHwpCtr_0.Run("TableCellBlockExtend");
                        axHwpCtr_0.Run("TableColPageDown");
                        axHwpCtr_0.Run("TableColEnd");

                        // Font shrinking and TableResizeUp are applied only when the table is
                        // wider than ColumWidth itself.
                        if (표폭 > ColumWidth)
                        {
                            for (int i = 0; i < charShapeHeightDecreaseCount; i++)
                            {
                                axHwpCtr_0.Run("CharShapeHeightDecrease");
                            }

                            for (int i = 0; i < tableResizeUpCount; i++)
                            {
                                axHwpCtr_0.Run("TableResizeUp");//추가 마진을 만들어서 페이지 하단쪽의 표두개짜리 방지
                            }

                        }

                        // The n counter caps the loop at 100 resizes, so a table whose width stops
                        // shrinking ends the loop instead of hanging it.
                        int n = 0;
                        //폭조절
                        while (표폭 > ColumWidth-mmToHWPUNIT(4) && n < 100)
                        {
                            n++;
                            axHwpCtr_0.Run("TableResizeLeft");
                            ac.GetDefault(ps);
                            표폭 = Convert.ToInt32(ps.Item("Width").ToString());
                        }

                        // Cancel drops the cell selection before moving on to the next control.
                        axHwpCtr_0.Run("Cancel");


                    }

                    컨트롤 = (IDHwpCtrlCode)컨트롤.Next;
                }
            }
            catch (Exception ex)
            {
                // An exception stops the traversal, so any remaining tables stay unresized after
                // the message is shown.
                clsCommon.WMsg(ex);
            }
            finally
            {
                axHwpCtr_0.ctlEditMode(편집모드원래로);
            }


        }


    }

}
