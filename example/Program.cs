/*
 * Builds a dark window holding a glowing title and a hover label, then runs it as the
 * application's main form. Each click on the label opens a new modal colour picker seeded with the
 * title's current colour. The picked colour is copied onto the title only when the dialog returns
 * OK. Application.Run blocks until the window closes, after which the using declaration disposes
 * the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RIFT_Beta_Connected;

// A short host for the library: a window with a glowing title and a hover
// label that opens the colour picker and recolours the title.
internal static class Program
{
    [STAThread]
    private static void Main()
    {
        // The names and colours are parallel arrays of ten entries each, so the name at index i
        // labels the colour at index i; keep both in the same order and length.
        string[] names = { "Красный", "Оранжевый", "Жёлтый", "Зелёный", "Бирюзовый", "Голубой", "Синий", "Фиолетовый", "Розовый", "Белый" };
        Color[] colors =
        {
            Color.FromArgb(230, 72, 86), Color.FromArgb(240, 146, 60), Color.FromArgb(238, 210, 80),
            Color.FromArgb(86, 200, 110), Color.FromArgb(60, 200, 180), Color.FromArgb(90, 180, 240),
            Color.FromArgb(70, 100, 230), Color.FromArgb(150, 100, 230), Color.FromArgb(230, 110, 190),
            Color.FromArgb(239, 239, 243)
        };

        using var window = new Form
        {
            Text = "RIFT Beta",
            StartPosition = FormStartPosition.CenterScreen,
            ClientSize = new Size(560, 360),
            BackColor = Color.FromArgb(17, 18, 23)
        };
        var title = new NeonLabel
        {
            Text = "RIFT Beta Connected",
            Neon = true,
            Location = new Point(30, 40),
            Size = new Size(500, 50),
            ForeColor = colors[0],
            TextAlign = ContentAlignment.MiddleCenter,
            Font = new Font("Segoe UI", 22F, FontStyle.Bold)
        };
        var choose = new HoverScaleLabel
        {
            Text = "Выбрать цвет",
            Location = new Point(220, 160),
            Size = new Size(160, 40),
            ForeColor = Color.FromArgb(223, 224, 229),
            Font = new Font("Segoe UI", 13F)
        };
        choose.Click += (_, __) =>
        {
            // The title colour is passed twice: once as the initially selected colour and once as
            // the outline accent. Each picker is created per click and disposed when the handler
            // returns.
            using var picker = new ColorPalettePicker("Цвет заголовка", names, colors, title.ForeColor, title.ForeColor);
            // Cancelling or closing the dialog leaves the title unchanged.
            if (picker.ShowDialog(window) == DialogResult.OK) title.ForeColor = picker.SelectedColor;
        };
        window.Controls.Add(title);
        window.Controls.Add(choose);
        Application.Run(window);
    }
}
