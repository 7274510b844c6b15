/*
 * A base view model tied to one FrameworkElement. Assigning a view stores it and subscribes
 * private handlers to the view's lifecycle, layout, focus, keyboard, mouse, drag, context-menu and
 * binding-transfer events. Each handler passes only the event args to an empty protected virtual
 * method that a subclass overrides. A flag ensures the subscription happens at most once per
 * instance, and only while a view is present. AssignView rejects null, runs the overridable
 * AssignViewInternal and then the ViewAssigned hook, so ViewBase is set before the hook runs.
 * Dispatcher is read from the view, so it is usable only after a view is assigned.
 */
using MAX.Common.Models;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace MAX.Common.WPF.ViewModels
{
    public abstract class ViewModelBase : BindModelBase
    {
        /// <summary>
        /// Becomes true only after the handlers are attached; later AssignViewEvents calls return
        /// at once, so no handler is added twice.
        /// </summary>
        bool eventAssigned;

        /// <summary>
        /// Null until AssignView runs; the private setter means only AssignViewInternal in this
        /// class sets it.
        /// </summary>
        protected FrameworkElement ViewBase { get; private set; }
        /// <summary>
        /// Reading this while ViewBase is null throws NullReferenceException, so code using it must
        /// run after a view is assigned.
        /// </summary>
        protected Dispatcher Dispatcher => ViewBase.Dispatcher;

        /// <summary>
        /// ViewBase is still null here, so AssignViewEvents subscribes nothing; a subclass using
        /// this constructor must call AssignView later to get any events.
        /// </summary>
        protected ViewModelBase()
        {
            AssignViewEvents();
        }

        /// <summary>
        /// AssignView calls the virtual AssignViewInternal and ViewAssigned from this base
        /// constructor, so overrides run before the derived constructor body and cannot rely on
        /// fields it sets.
        /// </summary>
        public ViewModelBase(FrameworkElement view)
        {
            AssignView(view);
        }
        /// <summary>
        /// Public and repeatable: with no view it does nothing and leaves the flag false, so a
        /// later call after a view is assigned still subscribes.
        /// </summary>
        public void AssignViewEvents()
        {
            if (eventAssigned)
            {
                return;
            }

            if (ViewBase != null)
            {
                // Both handle Loaded: View_LoadedOnce removes itself after the first time, so
                // LoadedOnce runs once per instance, while Loaded runs on every load, e.g. each
                // time the view re-enters the tree after Unloaded.
                ViewBase.Loaded += View_LoadedOnce;
                ViewBase.Loaded += View_Loaded;
                ViewBase.Unloaded += View_Unloaded;
                ViewBase.Initialized += View_Initialized;
                ViewBase.SizeChanged += View_SizeChanged;
                ViewBase.ContextMenuClosing += View_ContextMenuClosing;
                ViewBase.ContextMenuOpening += View_ContextMenuOpening;
                ViewBase.DragEnter += View_DragEnter;
                ViewBase.DragLeave += View_DragLeave;
                ViewBase.DragOver += View_DragOver;
                ViewBase.Drop += View_Drop;
                ViewBase.GotFocus += View_GotFocus;
                ViewBase.LostFocus += View_LostFocus;
                ViewBase.GotKeyboardFocus += View_GotKeyboardFocus;
                ViewBase.LostKeyboardFocus += View_LostKeyboardFocus;
                ViewBase.GotMouseCapture += View_GotMouseCapture;
                ViewBase.LostMouseCapture += View_LostMouseCapture;
                ViewBase.IsEnabledChanged += View_IsEnabledChanged;
                ViewBase.IsHitTestVisibleChanged += View_IsHitTestVisibleChanged;
                ViewBase.KeyDown += View_KeyDown;
                ViewBase.KeyUp += View_KeyUp;
                ViewBase.PreviewKeyDown += View_PreviewKeyDown;
                ViewBase.PreviewKeyUp += View_PreviewKeyUp;
                ViewBase.PreviewTextInput += View_PreviewTextInput;
                ViewBase.MouseDown += View_MouseDown;
                ViewBase.MouseEnter += View_MouseEnter;
                ViewBase.MouseLeave += View_MouseLeave;
                ViewBase.MouseMove += View_MouseMove;
                ViewBase.MouseUp += View_MouseUp;
                ViewBase.MouseWheel += View_MouseWheel;
                ViewBase.MouseLeftButtonDown += View_MouseLeftButtonDown;
                ViewBase.MouseLeftButtonUp += View_MouseLeftButtonUp;
                ViewBase.MouseRightButtonDown += View_MouseRightButtonDown;
                ViewBase.MouseRightButtonUp += View_MouseRightButtonUp;
                ViewBase.PreviewMouseDown += View_PreviewMouseDown;
                ViewBase.PreviewMouseUp += View_PreviewMouseUp;
                ViewBase.PreviewMouseMove += View_PreviewMouseMove;
                ViewBase.PreviewMouseLeftButtonDown += View_PreviewMouseLeftButtonDown;
                ViewBase.PreviewMouseLeftButtonUp += View_PreviewMouseLeftButtonUp;
                ViewBase.PreviewMouseRightButtonDown += View_PreviewMouseRightButtonDown;
                ViewBase.PreviewMouseRightButtonUp += View_PreviewMouseRightButtonUp;
                ViewBase.PreviewMouseWheel += View_PreviewMouseWheel;
                ViewBase.SourceUpdated += View_SourceUpdated;
                ViewBase.TargetUpdated += View_TargetUpdated;
                ViewBase.RequestBringIntoView += View_RequestBringIntoView;
                // LayoutUpdated is raised after layout passes anywhere in the tree, not just in
                // this view, so a LayoutUpdated override runs often and should stay cheap.
                ViewBase.LayoutUpdated += View_LayoutUpdated;

                // Set only inside this branch, so a call made without a view can be retried later.
                eventAssigned = true;
            }

        }

        /// <summary>
        /// The wrappers below drop the sender, which is the view the handler was attached to, and
        /// pass only the event args to the matching virtual method.
        /// </summary>
        void View_SizeChanged(object sender, SizeChangedEventArgs e) => SizeChanged(e);

        void View_MouseMove(object sender, MouseEventArgs e) => MouseMove(e);

        void View_MouseLeave(object sender, MouseEventArgs e) => MouseLeave(e);

        void View_MouseEnter(object sender, MouseEventArgs e) => MouseEnter(e);

        void View_MouseDown(object sender, MouseButtonEventArgs e) => MouseDown(e);

        void View_MouseUp(object sender, MouseButtonEventArgs e) => MouseUp(e);

        void View_MouseWheel(object sender, MouseWheelEventArgs e) => MouseWheel(e);

        void View_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) => MouseLeftButtonDown(e);

        void View_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) => MouseLeftButtonUp(e);

        void View_MouseRightButtonDown(object sender, MouseButtonEventArgs e) => MouseRightButtonDown(e);

        void View_MouseRightButtonUp(object sender, MouseButtonEventArgs e) => MouseRightButtonUp(e);

        void View_LostMouseCapture(object sender, MouseEventArgs e) => LostMouseCapture(e);

        void View_GotMouseCapture(object sender, MouseEventArgs e) => GotMouseCapture(e);

        void View_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) => LostKeyboardFocus(e);

        void View_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) => GotKeyboardFocus(e);

        void View_LostFocus(object sender, RoutedEventArgs e) => LostFocus(e);

        void View_GotFocus(object sender, RoutedEventArgs e) => GotFocus(e);

        void View_KeyUp(object sender, KeyEventArgs e) => KeyUp(e);

        void View_KeyDown(object sender, KeyEventArgs e) => KeyDown(e);

        /// <summary>
        /// The preview handlers get the tunneling event first; an override that sets e.Handled
        /// stops the bubbling KeyDown or KeyUp from reaching the methods here, since they were
        /// added without handledEventsToo.
        /// </summary>
        void View_PreviewKeyDown(object sender, KeyEventArgs e) => PreviewKeyDown(e);

        void View_PreviewKeyUp(object sender, KeyEventArgs e) => PreviewKeyUp(e);

        void View_PreviewTextInput(object sender, TextCompositionEventArgs e) => PreviewTextInput(e);


        void View_IsHitTestVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) => IsHitTestVisibleChanged(e);

        void View_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e) => IsEnabledChanged(e);

        void View_Initialized(object sender, EventArgs e) => Initialized(e);

        void View_Drop(object sender, DragEventArgs e) => Drop(e);

        void View_DragOver(object sender, DragEventArgs e) => DragOver(e);

        void View_DragLeave(object sender, DragEventArgs e) => DragLeave(e);

        void View_DragEnter(object sender, DragEventArgs e) => DragEnter(e);


        void View_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e) => ContextMenuOpening(e);

        void View_ContextMenuClosing(object sender, System.Windows.Controls.ContextMenuEventArgs e) => ContextMenuClosing(e);


        /// <summary>
        /// Same rule for the mouse: handling a preview mouse event in an override keeps the
        /// matching bubbling mouse override from running.
        /// </summary>
        void View_PreviewMouseDown(object sender, MouseButtonEventArgs e) => PreviewMouseDown(e);

        void View_PreviewMouseUp(object sender, MouseButtonEventArgs e) => PreviewMouseUp(e);

        void View_PreviewMouseMove(object sender, MouseEventArgs e) => PreviewMouseMove(e);

        void View_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) => PreviewMouseLeftButtonDown(e);

        void View_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) => PreviewMouseLeftButtonUp(e);

        void View_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e) => PreviewMouseRightButtonDown(e);

        void View_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e) => PreviewMouseRightButtonUp(e);

        void View_PreviewMouseWheel(object sender, MouseWheelEventArgs e) => PreviewMouseWheel(e);


        /// <summary>
        /// WPF raises these only for bindings that set NotifyOnSourceUpdated or
        /// NotifyOnTargetUpdated, so the overrides stay silent otherwise.
        /// </summary>
        void View_SourceUpdated(object sender, DataTransferEventArgs e) => SourceUpdated(e);

        void View_TargetUpdated(object sender, DataTransferEventArgs e) => TargetUpdated(e);


        void View_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e) => RequestBringIntoView(e);

        void View_LayoutUpdated(object sender, EventArgs e) => LayoutUpdated(e);

        /// <summary>
        /// Order matters: the view is stored and subscribed first, then ViewAssigned runs, so the
        /// hook can use ViewBase and Dispatcher.
        /// </summary>
        public void AssignView(FrameworkElement view)
        {
            if(view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            AssignViewInternal(view);
            ViewAssigned(view);
        }

        /// <summary>
        /// Overrides must call this base method; the ViewBase setter is private, so without it no
        /// view is stored and no events are subscribed.
        /// </summary>
        protected virtual void AssignViewInternal(FrameworkElement view)
        {
            ViewBase = view;
            AssignViewEvents();
        }



        /// <summary>
        /// Empty hook for subclasses; it runs after AssignViewInternal, once per AssignView call.
        /// </summary>
        protected virtual void ViewAssigned(FrameworkElement view)
        {

        }

        void View_Loaded(object sender, RoutedEventArgs e) => Loaded();


        void View_Unloaded(object sender, RoutedEventArgs e) => Unloaded();

        /// <summary>
        /// The handler unsubscribes itself before calling LoadedOnce, so it will not run again even
        /// if LoadedOnce throws.
        /// </summary>
        void View_LoadedOnce(object sender, RoutedEventArgs e)
        {
            ViewBase.Loaded -= View_LoadedOnce;

            LoadedOnce();
        }

        /// <summary>
        /// Runs on the first Loaded after subscription, ahead of no other guarantee; later loads
        /// call only Loaded.
        /// </summary>
        protected virtual void LoadedOnce()
        {

        }

        protected virtual void Loaded()
        {

        }

        /// <summary>
        /// An Unloaded may be followed by another Loaded when the view is re-added, which calls
        /// Loaded again but not LoadedOnce.
        /// </summary>
        protected virtual void Unloaded()
        {

        }

        /// <summary>
        /// The element raises Initialized only once, when its initialization ends, so a view
        /// assigned after that point never reaches this method.
        /// </summary>
        protected virtual void Initialized(EventArgs e)
        {

        }

        protected virtual void SizeChanged(SizeChangedEventArgs e)
        {

        }

        protected virtual void MouseMove(MouseEventArgs e)
        {

        }

        protected virtual void MouseLeave(MouseEventArgs e)
        {

        }

        protected virtual void MouseEnter(MouseEventArgs e)
        {

        }

        protected virtual void MouseDown(MouseButtonEventArgs e)
        {

        }

        protected virtual void MouseUp(MouseButtonEventArgs e)
        {

        }

        protected virtual void MouseWheel(MouseWheelEventArgs e)
        {

        }

        protected virtual void MouseLeftButtonDown(MouseButtonEventArgs e)
        {

        }

        protected virtual void MouseLeftButtonUp(MouseButtonEventArgs e)
        {

        }

        protected virtual void MouseRightButtonDown(MouseButtonEventArgs e)
        {

        }

        protected virtual void MouseRightButtonUp(MouseButtonEventArgs e)
        {

        }

        protected virtual void LostMouseCapture(MouseEventArgs e)
        {

        }

        protected virtual void GotMouseCapture(MouseEventArgs e)
        {

        }

        protected virtual void KeyUp(KeyEventArgs e)
        {

        }

        protected virtual void KeyDown(KeyEventArgs e)
        {

        }

        protected virtual void LostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {

        }

        protected virtual void GotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {

        }

        protected virtual void LostFocus(RoutedEventArgs e)
        {

        }

        protected virtual void GotFocus(RoutedEventArgs e)
        {

        }

        protected virtual void Drop(DragEventArgs e)
        {

        }

        protected virtual void DragOver(DragEventArgs e)
        {

        }

        protected virtual void DragLeave(DragEventArgs e)
        {

        }

        protected virtual void DragEnter(DragEventArgs e)
        {

        }

        protected virtual void ContextMenuOpening(System.Windows.Controls.ContextMenuEventArgs e)
        {

        }

        protected virtual void ContextMenuClosing(System.Windows.Controls.ContextMenuEventArgs e)
        {

        }

        protected virtual void IsHitTestVisibleChanged(DependencyPropertyChangedEventArgs e)
        {

        }

        protected virtual void IsEnabledChanged(DependencyPropertyChangedEventArgs e)
        {

        }

        protected virtual void PreviewMouseDown(MouseButtonEventArgs e)
        {

        }

        protected virtual void PreviewMouseUp(MouseButtonEventArgs e)
        {

        }

        protected virtual void PreviewMouseMove(MouseEventArgs e)
        {

        }

        protected virtual void PreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {

        }

        protected virtual void PreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {

        }

        protected virtual void PreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {

        }

        protected virtual void PreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {

        }

        protected virtual void PreviewMouseWheel(MouseWheelEventArgs e)
        {

        }

        protected virtual void PreviewKeyDown(KeyEventArgs e)
        {

        }

        protected virtual void PreviewKeyUp(KeyEventArgs e)
        {

        }

        protected virtual void PreviewTextInput(TextCompositionEventArgs e)
        {

        }

        protected virtual void SourceUpdated(DataTransferEventArgs e)
        {

        }

        protected virtual void TargetUpdated(DataTransferEventArgs e)
        {

        }

        protected virtual void RequestBringIntoView(RequestBringIntoViewEventArgs e)
        {

        }

        protected virtual void LayoutUpdated(EventArgs e)
        {

        }




    }
}
