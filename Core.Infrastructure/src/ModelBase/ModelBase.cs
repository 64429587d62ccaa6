/*
 * Base for models that notify bindings: subclasses call FirePropertyChanged with a property name,
 * which raises PropertyChanged only when a handler is subscribed.
 */
using System.ComponentModel;

namespace Core.Infrastructure.ModelBase
{

    public class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void FirePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null) PropertyChanged(this,new PropertyChangedEventArgs(propertyname));
        }

    }
}
