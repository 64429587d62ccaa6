/*
 * Base class that raises property-change notifications either by property name or through a lambda
 * that selects the property.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Core.Infrastructure.ModelBase {
	public class NotificationObject : INotifyPropertyChanged {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void FirePropertyChanged(string propertyname) {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyname));
        }

        public void RaisePropertyChanged<TValue>(Expression<Func<TValue>> propertySelector) {
            if (PropertyChanged != null) {
                // For () => Name the body is a MemberExpression and "Name" is raised; any other
                // body shape raises nothing.
                var memberExpression = (propertySelector.Body as MemberExpression);
                if (memberExpression != null) {
                    FirePropertyChanged(memberExpression.Member.Name);
                }
            }
        }

        #endregion
    }
}
