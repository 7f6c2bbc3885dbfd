using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace SelreLin.Untiy.UtilsExt
{
    public class FindControl
    {

        /// <summary>
        /// 递归查询子控件
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                // Depth-first, pre-order: a match is yielded before its own descendants are
                // searched.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                        yield return (T)child;
                    // The recursive iterator also descends into matched children, so nested
                    // matches of T are all returned.
                    foreach (T childOfChild in FindVisualChildren<T>(child))
                        yield return childOfChild;
                }
            }
        }

        /// <summary>
        /// 查找特定名字的子控件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        /// <param name="childName"></param>
        /// <returns></returns>
        public static T FindChild<T>(DependencyObject parent, string childName)
           where T : DependencyObject
        {
            // Confirm parent and childName are valid.   
            if (parent == null) return null;

            T foundChild = null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                // If the child is not of the request child type child  
                T childType = child as T;
                // Non-T children are only searched through; a T child is checked by name before
                // its subtree.
                if (childType == null)
                {
                    // recursively drill down the tree  
                    foundChild = FindChild<T>(child, childName);

                    // If the child is found, break so we do not overwrite the found child.   
                    if (foundChild != null) break;
                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    // A T that is not a FrameworkElement has no Name, so the search continues
                    // beneath it.
                    var frameworkElement = child as FrameworkElement;
                    // If the child's name is set for search  
                    if (frameworkElement != null && frameworkElement.Name == childName)
                    {
                        // if the child's name is of the request name  
                        foundChild = (T)child;
                        break;
                    }
                    else
                    {
                        // recursively drill down the tree  
                        foundChild = FindChild<T>(child, childName);

                        // If the child is found, break so we do not overwrite the found child.   
                        if (foundChild != null) break;
                    }
                }
                else
                {
                    // child element found.  
                    foundChild = (T)child;
                    break;
                }
            }

            // Null when nothing matches or when parent is null.
            return foundChild;
        }


    }
}
