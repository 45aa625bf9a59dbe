/*
 * Checks how TransButton draws by calling its mouse handlers directly and reading the center pixel
 * of the button rendered over white. Each state bitmap is a distinct solid color, so that pixel
 * shows which image was drawn. White means nothing was drawn, and a pale green means the fallback
 * square. Probe exposes the protected handlers and the rendering step, and Four builds the usual
 * four-image button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace TransButton.Tests
{
    public class TransButtonTests
    {
        static readonly Bitmap Normal = Fill(Color.Red), Over = Fill(Color.Lime), Disable = Fill(Color.Gray), Down = Fill(Color.Blue);

        static Bitmap Fill(Color color)
        {
            var bit = new Bitmap(20, 20);
            using (var g = Graphics.FromImage(bit))
                g.Clear(color);
            return bit;
        }

        /// <summary>
        /// Кнопка на форме, с доступом к защищенным обработчикам мыши
        /// </summary>
        class Probe : TransButton
        {
            public Probe() { }
            public Probe(Bitmap n, Bitmap o) : base(n, o) { }
            public Probe(Bitmap n, Bitmap o, Bitmap d, Bitmap dn) : base(n, o, d, dn) { }

            public Probe On()
            {
                Size = new Size(20, 20);
                // Sizes the control to match the 20x20 bitmaps, so (10,10) is its center and x =
                // 30 lies outside it, then gives it a parent form.
                new Form().Controls.Add(this);
                return this;
            }

            /// <summary>
            /// Only x varies; y stays at 10, inside the button.
            /// </summary>
            public void MoveTo(int x) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, 10, 0)); }
            public void Down() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0)); }
            public void Up() { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0)); }
            public void Out() { OnMouseLeave(EventArgs.Empty); }

            /// <summary>
            /// Цвет в центре кнопки, нарисованной поверх белого фона
            /// </summary>
            public Color Shown()
            {
                var bit = Fill(Color.White);
                // Transparent parts keep the white fill, which the disabled-without-image test
                // relies on.
                DrawToBitmap(bit, ClientRectangle);
                return bit.GetPixel(10, 10);
            }
        }

        static Probe Four() { return new Probe(Normal, Over, Disable, Down).On(); }

        [Fact]
        public void AtRestDrawsNormal()
        {
            // Colors are compared through ToArgb because a pixel read back does not equal a named
            // color such as Color.Red under Color equality.
            Assert.Equal(Color.Red.ToArgb(), Four().Shown().ToArgb());
        }

        [Fact]
        public void PointerOverDrawsOverUntilItLeaves()
        {
            var b = Four();
            b.MoveTo(10);
            Assert.Equal(Color.Lime.ToArgb(), b.Shown().ToArgb());
            b.Out();
            Assert.Equal(Color.Red.ToArgb(), b.Shown().ToArgb());
            b.MoveTo(10);
            // Moving to x = 30, outside the 20-pixel width, must drop the hover state even without
            // a leave event.
            b.MoveTo(30);
            Assert.Equal(Color.Red.ToArgb(), b.Shown().ToArgb());
        }

        [Fact]
        public void PressDrawsDownOnlyWithDownBitmap()
        {
            var b = Four();
            b.MoveTo(10);
            b.Down();
            Assert.Equal(Color.Blue.ToArgb(), b.Shown().ToArgb());
            b.Up();
            Assert.Equal(Color.Lime.ToArgb(), b.Shown().ToArgb());
            b.Down();
            // Dragging out while the button is held shows Normal, not Down or Over.
            b.MoveTo(30);
            Assert.Equal(Color.Red.ToArgb(), b.Shown().ToArgb());

            var two = new Probe(Normal, Over).On();
            two.MoveTo(10);
            two.Down();
            // Without a down image, a pressed button keeps showing Over.
            Assert.Equal(Color.Lime.ToArgb(), two.Shown().ToArgb());
        }

        [Fact]
        public void DisabledDrawsDisableOrNothing()
        {
            var b = Four();
            b.Enabled = false;
            Assert.Equal(Color.Gray.ToArgb(), b.Shown().ToArgb());

            var two = new Probe(Normal, Over).On();
            two.Enabled = false;
            Assert.Equal(Color.White.ToArgb(), two.Shown().ToArgb());
        }

        [Fact]
        public void WithoutNormalOrOverDrawsTranslucentGreen()
        {
            foreach (var b in new[] { new Probe().On(), new Probe(Normal, null).On() })
            {
                var c = b.Shown();
                // Opaque green over white would give R = B = 0, so equal R and B above zero mean a
                // translucent green blended with the white.
                Assert.True(c.G > c.R && c.R == c.B && c.R > 0, c.ToString());
            }
        }
    }
}
