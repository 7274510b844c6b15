/*
 * Extension methods that subscribe and unsubscribe a handler to changes of a ContextMenu's IsOpen
 * value through one shared property descriptor.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;

namespace LANREVEX.Common.WPF.Extensions
{
    public static class ContextMenuListener
    {
        static readonly DependencyPropertyDescriptor isOpen = DependencyPropertyDescriptor.FromProperty(ContextMenu.IsOpenProperty, typeof(ContextMenu));

        public static void AttachIsOpen(this ContextMenu contextMenu, EventHandler eventHandler) {
            
            isOpen.AddValueChanged(contextMenu, eventHandler);

        } 

        /// <summary>
        /// Pass the same handler instance that was given to AttachIsOpen, otherwise nothing is
        /// removed.
        /// </summary>
        public static void RemoveIsOpen(this ContextMenu contextMenu, EventHandler eventHandler) {
            
            isOpen.RemoveValueChanged(contextMenu, eventHandler);

        }
    }
}
