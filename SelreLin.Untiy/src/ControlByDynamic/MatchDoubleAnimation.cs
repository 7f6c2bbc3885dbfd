using SelreLin.Untiy.LogExt;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SelreLin.Untiy.UtilsExt;
namespace SelreLin.Untiy.ControlByDynamic
{
    /// <summary>
    /// Helper that animates a label's scale around its centre.
    /// </summary>
    public class MatchDoubleAnimation
    {
        /// <summary>
        /// 双摇
        /// </summary>
        /// <param name="control">执行动画的标签</param>
        /// <param name="heightto"></param>
        /// <param name="widthto"></param>
        /// <param name="seconds"></param>
        /// <param name="autoReverse"></param>
        /// <returns></returns>
        public static int EnlargeDoubleAnimation(Label control ,
            int heightto, int widthto, double seconds, bool autoReverse)
        {
            // Returns 0 when the animation starts and -1 after logging any exception, so callers
            // check the code instead of catching.
            try
            {
                RotateTransform rotateTransform = new RotateTransform();
                ScaleTransform scaleTransform = new ScaleTransform();
                // Only the scale transform joins the group, so the angle animated on
                // rotateTransform never reaches the label.
                TransformGroup transformGroup = new TransformGroup();
                transformGroup.Children.Add(scaleTransform);
                // This replaces any RenderTransform already on the label.
                control.RenderTransform = transformGroup;
                // Scaling around the centre keeps the label centred as it grows.
                control.RenderTransformOrigin = new Point(0.5, 0.5);
                EasingFunctionBase easingFunctionBase = new PowerEase() { EasingMode = EasingMode.EaseInOut, Power = 2 };

                // 依次为
                // 配置高斜率减速
                // 实际放大大小
                // 过渡时间
                DoubleAnimation doubleAnimation1 = new DoubleAnimation()
                { From = 1.0, To = widthto / control.ActualWidth, EasingFunction = easingFunctionBase, Duration = new Duration(TimeSpan.FromSeconds(seconds)) };
                // The scale factors are target sizes relative to the laid-out size: for a 100 wide
                // label with widthto 120, ScaleX goes from 1 to 1.2.
                // ActualWidth and ActualHeight are used so a default NaN Width or Height still works.
                DoubleAnimation doubleAnimation2 = new DoubleAnimation()
                { From = 1.0, To = heightto / control.ActualHeight, EasingFunction = easingFunctionBase, Duration = new Duration(TimeSpan.FromSeconds(seconds)) };

                scaleTransform.BeginAnimation(ScaleTransform.ScaleXProperty, doubleAnimation1);
                // ScaleY follows the height animation, so heightto sets the vertical scale.
                scaleTransform.BeginAnimation(ScaleTransform.ScaleYProperty, doubleAnimation2);
                // This angle animation is on a transform that is not attached to the label.
                rotateTransform.BeginAnimation(RotateTransform.AngleProperty, doubleAnimation2);
                return 0;
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
                return -1;
            }
        }
    }
}
