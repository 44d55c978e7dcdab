/*
 * Attached properties that compare two values set on the same element and publish the result in a
 * third. NewValue and OldValue share one change callback, so changing either one recomputes Equal
 * from the current pair; Equal stays null until one of them first changes.
 */
using System.Windows;

namespace TMS.Client.Ext
{
    public class Compare : DependencyObject
    {
        public static readonly DependencyProperty NewValueProperty
            = DependencyProperty.RegisterAttached(
                "NewValue",
                typeof(object),
                typeof(Compare),
                new FrameworkPropertyMetadata(
                    new PropertyChangedCallback(OnValueChanged))
                );

        public static readonly DependencyProperty OldValueProperty
            = DependencyProperty.RegisterAttached(
                "OldValue",
                typeof(object),
                typeof(Compare),
                new FrameworkPropertyMetadata(
                    new PropertyChangedCallback(OnValueChanged))
                );

        /// <summary>
        /// Nothing stops a caller setting it, but the next change to NewValue or OldValue
        /// overwrites it.
        /// </summary>
        public static readonly DependencyProperty EqualProperty
            = DependencyProperty.RegisterAttached(
                "Equal",
                typeof(bool?),
                typeof(Compare), new PropertyMetadata(null)
                );

        public static object GetNewValue(DependencyObject obj)
        {
            return obj.GetValue(NewValueProperty);
        }

        public static void SetNewValue(DependencyObject obj, object value)
        {
            obj.SetValue(NewValueProperty, value);
        }

        public static object GetOldValue(DependencyObject obj)
        {
            return obj.GetValue(OldValueProperty);
        }

        public static void SetOldValue(DependencyObject obj, object value)
        {
            obj.SetValue(OldValueProperty, value);
        }

        public static bool? GetEqual(DependencyObject obj)
        {
            return (bool?)obj.GetValue(EqualProperty);
        }

        public static void SetEqual(DependencyObject obj, bool? value)
        {
            obj.SetValue(EqualProperty, value);
        }

        private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Equals is called on the new value with the old one as argument, so the new value's
            // type decides; for example NewValue 5 (int) and OldValue 5L (long) give false because
            // int.Equals(object) rejects a boxed long.
            dynamic newV = GetNewValue(obj);
            object old = GetOldValue(obj);

            // Two nulls count as equal; exactly one null counts as unequal without calling Equals,
            // which would throw on a null new value.
            if (newV == null && old == null)
            {
                SetEqual(obj, true);
            }
            else if (newV != null && old != null && newV.Equals(old))
            {
                SetEqual(obj, true);
            }
            else
            {
                SetEqual(obj, false);
            }
        }
    }
}
