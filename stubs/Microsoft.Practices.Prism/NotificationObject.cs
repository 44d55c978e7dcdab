// Stand-in for Prism 4's Microsoft.Practices.Prism.ViewModel.NotificationObject (not served by any registry):
// the base of the WPF client's view models, raising PropertyChanged by name or by property expression.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Microsoft.Practices.Prism.ViewModel
{
    [Serializable]
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void RaisePropertyChanged(params string[] propertyNames)
        {
            if (propertyNames == null) throw new ArgumentNullException("propertyNames");
            foreach (var name in propertyNames)
            {
                RaisePropertyChanged(name);
            }
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            RaisePropertyChanged(ExtractPropertyName(propertyExpression));
        }

        /// <summary>
        /// Prism's PropertySupport.ExtractPropertyName also throws when the property is static;
        /// this stub accepts a static property and returns its name.
        /// </summary>
        static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null) throw new ArgumentNullException("propertyExpression");
            var member = propertyExpression.Body as MemberExpression;
            var property = member == null ? null : member.Member as PropertyInfo;
            if (property == null)
            {
                throw new ArgumentException("The expression is not a property access.", "propertyExpression");
            }
            return property.Name;
        }
    }
}
