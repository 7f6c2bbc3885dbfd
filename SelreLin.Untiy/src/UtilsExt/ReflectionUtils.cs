/*
 * Adds an amount to an int property found by name on an object, logging instead of throwing when
 * the object is null or the property is missing or not an int.
 */
using System;
using System.Reflection;
using System.Windows;

namespace SelreLin.Untiy.UtilsExt
{

    public class ReflectionUtils
    {
        public static void SetValue(object o,string msg,int value)
        {
            try
            {
                Type t = o.GetType();
                PropertyInfo prop = t.GetProperty(msg);
                prop.SetValue(o, (int)prop.GetValue(o) + value, null);
            }
            catch (Exception ex)
            {
                LogExt.Log.Error(MatchException.GetError(ex));
            }

        }

    }
}
