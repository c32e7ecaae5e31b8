/*
 * Base for fragments bound to a view model resolved from the service locator. On each start it
 * resolves the view model, fills every private field marked with FindViewAttribute from the
 * inflated view, then registers itself as the view model's navigator so navigation requests come
 * back here.
 */
using System;
using System.Reflection;
using Android.App;
using Android.OS;
using Android.Views;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;

namespace Galnevo.Android.BaseMvvm
{
    public abstract class BaseFragment<T> : Fragment, IBaseNavigator where T : BaseViewModel
    {
        /// <summary>
        /// Intent extra key that carries the GUID under which navigation arguments are stored.
        /// </summary>
        private const string ArgumentsKey = "argumentsGuid";

        public T ViewModel { get; protected set; }

        public void NavigateToView(Enum view, BaseArguments p, bool withoutHistory = false, bool clearNavigationStack = false)
        {
            // Example: view value Login with a hosting activity in namespace A.B gives type name
            // A.B.LoginActivity; with no assembly name, Type.GetType searches only the calling
            // assembly and mscorlib.
            var activityIdentifier = view + "Activity";
            var currentNamespace = Activity.GetType().Namespace;

            var targetTypeName = $"{currentNamespace}.{activityIdentifier}";

            var type = Type.GetType(targetTypeName);

            if (type == null)
            {
                throw new Exception("unqualified view name: " + targetTypeName);
            }

            var intent = new global::Android.Content.Intent(Activity, type);

            if (p != null)
            {
                // The arguments go into a shared table, and only the fresh GUID string travels in
                // the intent.
                var id = Guid.NewGuid().ToString();
                BaseParameterTransmitter.Parameters.Add(id, p);
                intent.PutExtra(ArgumentsKey, id);
            }

            if (clearNavigationStack)
            {
                // Android requires NewTask alongside ClearTask; together they discard the existing
                // task before the target starts.
                intent.SetFlags(global::Android.Content.ActivityFlags.ClearTask | global::Android.Content.ActivityFlags.NewTask);
            }

            this.StartActivity(intent);

            if (withoutHistory)
            {
                Activity.Finish();
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            this.Initialize();
        }

        protected void InitializeViews()
        {
            var viewModelReflection = this.GetType();
            var fields = viewModelReflection.GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

            foreach (var field in fields)
            {
                var attributes = field.GetCustomAttributes(true);
                foreach (var attribute in attributes)
                {
                    var findViewAttribute = attribute as FindViewAttribute;
                    if (findViewAttribute != null)
                    {
                        var view = this.View.FindViewById(findViewAttribute.ResourceId);
                        field.SetValue(this, view);
                    }
                }
            }
        }

        protected void InstantiateViewModel()
        {
            this.ViewModel = ServiceLocator.Container.GetInstance<T>();
        }

        private void Initialize()
        {
            // Views are bound before the view model gets its navigator, and InitializeViews needs
            // View to be non-null, so OnCreateView must already have returned a view.
            this.InstantiateViewModel();

            this.InitializeViews();

            this.ViewModel.ViewNavigator = this;
        }
    }
}
