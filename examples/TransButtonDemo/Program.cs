/*
 * Runs a demo form with three 80x80 buttons over a two-color background: one whose clicks are
 * counted in the form title, one disabled, and one built without images. Circle makes the state
 * images and FourStates places them in a button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TransButtonDemo
{
    static class Program
    {
        /// <summary>
        /// Рисуем круг заданного цвета на прозрачной картинке
        /// </summary>
        static Bitmap Circle(Color color)
        {
            // A new Bitmap starts fully transparent, so only the circle is opaque; the 79 bound
            // keeps the ellipse edge inside the 80-pixel image.
            var bit = new Bitmap(80, 80);
            using (var g = Graphics.FromImage(bit))
                g.FillEllipse(new SolidBrush(color), 0, 0, 79, 79);
            return bit;
        }

        static TransButton.TransButton FourStates(int x)
        {
            return new TransButton.TransButton(Circle(Color.RoyalBlue), Circle(Color.Orange), Circle(Color.Gray), Circle(Color.Red))
            {
                Bounds = new Rectangle(x, 30, 80, 80)
            };
        }

        [STAThread]
        static void Main()
        {
            var form = new Form { Text = "TransButton", ClientSize = new Size(340, 140), BackColor = Color.SeaGreen };
            //Фон из двух цветов, чтобы было видно что под кнопками
            form.Paint += (s, e) => e.Graphics.FillRectangle(Brushes.Khaki, 0, 0, form.ClientSize.Width, 70);

            var clicks = 0;
            var live = FourStates(20);
            // The prefix increment makes the first click show 1.
            live.Click += (s, e) => form.Text = "Нажатий: " + ++clicks;
            var disabled = FourStates(130);
            disabled.Enabled = false;
            //Без картинок кнопка рисует зеленый тестовый квадрат
            var test = new TransButton.TransButton { Bounds = new Rectangle(240, 30, 80, 80) };

            form.Controls.AddRange(new Control[] { live, disabled, test });
            Application.Run(form);
        }
    }
}
