/*
 * Builds TX Text Control ParagraphStyle objects for the named paragraph kinds a document uses:
 * large centred headings, left-aligned headings, justified body levels with stepped indents, table
 * bodies and titles, and three cell alignments. Each of the two methods creates a new
 * ParagraphStyle named after the kind and fills its character and ParagraphFormat settings from an
 * if/else-if chain over the clsDef.PARASTYPE names. The two chains hold the same values except for
 * the junHo indent. Both read form state at call time: _sFontName for heading kinds and _oneHang
 * for junHo, and the second method also reads clsDef.site. Every distance and indent passes
 * through mmTotwip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TXTextControl;
using DevComponents.DotNetBar;

namespace AlveLix
{
    public partial class FrmTXTFunc : Form
    {
        /// <summary>
        /// Returns a fresh ParagraphStyle for paraType by walking the chain and taking the first
        /// branch whose PARASTYPE name matches. A name that matches no branch still returns a
        /// style, carrying only its name and whatever the constructor set. Each call builds a new
        /// object, so changing one returned style does not reach any other. Values are read from
        /// _sFontName and _oneHang when the call runs, so a style built earlier keeps the old font
        /// and indent after those fields change.
        /// </summary>
        public ParagraphStyle getParagrapStyle4default(System.String paraType)
        {
            // The style's name is paraType itself, so the kind name and the style name stay the
            // same string.
            ParagraphStyle paraStyle = new ParagraphStyle(paraType);
            // binjul gets the smallest settings in the table: FontSize 30, AbsoluteLineSpacing
            // mmTotwip(1), LineSpacing 30, and no top or bottom distance.
            if (paraType.Equals(clsDef.PARASTYPE.binjul))
            {
                // Heading-type kinds take their font from _sFontName. Body, table and cell kinds
                // further down use a fixed font literal, so changing _sFontName does not change
                // their look.
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = false;
                paraStyle.FontSize = 30;                

                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;

                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(1);
                paraStyle.ParagraphFormat.LineSpacing = 30;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(0);
                // The Underline value is a raw number cast to FontUnderlineStyle. The same number
                // appears in title, JunTitle and cellLeft, so a change to one of them usually has
                // to be copied to the others.
                paraStyle.Underline = (FontUnderlineStyle)20992;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.title))
            {
                // title and JunTitle share every setting except BottomDistance, which is
                // mmTotwip(15) here and mmTotwip(10) in JunTitle.
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = true;
                paraStyle.FontSize = 400;

                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 100;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(15);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(5);
                paraStyle.Underline = (FontUnderlineStyle)20992;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.JunTitle))
            {
                // Same bold, size 400, centred block as title, with a smaller gap below it of
                // mmTotwip(10).
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = true;
                paraStyle.FontSize = 400;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 100;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(10);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(5);
                paraStyle.Underline = (FontUnderlineStyle)20992;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.junJoEsangTitle))
            {
                // Bold and centred at size 240, between title's 400 and the 200 body size, with
                // mmTotwip(3) below it. Unlike title, it sets ForeColor and no Underline, so
                // underline stays as the constructor left it.
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = true;
                paraStyle.FontSize = 240;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 100;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(3);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(5);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.junJoTitle))
            {
                // The only left-aligned bold heading with a mmTotwip(1) bottom gap. It is size
                // 200, the same size as body text, so it stands apart only by Bold and spacing.
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = true;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 100;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(1);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(5);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.junBody) || paraType.Equals(clsDef.PARASTYPE.junHang)
                || paraType.Equals(clsDef.PARASTYPE.junHo) || paraType.Equals(clsDef.PARASTYPE.junMok)
                || paraType.Equals(clsDef.PARASTYPE.junDan) || paraType.Equals(clsDef.PARASTYPE.junCont)
                )
            {
                // The six kinds in this group share font, size, spacing and justification and
                // differ only in indents. leftIndent stays 0 for junBody. Worked values passed to
                // mmTotwip: junHang 5, junHo 5 or 10, junMok 15, junDan 20, junCont 5.
                int leftIndent = 0;

                if (paraType.Equals(clsDef.PARASTYPE.junHang))
                    leftIndent = mmTotwip(5);
                else if (paraType.Equals(clsDef.PARASTYPE.junHo))
                {
                    // _oneHang lets junHo move up a level. When it is true, junHo sits at
                    // mmTotwip(5), the same as junHang. When it is false, junHo sits one 5-step
                    // deeper at mmTotwip(10), so junMok at 15 still follows it.
                    if( _oneHang )
                      leftIndent =mmTotwip(5);
                    else
                      leftIndent = mmTotwip(10);
                }
                else if (paraType.Equals(clsDef.PARASTYPE.junMok))
                    leftIndent = mmTotwip(15);
                else if (paraType.Equals(clsDef.PARASTYPE.junDan))
                    leftIndent = mmTotwip(20);
                else if (paraType.Equals(clsDef.PARASTYPE.junCont))
                    leftIndent = mmTotwip(5);

                // A fixed font literal rather than _sFontName, so body text keeps this face
                // whatever the heading font is.
                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                // Justify alignment applies to all six body kinds. tableBody and gaeBody below use
                // the same size and spacing but left alignment.
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Justify;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 130;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(0);
                // leftIndent must be fully worked out above before this assignment, because
                // nothing later in the group changes LeftIndent.
                paraStyle.ParagraphFormat.LeftIndent = leftIndent;

                // Both branches set the same values, so every kind in the group leaves this step
                // with TopDistance and HangingIndent at mmTotwip(0).
                if (paraType.Equals(clsDef.PARASTYPE.junCont))
                {
                    paraStyle.ParagraphFormat.TopDistance = mmTotwip(0);
                    paraStyle.ParagraphFormat.HangingIndent = mmTotwip(0);
                }
                else
                {
                    paraStyle.ParagraphFormat.TopDistance = mmTotwip(0);
                    paraStyle.ParagraphFormat.HangingIndent = mmTotwip(0);
                }

                // This must come after the block above, or the zero HangingIndent set there would
                // overwrite it. Worked example: junMok ends with LeftIndent mmTotwip(15) and
                // HangingIndent mmTotwip(5). junHang and junCont both end at LeftIndent
                // mmTotwip(5) with no hanging indent.
                if (paraType.Equals(clsDef.PARASTYPE.junHo) || paraType.Equals(clsDef.PARASTYPE.junMok)
                    || paraType.Equals(clsDef.PARASTYPE.junDan))
                {
                    paraStyle.ParagraphFormat.HangingIndent = mmTotwip(5);
                }
            }
            else if (paraType.Equals(clsDef.PARASTYPE.junHang1) || paraType.Equals(clsDef.PARASTYPE.firstHang))
            {
                // junHang1 and firstHang use the body font and spacing but a different layout from
                // junHang: LeftIndent 0, TopDistance mmTotwip(5) and HangingIndent mmTotwip(5).
                // junHang has LeftIndent mmTotwip(5) and both of the others at 0.
                int leftIndent = 0;

                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Justify;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 130;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.LeftIndent = leftIndent;
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(5);
                paraStyle.ParagraphFormat.HangingIndent = mmTotwip(5);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.tableBody))
            {
                // Same font, size and line spacing as the body group, but left-aligned, with no
                // indent, hanging indent or paragraph gaps.
                int leftIndent = 0;

                leftIndent = mmTotwip(0);

                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 130;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.LeftIndent = leftIndent;
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.HangingIndent = mmTotwip(0);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.tableBody4sinsul))
            {
                // Same as tableBody except for centred alignment and a raw Underline value that
                // cellRight also uses.
                int leftIndent = 0;

                leftIndent = mmTotwip(0);

                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.Underline = (FontUnderlineStyle)16912;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 130;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.LeftIndent = leftIndent;
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.HangingIndent = mmTotwip(0);
            } 
            else if (paraType.Equals(clsDef.PARASTYPE.gaeJoTitle))
            {
                // A left-aligned bold heading with the largest top gap among the left-aligned
                // kinds, mmTotwip(10), and mmTotwip(5) below it.
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = true;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 100;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(5);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(10);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.gaeBody))
            {
                // Matches tableBody except for BottomDistance mmTotwip(1), so consecutive gaeBody
                // paragraphs get a small gap that table paragraphs do not.
                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 130;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(1);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.HangingIndent = mmTotwip(0);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.tableTitle))
            {
                // Only the font, alignment and two line-spacing values are set. TopDistance,
                // BottomDistance and the indents stay as the ParagraphStyle constructor left them.
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = true;
                paraStyle.FontSize = 230;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 100;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.cellRight))
            {
                // None of the three cell kinds sets any ParagraphFormat spacing or indent; they
                // set only character formatting and Alignment. cellRight is the only kind in the
                // table coloured red, and it is bold at body size.
                int leftIndent = 0;

                leftIndent = mmTotwip(0);

                paraStyle.FontName = "바탕체";
                paraStyle.Bold = true;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Red;
                paraStyle.Underline = (FontUnderlineStyle)16912;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Right;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.cellLeft))
            {
                // Left-aligned, plain body-size text. It reuses the Underline number found in the
                // heading kinds.
                int leftIndent = 0;

                leftIndent = mmTotwip(0);

                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.Underline = (FontUnderlineStyle)20992;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.cellCenter))
            {
                // Centred, plain body-size text, with an Underline number used by no other kind.
                int leftIndent = 0;

                leftIndent = mmTotwip(0);

                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.Underline = (FontUnderlineStyle)4672;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
            }

            // The style is returned even when no branch matched, so a caller cannot tell an
            // unknown kind from a known one by the result.
            return paraStyle;
        }

        /// <summary>
        /// Same table as getParagrapStyle4default, and any change to a shared block kind has to be
        /// made in both methods. The one difference is how junHo is indented: when clsDef.site is
        /// PRIDENIX, junHo always sits at the deeper 10 mm indent, whatever _oneHang holds.
        /// </summary>
        public ParagraphStyle getParagrapStyle4PRIDENIX(System.String paraType)
        {
            // Creates and names the style exactly as getParagrapStyle4default does, so the
            // returned name is again paraType.
            ParagraphStyle paraStyle = new ParagraphStyle(paraType);
            // The branches from here through junJoTitle set the same values as the default method,
            // on every site.
            if (paraType.Equals(clsDef.PARASTYPE.binjul))
            {
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = false;
                paraStyle.FontSize = 30;

                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;

                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(1);
                paraStyle.ParagraphFormat.LineSpacing = 30;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(0);
                paraStyle.Underline = (FontUnderlineStyle)20992;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.title))
            {
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = true;
                paraStyle.FontSize = 400;

                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 100;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(15);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(5);
                paraStyle.Underline = (FontUnderlineStyle)20992;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.JunTitle))
            {
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = true;
                paraStyle.FontSize = 400;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 100;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(10);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(5);
                paraStyle.Underline = (FontUnderlineStyle)20992;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.junJoEsangTitle))
            {
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = true;
                paraStyle.FontSize = 240;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 100;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(3);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(5);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.junJoTitle))
            {
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = true;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 100;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(1);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(5);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.junBody) || paraType.Equals(clsDef.PARASTYPE.junHang)
            || paraType.Equals(clsDef.PARASTYPE.junHo) || paraType.Equals(clsDef.PARASTYPE.junMok)
            || paraType.Equals(clsDef.PARASTYPE.junDan) || paraType.Equals(clsDef.PARASTYPE.junCont)
            )
            {
                // leftIndent starts at 0, so junBody has no indent. Worked example for the
                // PRIDENIX site: junHang 5, junHo 10, junMok 15, junDan 20, junCont 5 (values
                // passed to mmTotwip), which gives an even 5-step ladder from junHang to junDan.
                int leftIndent = 0;

                if (paraType.Equals(clsDef.PARASTYPE.junHang))
                    leftIndent = mmTotwip(5);
                else if (paraType.Equals(clsDef.PARASTYPE.junHo))
                {
                    // On the PRIDENIX site _oneHang is never read, so a junHo under a single
                    // junHang still gets 10 mm, one 5 mm step deeper than the junHang. Other sites
                    // fall through to the same _oneHang rule as the default method.
                    if (clsDef.site == clsDef.SiteList.PRIDENIX)
                        leftIndent = mmTotwip(10);
                    else
                    {
                        // On a non-PRIDENIX site with _oneHang true, junHo and junHang both end at
                        // LeftIndent mmTotwip(5). They then differ only by the HangingIndent
                        // mmTotwip(5) that junHo receives further down.
                        if (_oneHang)
                            leftIndent = mmTotwip(5);
                        else
                            leftIndent = mmTotwip(10);
                    }
                }
                else if (paraType.Equals(clsDef.PARASTYPE.junMok))
                    leftIndent = mmTotwip(15);
                else if (paraType.Equals(clsDef.PARASTYPE.junDan))
                    leftIndent = mmTotwip(20);
                else if (paraType.Equals(clsDef.PARASTYPE.junCont))
                    leftIndent = mmTotwip(5);

                // From here on the body group matches the default method: fixed font literal, size
                // 200, justified, LineSpacing 130.
                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Justify;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 130;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.LeftIndent = leftIndent;

                // As in the default method, both branches leave TopDistance and HangingIndent at
                // mmTotwip(0) for all six body kinds.
                if (paraType.Equals(clsDef.PARASTYPE.junCont))
                {
                    paraStyle.ParagraphFormat.TopDistance = mmTotwip(0);
                    paraStyle.ParagraphFormat.HangingIndent = mmTotwip(0);
                }
                else
                {
                    paraStyle.ParagraphFormat.TopDistance = mmTotwip(0);
                    paraStyle.ParagraphFormat.HangingIndent = mmTotwip(0);
                }

                // This runs last in the group, so these three kinds keep HangingIndent
                // mmTotwip(5); moving it above the reset block would lose it.
                if (paraType.Equals(clsDef.PARASTYPE.junHo) || paraType.Equals(clsDef.PARASTYPE.junMok)
                    || paraType.Equals(clsDef.PARASTYPE.junDan))
                {
                    paraStyle.ParagraphFormat.HangingIndent = mmTotwip(5);
                }
            }
            else if (paraType.Equals(clsDef.PARASTYPE.junHang1) || paraType.Equals(clsDef.PARASTYPE.firstHang))
            {
                // junHang1 and firstHang have no site or _oneHang check, so they come out the same
                // on every site: LeftIndent 0, TopDistance and HangingIndent mmTotwip(5).
                int leftIndent = 0;

                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Justify;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 130;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.LeftIndent = leftIndent;
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(5);
                paraStyle.ParagraphFormat.HangingIndent = mmTotwip(5);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.tableBody))
            {
                // tableBody: left-aligned body text with no indents or gaps, the same as in the
                // default method.
                int leftIndent = 0;

                leftIndent = mmTotwip(0);

                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 130;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.LeftIndent = leftIndent;
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.HangingIndent = mmTotwip(0);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.tableBody4sinsul))
            {
                // tableBody4sinsul differs from tableBody only by centring and the raw Underline
                // value it shares with cellRight.
                int leftIndent = 0;

                leftIndent = mmTotwip(0);

                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.Underline = (FontUnderlineStyle)16912;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 130;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.LeftIndent = leftIndent;
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.HangingIndent = mmTotwip(0);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.gaeJoTitle))
            {
                // gaeJoTitle keeps the mmTotwip(10) top and mmTotwip(5) bottom gaps of the default
                // method.
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = true;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 100;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(5);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(10);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.gaeBody))
            {
                // gaeBody differs from tableBody here too only by its mmTotwip(1) bottom gap.
                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 130;
                paraStyle.ParagraphFormat.BottomDistance = mmTotwip(1);
                paraStyle.ParagraphFormat.LeftIndent = mmTotwip(0);
                paraStyle.ParagraphFormat.TopDistance = mmTotwip(0);
                paraStyle.ParagraphFormat.HangingIndent = mmTotwip(0);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.tableTitle))
            {
                // tableTitle again leaves TopDistance, BottomDistance and the indents as the
                // constructor set them.
                paraStyle.FontName = _sFontName;
                paraStyle.Bold = true;
                paraStyle.FontSize = 230;
                paraStyle.ForeColor = Color.Black;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
                paraStyle.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                paraStyle.ParagraphFormat.LineSpacing = 100;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.cellRight))
            {
                // As in the default method, the cell kinds change no ParagraphFormat value other
                // than Alignment.
                int leftIndent = 0;

                leftIndent = mmTotwip(0);

                paraStyle.FontName = "바탕체";
                paraStyle.Bold = true;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Red;
                paraStyle.Underline = (FontUnderlineStyle)16912;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Right;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.cellLeft))
            {
                // cellLeft: left-aligned, not bold, black, with the same Underline number as the
                // heading kinds.
                int leftIndent = 0;

                leftIndent = mmTotwip(0);

                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.Underline = (FontUnderlineStyle)20992;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.cellCenter))
            {
                // cellCenter: centred, not bold, black, with its own Underline number.
                int leftIndent = 0;

                leftIndent = mmTotwip(0);

                paraStyle.FontName = "바탕체";
                paraStyle.Bold = false;
                paraStyle.FontSize = 200;
                paraStyle.ForeColor = Color.Black;
                paraStyle.Underline = (FontUnderlineStyle)4672;
                paraStyle.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
            }

            // A paraType that matches no branch returns a style carrying only its name, as in the
            // default method.
            return paraStyle;
        }
    }
}
