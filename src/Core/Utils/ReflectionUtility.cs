/*
 * Gives the name of the property a lambda such as () => this.IsLoading reads, so callers can pass
 * property names without string literals.
 */
using System;
using System.Linq.Expressions;

namespace Evvinor.Plugin.MusicStore.Core.Utils
{
    public static class ReflectionUtility
    {
        public static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            var memberExpression = propertyExpression.Body as MemberExpression;
            if (memberExpression == null)
            {
                throw new ArgumentException("The expression does not read a property.", "propertyExpression");
            }

            return memberExpression.Member.Name;
        }
    }
}
