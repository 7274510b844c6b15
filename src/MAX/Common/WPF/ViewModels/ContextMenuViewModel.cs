/*
 * A menu item model that is also the list of its own child items: every IList member forwards to
 * the Children observable collection, so changes made through the item raise collection
 * notifications a bound view can use. Children are the same type, so items nest to any depth. Each
 * property setter goes through SetProperty from the base model.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using MAX.Common.Models;

namespace MAX.Common.WPF.ViewModels
{
    /// <summary>
    /// Because the class is IEnumerable with an Add method, child items can be given in
    /// collection-initializer syntax on a parent item.
    /// </summary>
    public class ContextMenuViewModel : BindModelBase, IList<ContextMenuViewModel>
    {
        private string header;
        private object iconGlyph;
        private ICommand command;
        /// <summary>
        /// Both flags start false, so a new item is disabled and hidden until a caller sets them.
        /// </summary>
        private bool isEnabled;
        private bool isVisible;
        private string inputGestureText;
        private bool isCheckable;
        private object tag;

        public ObservableCollection<ContextMenuViewModel> Children { get; } = new ObservableCollection<ContextMenuViewModel>();

        /// <summary>
        /// Reads and writes go straight to Children; an index outside 0..Count-1 throws as the
        /// collection does.
        /// </summary>
        public ContextMenuViewModel this[int index]
        {
            get => Children[index];
            set => Children[index] = value;
        }

        public string Header
        {
            get => header;
            set => SetProperty(ref header, value);
        }

        public object IconGlyph
        {
            get => iconGlyph;
            set => SetProperty(ref iconGlyph, value);
        }

        public ICommand Command
        {
            get => command;
            set => SetProperty(ref command, value);
        }

        public bool IsEnabled
        {
            get => isEnabled;
            set => SetProperty(ref isEnabled, value);
        }

        public bool IsVisible
        {
            get => isVisible;
            set => SetProperty(ref isVisible, value);
        }

        public string InputGestureText
        {
            get => inputGestureText;
            set => SetProperty(ref inputGestureText, value);
        }

        public bool IsCheckable
        {
            get => isCheckable;
            set => SetProperty(ref isCheckable, value);
        }

        public object Tag
        {
            get => tag;
            set => SetProperty(ref tag, value);
        }

        public int Count => Children.Count;

        /// <summary>
        /// ObservableCollection is writable, so this reports false and callers may add or remove
        /// children.
        /// </summary>
        public bool IsReadOnly => ((IList<ContextMenuViewModel>)Children).IsReadOnly;

        public void Add(ContextMenuViewModel item) => Children.Add(item);

        public void Clear() => Children.Clear();

        public bool Contains(ContextMenuViewModel item) => Children.Contains(item);

        public void CopyTo(ContextMenuViewModel[] array, int arrayIndex) => Children.CopyTo(array, arrayIndex);

        public IEnumerator<ContextMenuViewModel> GetEnumerator() => Children.GetEnumerator();

        public int IndexOf(ContextMenuViewModel item) => Children.IndexOf(item);

        public void Insert(int index, ContextMenuViewModel item) => Children.Insert(index, item);

        public bool Remove(ContextMenuViewModel item) => Children.Remove(item);

        public void RemoveAt(int index) => Children.RemoveAt(index);

        /// <summary>
        /// The non-generic enumerator walks the same Children list as the generic one.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Children.GetEnumerator();
        }

    }

}
