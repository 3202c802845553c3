/*
 * Raises property-change notifications by reading the property name from a lambda such as x =>
 * x.Name, so a rename in code also renames the notification.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Witness.Framework.Common.Extensions
{
    public static class NotifyPropertyChangedExtensions
    {
        public static void Notify<T, TValue>(this T instance, PropertyChangedEventHandler handler, Expression<Func<T, TValue>> selector) where T : INotifyPropertyChanged
        {
            // A selector whose body is not a direct member access returns silently without
            // notifying, for example a method call or a boxing conversion.
            if (!(selector.Body is MemberExpression memberExpression))
                return;

            handler.Invoke(instance, new PropertyChangedEventArgs(memberExpression.Member.Name));
        }

        public static void Notify<T, TValue>(this T instance, NotifyDelegate notifyDelegate, Expression<Func<T, TValue>> selector) where T : INotifyPropertyChanged
        {
            if (!(selector.Body is MemberExpression memberExpression))
                return;

            notifyDelegate.Invoke(memberExpression.Member.Name);
        }
    }
}
