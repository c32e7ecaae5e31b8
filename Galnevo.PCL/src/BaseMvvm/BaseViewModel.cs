/*
 * Raises PropertyChanged for view bindings and passes navigation requests to an assigned
 * navigator. SetProperty and the expression overload both end in the string overload, which fires
 * the event. ViewNavigator must be set before NavigateToView is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Galnevo.PCL.BaseMvvm
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public IBaseNavigator ViewNavigator { get; set; }
        
        public virtual void Dispose() { }

        public void NavigateToView(Enum view, BaseArguments param = null, bool withoutHistory = false, bool clearNavigationStack = false)
        {
            if (ViewNavigator == null)
                throw new Exception("Developer, set the viewnavigator in your basemvvm.");

            // A null param becomes a fresh BaseArguments, so the navigator never receives null
            // arguments.
            ViewNavigator.NavigateToView(view, param ?? new BaseArguments(), withoutHistory,clearNavigationStack);
        }
        protected void NotifyPropertyChanged(string name)
        {
            // Copy the delegate to avoid the compiler for making it non-thread-safe
            var changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(name));
            }
        }
        protected void NotifyPropertyChanged<T>(Expression<Func<T>> memberExpression)
        {
            if (memberExpression == null)
            {
                throw new ArgumentNullException("memberExpression");
            }

            // Only a member-access body passes, as in () => Title, whose member name "Title"
            // becomes the event name.
            var expression = memberExpression.Body as MemberExpression;
            if (expression == null)
            {
                throw new ArgumentException("Lambda must return a property.");
            }

            NotifyPropertyChanged(expression.Member.Name);
        }
        protected bool SetProperty<T>(ref T field, T value,
            [CallerMemberName] string name = "")
        {
            // An equal value leaves the field untouched, fires nothing and returns false; the name
            // defaults to the calling property.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                NotifyPropertyChanged(name);
                return true;
            }
            return false;
        }

    }
}
