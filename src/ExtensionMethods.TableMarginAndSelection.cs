/*
 * Extension methods on IHwpObject that edit and read an HWP document through its control chain,
 * its caret and its selection. Most editing methods follow one sequence: create an action, create
 * its parameter set, load defaults with GetDefault, override a few items, then Execute. Because
 * GetDefault runs before the overrides, the values written afterwards are the ones that take
 * effect. TableMargin walks the whole control chain, selects each table and changes its outer
 * margins. The selection helpers pass a clsCommon.pos between calls, and the text readers wrap
 * GetText in an InitScan/ReleaseScan pair over that pos range.
 */
using System;
using System.Collections.Generic;
using HwpObjectLib;
using System.Web.Configuration;
using System.Windows.Forms;

namespace AlveLix
{
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// Sets the top and bottom outside margins of every table control to 3 mm. It does nothing
        /// if the HWP version string starts with the 2024 marker, or if the object is null.
        /// </summary>
        public static void TableMargin (this IHwpObject axHwpCtr_0)
        {
            try
            {
                if (clsWin.hwpCurVersion4auto.StartsWith(clsWin.hwpVersion.v2024)) return;

                if (axHwpCtr_0 == null) return;

                var HeadCtr = (IDHwpCtrlCode)axHwpCtr_0.HeadCtrl;
                clsCommon.pos pos = new clsCommon.pos();

                // The walk goes through the last control in the document too.
                while (HeadCtr != null) {
                    string ctrlId = HeadCtr.CtrlID;
                    // The inner try covers one control at a time. A failure on one table is logged
                    // with its CtrlID, and the walk still moves on to Next.
                    try
                    {
                        if (ctrlId.ToString() == "tbl")
                        {
                            // The anchor parameter set gives the list, paragraph and position of
                            // the table. Only the start fields of pos are filled, and the same pos
                            // object is reused for each table.
                            var AnchorPoses = (IDHwpParameterSet)HeadCtr.GetAnchorPos(0);
                            pos.slist = Convert.ToInt32(AnchorPoses.Item("List"));
                            pos.spara = Convert.ToInt32(AnchorPoses.Item("Para"));
                            pos.spos = Convert.ToInt32(AnchorPoses.Item("Pos"));

                            // The caret is placed at the anchor first, so that the moves and
                            // SelectCtrlReverse below select this table and not whatever was
                            // selected before.
                            axHwpCtr_0.SetPos(pos.slist, pos.spara, pos.spos);

                            axHwpCtr_0.MovePos("27", "", "");
                            // Pending window messages are processed between steps, so that each
                            // caret move and selection has taken effect before the next command
                            // runs.
                            Application.DoEvents();
                            axHwpCtr_0.Run("SelectCtrlReverse");
                            Application.DoEvents();

                            var action = (IDHwpAction)axHwpCtr_0.CreateAction("TablePropertyDialog");
                            action = (IDHwpAction)axHwpCtr_0.CreateAction("TablePropertyDialog");
                            var set = (IDHwpParameterSet)action.CreateSet();
                            var itemSet = (IDHwpParameterSet)set.CreateItemSet("ShapeObject", "ShapeObject");
                            // Defaults are read from the selected table's shape object, so that
                            // only the two margins below change.
                            action.GetDefault(itemSet);

                            itemSet.SetItem("OutsideMarginBottom", mmToHWPUNIT(3));
                            itemSet.SetItem("OutsideMarginTop", mmToHWPUNIT(3));
                            action.Execute(itemSet);
                        }
                    }
                    catch (Exception e)
                    {
                        clsCommon.WMsg(e.ToString(), "TableMargin var:" + ctrlId.ToString());
                    }

                    HeadCtr = (IDHwpCtrlCode)HeadCtr.Next;
                }
            }
            catch (Exception e)
            {
                clsCommon.WMsg(e.ToString(), "TableMargin");
            }
        }
        /// <summary>
        /// Multiplies by 283.465 and rounds to the nearest whole number. For example, 3 mm gives
        /// 850.395, which becomes 850.
        /// </summary>
        private static long mmToHWPUNIT(int mm)
        {
            double hwpunit = mm * 283.465;
            return Convert.ToInt64(hwpunit);
        }

        /// <summary>
        /// Builds a ViewZoom action without calling GetDefault. Only ZoomType and ZoomRatio are set
        /// before it runs.
        /// </summary>
        public static void ZoomRatio (this IHwpObject axHwpCtrl1, int ZoomRatio)
        {
            var action = (IDHwpAction)axHwpCtrl1.CreateAction("ViewZoom");
            var set = (IDHwpParameterSet)action.CreateSet();
            var itemSet = (IDHwpParameterSet)set.CreateItemSet("ViewProperties", "ViewProperties");
            itemSet.SetItem("ZoomType", 0);
            itemSet.SetItem("ZoomRatio", ZoomRatio);
            action.Execute(itemSet);
        }
       
