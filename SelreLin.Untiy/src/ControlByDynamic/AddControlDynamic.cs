/*
 * Creates one styled Button per entry and appends it to a WrapPanel, with a fixed 105 by 40 size,
 * a margin of 10 and a shared click handler. The entries come either from the list
 * IOUtils.ReadFileToCreateControl returns for a path or from one column of a DataTable. It also
 * searches a visual tree for descendants of a given element type.
 */
using SelreLin.Untiy.UtilsExt;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace SelreLin.Untiy.ControlByDynamic
{
    /// <summary>
    /// 动态添加控件类
    /// </summary>
    public class AddControlDynamic
    {
        /// <summary>
        /// 动态添加按钮控件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="color">按钮字体颜色</param>
        /// <param name="panel"></param>
        /// <param name="click_handler"></param>
        public static void AddControl(string path, Color color, WrapPanel panel, RoutedEventHandler click_handler, Style style)
        {
            var list = IOUtils.ReadFileToCreateControl(path);
            int len = list.Count;

            foreach (var res in list)
            {
                Button btn = new Button() { Content = res };
                btn.Style = style;

                // Every button gets the same handler, so the handler tells them apart through its
                // sender, the clicked Button, and that button's Content.
                btn.Click += click_handler;
                btn.Width = 105;
                btn.Height = 40;

                btn.Margin = new Thickness(10);

                panel.Children.Add(btn);
            }
        }

        public static void AddControl(DataTable dt, string kind, Color color, WrapPanel panel, RoutedEventHandler click_handler, Style style)
        {
            int len = dt.Rows.Count;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The cell in column kind becomes the content; a column name the table lacks makes
                // the indexer throw ArgumentException.
                Button btn = new Button() { Content = dt.Rows[i][kind] };
                btn.Style = style;
                btn.Click += click_handler;
                btn.Width = 105;
                btn.Height = 40;

                btn.Margin = new Thickness(10);
                panel.Children.Add(btn);
            }


        }

        /// <summary>
        /// Recursively collects every descendant of type T with this name, at every level; an
        /// empty name matches any T.
        /// </summary>
        public static List<T> GetChildObjects<T>(DependencyObject obj, string name) where T : FrameworkElement
        {
            DependencyObject child = null;
            List<T> childList = new List<T>();


            // With zero children the loop body never runs, which ends the recursion at leaf
            // elements.
            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                if (child is T && (((T)child).Name == name || string.IsNullOrEmpty(name)))
                {
                    childList.Add((T)child);
                }
                // Recursion also enters matched children, so results come depth-first: each match
                // comes before its own descendants, and siblings follow child index order.
                childList.AddRange(GetChildObjects<T>(child, name));

            }
            return childList;
        }
    }
}
