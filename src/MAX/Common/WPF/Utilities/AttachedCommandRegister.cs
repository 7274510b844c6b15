/*
 * Registers, for one owner type, three attached properties per call: a command, a parameter, and a
 * flag that chooses whether the command gets the bare parameter or a CommandEventArgs that wraps
 * sender, event args and parameter. Setting the command property on a UIElement attaches a handler
 * to the routed event given at registration. Each element holds a dictionary, in a private
 * attached property, that maps each command property to its handler. A later change to that
 * command first removes the old handler, then adds a new one. When the event fires, the handler
 * reads both parameter properties at that moment and calls Execute only if CanExecute returns
 * true.
 */
using MAX.Common.WPF.Models;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using ControlConfig = MAX.Common.Config.Control;

namespace MAX.Common.WPF.Utilities
{
    internal class AttachedCommandRegister
    {
        /// <summary>
        /// Per-element map from command property to the handler this class added, so the handler can
        /// be found and removed when that command changes without touching another command's.
        /// </summary>
        private static readonly DependencyProperty HandlerStoreProperty =
            DependencyProperty.RegisterAttached(
                "HandlerStore",
                typeof(Dictionary<DependencyProperty, RoutedEventHandler>),
                typeof(AttachedCommandRegister),
                new PropertyMetadata(null));

        /// <summary>
        /// Owner of every attached property this instance registers;
        /// DependencyProperty.RegisterAttached throws if the same name is registered twice for one
        /// owner, so each name may be passed once per owner type.
        /// </summary>
        private Type ownerType;

        public AttachedCommandRegister(Type ownerType)
        {
            this.ownerType = ownerType;
        }


        /// <summary>
        /// One call adds three properties from one name, e.g. "Click" gives "Click",
        /// "ClickParameter" and "ClickDirectParameter", all on ownerType; the returned record hands
        /// them back so the owner can keep them in its own static fields.
        /// </summary>
        public CommandPropertyPair RegisterCommandProperty(
            string name,
            RoutedEvent routedEvent)
        {


            var ParameterProperty = DependencyProperty.RegisterAttached(
                name + "Parameter",
                typeof(object),
                ownerType);

            // The default comes from the shared config, so elements that never set this property
            // follow that setting.
            var DirectParameterProperty = DependencyProperty.RegisterAttached(
                name + "DirectParameter",
                typeof(bool),
                ownerType,
                new PropertyMetadata(ControlConfig.DefaultDirectParameter));

            var CommandProperty = DependencyProperty.RegisterAttached(
                name,
                typeof(ICommand),
                ownerType,
                new PropertyMetadata(null, (d, e) =>
                {
                    // AddHandler and RemoveHandler exist only on UIElement, so setting the command
                    // on any other DependencyObject does nothing.
                    UIElement element = d as UIElement;
                    if (element == null)
                        return;

                    // The store is created on the first command set on the element. Because the
                    // key is the command property, two commands wired to the same routed event
                    // keep separate handlers.
                    var handlerStore = (Dictionary<DependencyProperty, RoutedEventHandler>)
                        element.GetValue(HandlerStoreProperty);
                    if (handlerStore == null)
                    {
                        handlerStore = new Dictionary<DependencyProperty, RoutedEventHandler>();
                        element.SetValue(HandlerStoreProperty, handlerStore);
                    }

                    // Removes the earlier handler first so replacing the command never leaves two
                    // of its handlers firing for the same event.
                    if (handlerStore.TryGetValue(
                        e.Property,
                        out RoutedEventHandler existingHandler))
                    {
                        element.RemoveHandler(routedEvent, existingHandler);
                        handlerStore.Remove(e.Property);
                    }

                    // A null value, or one that is not an ICommand, leaves the element with no
                    // handler for this property, so clearing the command detaches it.
                    ICommand command = e.NewValue as ICommand;
                    if (command != null)
                    {
                        // The command instance is captured here, but the parameter and flag are
                        // read on each event, so changing them later takes effect without setting
                        // the command again.
                        RoutedEventHandler newHandler = (sender, args) =>
                         {
                             DependencyObject d = (DependencyObject)sender;

                             object parameter = d.GetValue(ParameterProperty);
                             bool directParameter = (bool)d.GetValue(DirectParameterProperty);

                             // With DirectParameter true and Parameter "x" the command receives
                             // "x"; with false it receives a CommandEventArgs holding the sender,
                             // the routed args and "x".
                             object commandParameter = directParameter ? parameter : new CommandEventArgs(sender, args, parameter);

                             if (command.CanExecute(commandParameter))
                             {
                                 command.Execute(commandParameter);
                             }
                         };

                        // Stored before AddHandler, so the next change to this command property
                        // finds this handler and removes it.
                        handlerStore[e.Property] = newHandler;
                        element.AddHandler(
                            routedEvent, newHandler);
                    }
                }));


            return new CommandPropertyPair(CommandProperty, ParameterProperty, DirectParameterProperty);
        }
    }

    /// <summary>
    /// Immutable holder for the three properties from one RegisterCommandProperty call.
    /// </summary>
    public record CommandPropertyPair(
        DependencyProperty CommandProperty,
        DependencyProperty ParameterProperty,
        DependencyProperty DirectParameterProperty);
}
