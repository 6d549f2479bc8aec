/*
 * Shows a borderless, rounded window that lists the given colours as clickable tiles, five to a
 * row. Clicking a tile, its swatch or its label stores that tile's colour in SelectedColor, sets
 * DialogResult to OK and closes the window. The close button sets Cancel instead, and
 * SelectedColor then still holds the colour passed in. The tile whose colour matches SelectedColor
 * by ARGB gets a thicker border in the accent colour. The window shape is clipped to a rounded
 * rectangle, which is rebuilt on every resize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RIFT_Beta_Connected;

// A compact, custom-drawn colour chooser: a five-column grid of large visual
// swatches with labels inside a rounded borderless window.
internal sealed class ColorPalettePicker : Form
{
    /// <summary>
    /// The accent colour, used for the 2-pixel border of the active tile.
    /// </summary>
    private readonly Color outline;

    public Color SelectedColor { get; private set; }

    public ColorPalettePicker(string title, string[] names, Color[] colors, Color selected, Color accent)
    {
        // Set before any tile exists, so a cancelled dialog reports the colour passed in.
        SelectedColor = selected;
        outline = accent;

        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.CenterParent;
        ShowInTaskbar = false;
        ClientSize = new Size(510, 310);
        BackColor = Color.FromArgb(17, 18, 23);
        DoubleBuffered = true;
        SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
        // The region depends on Width and Height, so it must be rebuilt on each resize; the direct
        // call that follows covers the initial size.
        Resize += (_, __) => UpdateWindowRegion();
        UpdateWindowRegion();

        var heading = new Label
        {
            Text = title,
            Location = new Point(22, 17),
            Size = new Size(430, 30),
            ForeColor = Color.FromArgb(239, 239, 243),
            BackColor = Color.Transparent,
            Font = new Font("Segoe UI", 15F, FontStyle.Bold)
        };
        Controls.Add(heading);

        var hint = new Label
        {
            Text = "Выбери один из 10 цветов",
            Location = new Point(24, 49),
            Size = new Size(400, 20),
            ForeColor = Color.FromArgb(151, 154, 163),
            BackColor = Color.Transparent,
            Font = new Font("Segoe UI", 9.5F)
        };
        Controls.Add(hint);

        var close = new Button
        {
            Text = "×",
            Location = new Point(466, 15),
            Size = new Size(28, 28),
            FlatStyle = FlatStyle.Flat,
            BackColor = BackColor,
            ForeColor = Color.FromArgb(178, 180, 188),
            Font = new Font("Segoe UI", 15F),
            Cursor = Cursors.Hand
        };
        close.FlatAppearance.BorderSize = 0;
        close.Click += (_, __) => { DialogResult = DialogResult.Cancel; Close(); };
        Controls.Add(close);

        for (int index = 0; index < colors.Length; index++)
        {
            // Example: index 7 gives column 2 and row 1, so x = 22 + 2*94 = 210 and y = 84 + 87 =
            // 171. The last column ends at 398 + 84 = 482, which fits inside the 510-pixel width.
            int column = index % 5;
            int row = index / 5;
            int x = 22 + column * 94;
            int y = 84 + row * 87;

            var tile = new Panel
            {
                Location = new Point(x, y),
                Size = new Size(84, 76),
                BackColor = Color.FromArgb(27, 28, 34),
                Cursor = Cursors.Hand,
                Tag = colors[index]
            };
            // Colours are compared through ToArgb because Color equality also tells named colours
            // apart from ARGB-built ones with the same components.
            bool isSelected = colors[index].ToArgb() == selected.ToArgb();

            tile.Paint += (_, e) =>
            {
                // The tile's colour is read from Tag and SelectedColor is read at paint time, so
                // the highlight follows the current selection.
                bool active = ((Color)tile.Tag).ToArgb() == SelectedColor.ToArgb();
                using var pen = new Pen(active ? outline : Color.FromArgb(47, 49, 57), active ? 2F : 1F);
                e.Graphics.DrawRectangle(pen, 0, 0, tile.Width - 1, tile.Height - 1);
            };

            var swatch = new Panel
            {
                Location = new Point(9, 8),
                Size = new Size(66, 34),
                BackColor = colors[index],
                Cursor = Cursors.Hand
            };
            var name = new Label
            {
                Text = names[index],
                Location = new Point(3, 47),
                Size = new Size(78, 22),
                ForeColor = Color.FromArgb(223, 224, 229),
                BackColor = Color.Transparent,
                Font = new Font("Segoe UI", 8F),
                TextAlign = ContentAlignment.MiddleCenter,
                Cursor = Cursors.Hand
            };

            // One handler is shared by the tile and its two children, because a click on a child
            // control does not raise the tile's Click.
            EventHandler pick = (_, __) =>
            {
                SelectedColor = (Color)tile.Tag;
                DialogResult = DialogResult.OK;
                Close();
            };
            tile.Click += pick; swatch.Click += pick; name.Click += pick;
            tile.Controls.Add(swatch);
            tile.Controls.Add(name);
            Controls.Add(tile);
            if (isSelected) tile.Invalidate();
        }

        var note = new Label
        {
            Text = "Цвет применится сразу и сохранится для следующих запусков.",
            Location = new Point(23, 269),
            Size = new Size(460, 22),
            ForeColor = Color.FromArgb(143, 146, 155),
            BackColor = Color.Transparent,
            Font = new Font("Segoe UI", 8.5F)
        };
        Controls.Add(note);
    }

    /// <summary>
    /// Builds a rounded rectangle with an 18-pixel corner radius from four quarter arcs. The -1
    /// keeps the right and bottom arcs inside the bounds; for a 510-pixel width the top-right arc
    /// starts at x = 510 - 36 - 1 = 473.
    /// </summary>
    private void UpdateWindowRegion()
    {
        // A temporarily invisible window can have zero size while layout runs.
        if (Width < 40 || Height < 40) return;
        using var path = new GraphicsPath();
        int radius = 18;
        int d = radius * 2;
        path.AddArc(0, 0, d, d, 180, 90);
        path.AddArc(Width - d - 1, 0, d, d, 270, 90);
        path.AddArc(Width - d - 1, Height - d - 1, d, d, 0, 90);
        path.AddArc(0, Height - d - 1, d, d, 90, 90);
        path.CloseFigure();
        // Assigning Region clips both painting and mouse hit-testing to the rounded shape.
        Region = new Region(path);
    }
}
