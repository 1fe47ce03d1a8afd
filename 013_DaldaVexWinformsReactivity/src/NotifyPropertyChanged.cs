/*
 * A base class that raises PropertyChanged for a TClass model. The constructor takes the given
 * SynchronizationContext, or the current one, and builds property and method dependency trees for
 * TClass. It then subscribes its own handler, so each raised change goes to PropertyChangedHandler
 * with both trees. Derived setters call SetField, which raises a change only when the value
 * differs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using DaldaVex.WinformsReactivity.Helpers;

namespace DaldaVex.WinformsReactivity
{
    public class NotifyPropertyChanged<TClass>
        : INotifyPropertyChanged
        where TClass : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        internal readonly Dictionary<string, string[]> PropertyDependencyTree;
        internal readonly Dictionary<string, string[]> MethodDependencyTree;
        private readonly SynchronizationContext _synchronizationContext;

        protected NotifyPropertyChanged(SynchronizationContext synchronizationContext = null)
        {
            // If no context is passed and none is current, this stays null and events are raised
            // on whatever thread calls the setter.
            _synchronizationContext = synchronizationContext ?? SynchronizationContext.Current;
            PropertyDependencyTree = DependencyTreeBuilder.BuildPropertyDependencyTree(typeof(TClass));
            MethodDependencyTree   = DependencyTreeBuilder.BuildMethodDependencyTree(typeof(TClass));
            // Subscribing here, before any outside handler, makes this handler run first on every
            // raise.
            PropertyChanged += OnPropertyChanged;
        }

        ~NotifyPropertyChanged()
        {
            PropertyChanged -= OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChangedHandler.HandlePropertyChanged<TClass>(MethodDependencyTree, PropertyDependencyTree, sender, e);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The contexts are compared by reference, so a call already on the captured context
            // skips marshalling.
            if (_synchronizationContext == null || _synchronizationContext == SynchronizationContext.Current)
            {
                // Execute on the current thread
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            else
            {
                // Send synchronously to the captured context (synchronized thread)
                _synchronizationContext.Send(_ =>
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                }, null);
            }
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // For example, setting 5 on a field already holding 5 returns false and raises no
            // event.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

    }

}