        /// <summary>
        /// Reads the start and end of the current selection from the control into all six fields of
        /// a new pos.
        /// </summary>
        public static clsCommon.pos GetSelectedPos(this IHwpObject axHwpCtrl_0)
        {
            clsCommon.pos pos = new clsCommon.pos();
            axHwpCtrl_0.GetSelectedPos(out pos.slist, out pos.spara, out pos.spos,out pos.elist, out pos.epara, out pos.epos);

            return pos;

        }
        /// <summary>
        /// Selects the range from pos.spara/spos to pos.epara/epos, recolours it, then runs Cancel
        /// so that no selection is left behind. The list fields of pos are not used.
        /// </summary>
        public static void SelectedTextColor (this IHwpObject axHwpCtrl1, int TextColor, clsCommon.pos pos)
        {
            axHwpCtrl1.SelectText(pos.spara, pos.spos, pos.epara, pos.epos);
            var action = (IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
            var set = (IDHwpParameterSet)action.CreateSet();

            // ApplyTo is set before GetDefault, so the defaults are fetched for that target.
            set.SetItem("ApplyTo", 1);
            action.GetDefault(set);
            set.SetItem("TextColor", TextColor);
            action.Execute(set);

            axHwpCtrl1.Run("Cancel");
            Application.DoEvents();
        }
        /// <summary>
        /// With true, three strike-out items are set. With false, only StrikeOutType is reset to 0,
        /// and the other strike-out items keep their default values.
        /// </summary>
        public static void CharShapeStrikeOut (this IHwpObject axHwpCtrl1, bool StrikeOut)
        {
            var action = (IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
            var set = (IDHwpParameterSet)action.CreateSet();

            set.SetItem("ApplyTo", 1);
            action.GetDefault(set);

            if (StrikeOut)
            {
                set.SetItem("StrikeOutType", 2);
                set.SetItem("StrikeOutShape", 7);
                set.SetItem("StrikeOutColor", 0xff);
            }
            else 
                set.SetItem("StrikeOutType", 0);

            action.Execute(set);
        }
        /// <summary>
        /// Both UnderlineType and UnderlineShape are switched by the flag. When it is true the pair
        /// is (1, 0), and when it is false it is (0, 1).
        /// </summary>
        internal static void CharShapeUnderLine(this IHwpObject axHwpCtrl1, bool UnderLine =true)
        {
            var action = (IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
            var set = (IDHwpParameterSet)action.CreateSet();

            set.SetItem("ApplyTo", 1);
            action.GetDefault(set);

            if (UnderLine)
                set.SetItem("UnderlineType", 1);
            else
                set.SetItem("UnderlineType", 0);

            if (UnderLine)
                set.SetItem("UnderlineShape", 0);
            else
                set.SetItem("UnderlineShape", 1);

            action.Execute(set);
        }
        public static void CharShapeBold(this IHwpObject axHwpCtrl1, bool bold)
        {
            var action = (IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
            var set = (IDHwpParameterSet)action.CreateSet();

            set.SetItem("ApplyTo", 1);
            action.GetDefault(set);

            if (bold)
            {
                set.SetItem("Bold", bold);
            }
            else
            {
                set.SetItem("Bold", bold);
            }
            
            action.Execute(set);
            action.Execute(set);
        }
      


        /// <summary>
        /// Selects the range, then scans the same paragraph/position span and returns the text that
        /// GetText gives. The return code from GetText is discarded.
        /// </summary>
        public static string GetSelectedText(this IHwpObject axHwpCtrl1, clsCommon.pos pos)
        {
            axHwpCtrl1.SelectTextM(pos);
            int nGetTextReturnValue = 0;
            string getTextSelected = string.Empty;
            axHwpCtrl1.InitScan("", 0xff, pos.spara, pos.spos, pos.epara, pos.epos);
            nGetTextReturnValue = axHwpCtrl1.GetText(out getTextSelected);
            axHwpCtrl1.ReleaseScan();

            return getTextSelected;
        }

        /// <summary>
        /// Any exception from reading the position or the text is swallowed, and the empty string
        /// is returned instead.
        /// </summary>
        public static string GetSelectedText(this IHwpObject axHwpCtrl1)
        {
            string Text = string.Empty;

            try
            {
                clsCommon.pos pos = axHwpCtrl1.GetSelectedPos();
                Text = axHwpCtrl1.GetSelectedText(pos);
            }
            catch 
            {
            }

            return Text;
        }

        /// <summary>
        /// Selects only by paragraph and position, then processes pending events so that the
        /// selection is visible before the caller continues.
        /// </summary>
        public static void SelectTextM(this IHwpObject axHwpCtrl1, clsCommon.pos pos)
        {
            axHwpCtrl1.SelectText(pos.spara, pos.spos, pos.epara, pos.epos);
            clsCommon.doEvents();
        }

        /// <summary>
        /// Works like the two-argument overload, but hands the GetText return code back to the
        /// caller through nGetTextReturnValue.
        /// </summary>
        public static string GetSelectedText(this IHwpObject axHwpCtrl1, clsCommon.pos pos, ref int nGetTextReturnValue)
        {
            axHwpCtrl1.selectText(pos);
            string getTextSelected = string.Empty;


            axHwpCtrl1.InitScan("", 0xff, pos.spara, pos.spos, pos.epara, pos.epos);
            nGetTextReturnValue = axHwpCtrl1.GetText(out getTextSelected);
            axHwpCtrl1.ReleaseScan();

            return getTextSelected;
        }


        public static void selectText(this IHwpObject axHwpCtrl1, clsCommon.pos pos)
        {
            axHwpCtrl1.SelectText(pos.spara, pos.spos, pos.epara, pos.epos);
            clsCommon.doEvents();
        }
    }
}
