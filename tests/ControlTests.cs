/*
 * xUnit tests that drive the picker, hover label and neon label without user input. They raise
 * protected Control event methods through reflection, render controls with DrawToBitmap and
 * inspect pixels, and pump the message loop so timed animations can advance. Test parallelization
 * is disabled for the whole assembly, so these WinForms tests run one after another.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RIFT_Beta_Connected;

public sealed class ColorPalettePickerTests
{
    private static readonly Color[] Colors =
    {
        Color.Red, Color.Orange, Color.Yellow, Color.Lime, Color.Green,
        Color.Cyan, Color.Blue, Color.Purple, Color.Magenta, Color.Brown
    };
    private static readonly Color Accent = Color.FromArgb(255, 0, 200);

    /// <summary>
    /// Starts with Colors[2] selected, so tests can tell a new pick from the initial one; the names
    /// are the colours' own Name strings.
    /// </summary>
    private static ColorPalettePicker Picker() =>
        new("Цвет", Colors.Select(c => c.Name).ToArray(), Colors, Colors[2], Accent);

    /// <summary>
    /// Assumes that the tiles are the form's only Panel children, in palette order; the outline
    /// test checks the count.
    /// </summary>
    private static Panel[] Tiles(Form picker) => picker.Controls.OfType<Panel>().ToArray();

    /// <summary>
    /// Looks up a non-public instance method by name, such as OnClick, and calls it with
    /// EventArgs.Empty; a misspelt name makes GetMethod return null, so the Invoke call throws.
    /// </summary>
    internal static void Raise(Control control, string method) =>
        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(control, new object[] { EventArgs.Empty });

    /// <summary>
    /// A child of -1 clicks the tile itself; 0 and 1 click its first two child controls.
    /// </summary>
    [Theory]
    [InlineData(-1)]
    [InlineData(0)]
    [InlineData(1)]
    public void ClickOnTileSwatchOrNamePicksThatColour(int child)
    {
        using var picker = Picker();
        var tile = Tiles(picker)[7];
        Raise(child < 0 ? tile : tile.Controls[child], "OnClick");
        Assert.Equal(DialogResult.OK, picker.DialogResult);
        Assert.Equal(Colors[7], picker.SelectedColor);
    }

    [Fact]
    public void CloseButtonCancelsAndKeepsTheColour()
    {
        using var picker = Picker();
        // PerformClick does nothing unless the button can be selected, which requires the form to
        // be shown.
        picker.Show();
        picker.Controls.OfType<Button>().Single().PerformClick();
        Assert.Equal(DialogResult.Cancel, picker.DialogResult);
        Assert.Equal(Colors[2], picker.SelectedColor);
    }

    [Fact]
    public void OnlyTheSelectedTileIsOutlinedInTheAccent()
    {
        using var picker = Picker();
        var tiles = Tiles(picker);
        Assert.Equal(Colors.Length, tiles.Length);
        // Colors are compared by ToArgb because Color equality also compares names, so
        // Color.FromArgb values would not equal named colours.
        Assert.Equal(Accent.ToArgb(), Corner(tiles[2]).ToArgb());
        Assert.Equal(Color.FromArgb(47, 49, 57).ToArgb(), Corner(tiles[3]).ToArgb());
    }

    private static Color Corner(Panel tile)
    {
        using var bitmap = new Bitmap(tile.Width, tile.Height);
        tile.DrawToBitmap(bitmap, new Rectangle(0, 0, tile.Width, tile.Height));
        // The outline covers the tile's edge, so pixel (0,0) shows its colour.
        return bitmap.GetPixel(0, 0);
    }
}

public sealed class HoverScaleLabelTests
{
    [Fact]
    public void HoverGrowsToFullAndLeavingShrinksBack()
    {
        using var label = new HoverScaleLabel { Text = "Выбрать цвет", Size = new Size(200, 40) };
        ColorPalettePickerTests.Raise(label, "OnMouseEnter");
        Pump();
        Assert.Equal(1f, label.HoverProgress);
        ColorPalettePickerTests.Raise(label, "OnMouseLeave");
        Pump();
        Assert.Equal(0f, label.HoverProgress);
    }

    private static void Pump()
    {
        // Pumping runs for one second so the hover animation's timer can tick to its end; DoEvents
        // processes queued messages, and the 5 ms sleep avoids a busy spin.
        var end = DateTime.UtcNow.AddMilliseconds(1000);
        while (DateTime.UtcNow < end)
        {
            Application.DoEvents();
            Thread.Sleep(5);
        }
    }
}

public sealed class NeonLabelTests
{
    private static Bitmap Draw(NeonLabel label)
    {
        // On a white background with black text, only the red glow yields pixels where R exceeds G
        // by more than 60, while the text yields pixels with R below 100.
        label.BackColor = Color.White;
        label.ForeColor = Color.Black;
        label.GlowColor = Color.Red;
        label.Size = new Size(240, 40);
        var bitmap = new Bitmap(label.Width, label.Height);
        label.DrawToBitmap(bitmap, new Rectangle(0, 0, label.Width, label.Height));
        return bitmap;
    }

    private static Point[] Pixels(Bitmap bitmap, Func<Color, bool> match) =>
        (from x in Enumerable.Range(0, bitmap.Width)
         from y in Enumerable.Range(0, bitmap.Height)
         where match(bitmap.GetPixel(x, y))
         select new Point(x, y)).ToArray();

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void GlowIsDrawnOnlyWhenNeonIsOn(bool neon)
    {
        using var label = new NeonLabel { Text = "RIFT", Neon = neon };
        using var bitmap = Draw(label);
        Assert.Equal(neon, Pixels(bitmap, c => c.R - c.G > 60).Any());
        Assert.NotEmpty(Pixels(bitmap, c => c.R < 100));
    }

    [Fact]
    public void MiddleRightTextLiesInTheRightHalf()
    {
        using var label = new NeonLabel { Text = "RIFT", TextAlign = ContentAlignment.MiddleRight };
        using var bitmap = Draw(label);
        var ink = Pixels(bitmap, c => c.ToArgb() != Color.White.ToArgb());
        Assert.NotEmpty(ink);
        // Every pixel that differs from the white background lies right of x = 120, half of the
        // 240-pixel width.
        Assert.All(ink, p => Assert.True(p.X > label.Width / 2));
    }
}
