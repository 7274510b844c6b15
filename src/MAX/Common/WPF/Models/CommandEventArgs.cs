/*
 * Carries the sender, event arguments and command parameter of an event passed to a command, with
 * typed accessors for reading them. The TryGet methods succeed only when every requested part
 * matches its type. The Get methods instead fill each mismatched part with default on its own. A
 * null part never passes an is test, so it fails the Try methods even when the requested type is a
 * reference type.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace MAX.Common.WPF.Models
{
    #region - CommandEventArgs

    public class CommandEventArgs
    {
        public CommandEventArgs(object sender, object args, object parameter)
        {
            Sender = sender;
            EventArgs = args;
            Parameter = parameter;
        }

        public object Sender { get; }
        public object EventArgs { get; }
        public object Parameter { get; }

        /// <summary>
        /// Sender, args and parameter must all pass their type tests. On any failure the whole
        /// tuple is default, so no partial result is returned.
        /// </summary>
        public bool TryGet<TSender, TArgs, TPara>(out (TSender s, TArgs e, TPara p) @out)
        {
            if(Sender is TSender _s && EventArgs is TArgs _e && Parameter is TPara _p )
            {
                @out = (_s, _e, _p);
                return true;
            }
            else
            {
                @out = default;
                return false;
            }
        }

        public bool TryGet<TArgs, TPara>(out (TArgs e, TPara p) @out)
        {
            if(EventArgs is TArgs _e && Parameter is TPara _p )
            {
                @out = (_e, _p);
                return true;
            }
            else
            {
                @out = default;
                return false;
            }
        }

        /// <summary>
        /// Each part is tested alone. If Sender has the wrong type, the tuple still holds the typed
        /// args and parameter, with a default sender.
        /// </summary>
        public (TSender Sender, TArgs Args, TPara Parameter) Get<TSender, TArgs, TPara>()
        {
            var s = Sender is TSender _s ? _s : default;
            var e = EventArgs is TArgs _e ? _e : default;
            var p = Parameter is TPara _p ? _p : default;
            return (s, e, p);
        }

        public (TArgs Args, TPara Parameter) Get<TArgs, TPara>()
        {
            var e = EventArgs is TArgs _e ? _e : default;
            var p = Parameter is TPara _p ? _p : default;
            return (e, p);
        }

        public T GetArgs<T>() => EventArgs is T res ? res : default;
        public bool TryGetArgs<T>([NotNullWhen(true)] out T args)
        {
            if ( EventArgs is T res )
            {
                args = res;
                return true;
            }
            args = default;
            return false;
        }

        public T GetParameter<T>() => Parameter is T res ? res : default;
        public bool TryGetParameter<T>([NotNullWhen(true)] out T parameter)
        {
            if ( Parameter is T res )
            {
                parameter = res;
                return true;
            }
            parameter = default;
            return false;
        }
    }
    #endregion
}
