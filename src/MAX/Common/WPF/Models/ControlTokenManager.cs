/*
 * Maps string tokens to FrameworkElements held through weak references, so a registration does not
 * keep a control alive. Optional callbacks run when entries are added or removed. OnTokenChanged
 * matches the signature of a dependency property change callback: setting a token value registers
 * the control under it, and clearing it unregisters the control.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace MAX.Common.WPF.Models
{
    internal class ControlTokenManager<T> where T : FrameworkElement
    {
        private readonly Dictionary<string, WeakReference<T>> _controlDict;

        private Action<string, T> RegisterCallback;
        private Action<string, T> UnregisterCallback;

        public ControlTokenManager(Action<string, T> registerCallback = null,
                                   Action<string, T> unregisterCallback = null)
        {
            RegisterCallback = registerCallback;
            UnregisterCallback = unregisterCallback;
            _controlDict = new Dictionary<string, WeakReference<T>>();
        }

        public void Register(string token, T control)
        {
            if(string.IsNullOrEmpty(token) || control == null) return;
            // A repeated token replaces the earlier control without calling the unregister
            // callback for it. One control may sit under several tokens.
            _controlDict[token] = new WeakReference<T>(control);
            RegisterCallback?.Invoke(token, control);
        }

        public void Unregister(string token, T control)
        {
            if(string.IsNullOrEmpty(token) || control == null) return;
            // Removal happens only when the token still points to this same live control. A
            // collected target leaves the entry in place.
            if(!_controlDict.TryGetValue(token, out WeakReference<T> wr) ||
                !wr.TryGetTarget(out T oldControl) ||
                oldControl != control) return;

            _controlDict.Remove(token);
            UnregisterCallback?.Invoke(token, control);
        }

        public void Unregister(T control)
        {
            if(control == null) return;
            string key = null;
            // Only the first entry found for the control is removed. Removing after the loop
            // avoids changing the dictionary while it is being enumerated.
            foreach ( KeyValuePair<string, WeakReference<T>> entry in _controlDict )
            {
                if ( entry.Value.TryGetTarget(out T oldControl) && control == oldControl )
                {
                    key = entry.Key;
                    break;
                }
            }

            if(key == null) return;
            _controlDict.Remove(key);
            UnregisterCallback?.Invoke(key, control);
        }

        public void Unregister(string token)
        {
            if(string.IsNullOrEmpty(token) ||
                !_controlDict.TryGetValue(token, out WeakReference<T> wr)) return;

            _controlDict.Remove(token);
            // The entry is removed even if its control was collected, but the callback runs only
            // with a live control.
            if(wr.TryGetTarget(out T control))
                UnregisterCallback?.Invoke(token, control);
        }

        public bool TryGetControl(string token, out T control)
        {
            control = default;
            return !string.IsNullOrEmpty(token) &&
                   _controlDict.TryGetValue(token, out WeakReference<T> wr) &&
                   wr.TryGetTarget(out control);
        }

        public void OnTokenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if(!(d is T control)) return;

            // Tokens are stored as NewValue.ToString(). Switching from one token to another
            // registers the new one, while the old entry stays until it is removed separately.
            if(e.NewValue == null) Unregister(control);
            else Register(e.NewValue.ToString(), control);
        }
    }
}
