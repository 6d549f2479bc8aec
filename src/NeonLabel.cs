/*
 * A Label that draws its own text with TextRenderer. The horizontal part of TextAlign is mapped
 * onto format flags, and the text is always centred vertically. When Neon is true, the text is
 * drawn twice: first in the semi-transparent GlowColor, shifted one pixel right, then in ForeColor
 * in its normal place.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RIFT_Beta_Connected;

// Неоновая надпись: тусклая копия текста
// под основным создает ощущение тонкого свечения.
internal sealed class NeonLabel : Label
{
    public bool Neon = false;
    public Color GlowColor = Color.FromArgb(80, 135, 48, 57);

    public NeonLabel()
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                 ControlStyles.OptimizedDoubleBuffer, true);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Only the background comes from the base class; Label's own text painting is bypassed so
        // the text is not drawn twice.
        base.OnPaintBackground(e);
        if (string.IsNullOrEmpty(Text)) return;

        var align = TextAlign;
        TextFormatFlags flags = TextFormatFlags.VerticalCenter |
                                TextFormatFlags.WordBreak |
                                TextFormatFlags.NoPadding;
        // Any alignment that is not centre or right, including every left variant, falls through
        // to Left.
        if (align == ContentAlignment.MiddleCenter || align == ContentAlignment.TopCenter || align == ContentAlignment.BottomCenter)
            flags |= TextFormatFlags.HorizontalCenter;
        else if (align == ContentAlignment.MiddleRight || align == ContentAlignment.TopRight || align == ContentAlignment.BottomRight)
            flags |= TextFormatFlags.Right;
        else
            flags |= TextFormatFlags.Left;

        if (!Neon)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, flags);
            return;
        }

        var r = ClientRectangle;
        // One-pixel horizontal bleed: the title reads as a small luminous
        // hairline, not doubled text.
        var halo = new Rectangle(r.X + 1, r.Y, r.Width, r.Height);
        // The glow is drawn first so the main text covers most of it, leaving only the shifted
        // edge visible.
        TextRenderer.DrawText(e.Graphics, Text, Font, halo, GlowColor, flags);
        // Основной текст поверх
        TextRenderer.DrawText(e.Graphics, Text, Font, r, ForeColor, flags);
    }
}
