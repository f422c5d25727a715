/*
 * Makes a four-character code and renders it into the Image given at construction. GetCode picks
 * the characters and draws a white background, four random gray lines and the centered text into a
 * DrawingVisual. It then rasterizes the visual and replaces the Image's Source. Code keeps the
 * last value until the next call.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Solredex.CC.DigitalHelper
{
    /// <summary>
    /// 验证码：生成并画到图片上
    /// </summary>
    public class RandomCode
    {
        /// <summary>
        /// 24 letters plus 8 digits make 32 characters, so four picks give 32^4 = 1,048,576
        /// possible codes. I, O, 0 and 1 are not included.
        /// </summary>
        private const string Chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        private Image m_Image;
        private Random m_Random = new Random();

        public RandomCode(Image image)
        {
            this.m_Image = image;
        }

        /// <summary>
        /// 当前验证码
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// 生成新的验证码，画到图片上并返回
        /// </summary>
        public string GetCode()
        {
            char[] code = new char[4];
            for (int i = 0; i < code.Length; i++)
            {
                code[i] = Chars[this.m_Random.Next(Chars.Length)];
            }
            this.Code = new string(code);

            // These are the Image's set Width and Height, not its laid-out size, so both must have
            // explicit values before GetCode. For example, 100 by 40 gives a 100×40 bitmap and a
            // font size of 28.
            int width = (int)this.m_Image.Width;
            int height = (int)this.m_Image.Height;
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                context.DrawRectangle(Brushes.White, null, new Rect(0, 0, width, height));
                Pen pen = new Pen(Brushes.Gray, 1);
                for (int i = 0; i < 4; i++)
                {
                    context.DrawLine(pen, new Point(this.m_Random.Next(width), this.m_Random.Next(height)), new Point(this.m_Random.Next(width), this.m_Random.Next(height)));
                }
                FormattedText text = new FormattedText(this.Code, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Arial"), height * 0.7, Brushes.Black, 1.0);
                // Centering halves the leftover space: with width 100 and text 70 wide, x = 15.
                context.DrawText(text, new Point((width - text.Width) / 2, (height - text.Height) / 2));
            }
            // 96 DPI maps one pixel to one device-independent unit, so the bitmap matches the
            // drawing's coordinates.
            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            this.m_Image.Source = bitmap;
            return this.Code;
        }
    }
}
