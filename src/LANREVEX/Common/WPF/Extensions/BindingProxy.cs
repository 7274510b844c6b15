/*
 * Freezable-based holder of one dependency property, Data, so a value can be bound into a resource
 * and read back out of it; BindingProxy carries any object and BooleanProxy a bool.
 */
using System;
using System.Windows;

namespace LANREVEX.Common.WPF.Extensions
{
    /// <summary>
    /// Freezable makes copies through CreateInstanceCore, which builds the runtime type with
    /// Activator, so every subclass needs a public parameterless constructor, as both proxies below
    /// declare.
    /// </summary>
    public abstract class BindingProxyBase<T> : Freezable
    {
        // 必须实现，确保 Freeze 兼容
        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType())!;

        // 可 OneWayToSource 的依赖属性
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register(nameof(Data), typeof(T), typeof(BindingProxyBase<T>),
                new UIPropertyMetadata(default(T)));

        public T Data
        {
            get => (T)GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }
    }

    public class BindingProxy : BindingProxyBase<object> {

        public BindingProxy() { }

    }

    public class BooleanProxy : BindingProxyBase<bool> {

        public BooleanProxy() { }

    }

}
