/*
 * Subscribes to one object's PropertyChanged event and builds its property and method dependency
 * tables from DependsOn attributes. It then routes every notification through the shared handler.
 * Dispose, called directly or by the finalizer, removes the subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DaldaVex.WinformsReactivity.Helpers;

namespace DaldaVex.WinformsReactivity
{
    public class ReactivityInitializer<TClass> : IDisposable
        where TClass : INotifyPropertyChanged
    {
        internal readonly Dictionary<string, string[]> PropertyDependencyTree;
        
        internal readonly Dictionary<string, string[]> MethodDependencyTree;
        
        private TClass _instance;
        
        public ReactivityInitializer(TClass instance)
        {
            _instance = instance;
            _instance.PropertyChanged += InstanceOnPropertyChanged;

            // Uses the runtime type rather than TClass, so attributes declared on a subclass are
            // picked up.
            PropertyDependencyTree = DependencyTreeBuilder.BuildPropertyDependencyTree(instance.GetType());
            MethodDependencyTree = DependencyTreeBuilder.BuildMethodDependencyTree(instance.GetType());
        }

        private void InstanceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
          PropertyChangedHandler.HandlePropertyChanged<TClass>(MethodDependencyTree, PropertyDependencyTree, sender, e);
        }
        
        ~ReactivityInitializer()
        {
            Dispose();
        }

        public void Dispose()
        {
            _instance.PropertyChanged -= InstanceOnPropertyChanged;
        }
        
    }
}
