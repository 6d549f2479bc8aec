/*
 * Paints its own text and enlarges it by up to 5.5% around the control's centre while the mouse is
 * over it. Mouse enter and leave start an animation from the current HoverProgress toward 1 or 0,
 * so reversing midway continues from where it is without a jump. A 16 ms timer reads a stopwatch,
 * eases the elapsed fraction, and repaints until 760 ms have passed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RIFT_Beta_Connected;

// Static text that grows slightly while hovered, with a smooth eased animation.
internal sealed class HoverScaleLabel : Control
{
    private const int AnimationMs = 760;
    private readonly Timer timer = new() { Interval = 16 };
    private readonly Stopwatch clock = new();
    private float from;
    private float to;
    public float HoverProgress { get; private set; }

    public HoverScaleLabel()
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                 ControlStyles.SupportsTransparentBackColor |
                 ControlStyles.OptimizedDoubleBuffer, true);
        BackColor = Color.Transparent;
        Cursor = Cursors.Hand;
        timer.Tick += (_, __) =>
        {
            // The elapsed time as a fraction of the duration, clamped to 0..1.
            double progress = Math.Max(0d, Math.Min(1d, clock.Elapsed.TotalMilliseconds / AnimationMs));
            // The smootherstep curve 6t^5 - 15t^4 + 10t^3, which starts and ends with zero speed.
            // For example, progress 0.25 gives 0.015625 * 6.625, or about 0.104.
            double eased = progress * progress * progress * (progress * (progress * 6d - 15d) + 10d);
            // The duration is fixed regardless of distance, so a short hover reversed early still
            // takes 760 ms to settle.
            HoverProgress = (float)(from + (to - from) * eased);
            Invalidate();
            if (progress >= 1d) timer.Stop();
        };
    }

    protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); Animate(true); }
    protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); Animate(false); }

    private void Animate(bool entering)
    {
        from = HoverProgress;
        to = entering ? 1f : 0f;
        clock.Restart();
        timer.Start();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaintBackground(e);
        if (string.IsNullOrEmpty(Text)) return;
        e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
        // Slightly limited growth makes the hover feel precise rather than toy-like.
        float scale = 1f + 0.055f * HoverProgress;
        // Translate, scale, then translate back makes the scaling pivot on the centre; at full
        // hover the scale is 1.055.
        e.Graphics.TranslateTransform(Width / 2f, Height / 2f);
        e.Graphics.ScaleTransform(scale, scale);
        e.Graphics.TranslateTransform(-Width / 2f, -Height / 2f);
        using var format = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center };
        using var brush = new SolidBrush(ForeColor);
        e.Graphics.DrawString(Text, Font, brush, new RectangleF(0, 0, Width, Height), format);
    }

    protected override void Dispose(bool disposing)
    {
        // The timer belongs to this control and is released together with it.
        if (disposing) timer.Dispose();
        base.Dispose(disposing);
    }
}
