using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace TransButton
{
    /// <summary>
    /// Panel that stretches one of four bitmaps over its client area by state. Normal and over
    /// images are required; down and disable images are optional.
    /// </summary>
    public class TransButton : Panel
    {

        private bool _isOver;
        private bool _isDown;

        public TransButton()
        {
            // Skips background painting, so together with the transparent style the parent's
            // pixels show where the bitmaps are transparent.
            SetStyle(ControlStyles.Opaque, true);
        }


        public TransButton(Bitmap initNormalBit, Bitmap initOverBit) : this()
        {
            NormalBitmap = initNormalBit;
            OverBitmap = initOverBit;
		}

		public TransButton(Bitmap initNormalBit, Bitmap initOverBit, Bitmap initDisableBit, Bitmap initDownBit) :
            this(initNormalBit, initOverBit)
        {
			NormalBitmap = initNormalBit;
			OverBitmap = initOverBit;
			DownBitmap = initDownBit;
			DisableBitmap = initDisableBit;
		}
		/// <summary>
		/// Сетим вид для нормального состояния
		/// </summary>
		[Category("Appearance")]
		[Description("Установите изображение для отрисовки в положение когда курсора нет над кнопкой.")]
        public Bitmap NormalBitmap { get; set; }
		/// <summary>
		/// Сетим вид для состояни когда курсор над контролом
		/// </summary>
		[Category("Appearance")]
		[Description("Установите изображение для отрисовки в положение когда курсор над кнопкой.")]
        public Bitmap OverBitmap { get; set; }
		/// <summary>
		/// Сетим вид для состояния когда контрол отключен
		/// </summary>
		[Category("Appearance")]
		[Description("Установите изображение для отрисовки в положение когда кнопка отключена.")]
        public Bitmap DisableBitmap { get; set; }
		/// <summary>
		/// Сетим вид для состояния когда контрол нажат
		/// </summary>
		[Category("Appearance")]
		[Description("Установите изображение для отрисовки в положение когда кнопка нажата.")]
        public Bitmap DownBitmap { get; set; }

        protected override CreateParams CreateParams
        {
			//Добавляем специальный стиль WS_EX_TRANSPARENT = 0x00000020
            get
            {
                var cp = base.CreateParams;
                // The window is painted after the windows beneath it, so their content is already
                // there when the bitmaps are drawn.
                cp.ExStyle |= 0x00000020;
                return cp;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
			//Если не задана нормальная картинка или картинка наведения, то в качестве тестового рендеринга выводим полупрозрачный зеленый квадрат
            if (NormalBitmap == null || OverBitmap == null)
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(100, Color.Green)), ClientRectangle);
                return;
            }
			//Если контрол доступен, то выводим тот вид который соответствует его состоянию
            if (Enabled)
            {
                //Если мышка находится над кнопкой и кнопка нажата
                if (_isOver && _isDown)
                {
                    g.DrawImage(DownBitmap, ClientRectangle);
                }
                //Если кнопка загружена и мышка находится над кнопкой
                else if (_isOver)
                {
                    g.DrawImage(OverBitmap, ClientRectangle);
                }
				//Если контрл нормальный 
                else
                {
                    g.DrawImage(NormalBitmap, ClientRectangle);
                }
            }
            else
            {
				//Контрол не доступен
                if (DisableBitmap != null)
                {
                    // With no disable image, nothing is drawn.
                    g.DrawImage(DisableBitmap, ClientRectangle);
                }
            }

        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // The pressed state is tracked only when a down image exists; otherwise the over image
            // stays shown.
            if (DownBitmap != null)
            {
                _isDown = true;
                Invalidate();
            }
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (DownBitmap != null)
            {
                _isDown = false;
                Invalidate();
            }
            base.OnMouseUp(mevent);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _isOver = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

		/// <summary>
		/// Определяем стоит мышка над кнопкой или нет
		/// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // While a button is held, moves keep arriving outside the bounds, so the position is
            // checked here instead of relying on MouseLeave alone.
            if (!ClientRectangle.Contains(e.X, e.Y))
            {
                // Invalidate only on a change of state, not on every move.
                if (_isOver)
                {
                    _isOver = false;
                    Invalidate();
                }
            }
            else if (!_isOver)
            {
                _isOver = true;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMove(EventArgs e)
        {
            // The control draws no background of its own, so the parent and its children repaint
            // the area under the new bounds.
            if (Parent != null)
                Parent.Invalidate(Bounds, true);
        }
    }
}
