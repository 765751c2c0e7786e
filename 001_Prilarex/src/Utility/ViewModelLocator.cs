/*
 * Wires views to view models by naming convention through the AutoWireViewModel attached property.
 * When the property changes on an Element, the change handler maps the view's full type name onto
 * a view-model type name in the same assembly. It resolves that type through AppContainer and
 * assigns the result as the element's BindingContext.
 */
using Prilarex.Bootstrap;
using System;
using System.Globalization;
using System.Reflection;
using Xamarin.Forms;

namespace Prilarex.Utility
{
    public class ViewModelLocator
    {
        /// <summary>
        /// The default is false, so the change callback first runs when a page sets the property to
        /// a different value.
        /// </summary>
        public static readonly BindableProperty AutoWireViewModelProperty =
            BindableProperty.CreateAttached("AutoWireViewModel", typeof(bool), typeof(ViewModelLocator), default(bool), propertyChanged: OnAutoWireViewModelChanged);

        public static bool GetAutoWireViewModel(BindableObject bindable)
        {
            return (bool)bindable.GetValue(AutoWireViewModelProperty);
        }

        public static void SetAutoWireViewModel(BindableObject bindable, bool value)
        {
            bindable.SetValue(AutoWireViewModelProperty, value);
        }

        private static void OnAutoWireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Only Element instances are wired; any other bindable object is ignored.
            Element element = bindable as Element;

            if (element == null)
            {
                return;
            }

            Type viewType = element.GetType();

            string viewTypeName = viewType.FullName;

            if (viewTypeName != null)
            {
                // For example, Prilarex.Views.Deliveries.FooView becomes
                // Prilarex.ViewModels.Deliveries.FooViewModel, which is looked up in the view's
                // own assembly.
                string viewModelTypeName = viewTypeName.Replace(".Views.", ".ViewModels.");
                string viewAssemblyName = viewType.GetTypeInfo().Assembly.FullName;
                // The format appends "Model" to the rewritten name, so "FooView" becomes
                // "FooViewModel". The assembly-qualified form makes Type.GetType search only the
                // view's assembly.
                Type viewModelType = Type.GetType(string.Format(CultureInfo.InvariantCulture, "{0}Model, {1}", viewModelTypeName, viewAssemblyName));

                if (viewModelType == null)
                {
                    // With no matching type, the element keeps whatever BindingContext it already
                    // had.
                    return;
                }

                element.BindingContext = AppContainer.Resolve(viewModelType);
            }
        }
    }
}
