/*
 * Watches one dependency property of another object by binding it one-way into this object's own
 * Value property. Each change of the bound value runs through the static metadata callback into
 * OnValueChanged, which raises ValueChanged. The field keeps the source only as a weak reference.
 * Dispose drops the handlers and clears the binding, and after that no further changes are
 * reported.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace MAX.Common.WPF.Utilities;

public class PropertyChangeNotifier : DependencyObject, IDisposable
{
    /// <summary>
    /// The metadata callback runs only when the stored value actually changes, so writing a value
    /// equal to the current one raises nothing.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(object), typeof(PropertyChangeNotifier), new FrameworkPropertyMetadata(null, OnValuePropertyChanged));

    private readonly WeakReference propertySource;

    public event TypedEventHandler<PropertyChangeNotifier, DependencyPropertyChangedEventArgs> ValueChanged;

    public object Value
    {
        get => GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    /// <summary>
    /// Dependency Object property notifier
    /// </summary>
    /// <param name="propertySource">Object containing property</param>
    /// <param name="property">Property to watch</param>
    public PropertyChangeNotifier(DependencyObject propertySource, DependencyProperty property)
    {
        if (propertySource == null)
        {
            throw new ArgumentNullException(nameof(propertySource));
        }

        if (property == null)
        {
            throw new ArgumentNullException(nameof(property));
        }

        // PropertySource reads this reference, so it returns null once the source has been
        // collected.
        this.propertySource = new WeakReference(propertySource);

        // Create binding
        Binding binding = new() { Path = new PropertyPath(property), Mode = BindingMode.OneWay, Source = propertySource };
        // Attaching the binding moves Value from its default null to the source's current value.
        // That change happens inside the constructor, before any handler can subscribe, so the
        // starting value is never reported.
        _ = BindingOperations.SetBinding(this, ValueProperty, binding);
    }

    public DependencyObject PropertySource => ((propertySource != null) && propertySource.IsAlive) ? (DependencyObject)propertySource.Target : null;

    /// <summary>
    /// Property-changed callbacks must be static, so this one casts the instance back and forwards
    /// to the overridable method.
    /// </summary>
    private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((PropertyChangeNotifier)d).OnValueChanged(e);
    }

    protected virtual void OnValueChanged(DependencyPropertyChangedEventArgs e)
    {
        ValueChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Handlers are cleared first, so the reset of Value to null that ClearBinding causes reaches
    /// no subscriber.
    /// </summary>
    public void Dispose()
    {
        ValueChanged = null;
        BindingOperations.ClearBinding(this, ValueProperty);
        GC.SuppressFinalize(this);
    }
}
