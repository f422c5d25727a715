/*
 * Copies values by reflection from each public property of the source to a writable property of
 * the same name and exact type on the target. The target is filled in place and returned.
 */
using System.Reflection;

namespace Solredex.CC.DigitalHelper
{
    /// <summary>
    /// 通用对象帮助
    /// </summary>
    public static class Generic
    {
        /// <summary>
        /// 把 source 的公共属性复制到 vo 中同名、同类型、可写的属性；source 为 null 时返回 null
        /// </summary>
        public static object copyObject2Vo(object source, object vo)
        {
            if (source == null)
            {
                return null;
            }
            foreach (PropertyInfo property in source.GetType().GetProperties())
            {
                PropertyInfo target = vo.GetType().GetProperty(property.Name);
                // The type must be identical, so a long source will not fill a long? target.
                // Reference values are assigned as they are, not cloned.
                if (target != null && target.CanWrite && target.PropertyType == property.PropertyType)
                {
                    target.SetValue(vo, property.GetValue(source, null), null);
                }
            }
            return vo;
        }
    }
}
