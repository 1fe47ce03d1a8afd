/*
 * Builds WinForms bindings from an INotifyPropertyChanged source and chooses how updates flow
 * between the control property and the source property. Three private factories differ only in
 * their update modes. GetBinding picks one of them either from the requested direction or, in
 * Automatic mode, from which public accessors the source property has. The reflection lookup runs
 * before the switch, so a missing source property fails for every direction.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldaVex.WinformsReactivity.Extensions
{
    public static class GetBindingGenericExtension
    {
        /// <summary>
        /// Automatic infers the direction from the property's accessors; the other values force a
        /// mode regardless of them.
        /// </summary>
        public enum BindingDirection
        {
            Automatic,
            TwoWay,
            FromDataSource,
            FromControl,
        }
        
        /// <summary>
        /// propertyName names the control property and dataMember the source property, matching the
        /// Binding constructor's argument order.
        /// </summary>
        private static Binding TwoWayBinding(INotifyPropertyChanged dataSource, string propertyName, string dataMember, bool formattingEnabled)
        {
            return new Binding(propertyName, dataSource, dataMember, formattingEnabled)
            {
                // Mono's constructor leaves the flag unset (here and below), so a value the control
                // refuses would be thrown instead of reported through BindingComplete.
                FormattingEnabled = formattingEnabled,
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged,
                ControlUpdateMode = ControlUpdateMode.OnPropertyChanged
            };
        }
        
        /// <summary>
        /// Source changes reach the control, but edits in the control are never written back.
        /// </summary>
        private static Binding FromDataSourceBinding(INotifyPropertyChanged dataSource, string propertyName, string dataMember, bool formattingEnabled)
        {
            return new Binding(propertyName, dataSource, dataMember, formattingEnabled)
            {
                FormattingEnabled = formattingEnabled,
                DataSourceUpdateMode = DataSourceUpdateMode.Never,
                ControlUpdateMode = ControlUpdateMode.OnPropertyChanged
            };
        }
        
        /// <summary>
        /// Control edits are written to the source, but the control is never refreshed from it.
        /// </summary>
        private static Binding FromControlBinding(INotifyPropertyChanged dataSource, string propertyName, string dataMember, bool formattingEnabled)
        {
            return new Binding(propertyName, dataSource, dataMember, formattingEnabled)
            {
                FormattingEnabled = formattingEnabled,
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged,
                ControlUpdateMode = ControlUpdateMode.Never
            };
        }
        
        public static Binding GetBinding(this INotifyPropertyChanged dataSource, string propertyName, string dataMember, BindingDirection bindingDirection = BindingDirection.Automatic, bool formattingEnabled = true)
        {
            var propertyInfo = dataSource.GetType().GetProperty(dataMember);
            
            if (propertyInfo == null)
                throw new ArgumentException($"Property {dataMember} not found", nameof(dataMember));

            // These parameterless overloads return only public accessors, so a private setter
            // yields null here.
            var getMethod = propertyInfo.GetGetMethod();
            var setMethod = propertyInfo.GetSetMethod();

            bool hasPublicGetter = getMethod?.IsPublic ?? false;
            bool hasPublicSetter = setMethod?.IsPublic ?? false;

            switch (bindingDirection)
            {
                case BindingDirection.TwoWay:
                    return TwoWayBinding(dataSource, propertyName, dataMember, formattingEnabled);
                case BindingDirection.FromDataSource:
                    return FromDataSourceBinding(dataSource, propertyName, dataMember, formattingEnabled);
                case BindingDirection.FromControl:
                    return FromControlBinding(dataSource, propertyName, dataMember, formattingEnabled);
                case BindingDirection.Automatic:
                    // For example, a property with a public getter and a private setter skips the
                    // two-way case and gets a FromDataSource binding.
                    if (hasPublicGetter && hasPublicSetter)
                        return TwoWayBinding(dataSource, propertyName, dataMember, formattingEnabled);
                    if (hasPublicGetter)
                        return FromDataSourceBinding(dataSource, propertyName, dataMember, formattingEnabled);
                    if (hasPublicSetter)
                        return FromControlBinding(dataSource, propertyName, dataMember, formattingEnabled);
                    throw new ArgumentException($"Invalid property has no accessible getter or setter", nameof(dataMember));
                // Rejects values cast into the enum outside its four named members.
                default:
                    throw new ArgumentOutOfRangeException(nameof(bindingDirection), bindingDirection, null);
            }
        }
    }
}
