using System;
using System.ComponentModel;

namespace Zalterix.CommonControls
{
    /// <summary>
    /// This class allows us to "transparently" replace instances (with all
    /// the properites specified in simpley the base TBase class) of an abstract class (TAbstract) 
    /// with an instance of a concrete class TBase (eg, PanelLessLabel) whereever
    ///  we create an instance of TAbstract (eg, Label).
    /// </summary>
    public class AbstractControlDescriptionProvider<TAbstract, TBase>
            : TypeDescriptionProvider
    {
        /// <summary>
        /// Wraps the provider TAbstract already has, so every request not overridden below falls
        /// through to it.
        /// </summary>
        public AbstractControlDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(TAbstract)))
        { }

        /// <summary>
        /// Types are compared by FullName, so a separately loaded Type object for TAbstract still
        /// matches.
        /// </summary>
        public override Type GetReflectionType(Type objectType, object instance)
        {
            if (objectType.FullName == typeof(TAbstract).FullName)
                return typeof(TBase);

            return base.GetReflectionType(objectType, instance);
        }

        /// <summary>
        /// A request to create TAbstract creates TBase instead, with the same arguments.
        /// </summary>
        public override object CreateInstance(IServiceProvider provider, Type objectType,
                                              Type[] argTypes, object[] args)
        {
            if (objectType.FullName == typeof(TAbstract).FullName)
                objectType = typeof(TBase);

            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
