/*
 * Walks the document's control chain from HeadCtrl and shrinks each table so it fits a given
 * column width. For every "tbl" control it places the caret at the table's anchor, selects the
 * table, and reads its width from the defaults of the TablePropertyDialog action. It then selects
 * all of the table's cells and resizes them in two phases: a fixed number of character-height and
 * row-height reductions, then repeated leftward resizes. Any exception ends the walk and is
 * reported through clsCommon.WMsg.
 */
using HwpObjectLib;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AlveLix
{
    public static partial class ExtensionMethods
    {
        
       
        public static void TablePropertyDialog(this IHwpObject axHwpCtr_0, int ColumWidth)
        {
            try
            {
                // These counts are reset on every call, so phase one always runs 3
                // character-height decreases and 10 TableResizeUp steps per oversized table.
                _CharShapeHeightDecreaseCount = 3;
                _TableResizeUpCount = 10;

                IDHwpCtrlCode Child_SubCtrl = axHwpCtr_0.HeadCtrl;
                IDHwpParameterSet set;
                clsCommon.pos tpos = new clsCommon.pos();//각 문단 이동 용도
                // Walks controls from HeadCtrl through the last one.
                while (Child_SubCtrl != null)
                {
                    switch (Child_SubCtrl.CtrlID.ToString())
                    {
                        case "tbl":
                            #region 테이블 셀 크기 맞추기

                            // The anchor set gives the List, Para and Pos where the table sits, so
                            // the caret can be moved onto it.
                            set = Child_SubCtrl.GetAnchorPos(0);

                            tpos.slist = Convert.ToInt32(set.Item("List"));
                            tpos.spara = Convert.ToInt32(set.Item("Para"));
                            tpos.spos = Convert.ToInt32(set.Item("Pos"));
                            axHwpCtr_0.SetPos(tpos.slist, tpos.spara, tpos.spos);
                            axHwpCtr_0.MovePos("27", "", "");
                            axHwpCtr_0.Run("SelectCtrlReverse");
                            Application.DoEvents();

                            IDHwpAction Act = axHwpCtr_0.CreateAction("TablePropertyDialog");
                            IDHwpParameterSet prop = Act.CreateSet();
                            // GetDefault fills prop from the current selection, so the Width and
                            // Height read below belong to the table just selected.
                            Act.GetDefault(prop);
                            IDHwpParameterSet cprop = prop.CreateItemSet("ShapeObject", "ShapeObject");

                            int WidthRelTo, HeightRelTo, w2, h2;
                            WidthRelTo = Convert.ToInt32(Convert.ToString(prop.Item("WidthRelTo")));
                            HeightRelTo = Convert.ToInt32(Convert.ToString(prop.Item("HeightRelTo")));

                            w2 = Convert.ToInt32(Convert.ToString(prop.Item("Width")));
                            h2 = Convert.ToInt32(Convert.ToString(prop.Item("Height")));

                            Application.DoEvents();
                            // This run of commands turns the table selection into a cell block and
                            // extends it to the last column and row, so the resize commands act on
                            // every cell.
                            axHwpCtr_0.Run("ShapeObjTableSelCell");
                            axHwpCtr_0.Run("TableCellBlock");
                            axHwpCtr_0.Run("TableCellBlockExtend");
                            axHwpCtr_0.Run("TableColEnd");

                            axHwpCtr_0.Run("TableColPageDown");
                            axHwpCtr_0.Run("TableColEnd");
                            Application.DoEvents();
                            // Phase one runs only when the table is wider than the full column,
                            // e.g. a width of 45000 against a ColumWidth of 40000.
                            if (w2 > ColumWidth)
                            {
                                for (int j = 0; j < _CharShapeHeightDecreaseCount; j++)
                                {
                                    axHwpCtr_0.Run("CharShapeHeightDecrease");
                                    Application.DoEvents();
                                }
                                for (int j = 0; j < _TableResizeUpCount; j++)
                                {
                                    axHwpCtr_0.Run("TableResizeUp");
                                    Application.DoEvents();
                                }
                            }
                            int jj = 0;
                            // The target is ColumWidth less a 4 mm margin, about 1134 HWPUNIT. jj
                            // caps the loop at 100 steps, so it ends even if TableResizeLeft stops
                            // reducing the width.
                            while (w2 > (ColumWidth - clsCommon.mmToHWPUNIT(4)) && jj < 100)
                            {
                                jj++;
                                axHwpCtr_0.Run("TableResizeLeft");
                                Application.DoEvents();
                                // The width is read again after each step, because the loop
                                // condition depends on the table's current size.
                                Act.GetDefault(prop);
                                w2 = Convert.ToInt32(Convert.ToString(prop.Item("Width")));
                                //HWPUNIT (1/7200 inch)
                            }

                            // Cancel ends the cell-block selection before the next control is
                            // processed.
                            axHwpCtr_0.Run("Cancel");
                            #endregion 테이블 셀 크기 맞추기
                            break;

                        default:
                            break;

                    }

                    Child_SubCtrl = Child_SubCtrl.Next;
                }

            }
            catch (Exception E)
            {
                // An exception skips every table after the one that failed.
                clsCommon.WMsg(E.ToString());
            }
        }
        
    }
}
