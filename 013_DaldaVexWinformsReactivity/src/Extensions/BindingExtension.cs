/*
 * Attaches conversion delegates to a WinForms Binding, with Format turning source values into
 * control values and Parse turning them back, and returns the same binding for chaining.
 */
using System;
using System.Windows.Forms;

namespace DaldaVex.WinformsReactivity.Extensions
{
    public static class BindingExtension
    {
        public static Binding WithTransform<TSource, TTarget>(
            this Binding binding,
            Func<TSource, TTarget>? toTarget,                    // source → control
            Func<TTarget, TSource>? toSource = null)             // control → source (optional)
        {
            if (toTarget != null)
            {
                binding.Format += (s, e) =>
                {
                    // A value not of the expected type, including null, passes through
                    // unconverted; with Transformer.Bool(Color.Green, Color.Red) as toTarget, a
                    // source value of true shows as Green.
                    if (e.Value is TSource source)
                    {
                        e.Value = toTarget(source);
                    }
                };
            }

            if (toSource != null)
            {
                binding.Parse += (s, e) =>
                {
                    if (e.Value is TTarget target)
                    {
                        e.Value = toSource(target);
                    }
                };
            }

            return binding;
        }
    }
}
