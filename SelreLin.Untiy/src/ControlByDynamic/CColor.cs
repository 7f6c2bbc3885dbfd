/*
 * Builds WPF LinearGradientBrush objects for controls made at runtime, and each call returns a new
 * brush, so a caller can change or animate one brush without touching the brushes handed to other
 * callers. Most of the brushes run top to bottom; the ones with a single stop paint one flat
 * colour.
 */
using System.Windows;
using System.Windows.Media;

namespace SelreLin.Untiy.ControlByDynamic
{
    /// <summary>
    /// 颜色类
    /// </summary>
    public class CColor
    {
        /// <summary>
        /// 红色线性渐变刷
        /// </summary>
        /// <returns></returns>
        public static LinearGradientBrush RedLinearGradientBrush()
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            // Start and end points are relative to the element's bounding box, the default mapping
            // mode. An x of 0.5 at both ends keeps the gradient vertical, and it stretches to
            // whatever height the element has.
            linearGradientBrush.StartPoint = new Point(0.5, 0);
            linearGradientBrush.EndPoint = new Point(0.5, 1);
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0xFD, 0x14, 0x14), 0.0));
            // The last stop is at 0.6, not 1.0, so the blend covers only the upper 60% of the
            // height. Past the last stop the default Pad spread repeats its colour, so on a 100 px
            // tall element rows 60 to 100 are solid.
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0x87, 0x00, 0x00), 0.6));
            return linearGradientBrush;
        }

        /// <summary>
        /// 黄色绿线性渐变刷
        /// </summary>
        /// <returns></returns>
        public static LinearGradientBrush YellowGreenLinearGradientBrush()
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            linearGradientBrush.StartPoint = new Point(0.5, 0);
            linearGradientBrush.EndPoint = new Point(0.5, 1);
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0xff, 0xff, 0x00), 0.0));
            // Both stops hold the same colour, so despite the vertical setup this brush paints one
            // uniform colour. Changing either stop alone turns it into a real gradient.
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromRgb(0xff, 0xff, 0x00), 0.6));
            return linearGradientBrush;
        }

        /// <summary>
        /// 灰色线性渐变刷
        /// </summary>
        /// <returns></returns>
        public static LinearGradientBrush Gray3DLinearGradientBrush()
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            linearGradientBrush.StartPoint = new Point(0.5, 0);
            linearGradientBrush.EndPoint = new Point(0.5, 1);
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0x95, 0x95, 0x95), 0.0));
            // This follows the same 0.6 layout as the red brush, with the lighter stop (0x95 per
            // channel) at the top and the darker one (0x62) at 60%.
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0x62, 0x62, 0x62), 0.6));
            return linearGradientBrush;
        }

        /// <summary>
        /// 黑色线性渐变刷
        /// </summary>
        /// <returns></returns>
        public static LinearGradientBrush BlackLinearGradientBrush()
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            linearGradientBrush.StartPoint = new Point(0.5, 0);
            linearGradientBrush.EndPoint = new Point(0.5, 1);
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0x10, 0x09, 0x04), 0.0));
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0x0D, 0x0E, 0x0F), 0.6));
            return linearGradientBrush;
        }

        /// <summary>
        /// 蓝色线性渐变刷
        /// </summary>
        /// <returns></returns>
        public static LinearGradientBrush ABlueLinearGradientBrush()
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            // With one stop and default start and end points, this paints a single solid colour,
            // the same one used by the first numbered blue brush.
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0x1B, 0x7A, 0xF5), 0.0));
            return linearGradientBrush;
        }

        /// <summary>
        /// 蓝色线性渐变刷1
        /// </summary>
        /// <returns></returns>
        public static LinearGradientBrush BlueLinearGradientBrush1()
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            // Without StartPoint and EndPoint the defaults run from (0,0) to (1,1), but a single
            // stop makes the direction irrelevant.
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0x1B, 0x7A, 0xF5), 0.0));
            return linearGradientBrush;
        }

        /// <summary>
        /// 蓝色线性渐变刷2
        /// </summary>
        /// <returns></returns>
        public static LinearGradientBrush BlueLinearGradientBrush2()
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            // This uses the same single-stop form as the first numbered blue brush, with a
            // different colour value.
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0x34, 0x88, 0xF6), 0.0));
            return linearGradientBrush;
        }

        /// <summary>
        /// 透明线性渐变刷
        /// </summary>
        /// <returns></returns>
        public static LinearGradientBrush TransParent()
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            // Colors.Transparent has alpha 0, so an element filled with this paints nothing
            // visible. Unlike a null brush, it still lets that area receive mouse hit tests.
            linearGradientBrush.GradientStops.Add(new GradientStop(Colors.Transparent, 0.0));
            return linearGradientBrush;
        }

        /// <summary>
        /// 白色线性渐变刷
        /// </summary>
        /// <returns></returns>
        public static LinearGradientBrush White3DLinearGradientBrush()
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            linearGradientBrush.StartPoint = new Point(0.5, 0);
            linearGradientBrush.EndPoint = new Point(0.5, 1);
            // Three stops at 0, 0.5 and 1.0 span the full height, so there is no padded band as in
            // the 0.6 brushes. The colour rises to full 0xFF at the middle and falls to 0xE0 at
            // the bottom.
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0xF1, 0xF1, 0xEF), 0.0));
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF), 0.5));
            linearGradientBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0xE0, 0xE0, 0xE0), 1.0));
            return linearGradientBrush;
        }
    }
}
